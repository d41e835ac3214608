/*
 * Checks that levels 0 through 10 each build start and solution boards that are square and of
 * equal size, with exactly one cell whose colour short name starts with 'E', and the same other
 * bricks. Bricks flattens both grids row by row into short-name strings.
 */
using System.Linq;
using Xunit;

// The scene and the console are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelTests
{
    [Fact]
    public void EveryLevelIsSquareWithTheSameBricksAndOneGapOnBothBoards()
    {
        Program.LoadScene();
        GameboardHolder holder = Program.gameboardHolder;
        for (int level = 0; level <= 10; level++)
        {
            holder.initBoard(level);
            int size = holder.getBoardSize();
            Assert.All(new[] { holder.gameBoard, holder.solutionBoard }, board => Assert.Equal(size, board.Length));
            Assert.All(new[] { holder.gameBoardShapes, holder.solutionBoardShapes }, board => Assert.Equal(size, board.Length));
            string[] start = Bricks(holder.gameBoard, holder.gameBoardShapes, size);
            string[] solution = Bricks(holder.solutionBoard, holder.solutionBoardShapes, size);
            Assert.Single(start, brick => brick[0] == 'E');
            Assert.Single(solution, brick => brick[0] == 'E');
            // Sorting both lists ignores position, so bricks may move but none may be added, lost
            // or changed.
            Assert.Equal(solution.Where(brick => brick[0] != 'E').OrderBy(b => b), start.Where(brick => brick[0] != 'E').OrderBy(b => b));
        }
    }

    /// <summary>Each cell as its colour and shape short names; a row of another length fails.</summary>
    static string[] Bricks(ColorSO[][] colors, ShapeSO[][] shapes, int size)
    {
        // For example, with size 3, index 5 maps to row 1, column 2.
        return Enumerable.Range(0, size * size).Select(i =>
        {
            Assert.Equal(size, colors[i / size].Length);
            Assert.Equal(size, shapes[i / size].Length);
            return "" + colors[i / size][i % size].shortName + shapes[i / size][i % size].shortName;
        }).ToArray();
    }
}
