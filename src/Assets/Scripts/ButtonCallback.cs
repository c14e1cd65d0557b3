/*
 * Base for click actions; SpriteButton calls OnClick and subclasses override it.
 */
using UnityEngine;

public class ButtonCallback : MonoBehaviour {
  public virtual void OnClick() {
    
  }
}
