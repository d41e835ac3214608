/*
 * Unity calls OnMouseDown on a click over this object's collider; it hides itself and starts level
 * 0.
 */
using UnityEngine;

public class StartCubeHelper : MonoBehaviour
{
    [SerializeField]
    private MainGame mainGame;

    public void OnMouseDown()
    {
        Debug.Log("MouseDownZZ");

        gameObject.SetActive(false);
        mainGame.StartLevel(0);
    }
}
