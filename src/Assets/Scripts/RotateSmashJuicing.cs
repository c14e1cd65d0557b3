/*
 * Grows the object from scale_from to its scene scale while spinning it revolutions full turns
 * about z over transition_time seconds, then holds the final scale and angle.
 */
using UnityEngine;

public class RotateSmashJuicing : MonoBehaviour {
    Vector3 end_scale;
	public Vector3 scale_from;
	public float current_transition = 0.0f;
	public float transition_time = 1.0f;
	public int revolutions = 5;
	// Use this for initialization
	void Start () {
	    end_scale = transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
	    current_transition += Time.deltaTime;
	    if(current_transition < transition_time){
	        float ratio = current_transition/ transition_time;
	        transform.localScale = Vector3.Lerp(scale_from, end_scale, ratio);
	        
	        // At ratio 0.5 with 5 revolutions the angle is 900 degrees, which is two and a half
	        // turns.
	        float zRotation = revolutions * Mathf.Lerp(0, 360, ratio);
	        transform.eulerAngles = new Vector3(0, 0, zRotation);
	    } else {
	        // just stick to end 
	        float ratio = 1.0f;
	        transform.localScale = Vector3.Lerp(scale_from, end_scale, ratio);
	        float zRotation = revolutions * Mathf.Lerp(0, 360, ratio);
	        transform.eulerAngles = new Vector3(0, 0, zRotation);
	    }
	}
}
