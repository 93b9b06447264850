/*
 * Flags when a house placement overlaps a building, a bridge or, under tutorial and GUI-stage
 * conditions, a grown tree. Each overlap sets collided and restarts timer. Update counts timer
 * down and clears collided when it runs out. The collider is live only in building or planting
 * mode, so overlaps are detected only then.
 */
using UnityEngine;

public class HouseobjScript : MonoBehaviour {

	public bool collided;
	public bool check;
	public float timer;
	public Sprite trees;
	private DayNightScript DNS;
	private BoxCollider2D BC;

	void Start () {
		DNS = Camera.main.GetComponent<DayNightScript> ();
		BC = GetComponent<BoxCollider2D> ();
	}

	void Update () {
		if (DNS == null) {DNS = Camera.main.GetComponent<DayNightScript> ();}
		if (BC == null) {BC = GetComponent<BoxCollider2D> ();}

		// At tutorial stage 9 the flag is dropped every frame, so the placement is never blocked
		// there.
		if (DNS.tutor < 1 && DNS.stargui == 9 && collided) {
			collided = false;
		}

		// Counting stops at -5. Before GUI stage 22 it drops 1 per frame; after that it drops 70
		// per second, so a reset to 30 lasts about 30/70 ≈ 0.43 s at any frame rate.
		if (timer > -5) {
			if (DNS.stargui < 22) {
				timer -= 1;
			} else {
				timer -= Time.deltaTime*70;
			}
		} 
		if (timer <= 0) {
			collided = false;
		}
		// With the collider off outside building and planting, OnTriggerStay2D cannot fire and
		// stale overlaps expire through the timer.
		if (!DNS.building && !DNS.planting) {
			BC.enabled = false;
		}
		if (DNS.building || DNS.planting) {
			BC.enabled = true;
		}
	}

	void OnTriggerStay2D(Collider2D other) {
		// Overlaps are ignored only while planting with build equal to 2.
		if (!DNS.planting || (DNS.planting && DNS.build != 2)) {
			
			if (other.gameObject.GetComponent<ObjectScript> () != null && other.gameObject.tag == "tree" && other.gameObject.GetComponent<ObjectScript> ().sapling == 0 && DNS.tutor < 1 && DNS.stargui > 26 && !DNS.planting) {
				timer = 30;
				collided = true;
			}

			if (other.gameObject.GetComponent<BuildingScript> () != null || other.gameObject.tag == "bridge") {
				timer = 30;
				collided = true;
			} 
		}
	}
}
