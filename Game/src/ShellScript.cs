/*
 * Moves a thrown stone along an arc and removes it after about four seconds. When it touches a
 * tagged target, it subtracts random hit points through that target's script, spawns a stone
 * particle and destroys itself. Colliders with other tags are passed through.
 */
using UnityEngine;

public class ShellScript : MonoBehaviour
{
    public float destrtimer;
    public GameObject stoneparticle;
		
		public float speed = 10f;
        public float accelUp = 15f;
        public float accelDown = 1f;
   

    // Use this for initialization
    void Start()
    {
		// Counted down at 60 per second, so 250 gives roughly 4.2 seconds of flight.
		destrtimer = 250;
    }

    // Update is called once per frame
    void Update()
    {
		destrtimer-=Time.deltaTime*60;
		if(destrtimer<=0)
		{
			Destroy(this.gameObject);
		}
		
		// Vertical speed drops by accelDown every frame rather than per second, so the shape of
		// the arc depends on frame rate. With the defaults it reaches zero after 15 frames.
		accelUp-=accelDown;
        transform.Translate(new Vector2(speed, accelUp) * Time.deltaTime);
    }
	void OnTriggerEnter2D(Collider2D myCol)
	{
		// Every tag in this group is expected to carry an OrcScript. Integer Random.Range excludes
		// its maximum, so this hit removes 15 to 24.
		if(myCol.tag == "enemy" || myCol.tag == "nordaxe" || myCol.tag == "nordbow" || myCol.tag == "skeleton" || myCol.tag == "reaper" || myCol.tag == "skeletonarcher" || myCol.tag == "skeletonknight")
		{
			myCol.GetComponent<OrcScript>().hp -=Random.Range(15, 25);
			Instantiate(stoneparticle, this.transform.position, this.transform.rotation);
			Destroy(this.gameObject);
		}
		else
		{
			if(myCol.tag == "nordtower" || myCol.tag == "nordhouse" || myCol.tag == "nordratusha" || myCol.tag == "altar" || myCol.tag == "swamphouse")
			{
				myCol.GetComponent<BuildingScript>().hp-=Random.Range(10, 15);
				Instantiate(stoneparticle, this.transform.position, this.transform.rotation);
				Destroy(this.gameObject);
			}
			if(myCol.tag == "aborigen" || myCol.tag == "elemental" || myCol.tag == "swampraider" || myCol.tag == "swampguard")
			{
				myCol.GetComponent<AborigenScript>().hp-=Random.Range(15, 25);
				Instantiate(stoneparticle, this.transform.position, this.transform.rotation);
				Destroy(this.gameObject);
			}
			if(myCol.tag == "desertangry")
			{
				myCol.GetComponent<DesertScript>().hp-=Random.Range(10, 25);
				Instantiate(stoneparticle, this.transform.position, this.transform.rotation);
				Destroy(this.gameObject);
			}
			if(myCol.tag == "nord")
			{
				myCol.GetComponent<NordScript>().hp-=Random.Range(10, 35);
				Instantiate(stoneparticle, this.transform.position, this.transform.rotation);
				Destroy(this.gameObject);
			}
			if(myCol.tag == "animal" || myCol.tag == "deer")
			{
				myCol.GetComponent<AnimalScript>().hp-=Random.Range(15, 35);
				// Besides the damage, a hit sets the animal's fight flag.
				if(!myCol.GetComponent<AnimalScript>().fight)
				{
					myCol.GetComponent<AnimalScript>().fight = true;
				}
				Instantiate(stoneparticle, this.transform.position, this.transform.rotation);
				Destroy(this.gameObject);
			}
			if(myCol.tag == "bandit" || myCol.tag == "banditboss")
			{
				myCol.GetComponent<BanditScript>().hp-=Random.Range(10, 25);
				Instantiate(stoneparticle, this.transform.position, this.transform.rotation);
				Destroy(this.gameObject);
			}
			// Soil only ends the shell with a particle and deals no damage.
			if(myCol.tag == "soil")
			{
				Instantiate(stoneparticle, this.transform.position, this.transform.rotation);
				Destroy(this.gameObject);
			}
		}
	}

	
	
}
