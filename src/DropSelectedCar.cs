using UnityEngine;

public class DropSelectedCar : MonoBehaviour {

	// Index of the selected car, 0–4.
	public int selectedCar;
	public GameObject myCarCollider;
}
