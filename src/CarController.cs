/*
 * Moves the player's car sideways each frame, between x 999.9169 and 1000.715. It steers by device
 * tilt when the "tilt" setting is 0 or 1 and HUD.acceleration is accel, and by the left and right
 * buttons when the setting is 2. Along with the sideways step it banks the car body, turns the
 * steering wheel and, in button mode, parents this object under the rear or front pivot and yaws
 * that pivot. Float counters record how far each effect has gone, so the matching release method
 * can undo it step by step.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarController : MonoBehaviour {
    
	//position Variables
	Vector3 position;
	public int nearMissCount ;
	
	//screens
	public GameObject gameEnd;
	public GameObject Game_Over ;
	public GameObject Hud_Screen;
	
	public GameObject collider;
	public Rigidbody rb;
	//The settings variables

	public Button leftMove,rightMove;
	public HUD buttonHide;

	public float leftSpeed;
	public float rightSpeed;

	public float carMinTiltLeft = 0f;
	public float carMinTiltRight = 0f;
	
	public float carMaxTiltLeft = 0f;
	public float carMaxTiltRight = 0f;

	public float speed;
	public float rotate;
	public float frontTilt;
	public float rightTurnValue;
	public float leftTurnValue;
	
	public float SteeringRotate;
	
	public float steeringAntiRight;
	public float steeringAntiLeft;
	
	public float[] carSize = new float[] {1.23f,1.57f,1.43f,1.1f,1.23f};
	
	public int i;
	public int j;
	
	public leftRightState leftOrRight;
	public static float direction;
	
	public int c ;
	
	public int sC;
	
	public float x;
	
	
	//Start
	void Start () {
		rightTurnValue = 0;
		speed = 0.1F;
		leftSpeed = 0;
		rightSpeed = 0;
		nearMissCount = 0;
		carMinTiltLeft = 0;
		carMinTiltRight = 0;
		position = transform.position;
		// sC indexes carSize and the car arrays, so it must be 0 to 4 or the carSize lookup
		// throws.
		sC = GameController.scriptObject.GetComponent<DropSelectedCar>().selectedCar;
		collider = GameController.scriptObject.GetComponent<DropSelectedCar>().myCarCollider;
		GameController.findRearTurn.transform.localScale = new Vector3(carSize[sC],carSize[sC],carSize[sC]);
		GameController.findFrontTurn.transform.localScale = new Vector3(carSize[sC],carSize[sC],carSize[sC]);
		gameEnd = GameController.HudManager.gameEndScreen;
	}
	
	
	void Update() {
		rb = GetComponent<Rigidbody>();
		position = transform.position;
		// Keeps this object inside the lane every frame. For example, x 1000.8 becomes 1000.715.
		position.x = Mathf.Clamp(position.x, 999.9169f, 1000.715f);
		transform.position = position;
		
		// Settings 0 and 1 steer the same way here and differ only in the button layout that
		// HUD.TiltFunction sets up.
		if(PlayerPrefs.GetInt("tilt") == 0 || PlayerPrefs.GetInt("tilt") == 1){
			if(HUD.acceleration == accelerationState.accel)				
				{
					direction = Input.acceleration.x;
					autoSteering();
				}else{
					direction = 0;
				}
		}
		
		if(PlayerPrefs.GetInt("tilt") == 2)
		{
			// In button mode nothing happens unless the player's speed is above 2. Pressed flags
			// turn toward a side, and the "no" flags ease back from it.
			if(ButtonClicked.left && RouteClass.CarSpeed > 2)
			{
				moveLeft();
				// The pivot is set to a fixed local spot before this object is parented to it, so
				// the yaw from rearLeftTurn swings the car around that point. Release uses the
				// front pivot at z 2.1 instead.
				GameController.findRearTurn.transform.localPosition = new Vector3(1000.300f,0.054f,1.9f);
				transform.parent = GameController.findRearTurn.transform;
				rearLeftTurn();
			}
			if(ButtonClicked.right && RouteClass.CarSpeed > 2)
			{
				moveRight();
				GameController.findRearTurn.transform.localPosition = new Vector3(1000.300f,0.054f,1.9f);
				transform.parent = GameController.findRearTurn.transform;
				rearRightTurn();
			}
			
			if(ButtonClicked.noLeft && RouteClass.CarSpeed > 2)
			{
				noMoveLeft();
				GameController.findFrontTurn.transform.localPosition = new Vector3(1000.300f,0.054f,2.1f);
				transform.parent = GameController.findFrontTurn.transform;
				frontLeftTurnBack();
			}
			if(ButtonClicked.noRight && RouteClass.CarSpeed > 2)
			{
				noMoveRight();
				GameController.findFrontTurn.transform.localPosition = new Vector3(1000.300f,0.054f,2.1f);
				transform.parent = GameController.findFrontTurn.transform;
				frontRightTurnBack();
			}
		}
		
		
	}

	
	public void noMovement () {
		transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
	}



	/// <summary>
	/// Right and Left movement functions
	/// </summary>
	void moveRight(){
		// Works only while the car is left of the right limit. At 60 fps the bank grows by 0.03
		// times speed each frame, and each Rotate adds the current total. At speed 5 the steps are
		// 0.15, 0.30 and 0.45, so the car banks 0.9 degrees and then stops.
		if (GameController.findCarSelect.Car[sC].transform.position.x < 1000.715f){
			if(carMinTiltRight < 0.45f){
				carMinTiltRight += (0.03f*RouteClass.CarSpeed*Time.deltaTime*60);
				GameController.findCarSelect.Car[sC].transform.Rotate(0, 0,  carMinTiltRight);
			}
			GameController.findCarSelect.Car[sC].transform.position =new Vector3(transform.position.x + (0.005f*Time.deltaTime*60) ,transform.position.y, transform.position.z);
			GameController.findCarSelect.myCarSteering.transform.Rotate(0, 0, -20 * Time.deltaTime);
			steeringAntiRight += 0.1f;
			j = 0;
		}
	}
	void moveLeft(){
		if (GameController.findCarSelect.Car[sC].transform.position.x > 999.9169f){
			// The test here is <= where moveRight uses <, so an exact 0.45 lets the left bank take
			// one more step.
			if(carMinTiltLeft <= 0.45f){
				carMinTiltLeft += (0.03f*RouteClass.CarSpeed*Time.deltaTime*60);
				GameController.findCarSelect.Car[sC].transform.Rotate(0, 0,  -carMinTiltLeft);
			}
			GameController.findCarSelect.Car[sC].transform.position = new Vector3(transform.position.x - (0.005f*Time.deltaTime*60), transform.position.y, transform.position.z);
			GameController.findCarSelect.myCarSteering.transform.Rotate(0, 0, 20 * Time.deltaTime);
			steeringAntiLeft += 0.1f;
		}
	}
	/// <summary>
	/// Lowers carMinTiltLeft and rotates by what is left, with the opposite sign to moveLeft. The
	/// last step can take the value just below 0, and that stops further unwinding.
	/// </summary>
	void noMoveLeft () {
		if(carMinTiltLeft >= 0f){
			carMinTiltLeft -= (0.03f*RouteClass.CarSpeed*Time.deltaTime*60);
			GameController.findCarSelect.Car[sC].transform.Rotate(0, 0,  carMinTiltLeft);
		}
		steeringAntiRotationLeft ();
	}
	void noMoveRight () {
		if(carMinTiltRight >= 0f){
				carMinTiltRight -= (0.03f*RouteClass.CarSpeed*Time.deltaTime*60);
				GameController.findCarSelect.Car[sC].transform.Rotate(0, 0,  -carMinTiltRight);
		}
		steeringAntiRotationRight();
	}
	


	/// <summary>
	///Turn the car Left and Right according to the tilt of the device
	/// 
	/// </summary>
	void autoSteering() {
		// Translate is not scaled by deltaTime, so the step is per frame. A tilt of 0.25 moves the
		// car 0.02 units each frame.
		GameController.findCarSelect.Car[sC].transform.Translate(direction * 0.080f, 0f, 0f);
		if (GameController.findCarSelect.Car[sC].transform.position.x > 999.9169f)
		{
			if (GameController.findCarSelect.Car[sC].transform.position.x < 1000.715f){
				GameController.findCarSelect.Car[sC].transform.Translate(0, 0, 0);
				
				// Dead zone of ±0.01. Outside it the wheel turns with the tilt; inside it the
				// wheel turns back against the last recorded direction, as many steps as it turned.
				if(direction < -0.01f){
					GameController.findCarSelect.myCarSteering.transform.Rotate(0, 0, 20 * Time.deltaTime);
					leftOrRight = leftRightState.left;
					steeringAntiLeft += 0.1f;
				}
				if(direction > 0.01f){
					GameController.findCarSelect.myCarSteering.transform.Rotate(0, 0, -20 * Time.deltaTime);
					leftOrRight = leftRightState.right;
					steeringAntiRight += 0.1f;
				}
				// Values of exactly ±0.01 pass none of the three tests and leave the wheel as it
				// is.
				if(direction > -0.01f && direction < 0.01f){
					if(leftOrRight == leftRightState.right)
					{steeringAntiRotationRight();}
					if(leftOrRight == leftRightState.left)
					{steeringAntiRotationLeft();}
				}
			}
		}
	}




	
	/// <summary>
	/// Tilt the Front and Rear Wheels
	/// 
	/// </summary>
	void rearRightTurn () {
		// The yaw step grows with the current bank, so a car that has banked more turns faster.
		// Each Rotate adds the running total until the value reaches 0.1.
		if(rightTurnValue < 0.100f){
			rightTurnValue += (0.3f*Time.deltaTime*carMinTiltRight);
			GameController.findRearTurn.transform.Rotate(0,  rightTurnValue, 0);
		}
	}
	void rearLeftTurn () {
		if(leftTurnValue < 0.100f){
			leftTurnValue += (0.3f*Time.deltaTime*carMinTiltLeft);
			GameController.findRearTurn.transform.Rotate(0,  -leftTurnValue,0);
		}
	}
	/// <summary>
	/// The return runs at a fixed 0.15 per second whatever the bank, and it yaws the front pivot
	/// opposite to the turn.
	/// </summary>
	void frontRightTurnBack () {
		if(rightTurnValue >= 0f){
			rightTurnValue -= (0.15f*Time.deltaTime);
			GameController.findFrontTurn.transform.Rotate(0,  -rightTurnValue,0);
		}
	}
	void frontLeftTurnBack () {
		if(leftTurnValue >= 0f){
			leftTurnValue -= (0.15f*Time.deltaTime);
			GameController.findFrontTurn.transform.Rotate(0,  leftTurnValue,0);
		}
	}
	

	/// <summary>
	/// Anti Steering Rotation When cars turning side to side(Tilt)
	/// 
	/// </summary>
	
	void steeringAntiRotationLeft () {
		// Each call removes one 0.1 step that the turn added. (x / 2) > 0 is the same test as x >
		// 0. The counter tracks steps, not angle, because each step rotates by 20 times that
		// frame's own deltaTime.
		if (GameController.findCarSelect.Car[sC].transform.position.x < 1000.715f && (steeringAntiLeft / 2) > 0){
			GameController.findCarSelect.myCarSteering.transform.Rotate(0, 0, -20 * Time.deltaTime);
			steeringAntiLeft -= 0.1f;
		}
	}
	void steeringAntiRotationRight () {
		if (GameController.findCarSelect.Car[sC].transform.position.x > 999.916f && (steeringAntiRight / 2) > 0){
			GameController.findCarSelect.myCarSteering.transform.Rotate(0, 0, 20 * Time.deltaTime);
			steeringAntiRight -= 0.1f;
		}
	}
}
