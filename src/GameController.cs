using UnityEngine;

/// <summary>
/// The Game scene's start: finds the objects that the other scripts reach through these statics,
/// then sets up the camera views.
/// </summary>
public class GameController : MonoBehaviour {

	public static GameObject scriptObject;
	public static GameObject findRearTurn;
	public static GameObject findFrontTurn;
	public static HUD HudManager;
	public static CarSelect findCarSelect;
	public static RoadMap findRoadMap;

	void Awake () {
		scriptObject = GameObject.Find("Script");
		findRearTurn = GameObject.Find("RearTurn");
		findFrontTurn = GameObject.Find("FrontTurn");
		HudManager = GameObject.Find("HUD").GetComponent<HUD>();
		findCarSelect = scriptObject.GetComponent<CarSelect>();
		findRoadMap = scriptObject.GetComponent<RoadMap>();
	}

	void Start () {
		GetComponent<CameraManager>().Initialize();
	}
}
