/*
 * Lights the torch and runs the animator only when DNS.Blend is exactly 1; otherwise it hides the
 * torch and freezes on the idle sprite.
 */
using UnityEngine;

public class FonarScript : MonoBehaviour {

	public Sprite idle;
	public GameObject torch;

	public DayNightScript DNS;

	// Use this for initialization
	void Start () {
	
	}

	void Update () {

		// Start is empty, so DNS is looked up here on first use.
		if (DNS == null)DNS = Camera.main.GetComponent<DayNightScript>();

		if (DNS.Blend == 1.0f) {
			if (GetComponent<Animator>().enabled == false) {
				torch.GetComponent<SpriteRenderer> ().enabled = true;
				GetComponent<Animator> ().enabled = true;
			}
		} else {
			if (GetComponent<Animator>().enabled == true) {
				torch.GetComponent<SpriteRenderer> ().enabled = false;
				GetComponent<SpriteRenderer> ().sprite = idle;
				GetComponent<Animator> ().enabled = false;
			}
		}
	}
}
