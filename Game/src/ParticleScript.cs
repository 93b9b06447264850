/*
 * Fades a sprite from white toward new1 while drifting it upward, then destroys it. timer falls
 * from 1 at 0.8 per second, so the fade lasts about 1.25 seconds.
 */
using UnityEngine;

public class ParticleScript : MonoBehaviour {
	public float timer;
	public Color new1;
	
	// Use this for initialization
	void Start () {
		timer = 1;
	}
	
	// Update is called once per frame
	void Update () {
		
	
		timer -= Time.deltaTime * 0.8f;
		transform.GetComponent<SpriteRenderer>().color = Color.Lerp (new1, Color.white, timer);
		if (transform.GetComponent<SpriteRenderer>().color == new1)
			Destroy(gameObject);
		transform.position = Vector2.MoveTowards(transform.position, new Vector2(transform.position.x, transform.position.y + 0.5f), 1.5f * Time.deltaTime);
		if (timer <= 0)
			Destroy(gameObject);
	}
}
