/*
 * Counts a lifetime down at 90 per second and destroys the object at zero. Objects tagged ash fade
 * their sprite in and out. Any particle renderer is shown only where Haze.isVisible is true.
 */
using UnityEngine;

public class ParticlesScript : MonoBehaviour {
	public float starttimer;
	public float timer = 50;
	// Use this for initialization
	void Start () {
		starttimer = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
		if (tag == "ash")
		{
			Color ColTemp = GetComponent<SpriteRenderer>().color;
			// Fade-in reaches full alpha after about 1.4 seconds (128/90). Fade-out starts once
			// timer is at or below 128.
			if (starttimer < 128)
			{				
				starttimer += Time.deltaTime * 90;
				ColTemp.a = (starttimer/128);
			}
			else if (timer <= 128)
			{
				ColTemp.a = (timer/128); 
			}
			GetComponent<SpriteRenderer>().color = ColTemp;
		}
		timer -= Time.deltaTime * 90;
		if (GetComponent<ParticleSystemRenderer>() != null)
		{
			if (Haze.isVisible(transform.position))
			{
				transform.GetComponent<ParticleSystemRenderer>().enabled = true;
			}
			else
				transform.GetComponent<ParticleSystemRenderer>().enabled = false;
		}
		if (timer <= 0)
		{
			Destroy(gameObject);
		}
	}
}
