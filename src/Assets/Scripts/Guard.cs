/*
 * Drives the guard, who leaves once Score reports full trust. walkOut plays RobotOut forward and
 * shows the side head and the cheat indicator. Invoke schedules walkIn out_time seconds later;
 * walkIn plays the clip backward, flips the sprite and resets trust. animationAtStartPoint acts
 * only after walkIn has run: it restores the front head, flips back, hides the indicator and
 * clears outside, so no new walk-out can begin before then.
 */
using UnityEngine;

public class Guard : MonoBehaviour {
  public Transform cheat_indicator;
  public SpriteRenderer headFront;
  public SpriteRenderer headSide;
  public float out_time = 2.5f;
  Score score;
  bool outside = false;
  bool walkingBackIn = false;
	// Use this for initialization
	void Start () {
		score = GameObject.Find("Score").GetComponent<Score>();
	}
	
	// Update is called once per frame
	void Update () {
	  // The outside check keeps walkIn from being scheduled again every frame while trust stays
	  // full.
	  if(score.isFullyTrustable() && ! outside) {
	    walkOut();
	    Invoke("walkIn", out_time);
	  }
	}
	
	void walkOut(){
	    outside = true;
	    headFront.enabled = false;
	    headSide.enabled = true;
	    
	    animation.Stop();
	    animation["RobotOut"].normalizedTime = 0;
	    animation["RobotOut"].speed = 1.0f;
	    animation.Play();
	    cheat_indicator.gameObject.SetActive(true);
	}
	void walkIn(){
	    walkingBackIn = true;
  	    animation.Stop();
	    animation["RobotOut"].normalizedTime = 1;
	    animation["RobotOut"].speed = -1.0f;
	    animation.Play();
	    flipDirection();
	    
	    score.resetTrust();
	}
	
	public bool isOutside(){
	    return outside;
	}
	void flipDirection(){
	    Vector3 scale = transform.localScale;
	    scale.x = -scale.x;
	    transform.localScale = scale;
	}
	public void animationAtStartPoint(){
	    if(walkingBackIn){
	        headFront.enabled = true;
	        headSide.enabled = false;
    	    flipDirection();
    	    cheat_indicator.gameObject.SetActive(false);
		    outside = false;    
		    walkingBackIn = false;
	    }
	}
}
