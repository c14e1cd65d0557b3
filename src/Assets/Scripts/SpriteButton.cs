/*
 * Shows a highlight object while the mouse is over the collider and forwards a mouse press to the
 * assigned ButtonCallback's OnClick.
 */
using UnityEngine;

public class SpriteButton : MonoBehaviour {
    public GameObject highlight;
    public ButtonCallback callback;
    // Use this for initialization
    void Start () {
        
    }
    
    // Update is called once per frame
    void Update () {
    }
    
    void OnMouseEnter(){
        highlight.SetActive(true);
    }
    void OnMouseExit(){
        highlight.SetActive(false);
    }
    void OnMousePressed(){
        highlight.SetActive(true);
    }
    void OnMouseDown(){
        Debug.Log("CLICK");
        callback.OnClick();
    }
}
