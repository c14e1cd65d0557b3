using UnityEngine;

public class WinText : MonoBehaviour {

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
	  
	  string text = string.Empty;
	  for(int i = 0; i < 4; i++){
	      // Rounds to two decimals: 1 of 3 votes gives 33.33%.
	      text += "Party " + i + ": " +  Mathf.RoundToInt(votes[i] / all_votes * 100 * 100) / 100.0f + "%\n";
	  }
	
	  guiText.text = text;
	  
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
