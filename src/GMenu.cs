/*
 * In-game counterpart of the main menu. It restores sound and music levels from the PlayerPrefs
 * keys "sV" and "mV", shows them on two toggle buttons, and saves them again whenever they change
 * or a scene is loaded. It also plays level clips, opens the link strings it copies from the Music
 * object, handles pausing, and instantiates the ad prefabs.
 */
using UnityEngine;
using UnityEngine.UI;

public class GMenu : MonoBehaviour {

	public static GMenu GM;

	AudioSource MusicSource;
	public AudioSource ClipSource;
	public AudioClip[] Clip;
	public AudioClip curClip;
	public GameObject[] MusicButton;
	public Sprite[] sprite;

	public float Sound;
	public float Music;
	public GameObject[] panel;

	public AudioSource buttonClick;
	public AudioClip click;

	public string rateURL;
	public string Fb;
	public string Vk;

	public GameObject showPref;
	public GameObject rewardPref;

	public bool pause;
	public GameObject pausePanel;
	public int pauseCount;

	void Awake(){
		Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0);
		// A missing key reads as 0, so on a first run both are off unless Menu.Play saved them
		// first.
		Sound = PlayerPrefs.GetFloat("sV");
		Music = PlayerPrefs.GetFloat("mV");

		buttonClick.volume = Sound;
		ClipSource.volume = Sound;



		// Only exactly 1 counts as on. Sprite slots are 0/1 for sound on/off and 2/3 for music
		// on/off.
		if(Sound == 1f){
			MusicButton[0].GetComponent<Image>().overrideSprite = sprite[0];
		} else {
			MusicButton[0].GetComponent<Image>().overrideSprite = sprite[1];
		}

		if(Music == 1f){
			MusicButton[1].GetComponent<Image>().overrideSprite = sprite[2];
		} else {
			MusicButton[1].GetComponent<Image>().overrideSprite = sprite[3];
		}

		// A Music object must already exist in the scene; MP spawns one when none is tagged
		// "sound".
		Vk = FindObjectOfType<Music>().VK;
		Fb = FindObjectOfType<Music>().FB;
		rateURL = FindObjectOfType<Music>().RateUs;

		// This runs only in scene index 1, where panel[0] is shown for a Russian system language
		// and panel[1] otherwise.
		if(Application.loadedLevel == 1 && Application.systemLanguage == SystemLanguage.Russian){
			panel[0].SetActive(true);
		} else if(Application.loadedLevel == 1 && Application.systemLanguage != SystemLanguage.Russian){
			panel[1].SetActive(true);
		}

	}

	void Start(){
		if(Application.loadedLevel != 1){
			// "rek" is 1 in every scene except index 1; Menu resets it to 0.
			PlayerPrefs.SetInt("rek",1);
		}
	}

	public void SoundOff(){
		if(Sound == 1f){
			Sound = 0f;
			MusicButton[0].GetComponent<Image>().overrideSprite = sprite[1];
			gameObject.GetComponent<AudioSource>().volume = Sound;
			buttonClick.volume = Sound;
			ClipSource.volume = Sound;
		} else {
			Sound = 1f;
			MusicButton[0].GetComponent<Image>().overrideSprite = sprite[0];
			gameObject.GetComponent<AudioSource>().volume = Sound;
			// The click plays only when sound is being switched on.
			BClick();
			buttonClick.volume = Sound;
			ClipSource.volume = Sound;
		}
		PlayerPrefs.SetFloat("sV", Sound);
	}

	public void MusicOff(){
		if(Music == 1f){
			Music = 0f;
			MusicButton[1].GetComponent<Image>().overrideSprite = sprite[3];
			// While a scene other than index 0 is loaded, Music.Update also copies this Music
			// value into sourse every frame.
			FindObjectOfType<Music>().sourse.volume = Music;
		} else {
			Music = 1f;
			MusicButton[1].GetComponent<Image>().overrideSprite = sprite[2];
			FindObjectOfType<Music>().sourse.volume = Music;
			BClick();
		}
		PlayerPrefs.SetFloat("mV", Music);
	}

	public void SoundPlay(int i){
		// Assigning a new clip and calling Play restarts ClipSource, which cuts off any clip
		// already playing on it.
		ClipSource.clip = Clip[i];
		ClipSource.Play();
	}

	public void SoundPlayWinLose(int i){
		// This uses the object's own AudioSource, whose volume SoundOff sets, so win and lose
		// clips never interrupt ClipSource.
		gameObject.GetComponent<AudioSource>().clip = Clip[i];
		gameObject.GetComponent<AudioSource>().Play();
	}


	public void BClick(){
		buttonClick.PlayOneShot(click);
	}

	public void GoToMap(){
		BClick();
		// Both levels are saved before the load so the next scene's Awake reads current values.
		PlayerPrefs.SetFloat("sV", Sound);
		PlayerPrefs.SetFloat("mV", Music);
		Application.LoadLevel("lvl");
	}

	public void GoToMenu(){
		BClick();
		PlayerPrefs.SetFloat("sV", Sound);
		PlayerPrefs.SetFloat("mV", Music);
		Application.LoadLevel("menu");
	}

	public void Pause(){
		BClick();
		panel[0].SetActive(true);
		pause = true;
		pausePanel.SetActive(true);
	}

	public void PauseOff(){
		BClick();
		panel[0].SetActive(false);
		pause = false;
		pausePanel.SetActive(false);
	}

	public void RateOn(){
		BClick();
		Application.OpenURL(rateURL);
	}

	public void ReklamaShow(){
		Instantiate(showPref);
	}

	public void ReklamaReward(){
		Instantiate(rewardPref);
	}
	
	public void Replay(){
		Application.LoadLevel(Application.loadedLevel);
	}
	public void OptionGameOver(GameObject obj){
		BClick();
		// Flips the Animator bool "on" each time it is called.
		bool opSound = obj.GetComponent<Animator>().GetBool("on");
		if(opSound){
			obj.GetComponent<Animator>().SetBool("on", false);
		} else {
			obj.GetComponent<Animator>().SetBool("on", true);
		}
	}

	public void VkFb(){
		BClick();
		if(Application.systemLanguage == SystemLanguage.Russian){
			Application.OpenURL(Vk);
		} else {
			Application.OpenURL(Fb);
		}
		
	}
}
