/*
 * Handles sorting input and trust penalties. Pressing keys 1 to 4 sends every unsorted paper
 * inside the sort area (layer 8) to that bin, records a vote, and raises or lowers trust by
 * comparing the bin with the paper's party. Holding a key lights the matching lamp. Papers that
 * drift past the area's bottom-right corner are sent to the recycle area and cost trust. While the
 * guard is outside, trust penalties and the incorrect sound are skipped.
 */
using UnityEngine;

public class SortArea : MonoBehaviour {
    public Transform[] voteBins;
    public int playerPartyBinID;
    Guard guard;
    Transform[] lamp;
	// Use this for initialization
	void Start () {
        guard = GameObject.Find("Guard").GetComponent<Guard>();
        
        int binID = 0;
        // paint bins to gray
        foreach(Transform voteBin in voteBins){
            // Bins 0 to 3 get gray values 0, 1/3, 2/3 and 1, running from black to white.
            float gray = binID / 3f;  // 4 - 1
            voteBin.GetComponent<SpriteRenderer>().color = new Color(gray, gray, gray, 1.0f);
            binID += 1;
        }
        
        lamp = new Transform[4];
        lamp[0] = GameObject.Find("Lamp0").transform;
        lamp[1] = GameObject.Find("Lamp1").transform;
        lamp[2] = GameObject.Find("Lamp2").transform;
        lamp[3] = GameObject.Find("Lamp3").transform;
	}
	
	// Update is called once per frame
	void Update () {
	    // Running this before the key check marks escaped papers as sorted first, so a key press
	    // in the same frame cannot also vote for them.
	    paperCollidesWithTrashArea();
    
	    if(Input.GetKeyDown(KeyCode.Alpha1)){
	      sendPaperToBin(0);
	    } else if(Input.GetKeyDown(KeyCode.Alpha2)){
	      sendPaperToBin(1);
	    } else if(Input.GetKeyDown(KeyCode.Alpha3)){
	      sendPaperToBin(2);
	    } else if(Input.GetKeyDown(KeyCode.Alpha4)){
	      sendPaperToBin(3);
        }	    	    
        

        
        // Every lamp is switched off each frame and relit from the keys still held, so several
        // lamps can glow at once.
        for(int i = 0; i < 4; i++){
          lamp[i].GetChild(1).gameObject.SetActive(false);  // all lamps off
        }
	    if(Input.GetKey(KeyCode.Alpha1)){ // pressed
	      glowLamp(0);
	    }
	    if(Input.GetKey(KeyCode.Alpha2)){
	      glowLamp(1);
	    }
	    if(Input.GetKey(KeyCode.Alpha3)){
	      glowLamp(2);
	    }
	    if(Input.GetKey(KeyCode.Alpha4)){
	      glowLamp(3);
	    }
	    

      
	}
	
	void sendPaperToBin(int binID) {
	    // The box spans from position minus scale/1.4 to position plus scale/2, so it reaches
	    // further down-left than up-right; at the origin with scale (2,2) it runs from
	    // (-1.43,-1.43) to (1,1).
	    Vector2 points = transform.position - transform.localScale  / 1.4f;
	    Vector2 points2 = transform.position + transform.localScale / 2;

	    // 1 << 8 limits the query to layer 8; each hit's Paper and SwishAnimation are fetched
	    // without a null check.
	    Collider2D[] obstacles = Physics2D.OverlapAreaAll(points, points2, 1 << 8);
	    
	    foreach(Collider2D obj in obstacles){
	        if(obj.GetComponent<Paper>().isSorted()){
	            continue;
	        }
	          
	        int party = obj.GetComponent<Paper>().party;
	        
	        // The vote goes to the chosen bin, not to the paper's party, so the final tally
	        // reflects the player's choices.
	        GameObject.Find("Score").GetComponent<Score>().AddVote(binID);
	        
	        if(guard.isOutside() && binID == playerPartyBinID){
	          AudioHandler.QueueEffect("hehe", 0.8f);
	        }
	        
	        
	        if(party == binID){
	            GameObject.Find("Score").GetComponent<Score>().AddTrust();
	            if(! guard.isOutside()){
	              AudioHandler.QueueEffect("correct");
	            }
	        } else { // false party
	            // This calls the local RemoveTrust, which does nothing while the guard is outside,
	            // but the red flash on the robot head is still added.
	            RemoveTrust();
	            
	            // Each wrong sort adds another FadeOut component; delete_after false makes it
	            // remove only itself after half a second.
	            FadeOut fade = GameObject.Find("RobotHeadFront").AddComponent<FadeOut>();
	            fade.to_color = Color.white;
	            fade.from_color = Color.red;
	            fade.fadeout_time = 0.5f;
	            fade.delete_after = false;
	            
	        }
	        Vector2 targetPos = voteBins[binID].transform.position;
	        obj.GetComponent<SwishAnimation>().swishToPosition(targetPos, obj.GetComponent<Paper>());
	    }
	}
	
	
	void paperCollidesWithTrashArea(){
	    // The box starts at the bottom-right corner and extends 100 units up and right, covering
	    // everything to the right of the area and above its bottom edge.
	    Vector2 points = transform.position + new Vector3(transform.localScale.x / 2, -transform.localScale.y / 2, 0); // bottom right corner of sort area 
	    Vector2 points2 = points + new Vector2(100f, 100f);  // no bottom in the game
	    Collider2D[] obstacles = Physics2D.OverlapAreaAll(points, points2, 1 << 8);
	    foreach(Collider2D obj in obstacles){
	        if(obj.GetComponent<Paper>().isSorted()){
	            continue;
	        }
	        
	        RemoveTrust();
	        Destroy(obj.gameObject.GetComponent<Collider2D>()); // only in recycle area it's possible to collide it twice
	        
	        // swishToPosition marks the paper as sorted through onSwishStarted, so later frames
	        // skip it.
	        obj.GetComponent<SwishAnimation>().swishToPosition(GameObject.Find ("RecycleArea").transform.position, obj.GetComponent<Paper>());
	        
	        // This FadeOut keeps delete_after true, so it destroys the paper after 1.3 seconds
	        // whether or not the swish has finished.
	        FadeOut fade = obj.gameObject.AddComponent<FadeOut>();
	        fade.fadeout_time = 1.3f;
	    }
	}
	
	
	/// <summary>
	/// The trust penalty and the incorrect sound apply only while the guard is inside.
	/// </summary>
	void RemoveTrust() {
	    if(! guard.isOutside()){
	      GameObject.Find("Score").GetComponent<Score>().RemoveTrust();
	      AudioHandler.QueueEffect("incorrect");
	    }
	}
	
	void glowLamp(int lamp_id){
	  lamp[lamp_id].GetChild(1).gameObject.SetActive(true);
	}

}
