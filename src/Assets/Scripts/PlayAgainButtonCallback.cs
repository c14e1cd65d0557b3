/*
 * Reloads the ingame scene when its sprite button is clicked.
 */
using UnityEngine;

public class PlayAgainButtonCallback : ButtonCallback {

	public override void OnClick() {
	  Application.LoadLevel ("ingame");
	}
}
