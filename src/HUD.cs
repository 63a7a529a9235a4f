/*
 * Runs the in-game screen. On Start it resets score and distance, shows the driving HUD, wires the
 * pause, resume, restart, back-to-menu and settings buttons, lays out the control buttons for the
 * saved mode and applies the saved music volume. Pausing sets Time.timeScale to 0 and the static
 * acceleration to noAccel, which CarController checks before tilt steering. Resuming reverses both
 * and shows the banner again.
 */
using UnityEngine;
using UnityEngine.UI;



public class HUD : MonoBehaviour {
	
	//Screens
	public GameObject pauseScreen;
	public GameObject hudScreen;
	public GameObject scoreScreen;
	public GameObject CarControlButtonScreen;
	public GameObject gameEndScreen;
	
	//Buttons
	public Button pauseButton, resume, restart, backtoMenu, settings;
  	
	//Texts
	public Text Score;
	public Text Distance;
	public Text Speed;
	public Text overSpeed;
	public Text CHECK;
	public Image overSpeedImage;
	
	//Tilt
	public Button[] TiltButton;
	
	public static bool startEnd;
	
	public Image loadingScreen;
	//Camera
	public GameObject cameraButton;
	
	public static accelerationState acceleration;
	//Settings
	
	public GameObject setting;
	
	//Garage
	
	public GameObject garage;
	public static HUD hudManger;
	
	//backButton
	public Button back_Button;
    
	//audio
	public float audioSource;
	public Slider sound;
    
	public Button testButton;
    	
	void Start () {
	
		hudManger = GetComponent<HUD>();
		startEnd = false;
		Score.text = "" + 0;
		Distance.text = "" + 0 + " km";

		cameraButton.SetActive(true);
		CarControlButtonScreen.SetActive(true);
		scoreScreen.SetActive(true);
		
		hudScreen.SetActive(true);
		pauseScreen.SetActive(false);
		
		pauseButton.gameObject.SetActive(true);
		
		// Clearing first means each of these buttons runs its handler once, even if listeners were
		// already attached.
		pauseButton.onClick.RemoveAllListeners();
		resume.onClick.RemoveAllListeners();
		restart.onClick.RemoveAllListeners();
		backtoMenu.onClick.RemoveAllListeners();
		
		pauseButton.onClick.AddListener(() => {
    			PauseScreen();
		});
		
		
		resume.onClick.AddListener(() => {
    			ResumeGame();
		});
		
		restart.onClick.AddListener(() => {
				Restart();
		});
		
		backtoMenu.onClick.AddListener(() => {
    			BacktoMenu();
		});
		
		settings.onClick.AddListener(() => {
    			settingFunction();
		});
		
		TiltFunction();
		
		loadingScreen.gameObject.SetActive (false);
		
	// The field keeps the camera's volume from before the saved MusicSound value is applied.
	audioSource = GameObject.Find("MainCamera").GetComponent<AudioSource>().volume;
	ValueChangeCheck(PlayerPrefs.GetFloat("MusicSound"));
	}
	
	public static void ValueChangeCheck(float volume)
	 	{
	 		GameObject.Find("MainCamera").GetComponent<AudioSource>().volume = volume;
	 	}
		
	
	/// <summary>
	/// Hides every TiltButton, then shows the set for the saved mode. Mode 0 shows index 2 onward
	/// with index 3 at x 331. Mode 1 shows only index 3, at x 406. Mode 2 shows all but index 2,
	/// with index 3 at x 406. At least four buttons are needed, and any other mode leaves all of
	/// them hidden and acceleration unchanged.
	/// </summary>
	public void TiltFunction() {
		
		for( int i = 0; i < TiltButton.Length; i++)
		{
			TiltButton[i].gameObject.SetActive(false);
		}
		
		if(PlayerPrefs.GetInt("tilt")==0){
			acceleration = accelerationState.accel;
			for( int i = 2; i < TiltButton.Length; i++)
			{
				TiltButton[i].gameObject.SetActive(true);
			}
			
			TiltButton[3].transform.localPosition = new Vector2(331f, -208f);
		}else if(PlayerPrefs.GetInt("tilt")==1){
			acceleration = accelerationState.accel;
			TiltButton[3].transform.localPosition = new Vector2(406f, -208f);
			TiltButton[3].gameObject.SetActive(true);
		}else if(PlayerPrefs.GetInt("tilt")==2){
			acceleration = accelerationState.noAccel;
			for( int i = 0; i < TiltButton.Length; i++)
			{
				TiltButton[3].transform.localPosition = new Vector2(406f, -208f);
				if(i != 2)
				{
					TiltButton[i].gameObject.SetActive(true);
				}
			}
		}
	}
	
	
 	// Update is called once per frame
	void Update () {
		
		}
		
		public void settingFunction(){
			setting.SetActive(true);
			back_Button.gameObject.SetActive(true);
			back_Button.GetComponent<RectTransform>().anchoredPosition=
			new Vector3(-338.0001f,	-207.9999f,0f);
			setting.GetComponent<settingsMenu>().DrawScreen();
			pauseScreen.SetActive(false);
		}
		
		/// <summary>
		/// Setting noAccel stops tilt steering in CarController while paused. Controls and the
		/// camera button are hidden so they can't be pressed under the pause screen.
		/// </summary>
		public void PauseScreen() {
			if(Time.timeScale == 1) {
				Time.timeScale = 0;
			}
			
			acceleration = accelerationState.noAccel;
			pauseScreen.SetActive(true);		
			scoreScreen.SetActive(false);
			CarControlButtonScreen.SetActive(false);
		
			pauseButton.gameObject.SetActive(false);
			cameraButton.SetActive(false);
			
		}
		
		public void ResumeGame() {
			if(Time.timeScale == 0){
				Time.timeScale = 1;
			}
			acceleration = accelerationState.accel;
			pauseScreen.SetActive(false);
			
			CarControlButtonScreen.SetActive(true);
			
			scoreScreen.SetActive(true);
			
			pauseButton.gameObject.SetActive(true);
			cameraButton.SetActive(true);
			Ui.adscript.bannerShow();
		}
		
		/// <summary>
		/// ResumeGame runs first so Time.timeScale is back to 1 before the Game scene loads.
		/// timeScale is global in Unity and would otherwise stay 0 in the new scene.
		/// </summary>
		public void Restart() {
			ResumeGame();
			Application.LoadLevel("Game");
			loadingScreen.gameObject.SetActive (true);
			cameraButton.SetActive(false);
			acceleration = accelerationState.accel;
		}
		
		/// <summary>
		/// Also resumes first, for the same timeScale reason, before loading scene index 0.
		/// </summary>
		public void BacktoMenu() {
			ResumeGame();
			Application.LoadLevel(0);
			loadingScreen.gameObject.SetActive (true);
			cameraButton.SetActive(true);
      	}
      	
      	//*** aspectRatioInit
      	void aspectRatioInit () {
      		float aspect = Camera.main.aspect;
      		if( aspect < 1.34f ) { 
					return; 
				}
      		if( aspect < 1.51f ) { 
					return; 
				}
      		if( aspect < 1.61 ) { 
					return; 
				}
      		if( aspect < 1.78f ) { 
					return; 
				}					
      	}
}
