/*
 * Removes its object after a random life: timer starts at 400 to 599 and falls 10 per second,
 * which is about 40 to 60 seconds.
 */
using UnityEngine;
public class FireflyScript : MonoBehaviour
{
	public float timer;
    void Start()
    {
        timer = Random.Range(400, 600);
    }

    void Update()
    {
        timer -= Time.deltaTime * 10;
		if(timer <= 0)
		{
			Destroy(this.gameObject);
		}
    }
}
