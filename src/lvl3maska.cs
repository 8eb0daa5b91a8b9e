using UnityEngine;

/// <summary>
/// On reaching a "home" object, plays clip 2, spawns a 2-second effect and snaps onto the target.
/// </summary>
public class lvl3maska : MonoBehaviour {

	public GameObject effect;

	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.gameObject.tag == "home"){
			FindObjectOfType<GMenu>().SoundPlay(2);
			GameObject eff = Instantiate(effect, transform.position, transform.rotation) as GameObject;
			Destroy(eff, 2f);
			FindObjectOfType<lvl3Controll>().go = true;
			transform.position = col.gameObject.transform.position;
			// curObj is cleared so NextStage's Drop neither parks nor hides this tool.
			FindObjectOfType<lvl3Controll>().curObj = null;
			FindObjectOfType<lvl3Controll>().NextStage();
		}
	}
}
