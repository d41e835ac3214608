using UnityEngine;
/// <summary>
/// Component that only logs once when its object starts.
/// </summary>
public class BrixGridPos : MonoBehaviour
{
    
    // Start is called before the first frame update
    void Start()
    {
        Debug.Log("start");
    }
}
