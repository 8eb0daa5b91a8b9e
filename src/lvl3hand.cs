using UnityEngine;
using System.Collections;

/// <summary>
/// On touching a "home" object, hides the target and this sprite, shows obj[1], plays clip 0 and
/// freezes the controller. After 3 seconds it advances the stage.
/// </summary>
public class lvl3hand : MonoBehaviour {
	
	public GameObject[] obj;
	private int count = 0;
	
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.gameObject.tag == "home"){
			col.gameObject.SetActive(false);
			gameObject.GetComponent<SpriteRenderer>().enabled = false;
			StartCoroutine("End");
			
			
		}
	}
	
	IEnumerator End(){
		obj[1].SetActive(true);
		FindObjectOfType<GMenu>().SoundPlay(0);
		FindObjectOfType<lvl3Controll>().go = true;
		yield return new WaitForSeconds(3f);
		FindObjectOfType<lvl3Controll>().NextStage();
		
	}
}
