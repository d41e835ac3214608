/*
 * Each click raises the main camera by 0.5, capped at posYMax.
 */
using UnityEngine;

public class CameraButtonUp: MonoBehaviour
{
    private GameObject camera;
    float posY;
    private float posYMax = 20;
    private float posYMin = 9;
    
    public void ClickButton()
    {
        Debug.Log("Clicked on Camera Up button");
        camera = GameObject.Find("Main Camera");
        posY = camera.transform.position.y;
            posY += 0.5f;
            // Starting at y 19.8, one click gives 20.3, which is clamped to 20.
            if (posY > posYMax)
            {
                posY = posYMax;
            }
            camera.transform.position = new Vector3(camera.transform.position.x, posY, camera.transform.position.z);
    }
}
