/*
 * While idle, starts the whale animation at random, about spawnChance times per second on average:
 * with 0.2, roughly once every five seconds. flyAway and finishedAnimation switch its particle
 * effect on and off.
 */
using UnityEngine;

public class Whale : MonoBehaviour {

    bool flying = false;
    public float spawnChance = 0.2f;
	// Use this for initialization
	void Start () {
	  GetComponentInChildren<ParticleSystem>().Stop();
	}
	
	void FixedUpdate () {
	  if(!flying && Random.Range(0.0f, 1.0f) < (spawnChance * Time.fixedDeltaTime)){
	    flying = true;
	    animation.Play();
	  }
	}

	public void flyAway(){
	  GetComponentInChildren<ParticleSystem>().Play();
	}
	
	public void finishedAnimation(){
	  flying = false;
	  GetComponentInChildren<ParticleSystem>().Stop();
	}
}
