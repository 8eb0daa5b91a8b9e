using UnityEngine;

/// <summary>
/// On enable, sets harya's sprite and shows obj. On reaching a "home" object, it plays clip 1,
/// moves to the "Default" sorting layer, spawns a 2-second effect and settles 1 unit below the
/// target.
/// </summary>
public class lvl3katetor : MonoBehaviour {
	
	public GameObject obj;
	public GameObject effect;
	public SpriteRenderer harya;
	public Sprite sprite;
	
	void OnEnable(){
		harya.sprite = sprite;
		obj.SetActive(true);
	}
	
	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.gameObject.tag == "home"){
			FindObjectOfType<GMenu>().SoundPlay(1);
			gameObject.GetComponent<SpriteRenderer>().sortingLayerName = "Default";
			GameObject eff = Instantiate(effect, transform.position, transform.rotation) as GameObject;
			Destroy(eff, 2f);
			FindObjectOfType<lvl3Controll>().go = true;
			transform.position = new Vector2(col.gameObject.transform.position.x, col.gameObject.transform.position.y - 1f);
			// Clearing curObj first makes the Drop inside NextStage leave this tool visible and
			// where it is.
			FindObjectOfType<lvl3Controll>().curObj = null;
			FindObjectOfType<lvl3Controll>().NextStage();
		}
	}
}
