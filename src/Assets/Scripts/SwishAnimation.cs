/*
 * Moves an object toward a target by lerping a fixed fraction of the remaining distance each
 * frame, so it slows as it arrives. It notifies a SwishCallback when the move starts and again
 * once it is within 0.1 units.
 */
using UnityEngine;

public interface SwishCallback {
	void onSwishStarted();
	void onSwishFinished();
}

public class SwishAnimation : MonoBehaviour {
  public float speed = 2.4f;
  bool isSwishing = false;
  Vector2 targetPosition;
  SwishCallback callback;
  
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	    if(isSwishing){
	        // With speed 2.4 at 60 fps, each frame covers about 4% of the remaining gap.
	        transform.position = Vector2.Lerp(transform.position, targetPosition, speed * Time.deltaTime);
	        
	        if( Vector2.Distance(transform.position, targetPosition) < 0.1f){
	            isSwishing = false;
	            
	            callback.onSwishFinished();
	        }
	        
	    }
	}
	
	public void swishToPosition(Vector2 target, SwishCallback callback){
		callback.onSwishStarted();
	    targetPosition = target;
	    isSwishing = true;
	    this.callback = callback;
	}
}
