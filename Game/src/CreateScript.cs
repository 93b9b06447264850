/*
 * Once elem is assigned, spawns four copies of it at y -1.6, offset -6, -2, +2 and +6 from this
 * object's x; for example, x 10 gives 4, 8, 12 and 16.
 */
using UnityEngine;

public class CreateScript : MonoBehaviour {
	/// <summary>
	/// Set after the first spawn so later frames do not spawn again.
	/// </summary>
	bool spawned;
	public GameObject elem;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(spawned == false && elem != null )
		{		
	   Instantiate(elem, new Vector2(transform.position.x - 6f,-1.6f), transform.rotation);
	   Instantiate(elem, new Vector2(transform.position.x - 2f,-1.6f), transform.rotation);
	   Instantiate(elem, new Vector2(transform.position.x + 2f,-1.6f), transform.rotation);
	   Instantiate(elem, new Vector2(transform.position.x + 6f,-1.6f), transform.rotation);
   
		spawned = true;
		}		
	}
}
