/*
 * Each frame, reports this object's position to Haze as visited and controlled.
 */
using UnityEngine;

public class HazeScript : MonoBehaviour {

	void Start () {
		
	}

    void Update () {
        Haze.AddVisited(transform.position);
        Haze.AddConrolled(transform.position);
    }
}
