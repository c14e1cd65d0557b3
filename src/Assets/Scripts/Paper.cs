using UnityEngine;

public class Paper : MonoBehaviour, SwishCallback {
  
  public float speed;
  public int party; // the correct party
  bool sorted = false;
  
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
    // Sorted papers stop drifting, so only the swish moves them.
    if(!sorted){
	    transform.Translate(speed * Time.deltaTime, 0, 0);
    }
	} 
	
	/// <summary>
	/// Marked sorted as the swish starts, so later sort checks skip this paper at once.
	/// </summary>
	public void onSwishStarted(){
		AudioHandler.PlayEffect("swish", 0.3f);
	    sorted = true;
	}
	public void onSwishFinished(){
	    Destroy(this.gameObject);
	}
	
	public bool isSorted(){
	    return sorted;
	}
}
