/*
 * Each frame moves the suit to z 0.5 or -0.5 depending on whether its parent faces y 180, and
 * zeroes its own y rotation in two exact parent-height cases.
 */
using UnityEngine;

public class SuitScript : MonoBehaviour {
	public GameObject parent;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		parent = transform.parent.gameObject;
		// Approximately allows for float error, since eulerAngles may read slightly off 180.
		if(Mathf.Approximately(parent.transform.eulerAngles.y, 180f)) {
			transform.position = new Vector3(transform.position.x, transform.position.y, 0.5f);
		}
		else
			transform.position = new Vector3(transform.position.x, transform.position.y, -0.5f);
		if(parent.transform.position.y == 180) {
			transform.eulerAngles = new Vector3(parent.transform.rotation.x, 0, parent.transform.rotation.z);
		}
		if(parent.transform.position.y == 0) {
			transform.eulerAngles = new Vector3(parent.transform.rotation.x, 0, parent.transform.rotation.z);
		}
	}
}
