/*
 * Each click toggles the main camera between two views, setting its z to posZ2 or posZ1 and
 * turning it about world X by -22.5 or +22.5 degrees.
 */
using UnityEngine;

public class CameraButton: MonoBehaviour
{
    private GameObject camera;
    bool startPos = true;
    private float step = 1f;
    private bool tilted;


    public float rotX1 = 90.69501f;
    public float rotX2 = 79f;
    private float posZ1 = 0.17f;
    private float posZ2 = -3.5f;

    public void ClickButton()
    {
        Debug.Log("Clicked on Camera button");
        camera = GameObject.Find("Main Camera");

        if (startPos)
        {
            Debug.Log("start true");
            camera.transform.position = new Vector3(camera.transform.position.x, camera.transform.position.y, posZ2);
            // The turn is relative to the current rotation, so two clicks in a row cancel each
            // other's tilt.
            camera.transform.Rotate(Vector3.right, -22.5f, Space.World);
            startPos = false;
        }
        else
        {
            Debug.Log("startPos false");
            camera.transform.position = new Vector3(camera.transform.position.x, camera.transform.position.y, posZ1);
            camera.transform.Rotate(Vector3.right, 22.5f, Space.World);

            startPos = true;
        }
    }
}
