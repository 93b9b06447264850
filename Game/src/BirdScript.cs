using UnityEngine;

public class BirdScript : MonoBehaviour {
	public GameObject ratusha;
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if(ratusha == null) ratusha = GameObject.FindGameObjectWithTag("ratusha");
		transform.Translate(Vector2.right * Time.deltaTime * 1.5f);
		// Only horizontal distance from the ratusha counts, since its x is paired with the bird's
		// own y; the bird is removed beyond 1300 units.
		if(Vector2.Distance(new Vector2(ratusha.transform.position.x, transform.position.y), new Vector2(transform.position.x, transform.position.y)) > 1300f)Destroy(gameObject);

	}
}
