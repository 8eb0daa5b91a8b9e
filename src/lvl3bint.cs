using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Slider-filling tool that counts only while the tool is inside an "enemy" trigger and moving
/// faster than 10 units per second. Speed is the distance moved this frame divided by
/// Time.fixedDeltaTime. For example, 0.3 units with a step of 0.02 gives 15.
/// </summary>
public class lvl3bint : MonoBehaviour {
	
	public GameObject effect;
	public Slider slider;
	private bool go;
	private float speed;
	private Vector3 lastPos;
	public GameObject[] obj;
	
	void Start () {
		// The slider is reset only in Start, not on each enable.
		slider.value = 0f;
	}
	
	void OnEnable(){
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
			// At 0.5 per second, filling from 0 to 1 takes 2 seconds of qualifying movement.
			slider.value += 0.5f * Time.deltaTime;
			
			if(slider.value >= 0.2f && slider.value < 0.4f){
				// Clip 5 restarts on every frame inside a band, and between 0.8 and 1 no branch
				// runs.
				FindObjectOfType<GMenu>().SoundPlay(5);

				obj[0].SetActive(true);
			} else if(slider.value >= 0.4f && slider.value < 0.6f){
				FindObjectOfType<GMenu>().SoundPlay(5);
				
				obj[1].SetActive(true);
			} else if(slider.value >= 0.6f && slider.value < 0.8f){
				FindObjectOfType<GMenu>().SoundPlay(5);
				
				obj[2].SetActive(true);
			} else if(slider.value == 1f){
				GameObject eff = Instantiate(effect, transform.position, transform.rotation) as GameObject;
				Destroy(eff, 2f);
				// Completion calls Drop and Plus instead of NextStage.
				FindObjectOfType<lvl3Controll>().Drop();
				FindObjectOfType<lvl3Controll>().go = true;
				FindObjectOfType<lvl3Controll>().Plus();
			}
		}
		
	}
	
	void OnTriggerEnter2D (Collider2D col){
		if(col.gameObject.tag == "enemy"){
			go = true;
		}
	}
	
	void OnTriggerExit2D(Collider2D col){
		if(col.gameObject.tag == "enemy"){
			go = false;
		}
	}
	
	
}
