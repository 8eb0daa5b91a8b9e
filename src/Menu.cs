/*
 * Main-menu controller. Awake always starts with sound and music on and ignores saved values. It
 * picks the toggle sprites, shows the VK or FB button according to system language, and sets "rek"
 * to 0. The toggles and Play write "sV" and "mV", which GMenu reads in the level scenes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu : MonoBehaviour {

	AudioSource MusicSource;
	public GameObject[] button;
	public Sprite[] sprite;
	public float Sound = 1;
	public float Music = 1;
	public GameObject logo;
	public Sprite[] logoTexture;
	bool ru;

	public AudioSource buttonClick;
	public AudioClip click;
	public GameObject[] panel;
	public string Vk;
	public string Fb;
	public string rateURL;
	public string moreGame;
	int lv;

	public GameObject show;
	public GameObject showPreff;
	bool down;
	public float yy;
	public GameObject[] VkFb;

	void Awake(){
		Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", 0);
		lv = PlayerPrefs.GetInt ("lv");
		// This forced reset means the menu opens with both levels at 1 every time, whatever was
		// saved before.
		Sound = 1;
		Music = 1;
		buttonClick.volume = Sound;

		// VkFb[0] is shown for a Russian system language and VkFb[1] for any other.
		if(Application.systemLanguage == SystemLanguage.Russian){
			VkFb[0].SetActive(true);
		} else {
			VkFb[1].SetActive(true);
		}


		// With both values set to 1 just above, these branches choose the "on" sprites during
		// Awake.
		if(Sound > 0){
			button[0].GetComponent<Image>().overrideSprite = sprite[0];
			buttonClick.volume = Sound;
		}else{
			button[0].GetComponent<Image>().overrideSprite = sprite[1];
			buttonClick.volume = Sound;
		}
		if(Music > 0){
			button[1].GetComponent<Image>().overrideSprite = sprite[2];
		} else {
			button[1].GetComponent<Image>().overrideSprite = sprite[3];
		}

		PlayerPrefs.SetInt("rek", 0);
	}

	public void Play(){
		BClick();
		// Saved here so GMenu.Awake in "lvl" finds both keys; otherwise they would read as 0.
		PlayerPrefs.SetFloat("sV", Sound);
		PlayerPrefs.SetFloat("mV", Music);
		Application.LoadLevel("lvl");
	}

	public void MoreGame(){
		Application.OpenURL(moreGame);
	}

	public void SoundOff(){
		if(Sound > 0){
			Sound = 0;
			button[0].GetComponent<Image>().overrideSprite = sprite[1];
			buttonClick.volume = Sound;
		} else {
			Sound = 1;
			button[0].GetComponent<Image>().overrideSprite = sprite[0];
			BClick();
			buttonClick.volume = Sound;
		}
		PlayerPrefs.SetFloat("sV", Sound);
	}

	public void MusicOff(){
		if(Music > 0){
			Music = 0;
			button[1].GetComponent<Image>().overrideSprite = sprite[3];
			// While scene index 0 is loaded, Music.Update also copies Menu.Music into sourse every
			// frame, so Music stays the controlling value.
			FindObjectOfType<Music>().sourse.volume = Music;
		} else {
			Music = 1;
			button[1].GetComponent<Image>().overrideSprite = sprite[2];
			FindObjectOfType<Music>().sourse.volume = Music;
		}
		PlayerPrefs.SetFloat("mV", Music);
	}

	public void VK(){
		BClick();
		Application.OpenURL(Vk);
	}
	public void FB(){
		BClick();
		Application.OpenURL(Fb);
	}

	public void BClick(){
		buttonClick.PlayOneShot(click);
	}

	public void RateOn(){
		BClick();
		Application.OpenURL(rateURL);
	}

	public void Reklama(){
		Instantiate(show);
	}

	public void ReklamaReward(){
		Instantiate(showPreff);
	}

	public void OptionSound(GameObject obj){
		BClick();
		bool opSound = obj.GetComponent<Animator>().GetBool("on");
		if(opSound){
			obj.GetComponent<Animator>().SetBool("on", false);
		} else {
			obj.GetComponent<Animator>().SetBool("on", true);
		}
	}
}
