using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The settings screen, opened from the pause screen: steering by tilt (0, 1) or buttons (2), and
/// the music volume. Both are saved in PlayerPrefs ("tilt", "MusicSound").
/// </summary>
public class settingsMenu : MonoBehaviour {

	public Button tilt0, tilt1, tilt2;

	// Called each time the screen opens, so the listeners are cleared before they are added.
	public void DrawScreen () {
		HUD hud = HUD.hudManger;
		hud.sound.onValueChanged.RemoveAllListeners();
		hud.sound.value = PlayerPrefs.GetFloat("MusicSound");
		hud.sound.onValueChanged.AddListener((float volume) => {
			PlayerPrefs.SetFloat("MusicSound", volume);
			HUD.ValueChangeCheck(volume);
		});

		Button[] tiltButtons = { tilt0, tilt1, tilt2 };
		for( int i = 0; i < tiltButtons.Length; i++)
		{
			int tilt = i;
			tiltButtons[i].onClick.RemoveAllListeners();
			tiltButtons[i].onClick.AddListener(() => {
				PlayerPrefs.SetInt("tilt", tilt);
				hud.TiltFunction();
			});
		}

		hud.back_Button.onClick.RemoveAllListeners();
		hud.back_Button.onClick.AddListener(() => {
			gameObject.SetActive(false);
			hud.back_Button.gameObject.SetActive(false);
			hud.pauseScreen.SetActive(true);
		});
	}
}
