/*
 * Ends the run when the player's car hits an object tagged Enemy. It stops acceleration, hides the
 * driving controls, score and pause button, shows the game-end screen, then hides the banner and
 * shows an interstitial through the shared AdScript.
 */
using UnityEngine;


public class CollisonDetector : MonoBehaviour {
	//Variable
	public GameObject gameEnd;
	
	//Startup Function
	

	void Start () {
			gameEnd = GameController.HudManager.gameEndScreen;
	}
	
	void Update () {
	
	}
		
	//Collison detection
	void OnCollisionEnter(Collision hit) {
		
		
		if(hit.gameObject.tag == "Enemy"){
		HUD.acceleration = accelerationState.noAccel;
		transform.Rotate (0, 0, 0);
		GameController.findCarSelect.Car[GameController.findRoadMap.selectedCarRaodMap].transform.position = new Vector3 (0, 0, 0);
		GameController.HudManager.CarControlButtonScreen.SetActive (false);
		GameController.HudManager.cameraButton.SetActive (false);
		GameController.HudManager.scoreScreen.SetActive (false);
		GameController.HudManager.pauseButton.gameObject.SetActive (false);
		gameEnd.SetActive (true);
		
			
		Ui.adscript.bannerHide();
		Ui.adscript.ShowInterstitial();
		
		}
		
	}
}
