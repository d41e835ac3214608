/*
 * Each brick keeps its 0-based grid cell, colour asset and shape asset. A click passes the stored
 * cell to MainGame.MoveBrick, and BoardHelper calls SetGridPos after a move so later clicks report
 * the new cell.
 */
using UnityEngine;

public class BrixController : MonoBehaviour
{
    
    [SerializeField] private int gridPosX;
    [SerializeField] private int gridPosY;
    [SerializeField] private MainGame mainGame;
    [SerializeField] private ColorSO brickColor;
    [SerializeField] private ShapeSO brickShape;

    public void OnMouseDown()
    {
        Debug.Log("MouseDown");
        mainGame.MoveBrick(gridPosX, gridPosY);
    }

    public void Init(MainGame mainGame, int gridPosX, int gridPosY, ColorSO brickColor, ShapeSO brickShape)
    {
        this.mainGame = mainGame;
        this.gridPosX = gridPosX;
        this.gridPosY = gridPosY;
        this.brickColor = brickColor;
        this.brickShape = brickShape;
        // The renderer takes its material from the colour asset, so brickColor must be non-null
        // when Init runs.
        GetComponent<Renderer>().material = this.brickColor.brickMaterial;
    }

    public int GetGridPosX()
    {
        return gridPosX;
    }

    public int GetGridPosY()
    {
        return gridPosY;
    }

    public ColorSO getbrickColor()
    {
        return brickColor;
    }
    public ShapeSO getbrickShape()
    {
        return brickShape;
    }
    

    public void SetGridPos(int gridPosX, int gridPosY)
    {
        this.gridPosX = gridPosX;
        this.gridPosY = gridPosY;
    }

    public void ShowGridPos()
    {
        // Logs 1-based row and position, while the stored values are 0-based.
        Debug.Log("Brick at line "+(gridPosY+1).ToString()+". Pos"+(gridPosX+1).ToString());
    }
}
