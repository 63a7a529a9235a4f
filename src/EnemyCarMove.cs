/*
 * Moves each traffic car forward at its own speed minus the player's speed and destroys it once z
 * leaves -5 to 100.
 */
using UnityEngine;

	public class EnemyCarMove : MonoBehaviour {
	
	public float EnemyCarSpeed;
	public float calculatedSpeed;
	public float increase;
	public float yPos;
	
	void Start () {
		EnemyCarSpeed = 3f;
		transform.position = new Vector3(transform.position.x, yPos, transform.position.z);
	}
	
	void Update () {
		//Anti car shake prevetion;
		if(RouteClass.CarSpeed < 5){
			EnemyCarSpeed = 8f;}else{
			EnemyCarSpeed = 4f;
		}
		// Combined with the lines above, the speed ends as 3 when the player is below 5 and as 4
		// otherwise. At player speed 10 a car moves at -6 units per second, backwards.
		if(EnemyCarSpeed > 6)
			EnemyCarSpeed = 3;
		calculatedSpeed = EnemyCarSpeed - RouteClass.CarSpeed;
		transform.Translate (Vector3.forward * calculatedSpeed * Time.deltaTime);
		// destroy cars after they pass the player
		if (transform.position.z > 100 ){
			Destroy (gameObject);
		}else
		if(transform.position.z < -5){
		Destroy (gameObject);}
		
	}
}
