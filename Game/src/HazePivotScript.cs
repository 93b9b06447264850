using UnityEngine;

public class HazePivotScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Enables the PivotScript marker only within HazeDistance of a visited point and disables
        // it outside; GetComponent runs each frame.
        if(Haze.isVisible(transform.position)){
            if(!GetComponent<PivotScript>().enabled){
                transform.GetComponent<PivotScript>().enabled = true;
            }
        } else if (GetComponent<PivotScript>().enabled){
            transform.GetComponent<PivotScript>().enabled = false;
        }
	}
}
