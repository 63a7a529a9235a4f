/*
 * Switches the main camera among three views of the player's car and keeps the choice in
 * PlayerPrefs under "lastUsedCam". Initialize must run first, because it finds the camera, its
 * SmoothFollow and the car's two anchor children that camRepos reads.
 */
using UnityEngine;

public class CameraManager : MonoBehaviour {
	
	bool 		initialized;
	public Camera mainCamera;
	public int camCount;
	public GameObject camPos0;
	public GameObject camPos1;
	public static SmoothFollow smoothFollow;
			
	public void Initialize() {
	  mainCamera = GameObject.Find("MainCamera").GetComponent<Camera>();
		smoothFollow = mainCamera.GetComponent<SmoothFollow>();
		camCount = PlayerPrefs.GetInt("lastUsedCam");
		camPos0 =GameController.findCarSelect.myCar.transform.FindChild("CamPos0").gameObject;
		camPos1 =GameController.findCarSelect.myCar.transform.FindChild("CamPos1").gameObject;
		camRepos();
		initialized = true;
	}
	
	/// <summary>
	/// Cycles 0, 1, 2 and back to 0. From 2 the increment gives 3, which the second check resets to
	/// 0, and a saved value of 3 or more also lands on 0.
	/// </summary>
	public void camSwitch () {
		if( camCount < 3 ) {
			camCount++;
		}
		if( camCount >= 3 ) {
			camCount = 0;
		}
		camRepos();
	}
	
    /// <summary>
    /// Each call first resets to a neutral state (cabin off, car on, camera detached, field of view
    /// 60, follow off), so nothing from the previous view carries over. Then each case turns on
    /// only what its view needs, and any count outside 0 to 2 leaves the camera detached and still.
    /// </summary>
    public void camRepos () {
				GameController.findCarSelect.myCabin.SetActive (false);
				GameController.findCarSelect.myCar.SetActive (true);
				mainCamera.transform.parent = null;
				mainCamera.fieldOfView = 60;
				smoothFollow.enabled = false;
			
				PlayerPrefs.SetInt("lastUsedCam", camCount);
				
				switch( camCount ) {
					case 0:
						mainCamera.transform.parent = camPos0.transform;
						mainCamera.transform.position = camPos0.transform.position;
						GameController.findCarSelect.myCabin.SetActive (true);
						GameController.findCarSelect.myCarBody.SetActive (false);
					break;
					case 1:
						GameController.findCarSelect.myCabin.SetActive (true);
						smoothFollow.enabled = true;
						smoothFollow.target = camPos1.transform;
						smoothFollow.distance = 0.1f;
						smoothFollow.height = 0;
						GameController.findCarSelect.myCarBody.SetActive (true);
					break;
					case 2:
						GameController.findCarSelect.myCarBody.SetActive (true);
						smoothFollow.enabled = true;
						smoothFollow.target = camPos1.transform;
						smoothFollow.distance = 1f;
						smoothFollow.height = 0.4f;
					break;
					default:
					break;
				}
	}		

}
