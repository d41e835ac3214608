/*
 * Runs one puzzle level at a time. StartLevel loads a layout into the GameboardHolder on the same
 * object, copies its size and offsets, then spawns the playable grid and a half-scale solution
 * preview beside it. Each brick receives this component through BrixController.Init, and arrow
 * keys reach MoveBrick through CheckKeyInput and ValidateMove. MoveBrick hands the move to
 * BoardHelper, refreshes the counter, starts the timer and stops it with a sound once BoardHelper
 * reports the board solved. Every spawned object is recorded in allGameObjects so
 * DestroyAllGameObjects can clear a level before the next StartLevel.
 */
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class MainGame : MonoBehaviour
{
    [SerializeField]
    private GameObject holderPrefab;

    [SerializeField]
    private GameObject brickPrefab;

    [SerializeField]
    private GameObject starPrefab;

    [SerializeField]
    private GameObject starStarPrefab;

    [SerializeField]
    private GameObject solutionBrickPrefab;

    [SerializeField]
    private GameObject solutionStarStarPrefab;

    [SerializeField]
    private GameObject solutionHolderPrefab;

    /// <summary>
    /// Scratch spawn position: every draw loop overwrites its x, y and z before each Instantiate,
    /// so the inspector value is never used for placement.
    /// </summary>
    [SerializeField]
    private Vector3 location;

    /// <summary>
    /// StartLevel overwrites these three offsets from the GameboardHolder, so inspector values
    /// matter only before the first level starts.
    /// </summary>
    [SerializeField]
    private float xOffset;

    [SerializeField]
    private float zOffset;

    [SerializeField]
    private float yOffset;

    /// <summary>
    /// drawSolutionBoard resets this to 5 on every call, so the solution grid always starts at
    /// least 5 units to the right of the game grid.
    /// </summary>
    [SerializeField]
    private float solutionOffset;

    /// <summary>
    /// Cells per side; both grids are boardSize by boardSize, and StartLevel sets it from the
    /// loaded level.
    /// </summary>
    [SerializeField]
    private int boardSize;

    [SerializeField]
    public int boardNumber;

    [SerializeField]
    private Material blueBrickMaterial;

    [SerializeField]
    private Material whiteBrickMaterial;

    [SerializeField]
    private Material yellowBrickMaterial;

    [SerializeField]
    private Material greenBrickMaterial;

    [SerializeField]
    private Material redBrickMaterial;

    private GameboardHolder gameboardHolder;

    public AudioSource audioSource;

    public AudioSource audioSource2;

    public AudioClip[] soundClips;

    [SerializeField]
    private TMP_Text counterText;

    [SerializeField]
    private TMP_Text timerText;

    /// <summary>
    /// This class only displays the count; StartGameButton resets it to zero between levels.
    /// </summary>
    public int moveCounter = 0;

    /// <summary>
    /// Seconds of play, advanced in Update only while timerRunning is true.
    /// </summary>
    public float elapsedTime = 0f;

    public bool timerRunning = false;

    private BoardHelper boardHelper = new BoardHelper();

    public List<GameObject> allGameObjects = new List<GameObject>();
    /// <summary>
    /// Scratch shape flags shared by both draw methods; they are cleared for each cell before one
    /// is set from the shape code, and only isStar chooses the prefab.
    /// </summary>
    private bool isStar = true;
    private bool isCircle = true;
    private bool isSquare = true;
    private bool isTriangle = true;
    private bool isHexagon = true;

    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("****** MainGame.Start **********");
        // Clip 4 loops as background music; SoundButton restarts or stops the same index.
        PlaySoundLoop(4);
    }

    public void UpdateCounterUI()
    {
        counterText.text = string.Format("Moves: {0}", moveCounter);
    }

    public void UpdateTimerUI()
    {
        // Example: elapsedTime 3725.4 gives hours 1, minutes floor(62.09) % 60 = 2, seconds
        // floor(5.4) = 5, shown as "Timer: 01:02:05".
        int hours = Mathf.FloorToInt(elapsedTime / 3600);
        int minutes = Mathf.FloorToInt(elapsedTime / 60) % 60;
        int seconds = Mathf.FloorToInt(elapsedTime % 60);
        timerText.text = string.Format("Timer: {0:00}:{1:00}:{2:00}", hours, minutes, seconds);
    }

    public int getBoardNumber()
    {
        // gameboardHolder is only assigned in StartLevel, so this needs a level to have been
        // started.
        return gameboardHolder.getBoardNumber();
    }

    public void StartLevel(int levelNumber)
    {
        Debug.Log("****** MainGame.StartLevel **********");
        // Looked up on every start, so the GameboardHolder must sit on the same GameObject as this
        // component.
        gameboardHolder = GetComponent<GameboardHolder>();
        gameboardHolder.initBoard(levelNumber);

        // Read after initBoard so the size and offsets belong to the level just loaded; both draw
        // methods depend on them.
        boardSize = gameboardHolder.getBoardSize();

        xOffset = gameboardHolder.getXOffset();
        zOffset = gameboardHolder.getZOffset();
        yOffset = gameboardHolder.getYOffset();

        drawGameBoard();
        drawSolutionBoard();

        UpdateCounterUI();
    }

    public void MoveBrick(int x, int y)
    {
        // x and y are zero-based column and row; the log shows row.column one-based, so x = 0, y =
        // 2 prints "Click on 3.1".
        Debug.Log("Click on " + (y + 1)+"."+(x + 1));
        Debug.Log("*********** BEFORE ******************");
        boardHelper.PrintBoard(boardSize, gameboardHolder);
        Debug.Log("*************************************");

        // BoardHelper applies the move to gameboardHolder's data and receives this component so it
        // can act back on the game.
        boardHelper.MoveBrick(this, x, y, gameboardHolder);

        // The timer starts with the first move rather than when the level loads, so elapsedTime
        // measures play time only.
        if (!timerRunning)
        {
            timerRunning = true;
        }

        UpdateCounterUI();

        Debug.Log("*********** AFTER ******************");
        boardHelper.PrintBoard(boardSize, gameboardHolder);
        Debug.Log("*************************************");

        // On a solve, sound 0 plays and the timer stops; a later move would restart it, continuing
        // from the stopped elapsedTime.
        if (boardHelper.IsBoardSolved(this, gameboardHolder))
        {
            Debug.Log("Board completed!!!");
            PlaySound(0);
            timerRunning = false;
        } else
        {
            Debug.Log("Not completed");
        }
    }

    public void PlaySound(int soundNumber)
    {
        // Out-of-range indices only log and return, so a missing clip never throws
        // IndexOutOfRangeException on soundClips.
        if (soundNumber < 0 || soundNumber >= soundClips.Length)
        {
            Debug.Log("No sound for " + soundNumber);
            return;
        }

        audioSource.PlayOneShot(soundClips[soundNumber]);
    }

    public void PlaySoundLoop(int soundNumber)
    {
        if (soundNumber < 0 || soundNumber >= soundClips.Length)
        {
            Debug.Log("No sound for " + soundNumber);
            return;
        }

        // Replaces the clip on the same source that PlaySound uses for one-shots, at volume 0.8,
        // and marks it looping.
        audioSource.clip = soundClips[soundNumber];
        audioSource.volume = 0.8f;
        audioSource.Play();
        audioSource.loop = true;
    }

    public void StopSound()
    {
        audioSource.Stop();
    }

    private void drawGameBoard()
    {
        GameObject holder;

        // First pass lays holders at height 0.5 on a one-unit grid; the second pass puts bricks at
        // 0.6 so they rest above their holders.
        for (int y = 0; y < boardSize; y++)
        {
            for (int x = 0; x < boardSize; x++)
            {
                location.x = x + xOffset;
                location.z = y + zOffset;
                location.y = 0.5f + yOffset;

                holder = Instantiate(holderPrefab, location, Quaternion.identity);
                allGameObjects.Add(holder);
            }
        }


        for (int y = 0; y < boardSize; y++)
        {
            // Each row adds exactly one entry per column, a brick or null, so newGameBoard[y][x]
            // stays aligned with gameBoard[y][x].
            gameboardHolder.newGameBoard.Add(new List<GameObject>());

            for (int x = 0; x < boardSize; x++)
            {
                location.x = x + xOffset;
                location.z = y + zOffset;
                location.y = 0.6f + yOffset;

                //make sure board didn't have an empty space in the middle
                if (gameboardHolder.gameBoard[y][x].shortName == 'E')
                {
                    gameboardHolder.newGameBoard[y].Add(null);
                }
                else
                {
                    //determine shape of brick
                    isStar = false;
                    isCircle = false;
                    isSquare = false;
                    isTriangle = false;
                    isHexagon = false;

                    Debug.Log(gameboardHolder.gameBoardShapes[y][x].shortName);

                    if (gameboardHolder.gameBoardShapes[y][x].shortName == 'C')
                    {
                        isCircle = true;
                    }
                    else if (gameboardHolder.gameBoardShapes[y][x].shortName == 'Q')
                    {
                        isSquare = true;
                    }
                    else if (gameboardHolder.gameBoardShapes[y][x].shortName == 'T')
                    {
                        isTriangle = true;
                    }
                    else if (gameboardHolder.gameBoardShapes[y][x].shortName == 'H')
                    {
                        isHexagon = true;
                    }
                    else if (gameboardHolder.gameBoardShapes[y][x].shortName == 'S')
                    {
                        isStar = true;
                    }

                    GameObject brick;

                    //create a star or circle
                    if (isStar)
                    {
                        brick = Instantiate(starStarPrefab, location, Quaternion.identity);
                        // The star prefab is turned -90 degrees about the world X axis after
                        // spawning; other shapes keep their prefab orientation.
                        brick.transform.Rotate(Vector3.right, -90, Space.World);
                        Debug.Log("******** Creating star");
                    }
                    else
                    {
                        brick = Instantiate(brickPrefab, location, Quaternion.identity);
                        Debug.Log("******** Creating Circle");
                    }
                    // Gives the brick this MainGame, its grid cell and its colour and shape
                    // entries from the holder.
                    brick.GetComponent<BrixController>().Init(this, x, y, gameboardHolder.gameBoard[y][x], gameboardHolder.gameBoardShapes[y][x]);

                    //add created gameObject to the board holder new
                    gameboardHolder.newGameBoard[y].Add(brick);

                    allGameObjects.Add(brick);
                }
            }
        }
    }

    private void drawSolutionBoard()
    {
        // Larger boards push the preview further out; the checks run in order, so later ones
        // override earlier ones. Example: boardSize 8 passes > 6 then > 7, ending at X 6 and Z
        // 3.5.
        solutionOffset = 5f;
        float solutionBoardOffsetX = 1.5f;
        float solutionBoardOffsetZ = 1.5f;

        //offset the solution board more easier to be able to see it
        if (boardSize > 6)
        {
            solutionBoardOffsetX = 3f;
            solutionBoardOffsetZ = 2.5f;
        }
        if (boardSize > 7)
        {
            solutionBoardOffsetX = 6f;
            solutionBoardOffsetZ = 3.5f;
        }
        if (boardSize > 10)
        {
            solutionBoardOffsetX = 10f;
            solutionBoardOffsetZ = 4.5f;
        }

        GameObject holder;

        for (int y = 0; y < boardSize; y++)
        {
            for (int x = 0; x < boardSize; x++)
            {
                // Preview cells use half the main grid's spacing. Example: boardSize 8, x = 2
                // gives 1 + xOffset + 6 + 5 = xOffset + 12.
                location.x = (0.5f * x) + xOffset + solutionBoardOffsetX + solutionOffset;
                location.z = (0.5f * y) + solutionBoardOffsetZ + zOffset + 0.8f;
                location.y = 0.5f + yOffset;

                holder = Instantiate(solutionHolderPrefab, location, Quaternion.identity);
                allGameObjects.Add(holder);
            }
        }

        for (int y = 0; y < boardSize; y++)
        {
            for (int x = 0; x < boardSize; x++)
            {
                location.x = (0.5f * x) + xOffset + solutionBoardOffsetX + solutionOffset;
                location.z = (0.5f * y) + solutionBoardOffsetZ + zOffset + 0.8f;
                location.y = 0.6f + yOffset;

                //determine shape of brick

                isStar = false;
                isCircle = false;
                isSquare = false;
                isTriangle = false;
                isHexagon = false;

                Debug.Log(gameboardHolder.solutionBoardShapes[y][x].shortName);

                if (gameboardHolder.solutionBoardShapes[y][x].shortName == 'C')
                {
                    isCircle = true;
                }
                else if (gameboardHolder.solutionBoardShapes[y][x].shortName == 'Q')
                {
                    isSquare = true;
                }
                else if (gameboardHolder.solutionBoardShapes[y][x].shortName == 'T')
                {
                    isTriangle = true;
                }
                else if (gameboardHolder.solutionBoardShapes[y][x].shortName == 'H')
                {
                    isHexagon = true;
                }
                else if (gameboardHolder.solutionBoardShapes[y][x].shortName == 'S')
                {
                    isStar = true;
                }

                GameObject brick;

                //create a star or circle
                if (isStar)
                {
                    brick = Instantiate(solutionStarStarPrefab, location, Quaternion.identity);
                    brick.transform.Rotate(Vector3.right, -90, Space.World);
                    Debug.Log("**** creating solution star");
                }
                else
                {
                    brick = Instantiate(solutionBrickPrefab, location, Quaternion.identity);
                    Debug.Log("**** creating solution circle");
                }
                allGameObjects.Add(brick);

                //set material on the solution board
                switch (gameboardHolder.solutionBoard[y][x].shortName)
                {
                    case 'B':
                        brick.GetComponent<Renderer>().material = blueBrickMaterial;
                        break;
                    case 'W':
                        brick.GetComponent<Renderer>().material = whiteBrickMaterial;
                        break;
                    case 'Y':
                        brick.GetComponent<Renderer>().material = yellowBrickMaterial;
                        break;
                    case 'G':
                        brick.GetComponent<Renderer>().material = greenBrickMaterial;
                        break;
                    case 'R':
                        brick.GetComponent<Renderer>().material = redBrickMaterial;
                        break;
                    case 'E':
                        Destroy(brick);
                        break;
                    default:
                        break;
                }
            }
        }
    }

    public void DestroyAllGameObjects()
    {
        Debug.Log("In DestroyAllGameObjects");

        Debug.Log("Count is " + allGameObjects.Count);

        // Unity's Destroy takes effect at the end of the frame; the list is then cleared so the
        // next level's objects start a fresh record.
        for (int i = 0; i < allGameObjects.Count; i++)
        {
            Destroy(allGameObjects[i]);
        }
        allGameObjects.Clear();
    }

    // Update is called once per frame
    void Update()
    {
        // Keys are read every frame even while the timer is stopped, so the first arrow-key move
        // can start it.
        CheckKeyInput();

        if (!timerRunning)
        {
            return;
        }

        elapsedTime += Time.deltaTime;
        UpdateTimerUI();
    }

    private void ValidateMove(Position newPosition)
    {
        // Valid cells are 0 to boardSize - 1 on both axes; with boardSize 4, x = 4 or y = -1 is
        // rejected and sound 2 plays instead of a move.
        if (newPosition.y < 0 || newPosition.y > boardSize - 1 || newPosition.x < 0 || newPosition.x > boardSize - 1)
        {
            Debug.Log("false move");

            PlaySound(2);
        }
        else
        {
            Debug.Log("true move");

            MoveBrick(newPosition.x, newPosition.y);
        }
    }

    private void CheckKeyInput()
    {
        // Replaced in whichever branch fires; with no arrow pressed this frame nothing is
        // validated or moved.
        Position newPosition = new Position();

        // Each arrow asks for the neighbour on the opposite side (Up uses the brick below, Left
        // the brick on the right), and else-if handles at most one arrow per frame.
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            newPosition = boardHelper.GetBelowBrick(gameboardHolder);
            Debug.Log("Key Up, row " + (newPosition.y + 1) + ", pos" + (newPosition.x + 1));
            ValidateMove(newPosition);

        }
        else if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            newPosition = boardHelper.GetAboveBrick(gameboardHolder);
            Debug.Log("Key Down, row " + (newPosition.y + 1) + ", pos" + (newPosition.x + 1));
            ValidateMove(newPosition);

        }
        else if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            newPosition = boardHelper.GetRightBrick(gameboardHolder);
            Debug.Log("Key Left, row " + (newPosition.y + 1) + ", pos" + (newPosition.x + 1));
            ValidateMove(newPosition);

        }
        else if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            newPosition = boardHelper.GetLeftBrick(gameboardHolder);
            Debug.Log("Key Right, row " + (newPosition.y + 1) + ", pos" + (newPosition.x + 1));
            ValidateMove(newPosition);
        } 
        
    }
}
