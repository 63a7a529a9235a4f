using UnityEngine;

/// <summary>
/// The cars of the scene, one per CarController.carSize entry, and the parts of the selected one.
/// </summary>
public class CarSelect : MonoBehaviour {

	public GameObject[] Car;
	public GameObject myCar;
	public GameObject myCabin;
	public GameObject myCarBody;
	public GameObject myCarSteering;
}
