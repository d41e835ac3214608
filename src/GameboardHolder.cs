/*
 * Turns a level number into four parallel grids. initBoard takes the level's rows from two static
 * text tables, splits each row into two-letter cells, and looks up the first letter among the
 * colour assets and the second among the shape assets by shortName. The start and solution grids
 * share one size and index scheme. Each call replaces them and empties newGameBoard, so the drawn
 * bricks are added afresh. The colours and shapes arrays must be filled before initBoard runs, and
 * the boardSize set there drives the offsets.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the levels: for the level being played, its start and solution boards as colour and
/// shape assets, and the bricks MainGame draws, all read as [y][x].
/// </summary>
public class GameboardHolder : MonoBehaviour
{
    /// <summary>
    /// Colour assets (B, W, Y, G, R, and E for the gap) and shape assets (C, Q, T, H, S), found by
    /// their shortName.
    /// </summary>
    [SerializeField]
    private ColorSO[] colors;

    [SerializeField]
    private ShapeSO[] shapes;

    /// <summary>
    /// Start colours, rebuilt by each initBoard call; the same [y][x] names the same cell in
    /// gameBoardShapes.
    /// </summary>
    public ColorSO[][] gameBoard;

    public ColorSO[][] solutionBoard;

    public ShapeSO[][] gameBoardShapes;

    public ShapeSO[][] solutionBoardShapes;

    /// <summary>
    /// Filled by MainGame.drawGameBoard, one row at a time; null marks the gap.
    /// </summary>
    public List<List<GameObject>> newGameBoard = new List<List<GameObject>>();

    /// <summary>
    /// The level last passed to initBoard, 0 before any call.
    /// </summary>
    private int boardNumber;

    /// <summary>
    /// The level's row count; every level has as many cells per row as rows, which the equal x and
    /// z offsets depend on.
    /// </summary>
    private int boardSize;

    /// <summary>
    /// Each level's start board, row y = 0 first; a cell is its colour and shape short names.
    /// Every start is its solution after a few legal slides.
    /// </summary>
    private static readonly string[][] startBoards =
    {
        new[]
        {
            "YQ EC BS",
            "BT GC RQ",
            "BC RC GH",
        },
        new[]
        {
            "BQ WS BS",
            "GQ BS RH",
            "RC WT ES",
        },
        new[]
        {
            "GT RC BS GQ",
            "YQ GH BC RS",
            "ET BT YS GC",
            "GC YT GS BT",
        },
        new[]
        {
            "GS YH ET GS",
            "WH WQ YQ BQ",
            "YH WQ WC GS",
            "YC WH RT WT",
        },
        new[]
        {
            "BQ RH WT YS YH",
            "BC GH RC GH WC",
            "YT GQ YC YQ WT",
            "RC RT BT EQ WS",
            "WS RS YQ RT RQ",
        },
        new[]
        {
            "GS RC GT GQ ET",
            "GQ GT GH BC BQ",
            "WQ BQ BH WS RH",
            "YQ RS RH WC YS",
            "GQ WC YQ RQ BC",
        },
        new[]
        {
            "BC RH ET RS BH YS",
            "RQ YH GS RC WS RS",
            "WH WH BH GT BQ YS",
            "WT BQ YQ YQ GQ GC",
            "GQ WQ GS GT GQ BH",
            "BT BT RH GC GT YT",
        },
        new[]
        {
            "YC BT BS WC YC GC YS",
            "GT RQ BS WC WT BQ WT",
            "YS WT GS WT YC YC BC",
            "RS WS GQ GC RH RT GQ",
            "WQ YQ WH YC GH WC YQ",
            "BC GS YS WT YQ BH BT",
            "BT YT RT WC EH YH WQ",
        },
        new[]
        {
            "YS WC RH RQ RS RC RQ BC",
            "BQ YC GH RC BS WH GC GH",
            "RS BS BH YC EQ YQ WQ YC",
            "GT BS WC RQ YT YS RQ GC",
            "BH YC WH YS YH BS WT BH",
            "BH BT GC RH YH GH WQ BS",
            "RT YQ RS YC YQ GH GC BQ",
            "GH GT WH YH YC YC YT WC",
        },
        new[]
        {
            "RQ YH BS WQ GH YT YT YH WT GS",
            "GC WQ BQ RH RQ GT GH WS WQ BQ",
            "YS BT WT YS WC GH GH GS YT BH",
            "YS YQ RS WC YQ GH WH YC BS WC",
            "RH BC GS GH WC WQ WS BH EC GH",
            "WQ RC YQ YS GC BC YS RQ WS BC",
            "BC RT GT YQ GS WS WC BC GT WH",
            "GC YQ GT WH BT GT GQ GT RC WH",
            "WT WQ GQ YT BS GS WQ BT BS WH",
            "BQ BS WH BC WH GT BC GH WT WQ",
        },
        new[]
        {
            "GC GC GC BT WC RT YT YS BT YT YC",
            "RC BQ BH GH YH GQ GQ BT WS WT YH",
            "YS BS WH WQ GC BH RS YQ GC BT RC",
            "WC GH GQ WQ GH RQ RC YT YS YT YT",
            "WH WQ WQ WT RQ YC GT WS RQ BH BC",
            "BH WH YC YQ BC WS RQ BT RQ GS YC",
            "BS RT WC YT WC WT BS WH WC YH YQ",
            "BQ BH RH YQ BH BH RQ RC YH GC RT",
            "YS BS YH GC GH WC GQ GC BH YT GQ",
            "WT EH WC BS RT RQ WT YQ RQ RT GH",
            "WC GT WH BS GC RQ WS GS WH BC WS",
        },
    };

    /// <summary>
    /// Index-aligned with startBoards, level for level and row for row, with eleven levels numbered
    /// 0 to 10. In every level the gap (E) ends in the bottom-right cell with the same shape letter
    /// it has at the start, so getShape gives the gap a shape too; level 0's gap goes from row 0,
    /// column 1 to row 2, column 2.
    /// </summary>
    private static readonly string[][] solutionBoards =
    {
        new[]
        {
            "YQ GC BS",
            "BT RC RQ",
            "BC GH EC",
        },
        new[]
        {
            "WS BS RH",
            "BQ BS WT",
            "GQ RC ES",
        },
        new[]
        {
            "GT RC BS GQ",
            "YQ GH BC RS",
            "YT YS GS GC",
            "BT GC BT ET",
        },
        new[]
        {
            "WH GS YQ GS",
            "YH YH WQ BQ",
            "WQ WC GS WT",
            "YC WH RT ET",
        },
        new[]
        {
            "BQ RH WT YS YH",
            "BC GH GH YC WC",
            "YT GQ RC WS YQ",
            "RC RT BT RT WT",
            "WS RS YQ RQ EQ",
        },
        new[]
        {
            "GS RC GT BC GQ",
            "GQ GT BH GH BQ",
            "WQ BQ RH WS RH",
            "YQ RS WC BC RQ",
            "GQ WC YQ YS ET",
        },
        new[]
        {
            "BC RH RC BH YS RS",
            "RQ YH RS GS WS YS",
            "WH WH BH GT BQ GC",
            "WT BQ YQ YQ GQ BH",
            "GQ WQ GS GT GQ YT",
            "BT BT RH GC GT ET",
        },
        new[]
        {
            "YC BT BS WC YC GC YS",
            "GT RQ BS WC WT BQ WT",
            "YS WT GS WT YC YC BC",
            "RS WS GQ GC GH RH RT",
            "WQ YQ WH YC WC BT GQ",
            "BC GS YS WT BH WQ YH",
            "BT YT RT WC YQ YQ EH",
        },
        new[]
        {
            "YS WC RH RQ RS RC RQ BC",
            "BQ YC GH RC BS WH YC GC",
            "RS BS BH YC YQ WQ GH GC",
            "GT BS WC RQ YT YS RQ BH",
            "BH YC WH YS YH GH BS WT",
            "BH BT GC RH YH WQ BS BQ",
            "RT YQ RS YC YQ GH GC WC",
            "GH GT WH YH YC YC YT EQ",
        },
        new[]
        {
            "RQ YH BS WQ GH YT YT YH WT GS",
            "GC WQ BQ RH RQ GT GH WS WQ BQ",
            "YS BT WT YS WC GH GS WH YT BH",
            "YS YQ RS WC YQ GH GH YC WC GH",
            "RH BC GS GH WC WQ WS BH BS BC",
            "WQ RC YQ YS GC BC YS RQ GT WS",
            "BC RT GT YQ GS WS WC GT BC WH",
            "GC YQ GT WH BT GT GQ BT RC WH",
            "WT WQ GQ YT BS GS WQ GH BS WH",
            "BQ BS WH BC WH GT BC WT WQ EC",
        },
        new[]
        {
            "GC GC GC BT WC RT YT YS BT YT YC",
            "RC BQ BH GH YH GQ GQ BT WS WT YH",
            "YS BS WH WQ GC BH RS YQ GC BT RC",
            "WC GH GQ WQ GH RQ RC YT YS YT YT",
            "WH WQ WQ WT RQ YC GT WS RQ BH BC",
            "BH WH YC YQ BC WS RQ BT RQ GS YC",
            "BS RT WC YT WC WT BS WC YH YQ RT",
            "BQ BH RH BH BH RQ RC WH YH YT GC",
            "YS YH GC YQ GH WC GQ GC BH RT GQ",
            "WC BS WH BS RT RQ WT YQ RQ BC GH",
            "WT WC GT BS GC RQ WS GS WH WS EH",
        },
    };

    public void initBoard(int levelNumber)
    {
        // A levelNumber outside 0 to 10 throws IndexOutOfRangeException when the tables are
        // indexed just below.
        boardNumber = levelNumber;
        boardSize = startBoards[levelNumber].Length;
        gameBoard = new ColorSO[boardSize][];
        gameBoardShapes = new ShapeSO[boardSize][];
        solutionBoard = new ColorSO[boardSize][];
        solutionBoardShapes = new ShapeSO[boardSize][];
        for (int y = 0; y < boardSize; y++)
        {
            // Cells must be separated by single spaces: a doubled space yields an empty cell, and
            // reading its first character in getColor throws.
            string[] startRow = startBoards[levelNumber][y].Split(' ');
            string[] solutionRow = solutionBoards[levelNumber][y].Split(' ');
            gameBoard[y] = Array.ConvertAll(startRow, getColor);
            gameBoardShapes[y] = Array.ConvertAll(startRow, getShape);
            solutionBoard[y] = Array.ConvertAll(solutionRow, getColor);
            solutionBoardShapes[y] = Array.ConvertAll(solutionRow, getShape);
        }
        // Cleared in place rather than replaced, so any holder of this list sees it empty until
        // the bricks are drawn again.
        newGameBoard.Clear();
    }

    private ColorSO getColor(string cell)
    {
        // Array.Find gives the first colour with that letter, or null when none has it: "YQ" gives
        // the asset whose shortName is Y.
        return Array.Find(colors, color => color.shortName == cell[0]);
    }

    private ShapeSO getShape(string cell)
    {
        // The second character picks the shape: "YQ" gives the asset whose shortName is Q, and a
        // one-character cell throws here.
        return Array.Find(shapes, shape => shape.shortName == cell[1]);
    }

    public int getBoardNumber()
    {
        return boardNumber;
    }

    public int getBoardSize()
    {
        return boardSize;
    }

    /// <summary>
    /// The x and z offsets centre the board on the origin.
    /// </summary>
    public float getXOffset()
    {
        // Dividing by 2f keeps the half. Size 3 gives -1, so adding it to column indices 0 to 2
        // gives -1, 0 and 1; size 4 gives -1.5, spanning -1.5 to 1.5.
        return -(boardSize - 1) / 2f;
    }

    /// <summary>
    /// Bricks are drawn at 0.6 + this, the height BoardHelper.MoveBrick gives a moved brick (0.8).
    /// </summary>
    public float getYOffset()
    {
        return 0.2f;
    }

    public float getZOffset()
    {
        // Same formula as the x offset; it serves both axes because every level is square.
        return -(boardSize - 1) / 2f;
    }
}
