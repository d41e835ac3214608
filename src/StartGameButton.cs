/*
 * Advances to the next board and restarts play: the board number wraps from 10 back to 0, and the
 * old objects, move count and timer are cleared and redrawn before StartLevel.
 */
using UnityEngine;

public class StartGameButton : MonoBehaviour
{
    [SerializeField]
    private MainGame mainGame;

    private GameObject camera;

    private bool tilted = false;
    private bool startPos = true;
    private float step = 1;

    public float rotX1 = 90.69501f;
    public float rotX2 = 79;

    private float posZ1 = 0.17f;
    private float posZ2 = -3.5f;
    public void Init(MainGame mainGame)
    {
        // Lets the MainGame reference be set from code instead of the inspector.
        this.mainGame = mainGame;
    }

    public void ClickButton()
    {
        int maxBoard = 10;
        int boardNumber = mainGame.getBoardNumber();
        // Example: board 10 becomes 11, exceeds maxBoard and wraps to 0; board 3 becomes 4.
        boardNumber++; 
        if (boardNumber > maxBoard) boardNumber = 0;

        Debug.Log("Clicked on StartGame button");
        mainGame.DestroyAllGameObjects();
        mainGame.moveCounter = 0;
        mainGame.elapsedTime = 0f;
        mainGame.timerRunning = false;
        mainGame.UpdateTimerUI();
        mainGame.UpdateCounterUI();

        mainGame.StartLevel(boardNumber);
    }
}
