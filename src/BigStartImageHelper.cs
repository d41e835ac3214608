/*
 * Either a UI click or a collider mouse-down on this start image hides the image and starts level
 * 0 through MainGame.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BigStartImageHelper: MonoBehaviour, IPointerClickHandler
{
    [SerializeField] 
    private MainGame mainGame;
    
    public void OnPointerClick(PointerEventData eventData)
    {
        Debug.Log("Bilden klickades!");
        gameObject.SetActive(false);
        mainGame.StartLevel(0);
    }
    
    public void OnMouseDown()
    {
        Debug.Log("MouseDownx");
        gameObject.SetActive(false);
        mainGame.StartLevel(0);
    }

}
