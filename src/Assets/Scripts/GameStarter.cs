/*
 * Holds the static start flag that PaperSpawner polls; StartGame sets the spawner's difficulty,
 * raises the flag and removes the GameStarter menu object.
 */
using UnityEngine;

public class GameStarter : MonoBehaviour {

  public static bool isStarted = false;
	// Use this for initialization
	void Start () {
		isStarted = false;
	}
	
  public static void StartGame(float difficulty) {
    GameObject.Find("PaperSpawner").GetComponent<PaperSpawner>().difficulty = difficulty;
    isStarted = true;

    Destroy(GameObject.Find("GameStarter").gameObject);
  }
}
