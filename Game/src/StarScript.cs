/*
 * Scatters a star around its parent at startup with a random animation speed, and shows it only
 * while Blend is above 0.7.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StarScript : MonoBehaviour {
	public DayNightScript DNS;
	public SpriteRenderer SR;

	// Use this for initialization
	void Start () {
		SR = GetComponent<SpriteRenderer>();
		DNS = Camera.main.GetComponent<DayNightScript>();
		// Subtracting the random ranges puts x within 10 of the parent and y from 1.5 below to 4
		// above it, at depth 85.
		transform.position = new Vector3(transform.parent.transform.position.x - Random.Range(-10f, 10f), transform.parent.transform.position.y - Random.Range(-4f, 1.5f), 85);
		gameObject.isStatic = true;
		GetComponent<Animator>().speed = Random.Range(0.8f, 1f);
	}
	
	// Update is called once per frame
	void Update () {
		if(DNS.Blend > 0.7f){
			if(!SR.enabled)
				SR.enabled = true;
		}
		else{
			if(SR.enabled)
				SR.enabled = false;
		}
	}
}
