/*
 * Spawns a random sea creature at this object's x whenever a reload countdown runs out, while the
 * camera's DayNightScript allows sea spawns.
 */
using UnityEngine;

public class SeabeastsSpawner : MonoBehaviour
{
	public GameObject naga1;
	public GameObject naga2;
	public GameObject hound;
	public GameObject crab;
	public bool nagaspawned;
	public float reload;
	public float maxreload;
	public DayNightScript DNS;

    void Start()
    {
		
		reload = 250;
		DNS = Camera.main.GetComponent<DayNightScript>();
	}

    // Update is called once per frame
    void Update()
    {
		if(DNS.seaspawn)
		{
			// Once desertbroken is set, only spawners to the right of x = -400 keep counting.
			if(!DNS.desertbroken || this.transform.position.x > -400)
			{
				reload-=Time.deltaTime*27;
				if(reload<=0)
				{
					// Integer Random.Range excludes its maximum, so Range(1,2) is always 1 and
					// Range(1,3) gives 1 or 2. Each of the four creatures therefore has a 1 in 4
					// chance.
					if(Random.Range(1,2)==1)
						{
							if(Random.Range(1,3)==1)
							{
								if(Random.Range(1,3)==1)
								{
									Instantiate(crab, new Vector3(this.transform.position.x,-2.45f,3), this.transform.rotation);
								}
								else
								{
									Instantiate(hound, new Vector3(this.transform.position.x-1.3f,-2.45f,3), this.transform.rotation);
								}
							}
							else
							{
								if(Random.Range(1,3)==1)
								{
									Instantiate(naga1, new Vector3(this.transform.position.x+0.3f,-2.45f,3), this.transform.rotation);
								}
								else
								{
									Instantiate(naga2, new Vector3(this.transform.position.x+0.3f,-2.45f,3), this.transform.rotation);
								}
							}
						}
						// With maxreload at 400, the next wait is 350 to 450 units, which is about
						// 13 to 17 seconds at 27 per second.
						reload =  Random.Range(maxreload-50, maxreload+50);
						if(maxreload <450 && maxreload>250 && Random.Range(1,2)==1)
							maxreload -=5;
				}
			}
		}
 
    }
}
