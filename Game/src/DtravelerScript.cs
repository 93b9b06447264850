/*
 * Walks a desert traveler to the ratusha-tagged object. Once within 4.5 units, it centres the
 * camera on itself and registers with the camera's DayNightScript as dtstranger. With away set, it
 * walks toward desertratusha and is removed beyond 60 units from ratusha. With ratmove set, it
 * walks onto ratusha, spawns the man prefab flagged dtravel and removes itself. Because of the
 * branch order, away wins over ratmove.
 */
using UnityEngine;
public class DtravelerScript : MonoBehaviour
{
	public GameObject ratusha, dratusha;
    public Vector3 screenPos;
	public Texture2D quest;
	public Sprite def;
	public float speed;
	public bool animate, away, ratmove;
	/// <summary>
	/// Returns rate percent of the smaller screen side; with 1080 as the smaller side, Perc(10) is
	/// 108.
	/// </summary>
	public static float Perc(float rate)
	{
		float small;
		if(Screen.height > Screen.width)
		{
			small = Screen.width;
		}
		else
		{
			small = Screen.height;
		}
		float p = small / 100;
		return p * rate;
	}
	public GameObject man;
	public Animator anim;
    void Start()
    {
		speed = 1.2f;
		anim = GetComponent<Animator>();
    }
	
	void Update()
    {
		// Unlike the stranger, this class has no early return, and the branches below read
		// ratusha's position, so a ratusha-tagged object is expected to exist.
		if(ratusha == null)
		{
			ratusha = GameObject.FindGameObjectWithTag("ratusha");
		}
		if(dratusha == null)
		{
			dratusha = GameObject.FindGameObjectWithTag("desertratusha");
		}
		// Runs only with neither flag set; arrival is judged on x only, at 4.5 units.
		if(!away && !ratmove)
		{
			if(Vector2.Distance(transform.position, new Vector2(ratusha.transform.position.x, transform.position.y)) > 4.5f)
			{
				animate = true;
				if(transform.position.x - ratusha.transform.position.x < 0)
				{
					transform.eulerAngles = new Vector3(0, 0, 0);
				}
				if(transform.position.x - ratusha.transform.position.x > 0)
				{
					transform.eulerAngles = new Vector3(0, 180, 0);
				}
				transform.position = Vector3.MoveTowards(transform.position, new Vector3(ratusha.transform.position.x, transform.position.y, 5), speed * Time.deltaTime);
			}
			else
			{
				// While the traveler stands in range, this repeats every frame: the camera stays
				// pinned at its x with y 0.65 and z -10, and down and dungeon stay off.
				animate = false;
				Camera.main.GetComponent<DayNightScript>().down = false;
				Camera.main.GetComponent<DayNightScript>().dungeon = false;
				Camera.main.transform.position = new Vector3(transform.position.x, 0.65f, -10f);
				Camera.main.GetComponent<DayNightScript>().dtstranger = this.gameObject;
				Camera.main.GetComponent<DayNightScript>().dtravelchosen = true;
			}
		}
		else if(away)
		{
			if(Vector2.Distance(transform.position, new Vector2(dratusha.transform.position.x, transform.position.y)) > 4.5f)
			{
				animate = true;
				if(transform.position.x - dratusha.transform.position.x < 0)
				{
					transform.eulerAngles = new Vector3(0, 0, 0);
				}
				if(transform.position.x - dratusha.transform.position.x > 0)
				{
					transform.eulerAngles = new Vector3(0, 180, 0);
				}
				transform.position = Vector3.MoveTowards(transform.position, new Vector3(dratusha.transform.position.x, transform.position.y, 5), speed * Time.deltaTime);
				// This is checked only while still more than 4.5 units from dratusha.
				if(Vector2.Distance(transform.position, new Vector2(ratusha.transform.position.x, transform.position.y)) > 60f)
				{
					Destroy(this.gameObject);
				}
			}
		}
		else if(ratmove)
		{
			// Walks all the way to ratusha's x; within 0.25 units the traveler is replaced.
			animate = true;
			if(transform.position.x - ratusha.transform.position.x < 0)
			{
				transform.eulerAngles = new Vector3(0, 0, 0);
			}
			if(transform.position.x - ratusha.transform.position.x > 0)
			{
				transform.eulerAngles = new Vector3(0, 180, 0);
			}
			transform.position = Vector3.MoveTowards(transform.position, new Vector3(ratusha.transform.position.x, transform.position.y, 5), speed * Time.deltaTime);
			if(Vector2.Distance(transform.position, new Vector2(ratusha.transform.position.x, transform.position.y)) < 0.25f)
			{
				// The man is placed at a fixed y of -1.67 with the traveler's rotation, and its
				// Aborigen.dtravel flag is set before the traveler is destroyed.
				GameObject go = Instantiate(man, new Vector2(transform.position.x, -1.67f), transform.rotation) as GameObject;
				go.GetComponent<Aborigen>().dtravel = true;
				Destroy(this.gameObject);
			}
		}
		
		// When idle, the Animator is disabled and the default sprite shown instead of a walk
		// frame.
		if(animate)
		{
			anim.enabled = true;
			anim.Play("DesertWalk");
		}
		else
		{
			anim.enabled = false;
			transform.GetComponent<SpriteRenderer>().sprite = def;
		}
    }
}
