/*
 * On click, starts the game with this button's difficulty value.
 */
using UnityEngine;

public class StartGameCallback : ButtonCallback {
    public float difficulty;
	public override void OnClick() {
	    GameStarter.StartGame(difficulty);
	}
}
