/*
 * Tracks trust in the range -1 to 1 and vote counts per bin, and redraws the trust meter every
 * frame. Reaching -1 loads the Scandal scene. When the spawner's bag is empty and no Paper objects
 * remain, the votes are saved to PlayerPrefs as party0 to party3 and the Win scene loads.
 */
using UnityEngine;

public class Score : MonoBehaviour {

	float trust;
	public Transform trustMeter;
	int [] voteCount = new int[4];
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	    // Maps trust from -1..1 to 0..1: trust 0 gives x 0.5, an even red-green mix, and trust 1
	    // gives pure green.
	    float x = trust/2f + 0.5f;

	    trustMeter.GetComponent<SpriteRenderer>().color = new Color (1.0f - x, x, 0.0f);
	    
	    trustMeter.localScale = new Vector3(trust/2, trustMeter.localScale.y, trustMeter.localScale.z);
	    
	    if(isEnd()) {
	      PlayerPrefs.SetInt("party0", voteCount[0]);
	      PlayerPrefs.SetInt("party1", voteCount[1]);
	      PlayerPrefs.SetInt("party2", voteCount[2]);
	      PlayerPrefs.SetInt("party3", voteCount[3]);
	      Application.LoadLevel("Win");
	    }
	}
	
	public void AddVote(int binID){
	    voteCount[binID]++;
	}
	
	public void AddTrust(){
	    trust += 0.1f;
	    if(trust >= 1f){
	        trust = 1.0f;
	    }
	}
	
	public void RemoveTrust(){
	    trust -= 0.25f;
	    if(trust <= -1.0f){
	        trust = -1f;
	        Application.LoadLevel("Scandal");
	    }
	}
	
	bool isEnd() { // end if no more to-be-sorted-papers
	    
      bool paperQueueIsEmpty = GameObject.Find("PaperSpawner").GetComponent<PaperSpawner>().isQueueEmpty();
	    bool noPapersLeft = FindObjectsOfType<Paper>().Length == 0;
	    
	    if(paperQueueIsEmpty) {
	        if(noPapersLeft){
	        return true;
	        }
	    }

      

	    
	    
	    return false;
	}
	
	public bool isFullyTrustable(){
	    // The tolerance lets a float sum that lands just under 1 still count as full.
	    return trust >= 0.999f;    
	}
	
	public void resetTrust(){
	    trust = 0.0f;
	}
		
}
