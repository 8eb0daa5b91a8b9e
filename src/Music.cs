/*
 * Persistent music object, kept alive by DontDestroyOnLoad. It copies link strings from Menu once
 * at Start, then each frame sets its volume from Menu.Music in scene 0 or from GMenu.Music
 * elsewhere. While the saved "rate" is 0, it counts timer down and calls MapControll.RateOn once
 * in scene index 1. Drop rearms the countdown for 300 seconds.
 */
using UnityEngine;

public class Music : MonoBehaviour {

	public string VK;
	public string FB;
	public string RateUs;
	public AudioSource sourse;
	public AudioClip[] clip;
	public int rate;
	bool tm;
	public float timer = 20;

	void Start(){
		rate = PlayerPrefs.GetInt ("rate",0);
		sourse.Play ();
		sourse = gameObject.GetComponent<AudioSource>();

		// This needs a Menu in the scene at Start.
		VK = FindObjectOfType<Menu>().Vk;
		FB = FindObjectOfType<Menu>().Fb;
		RateUs = FindObjectOfType<Menu>().rateURL;

		DontDestroyOnLoad (gameObject);
		gameObject.GetComponent<AudioSource>().Play();
		// This covers a timer that has already run out, because Update decrements only while the
		// timer is above 0.
		if(timer <= 0 && Application.loadedLevel == 1 && !tm){
			tm = true;
			FindObjectOfType<MapControll>().RateOn();
		}
	}

	void Update(){
		if(rate == 0 && timer > 0 && !tm){
			timer -= Time.deltaTime;
			if(timer <= 0 && Application.loadedLevel == 1){
				tm = true;
				FindObjectOfType<MapControll>().RateOn();
			}

		}
		if(Application.loadedLevel == 0){
			 sourse.volume = FindObjectOfType<Menu>().Music;
		} else {
			sourse.volume = FindObjectOfType<GMenu>().Music;
		}

	}

	public void Drop(){
		timer = 300;
		tm = false;
	}

}
