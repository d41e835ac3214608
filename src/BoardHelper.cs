/*
 * Works on a square board in GameboardHolder.newGameBoard, indexed [y][x], where a null entry
 * marks the empty cell. getFreeGrid stores that cell's coordinates in newXGrid and newYGrid, and
 * MoveBrick, IsOkBrickToMove and the four Get...Brick methods read them, so it must run before
 * they use them. MoveBrick slides a clicked brick into the empty cell when the two are orthogonal
 * neighbours. It updates the array, the brick's world position and its stored grid position, and
 * counts the move on MainGame.
 */
using UnityEngine;

public class BoardHelper
{
    /// <summary>
    /// Empty-cell coordinates from the last getFreeGrid call; they keep their old values if no null
    /// cell is found.
    /// </summary>
    int newXGrid;
    int newYGrid;
    
    public void MoveBrick(MainGame mainGame, int x, int y, GameboardHolder gameboardHolder)
    {
        // Refreshes the empty-cell coordinates that both the adjacency test and the target
        // position below depend on.
        getFreeGrid(gameboardHolder);
        Debug.Log("Free YGrid " + (newYGrid+1).ToString());
        Debug.Log("Free XGrid " + (newXGrid+1).ToString());
        
        if (   IsOkBrickToMove(x, y) )
        {
            mainGame.PlaySound(1);
            mainGame.moveCounter++;
            GameObject brickToMove = gameboardHolder.newGameBoard[y][x];
            Debug.Log("Found brickToMove:" + brickToMove.GetComponent<BrixController>().getbrickColor());
            brickToMove.GetComponent<BrixController>().ShowGridPos();

            // Grid x maps to world x and grid y to world z, each shifted by the holder's offsets,
            // at a fixed height of 0.8; with offsets of -1.5, empty cell (2,1) gives (0.5, 0.8,
            // -0.5).
            brickToMove.transform.position = new Vector3(newXGrid + gameboardHolder.getXOffset(), 0.8f, newYGrid + gameboardHolder.getZOffset());
            brickToMove.GetComponent<BrixController>().SetGridPos(newXGrid, newYGrid);
                
            // brickToMove was read first, so clearing its old cell does not lose it, and that cell
            // becomes the new empty cell.
            gameboardHolder.newGameBoard[y][x] = null;
            gameboardHolder.newGameBoard[newYGrid][newXGrid] = brickToMove;
            Debug.Log("After move");
            brickToMove.GetComponent<BrixController>().ShowGridPos();
        } else
        {
            mainGame.PlaySound(2);
            Debug.Log("Invalid Move");
        }
    }

    /// <summary>
    /// True only for orthogonal neighbours of the empty cell: with the empty cell at (2,1), bricks
    /// at (1,1) or (2,0) pass and the diagonal (1,0) fails.
    /// </summary>
    bool IsOkBrickToMove(int x, int y)
    {
        if (y == newYGrid)
        {
            if ((x == newXGrid - 1) || (x == newXGrid + 1))
            {
                Debug.Log("horizontal move");
                return true;
            }
        }
        
        if (x == newXGrid)
        {
            if ((y == newYGrid - 1) || (y == newYGrid + 1))
            {
                Debug.Log("vertical move");
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the cell one row above the empty cell without a range check, so an empty cell in the
    /// top row gives y equal to the board size.
    /// </summary>
    public Position GetAboveBrick(GameboardHolder gameboardHolder)
    {
        Position aboveBrickToMove = new Position();
        getFreeGrid(gameboardHolder);
        aboveBrickToMove.x = newXGrid;
        aboveBrickToMove.y = newYGrid + 1;
        return aboveBrickToMove;
        
    }
    
    public Position GetBelowBrick(GameboardHolder gameboardHolder)
    {
        Position belowBrickToMove = new Position();
        getFreeGrid(gameboardHolder);
        belowBrickToMove.x = newXGrid;
        belowBrickToMove.y = newYGrid - 1;
        return belowBrickToMove;
        
    }
    
    public Position GetRightBrick(GameboardHolder gameboardHolder)
    {
        Position rightBrickToMove = new Position();
        getFreeGrid(gameboardHolder);
        rightBrickToMove.x = newXGrid+1;
        rightBrickToMove.y = newYGrid;
        return rightBrickToMove;
        
    }
    
    public Position GetLeftBrick(GameboardHolder gameboardHolder)
    {
        Position leftBrickToMove = new Position();
        getFreeGrid(gameboardHolder);
        leftBrickToMove.x = newXGrid-1;
        leftBrickToMove.y = newYGrid;
        return leftBrickToMove;
        
    }

    public void PrintBoard(int boardSize, GameboardHolder gameboardHolder)
    {
        // Rows are logged from the highest y down, so row 0 comes last; E marks the empty cell and
        // each brick shows its colour's shortName.
        for (int yGrid = boardSize-1; yGrid >= 0; yGrid--)
        {
            string row = "";
            for (int xGrid = 0; xGrid < boardSize; xGrid++)
            {
                GameObject gameObj = gameboardHolder.newGameBoard[yGrid][xGrid];
                if (gameObj == null)
                {
                    row += "E";
                }
                else
                {
                    row += gameObj.GetComponent<BrixController>().getbrickColor().shortName.ToString();
                }
            }
            Debug.Log("row "+row);
        }
    }
    
    /// <summary>
    /// Scans rows from y = 0 and ends the row scan at the first null; with a single empty cell,
    /// that cell's coordinates are stored.
    /// </summary>
    public void getFreeGrid(GameboardHolder gameboardHolder)
    {
        bool found = false;
        int boardSize = gameboardHolder.getBoardSize();
        for (int yGrid = 0; yGrid < boardSize; yGrid++)
        {
            for (int xGrid = 0; xGrid < boardSize; xGrid++)
            {
                if (gameboardHolder.newGameBoard[yGrid][xGrid] == null)
                {
                    Debug.Log("Found it:"+(yGrid+1).ToString()+"."+(xGrid+1).ToString());
                    newXGrid = xGrid;
                    newYGrid = yGrid;
                    found = true;
                    break;
                }else if (found)
                {
                    break;
                }
            }
        }
        
    }

    public bool IsBoardSolved(MainGame mainGame, GameboardHolder gameboardHolder)
    {
        int boardSize = gameboardHolder.getBoardSize();
        for (int yGrid = 0; yGrid < boardSize; yGrid++)
        {
            for (int xGrid = 0; xGrid < boardSize; xGrid++)
            {
                GameObject gameObj = gameboardHolder.newGameBoard[yGrid][xGrid];
                // Empty cells are skipped; each brick's colour and shape names must match
                // solutionBoard and solutionBoardShapes, and the first mismatch returns false.
                if (gameObj != null)
                {
                    ColorSO color = gameObj.GetComponent<BrixController>().getbrickColor();
                    ShapeSO shape = gameObj.GetComponent<BrixController>().getbrickShape();
                    if (color.name != gameboardHolder.solutionBoard[yGrid][xGrid].name ||
                        shape.name != gameboardHolder.solutionBoardShapes[yGrid][xGrid].name)
                    {
                        Debug.Log("Mismatch found:");
                        Debug.Log("Color check: "+color.name + "."+gameboardHolder.solutionBoard[yGrid][xGrid].name);
                        Debug.Log("Shape check: "+shape.name + "."+gameboardHolder.solutionBoardShapes[yGrid][xGrid].name);
                        return false;
                    }
                }
            }
        }
        Debug.Log("No mismatch found.");
        return true;
    }
}
