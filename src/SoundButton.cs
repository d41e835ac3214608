/*
 * Toggles background music; soundOn starts true because MainGame.Start already plays the loop, so
 * the first click stops it and the next restarts clip 4.
 */
using UnityEngine;

public class SoundButton : MonoBehaviour
{
    [SerializeField]
    private MainGame mainGame;

    private bool soundOn = true;

    public void ClickButton()
    {
        Debug.Log("In SoundButton");
        if (!soundOn)
        {
            mainGame.PlaySoundLoop(4);
            soundOn = true;
        }
        else
        {
            mainGame.StopSound();
            soundOn = false;
        }
    }
}
