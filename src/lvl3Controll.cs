/*
 * Drives a staged tool sequence in which stage indexes panelObj, instrument, strelka and
 * trenCursor together. The chosen tool follows the pointer until release. Tool scripts set go to
 * freeze it and call NextStage when their step is done. End saves progress and returns to "lvl".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class lvl3Controll : MonoBehaviour {
	
	public int stage = 0;
	private float posZ;
	public GameObject[] panelObj;
	public GameObject[] instrument;
	public bool go = false;
	public GameObject curObj;
	public GameObject[] obj;
	public GameObject[] strelka;
	public GameObject[] trenCursor;

	void Update () {
		if(Input.GetMouseButtonUp(0) && curObj != null){
			Drop();
		}
		if(curObj != null && !go){
			// posZ is used as the distance from the camera, putting the tool back at its own
			// depth.
			curObj.transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, posZ));
		}
	}

	public void Instrument(int i){
		// Tools other than the one for the current stage are ignored. For example, at stage 2 only
		// Instrument(2) works.
		if(stage == i){
			strelka[stage].SetActive(false);
			panelObj[stage].SetActive(false);
			trenCursor[stage].SetActive(true);

			curObj = instrument[stage];
			curObj.SetActive(true);
			posZ = curObj.transform.position.z + 10f;
		}
	}

	public void Drop(){
		// While go is true, a tool script owns curObj, so releasing the pointer leaves it in
		// place.
		if(!go){
			panelObj[stage].SetActive(true);
			strelka[stage].SetActive(true);
			trenCursor[stage].SetActive(false);
			if(curObj != null){
				// The tool is parked at (-1, -13, 0) before it is hidden.
				curObj.transform.position = new Vector3(-1f, -13f, 0f);
				curObj.SetActive(false);
				curObj = null;
			}
		}
	}

	public void NextStage(){
		// go is cleared first so that Drop actually resets the panel and the tool.
		go = false;
		Drop();
		strelka[stage].SetActive(false);
		// Alpha 100 of 255 dims the finished step's panel.
		panelObj[stage].GetComponent<Image>().color = new Color32(255,255,255,100);
		stage++;
		// The arrays need an entry at stage + 1.
		strelka[stage].SetActive(true);
	}

	public void Plus(){
		obj[0].SetActive(true);
		obj[1].SetActive(false);
		obj[2].SetActive(false);
		obj[3].SetActive(false);
		obj[4].SetActive(true);
		obj[5].SetActive(true);
	}

	public void End(){
		// This local variable hides the stage field. Saved progress is raised to at least 5 and
		// never lowered.
		int stage = PlayerPrefs.GetInt ("stage");
		if(stage < 5){
			PlayerPrefs.SetInt ("stage", 5);
		}
		// With sound off, the level loads at once. Otherwise the next voice line plays and the
		// load waits 5.5 seconds.
		if(FindObjectOfType<GMenu>().Sound == 0){
			Application.LoadLevel("lvl");
		} else {
			FindObjectOfType<Ozvuchka>().PlaySound();
			StartCoroutine ("EndEnd");
		}
	}
	
	IEnumerator EndEnd(){
		float j = 5.5f;
		
		yield return new WaitForSeconds(j);
		
		Application.LoadLevel("lvl");
	}

	public void ToMenu(){
		// Clears every saved key, including volumes and progress.
		PlayerPrefs.DeleteAll();
		Application.LoadLevel(0);
	}
}
