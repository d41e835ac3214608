/*
 * The button handler quits the running application.
 */
using UnityEngine;

public class ButtonQuit: MonoBehaviour
{
    public void ClickButton()
    {
        Debug.Log("Quit Game");
        Application.Quit();
    }

}
