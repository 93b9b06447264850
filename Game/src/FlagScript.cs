/*
 * Temporary flag effect that destroys itself once its timer runs out. The timer counts down 60
 * units per second, so 600 lasts 10 seconds. Type 0 grants +5 defence at start and removes it at
 * expiry; type 1 enrages nearby people.
 */
using UnityEngine;
public class FlagScript : MonoBehaviour {

	public float timer;
	public int type; // 0 - def, 1 - rage

	public DayNightScript DNS;

	// Use this for initialization
	void Start () {
		timer = 600;
		DNS = Camera.main.GetComponent<DayNightScript>();

		if (type == 0) {
			foreach (GameObject ib in DNS.people) {
				ib.GetComponent<Aborigen>().defence += 5;
			}
			foreach (GameObject ib in DNS.soldiers) {
				if (ib.GetComponent<SoldierScript>() != null) {
					ib.GetComponent<SoldierScript>().defence += 5;
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {

		foreach (GameObject ib in DNS.people) {
			// Rage is granted only within 20 units and while timer exceeds 30, which is the first
			// 9.5 seconds; nothing clears it until expiry.
			if (Vector2.Distance(ib.transform.position, transform.position) <= 20 && timer > 30 && type == 1) {
				ib.GetComponent<Aborigen>().rage = true;
			}
		}

		timer -= Time.deltaTime*60;

		if (timer <= 0) {
			foreach (GameObject ib in DNS.people) {
				if (type == 0)ib.GetComponent<Aborigen>().defence -= 5;
				if (type == 1)ib.GetComponent<Aborigen>().rage = false;
			}
			foreach (GameObject ib in DNS.soldiers) {
				if (type == 0 && ib.GetComponent<SoldierScript>() != null) {
					ib.GetComponent<SoldierScript>().defence -= 5;
				}
			}
			Destroy(gameObject);
		}

	}

}
