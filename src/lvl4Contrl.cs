using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Places each obj prefab at its own random spawn point. Clicking a "home" collider plays clip 0
/// and sets that object's ObjLvl2.go.
/// </summary>
public class lvl4Contrl : MonoBehaviour {
	
	public List<GameObject> spawn = new List<GameObject>();
	public GameObject[] obj;
	public int count = 0;
	public GameObject[] end;

	void Start(){
		Spawn();
	}

	void Update(){
		if(Input.GetMouseButtonDown(0)){
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit2D hit = Physics2D.Raycast( ray.origin, ray.direction ); 
			if(hit.collider != null && hit.collider.gameObject.tag == "home"){
				FindObjectOfType<GMenu>().SoundPlay(0);
				hit.collider.gameObject.GetComponent<ObjLvl2>().go = true;
			}
		}
	}

	void Spawn(){
		for(int i = 0; i<obj.Length;i++){
			// The upper bound is exclusive. Each used point is removed, so no two prefabs share
			// one, and spawn needs at least obj.Length entries.
			int r = Random.Range(0, spawn.Count);
			Instantiate(obj[i], spawn[r].transform.position, spawn[r].transform.rotation);
			spawn.Remove(spawn[r]);
		}
	}

	public void Plus(){
		count++;

		// Only the sixth call switches the end objects. Further calls do nothing.
		if(count == 6){
			end[0].SetActive(true);
			end[1].SetActive(false);
			end[2].SetActive(true);
		}
	}

	public void End(){
		int stage = PlayerPrefs.GetInt ("stage");
		// Saved progress is raised to at least 4. With sound on, the load waits 1.5 seconds after
		// the voice line.
		if(stage < 4){
			PlayerPrefs.SetInt ("stage", 4);
		}
		if(FindObjectOfType<GMenu>().Sound == 0){
			Application.LoadLevel("lvl");
		} else {
			FindObjectOfType<Ozvuchka>().PlaySound();
			StartCoroutine ("EndEnd");
		}
	}

	IEnumerator EndEnd(){
		float j = 1.5f;

		yield return new WaitForSeconds(j);

		Application.LoadLevel("lvl");
	}
}
