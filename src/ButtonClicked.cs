using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// On a steering button. While it is held, left (or right) is set and CarController steers that
/// way; once released, noLeft (or noRight) is set and the car straightens.
/// </summary>
public class ButtonClicked : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {

	public static bool left;
	public static bool right;
	public static bool noLeft;
	public static bool noRight;

	// Which way this button steers: set in the scene.
	public leftRightState side;

	public void OnPointerDown (PointerEventData eventData) {
		Hold(true);
	}

	public void OnPointerUp (PointerEventData eventData) {
		Hold(false);
	}

	void Hold (bool held) {
		if(side == leftRightState.left) {
			left = held;
			noLeft = !held;
		}else{
			right = held;
			noRight = !held;
		}
	}
}
