using UnityEngine;

public class FlashJuicer : MonoBehaviour {
    bool isOn = false;

	float timer = 0.0f;
	public float onTime = 0.4f;
	public float offTime = 0.4f;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	    timer -= Time.deltaTime;
	    
	    // The timer starts at 0, so the first frame turns the renderer on. After that it is
	    // visible for onTime and hidden for offTime.
	    if(timer <= 0){
	        isOn = !isOn;
	        renderer.enabled = isOn;
	        
	        if(isOn){
	            timer = onTime;
	        } else {
	            timer = offTime;
	        }
	    }
	}
}
