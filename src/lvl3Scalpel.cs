using UnityEngine;
using System.Collections;

/// <summary>
/// When the dragged tool touches a "home" object, the controller is frozen, the target and this
/// sprite are hidden, and anim's object is shown. After 3 seconds, clip 0 plays, obj is shown and
/// the stage advances.
/// </summary>
public class lvl3Scalpel : MonoBehaviour {
	
	public Animator anim;
	public GameObject obj;
	
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.gameObject.tag == "home"){
			FindObjectOfType<lvl3Controll>().go = true;
			col.gameObject.SetActive(false);
			gameObject.GetComponent<SpriteRenderer>().enabled = false;
			anim.gameObject.SetActive(true);
			StartCoroutine("End");
		}
	}
	
	IEnumerator End(){
		FindObjectOfType<lvl3Controll>().go = true;
		yield return new WaitForSeconds(3f);
		FindObjectOfType<GMenu>().SoundPlay(0);
		obj.SetActive(true);
		FindObjectOfType<lvl3Controll>().NextStage();
		
	}
}
