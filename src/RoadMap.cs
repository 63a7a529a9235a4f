using UnityEngine;

public class RoadMap : MonoBehaviour {

	// Index of the selected car in CarSelect.Car.
	public int selectedCarRaodMap;
}
