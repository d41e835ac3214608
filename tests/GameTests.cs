/*
 * Drives the game end to end through Program. The constructor reloads the scene and keeps what its
 * first frame printed, Run feeds commands and returns their printed output, and Board reads the
 * drawn bricks back as letter pairs. Program's fields are static, so each test works on the scene
 * its own constructor built. xUnit makes a new instance per test and runs one class's tests one
 * after another, which this shared state needs.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each test loads the example's scene, runs its first frame and acts as the player
/// would, through the example's commands; sounds and the game's log are read from the console.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Level 0's start rows as Board prints them: the start table's gap cell EC shows as -- because
    /// the drawn board holds null there.
    /// </summary>
    static readonly string[] Level0 = { "YQ -- BS", "BT GC RQ", "BC RC GH" };

    readonly string firstFrame;

    public GameTests()
    {
        firstFrame = Output(() =>
        {
            Program.LoadScene();
            Frame.Run(Program.FrameTime);
        });
    }

    static string Output(Action act)
    {
        // Console output is swapped for a StringWriter and put back in finally, so an action that
        // throws still leaves later tests printing to the real console.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            act();
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    static string Run(params string[] commands) => Output(() => Array.ForEach(commands, Program.Command));

    /// <summary>The play board's rows, each brick as its colour and shape short names, the gap as --.</summary>
    static string[] Board() => Program.gameboardHolder.newGameBoard.Select(row => string.Join(" ", row.Select(brick =>
        brick == null ? "--" : "" + brick.GetComponent<BrixController>().getbrickColor().shortName + brick.GetComponent<BrixController>().getbrickShape().shortName))).ToArray();

    [Fact]
    public void FirstFramePlaysTheMusicLoopAndStartsTheBrickPositionOnce()
    {
        Assert.Contains("[audio] Play clip4", firstFrame);
        Assert.True(Program.mainGame.audioSource.loop);
        // Start is called only on a script's first frame, so the "start" line appears once here
        // and never in a later frame.
        Assert.Single(firstFrame.Split('\n'), line => line.Trim() == "start");
        Assert.DoesNotContain("start", Output(() => Frame.Run(Program.FrameTime)));
    }

    [Theory]
    [InlineData("image", "Start Image")]
    [InlineData("cube", "Start Cube")]
    public void StartHidesItselfAndDrawsLevel0WithItsSolution(string command, string starter)
    {
        Assert.NotNull(GameObject.Find(starter));
        Run(command);
        Assert.Null(GameObject.Find(starter));
        // Either starter gives the same level 0 board.
        Assert.Equal(Level0, Board());
        Assert.NotNull(GameObject.Find("Solution Star Star(Clone)"));
        Assert.Equal("Moves: 0", Program.counterText.text);
    }

    [Fact]
    public void ClickSlidesABrickNextToTheGapAndRefusesADiagonalOne()
    {
        Run("image");
        // The gap is at row 0, column 1, so clicking (0, 0) moves YQ right into it and the gap to
        // (0, 0); (1, 1) is then only diagonal to the gap.
        string slide = Run("click 0 0");
        Assert.Equal(new[] { "-- YQ BS", "BT GC RQ", "BC RC GH" }, Board());
        Assert.Equal("Moves: 1", Program.counterText.text);
        Assert.Contains("[audio] PlayOneShot clip1", slide);

        string diagonal = Run("click 1 1");
        Assert.Equal("-- YQ BS", Board()[0]);
        Assert.Equal("Moves: 1", Program.counterText.text);
        Assert.Contains("[audio] PlayOneShot clip2", diagonal);
    }

    [Fact]
    public void ArrowKeySlidesTheBrickAcrossFromTheGapOrPlaysSound2WhenNoneIsThere()
    {
        Run("image");
        // With the gap in the top row, up finds no brick to move and plays clip2; down then pulls
        // GC up from the row below.
        string offBoard = Run("up");
        Assert.Equal(Level0, Board());
        Assert.Contains("[audio] PlayOneShot clip2", offBoard);

        Run("down");
        Assert.Equal(new[] { "YQ GC BS", "BT -- RQ", "BC RC GH" }, Board());
    }

    [Fact]
    public void SolvingLevel0CompletesTheBoardAndStopsTheTimer()
    {
        // From the gap at row 0, column 1, two downs pull GC and RC up and left pulls GH over,
        // leaving the gap bottom-right as level 0's solution has it.
        string solved = Run("image", "down", "down", "left");
        Assert.Contains("Board completed!!!", solved);
        Assert.EndsWith("[audio] PlayOneShot clip0", solved.Trim());
        string timer = Program.timerText.text;
        // Five more seconds leave the text as it was, because the timer stopped when the board was
        // solved.
        Run("wait 5");
        Assert.Equal(timer, Program.timerText.text);
    }

    [Fact]
    public void TimerStartsWithTheFirstMoveAndShowsHoursMinutesSeconds()
    {
        Run("image", "wait 2");
        Assert.Equal("Timer: 00:00:00", Program.timerText.text);
        // 3725.4 seconds is 1 hour, 2 minutes and 5.4 seconds, and the fraction is dropped from
        // the display.
        Run("click 0 0", "wait 3725.4");
        Assert.Equal("Timer: 01:02:05", Program.timerText.text);
    }

    [Fact]
    public void NextLevelResetsMovesAndTimerAndWrapsFrom10To0()
    {
        Run("image", "click 0 0", "wait 2", "next");
        Assert.Equal(1, Program.mainGame.getBoardNumber());
        Assert.Equal("Moves: 0", Program.counterText.text);
        Assert.Equal("Timer: 00:00:00", Program.timerText.text);
        Assert.False(Program.mainGame.timerRunning);

        // From level 1, ten more steps pass 10 and come back to 0, as there are eleven levels.
        Run(Enumerable.Repeat("next", 10).ToArray());
        Assert.Equal(0, Program.mainGame.getBoardNumber());
        Assert.Equal(Level0, Board());
    }

    [Fact]
    public void CameraTiltTogglesAndComesBackAndHeightStaysWithin9To20()
    {
        Transform camera = Program.camera.transform;
        Run("camera");
        Assert.Equal(-3.5f, camera.position.z);
        Assert.Equal(68.19501f, camera.eulerAngles.x, 4);
        Run("camera");
        Assert.Equal(0.17f, camera.position.z);
        Assert.Equal(90.69501f, camera.eulerAngles.x, 4);

        Run("camera up");
        Assert.Equal(15.5f, camera.position.y);
        // One up raised the height by 0.5. At that step, twenty more would pass 20 and thirty
        // downs would pass 9, so these check that both bounds hold.
        Run(Enumerable.Repeat("camera up", 20).ToArray());
        Assert.Equal(20f, camera.position.y);
        Run(Enumerable.Repeat("camera down", 30).ToArray());
        Assert.Equal(9f, camera.position.y);
    }

    [Fact]
    public void SoundButtonStopsTheMusicAndRestartsIt()
    {
        Assert.Contains("[audio] Stop clip4", Run("sound"));
        Assert.Contains("[audio] Play clip4", Run("sound"));
    }

    [Fact]
    public void DropdownSampleShowsBothSelectionsOrAnErrorWithoutOne()
    {
        // Trim drops the newline WriteLine adds; the \n inside the expected text comes from the
        // sample's own text.
        Assert.Equal("Selected values:\n1 - 2", Run("dropdown 1 2").Trim());
        Assert.Equal("Error: Please make a selection", Run("dropdown 1 -1").Trim());
    }

    [Fact]
    public void BoardWithMatchingColoursButAWrongShapeIsNotSolved()
    {
        Run("image", "down", "down", "left");
        BoardHelper boardHelper = new BoardHelper();
        Assert.True(boardHelper.IsBoardSolved(Program.mainGame, Program.gameboardHolder));

        BrixController brick = Program.gameboardHolder.newGameBoard[0][0].GetComponent<BrixController>();
        ShapeSO star = Program.gameboardHolder.newGameBoard[0][2].GetComponent<BrixController>().getbrickShape();
        // Brick (0, 0) keeps its yellow colour, matching the solution's YQ, but takes the star
        // shape from BS, so only the shape is wrong.
        brick.Init(Program.mainGame, 0, 0, brick.getbrickColor(), star);
        Assert.False(boardHelper.IsBoardSolved(Program.mainGame, Program.gameboardHolder));
    }
}
