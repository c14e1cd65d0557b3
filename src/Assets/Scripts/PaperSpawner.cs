/*
 * Once the game has started, spawns paper prefabs one at a time, drawing each party from a
 * pre-filled bag so the totals match partyRatio. Each spawn shrinks cooldown by difficulty percent
 * and divides the paper's speed by cooldown^0.8, so papers come more often and move faster as the
 * round goes on. The spawner's bag and its isQueueEmpty result are what Score uses to detect the
 * end of the round.
 */
using System.Collections.Generic;
using UnityEngine;

public class PaperSpawner : MonoBehaviour {
    public Transform prefab_paper;
    public Sprite[] paperSprites;
    public int queueSize = 10;
    public float cooldown = 1.4f;
    public float difficulty = 1f; // this far the speed will increase
    public float[] partyRatio = {0.25f, 0.25f, 0.25f, 0.25f};
    
    float cooldown_timer = 0.0f;
    List<int> paperQueue;
    // Use this for initialization
    void Start () {
        paperQueue = new List<int>();
        for(int i = 0; i < 4; i++){
              // Counts are truncated: with queueSize 10 and 0.25 per party, (int)2.5 gives 2 each,
              // 8 papers in total.
              for(int j = 0; j < (int)(partyRatio[i] * queueSize); j++){
                paperQueue.Add(i);
              }
        }
        
    }
    
    // Update is called once per frame
    void Update () {
        if(!GameStarter.isStarted) {  // show menu screen before game starts
          return;
        } 

        cooldown_timer -= Time.deltaTime;
        if(! isQueueEmpty() && cooldown_timer <= 0) {
            cooldown_timer = cooldown;
            increaseDifficulty();
            Transform paper = Instantiate(prefab_paper, transform.position, Quaternion.identity) as Transform;
            
            int index = Random.Range(0, paperQueue.Count);
            int randomParty = paperQueue[index];
            paperQueue.RemoveAt(index);
            
            paper.GetComponent<SpriteRenderer>().sprite = paperSprites[randomParty];
            paper.GetComponent<Paper>().party = randomParty;
            paper.GetComponent<Paper>().speed /= Mathf.Pow(cooldown, 0.8f);
        }
    }
    
    public bool isQueueEmpty(){
        return paperQueue.Count == 0;
    }
    
    void increaseDifficulty(){
      if(! GameStarter.isStarted){
        return;
      }
    
        // With difficulty 1, each spawn multiplies cooldown by 0.99, so 1.4 becomes 1.386.
        cooldown *= 1.0f - .01f * difficulty;
    }
}
