/*
 * Spawns a bird that faces right or is mirrored at random, plays its call once, and flies
 * diagonally away until it is more than 10 units from the main camera, where it destroys itself.
 */
using System;
using UnityEngine;

public class BirdyScript : MonoBehaviour {
	public AudioClip birdy;
	public GameObject controller;
	public DayNightScript DNS;
	// Use this for initialization
	void Start () {

		// Integer Random.Range excludes the upper bound, so this picks 1 or 2 with even odds.
		if(UnityEngine.Random.Range(1, 3) == 1){
			 transform.eulerAngles = new Vector3(0, 0, 0);
		} else {
			 transform.eulerAngles = new Vector3(0, 180, 0);
		}

		controller = GameObject.FindGameObjectWithTag("Control");
		DNS = Camera.main.GetComponent<DayNightScript>();
		// The volume is taken from the ControlScript only while DayNightScript reports neither
		// down nor dungeon.
		if(controller != null && GetComponent<AudioSource>().volume != controller.GetComponent<ControlScript>().sound && !DNS.down && !DNS.dungeon){
			GetComponent<AudioSource>().volume = controller.GetComponent<ControlScript>().sound;
		}
		GetComponent<AudioSource>().PlayOneShot(birdy);

	}

	// Update is called once per frame
	void Update () {
        // Translate uses local space, so a bird turned 180 on Y flies to the other side.
        transform.Translate(new Vector2(2, 2) * 1.25f * Time.deltaTime);
		if(Vector2.Distance(transform.position, Camera.main.transform.position) > 10)Destroy(gameObject);

	}
}
