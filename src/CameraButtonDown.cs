/*
 * Each click lowers the main camera by 0.5, never below posYMin.
 */
using UnityEngine;

public class CameraButtonDown: MonoBehaviour
{
    private GameObject camera;
    float posY;
    private float posYMax = 20;
    private float posYMin = 9;
    
    public void ClickButton()
    {
        Debug.Log("Clicked on Camera Down button");
        camera = GameObject.Find("Main Camera");
        // This logs the y stored by the previous click, 0 on the first.
        Debug.Log("Y is"+posY.ToString());
        posY = camera.transform.position.y;
            posY -= 0.5f;
            // Starting at y 9.3, one click gives 8.8, which is clamped to 9.
            if (posY < posYMin)
            {
                posY = posYMin;
            }
            camera.transform.position = new Vector3(camera.transform.position.x, posY, camera.transform.position.z);
    }
}
