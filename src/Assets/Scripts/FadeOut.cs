/*
 * Lerps the SpriteRenderer color from from_color to to_color over fadeout_time seconds, then
 * destroys the whole object or only this component, depending on delete_after.
 */
using UnityEngine;

public class FadeOut : MonoBehaviour {
	float timer = 0.0f;
	public float fadeout_time = 1f;
	public Color from_color = new Color(1.0f, 1.0f, 1.0f, 1.0f);
	public Color to_color = new Color(1.0f, 1.0f, 1.0f, 0.0f);
	public bool delete_after = true;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;

		if(timer <= fadeout_time) {
		    float ratio = timer/fadeout_time;
		    GetComponent<SpriteRenderer>().color = Color.Lerp(from_color, to_color, ratio);
		}
		if(timer > fadeout_time) {
			if(delete_after){
				Destroy(gameObject);
			} else {
				// Removing only the component leaves the color from the last lerp frame in place.
				Destroy(GetComponent<FadeOut>());
			}
		}
	}
}
