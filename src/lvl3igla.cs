using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Same speed-gated slider as lvl3bint, counted while inside an "enemy" trigger. Each 0.2 band from
/// 0.2 to 1 swaps obj to sprite[0] through sprite[3] and restarts clip 4. At 1 or above, it hides
/// every maska object, sets harya to spriteHara, spawns an effect for 2 seconds and advances the
/// stage.
/// </summary>
public class lvl3igla : MonoBehaviour {

	public GameObject effect;
	public Slider slider;
	private bool go;
	private float speed;
	private Vector3 lastPos;
	public SpriteRenderer obj;
	public Sprite[] sprite;
	public SpriteRenderer harya;
	public Sprite spriteHara;
	public GameObject[] maska;
	
	void Start () {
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
			slider.value += 0.5f * Time.deltaTime;

			if(slider.value >= 0.2f && slider.value < 0.4f){
				FindObjectOfType<GMenu>().SoundPlay(4);
				obj.sprite = sprite[0];
			} else if(slider.value >= 0.4f && slider.value < 0.6f){
				FindObjectOfType<GMenu>().SoundPlay(4);

				obj.sprite = sprite[1];
			} else if(slider.value >= 0.6f && slider.value < 0.8f){
				FindObjectOfType<GMenu>().SoundPlay(4);

				obj.sprite = sprite[2];
			} else if(slider.value >= 0.8f && slider.value < 1f){
				FindObjectOfType<GMenu>().SoundPlay(4);
				
				obj.sprite = sprite[3];
			} else if(slider.value >= 1f){
				for(int i = 0; i<maska.Length;i++){
					maska[i].SetActive(false);
				}

				harya.sprite = spriteHara;

				GameObject eff = Instantiate(effect, transform.position, transform.rotation) as GameObject;
				Destroy(eff, 2f);
				// If this tool is curObj, the Drop inside NextStage deactivates it, and OnDisable
				// then hides the slider.
				FindObjectOfType<lvl3Controll>().NextStage();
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
