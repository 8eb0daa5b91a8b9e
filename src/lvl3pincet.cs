using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fills the slider at 0.5 per second while the tool is inside a "home" trigger and moving faster
/// than 10 units per Time.fixedDeltaTime. At exactly 1 it plays clip 0, spawns an effect and
/// advances the stage.
/// </summary>
public class lvl3pincet : MonoBehaviour {

	public GameObject effect;
	public Slider slider;
	private bool go;
	private float speed;
	private Vector3 lastPos;
	public SpriteRenderer obj;
	
	void OnEnable(){
		// The slider value is never reset here, so a re-enabled tool keeps its earlier progress.
		slider.gameObject.SetActive(true);
	}
	
	void OnDisable(){
		slider.gameObject.SetActive(false);
		go = false;
	}
	
	void Update () {
		speed = ((transform.position - lastPos).magnitude) / Time.fixedDeltaTime;
		lastPos = transform.position;
		
		if(speed > 10 && go){
			slider.value += 0.5f * Time.deltaTime;
			
			if(slider.value == 1f){
				FindObjectOfType<GMenu>().SoundPlay(0);
				GameObject eff = Instantiate(effect, transform.position, transform.rotation) as GameObject;
				Destroy(eff, 2f);
				
				FindObjectOfType<lvl3Controll>().NextStage();
			}
		}
		
	}
	
	void OnTriggerEnter2D (Collider2D col){
		if(col.gameObject.tag == "home"){
			go = true;
		}
	}
	
	void OnTriggerExit2D(Collider2D col){
		if(col.gameObject.tag == "home"){
			go = false;
		}
	}
}
