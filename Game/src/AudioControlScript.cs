/*
 * Keeps this object's AudioSource volume at 0.8 times the sound level read from the ControlScript
 * on the object tagged Control.
 */
using UnityEngine;

public class AudioControlScript : MonoBehaviour {

	public AudioSource AU;
	public GameObject controller;
	// Use this for initialization
	void Start () {
		AU = GetComponent<AudioSource> ();
		controller = GameObject.FindGameObjectWithTag("Control");
	}
	
	// Update is called once per frame
	void Update () {
		if (controller == null) {
			// The lookup is retried every frame, so the volume starts following once a Control
			// object exists.
			controller = GameObject.FindGameObjectWithTag("Control");
			if (controller == null) {
				return;
			}
		}
		// For example, a sound level of 0.5 gives a volume of 0.4.
		if (AU.volume != controller.GetComponent<ControlScript>().sound * 0.8f) {
			AU.volume = controller.GetComponent<ControlScript>().sound * 0.8f;
		}
	}
}
