/*
 * Reads the saved vote counts party0 to party3 and sizes this bar's three children to its party's
 * share. Child 0's height and child 1's width follow the share, and child 2 is a percentage label
 * placed after the bar.
 */
using UnityEngine;

public class VoteBar : MonoBehaviour {

  public int party; // 0, 1, 2, 3

	// Use this for initialization
	void Start () {
	  // last time
	  int[] votes = new int[4];
	  votes[0] = PlayerPrefs.GetInt("party0");
	  votes[1] = PlayerPrefs.GetInt("party1");
	  votes[2] = PlayerPrefs.GetInt("party2");
	  votes[3] = PlayerPrefs.GetInt("party3");
	  
	  float all_votes = 0;
	  foreach(int vote in votes){
	    all_votes += vote;
	  }
	  if(all_votes == 0){ // no votes stored yet: every party gets 0%
	    all_votes = 1;
	  }
	  
	  float percent = votes[party] / all_votes;
	  // A 25% share gives width 0.5, puts the label at x 1.28 and shows the text 25%.
	  float width = percent * 2f;
	  transform.GetChild(0).localScale = new Vector3(transform.GetChild(0).localScale.x, width*0.7f + 0.48f, -5f);
	  transform.GetChild(1).localScale = new Vector3(width, 1f, 1f);
	  transform.GetChild(2).localPosition = new Vector3(width*2f + 0.28f, 0f, -5f);
	  transform.GetChild(2).GetComponent<TextMesh>().text = Mathf.RoundToInt(votes[party] / all_votes * 100) + "%";
	}
}
