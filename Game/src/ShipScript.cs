/*
 * Runs a landing loop. The ship sails along x to bereg, drops an enemy orc at intervals while
 * timer counts down, sails back to port, waits, then resets its timers to repeat. It removes
 * itself once no object named nordratucha exists.
 */
using UnityEngine;

public class ShipScript : MonoBehaviour
{
	public bool spawn;
	public GameObject port;
	public GameObject bereg;
	public GameObject desant;
	public GameObject nordratusha;
	public Sprite idle;
	public float timer;
	public float wtimer;
	public float spawntimer;

    // Use this for initialization
    void Start()
    {
        // All timers tick at 50 per second. That makes 500 equal to 10 seconds and spawntimer's
        // 100 equal to 2 seconds, giving about five troops per visit.
        timer = 500f;
		spawntimer=100f;
		wtimer=500f;
    }

    // Update is called once per frame
    void Update()
    {
		Haze.AddVisited(transform.position);
		if(port == null)
			port = GameObject.FindGameObjectWithTag("port");
		if(nordratusha==null)
			nordratusha = GameObject.Find("nordratucha");
		if(nordratusha==null)
			Destroy(this.gameObject);
			
		if(timer>0)
		{
			if(Vector2.Distance(transform.position, bereg.transform.position) >=1)
			{
				GetComponent<Animator>().enabled = true;
				// Only x changes while y and z stay the same. The ship faces right (yaw 0) or left
				// (yaw 180) toward its target.
				transform.position = Vector3.MoveTowards(transform.position, new Vector3(bereg.transform.position.x, transform.position.y, transform.position.z), 1.5f * Time.deltaTime);
				if(transform.position.x-bereg.transform.position.x < 0)
					transform.eulerAngles = new Vector3(0f,0f,0f);
				if(transform.position.x-bereg.transform.position.x > 0)
					transform.eulerAngles = new Vector3(0f,180f,0f);
			}
			// timer only runs down while the ship is docked within one unit, so time spent sailing
			// does not shorten the landing.
			if(Vector2.Distance(transform.position, bereg.transform.position) <1)
			{
				GetComponent<Animator>().enabled = false;
				GetComponent<SpriteRenderer>().sprite = idle;
				timer-=Time.deltaTime*50;
				spawn = true;
			}
			
			if(spawn)
			{
				spawntimer-=Time.deltaTime*50;
				if(spawntimer<=0)
				{
					// Each spawned unit is tagged enemy and given the second skin and the first
					// death clip from the camera's DayNightScript, along with 130 hp and
					// specialization 3.
					var a = Instantiate(desant, new Vector2(transform.position.x+5,-1.9f), transform.rotation) as GameObject;
					a.tag = "enemy";
					a.GetComponent<OrcScript>().main = Camera.main.GetComponent<DayNightScript>().Skins[1];
					a.GetComponent<OrcScript>().deathclip = Camera.main.GetComponent<DayNightScript>().Deathclips[0];
					a.GetComponent<OrcScript>().hp = 130;
					a.GetComponent<OrcScript>().specialization = 3;
					spawntimer=100f;
				}
			}
		}
		else
		{
			spawn = false;
			if(Vector2.Distance(transform.position, port.transform.position) >=3)
			{
				GetComponent<Animator>().enabled = true;
				transform.position = Vector3.MoveTowards(transform.position, new Vector3(port.transform.position.x, transform.position.y, transform.position.z), 1.5f * Time.deltaTime);
				if(transform.position.x-port.transform.position.x < 0)
					transform.eulerAngles = new Vector3(0f,0f,0f);
				if(transform.position.x-port.transform.position.x > 0)
					transform.eulerAngles = new Vector3(0f,180f,0f);
			}
			if(Vector2.Distance(transform.position, port.transform.position) <3)
			{
				GetComponent<Animator>().enabled = false;
				GetComponent<SpriteRenderer>().sprite = idle;
				wtimer-=Time.deltaTime*50;
				if(wtimer<=0)
				{
					wtimer=500f;
					timer = 500f;
				}
			
			}
		}
    }
}
