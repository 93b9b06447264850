/*
 * Walks a stranger sideways to the ratusha-tagged object and waits there. A left click within 3
 * units hands it to the camera's DayNightScript as the chosen traveler. With away set, it walks
 * toward the desertratusha object instead and is removed once it is over 20 units from ratusha.
 * Update sets animate while walking, and OnGUI clears it near ratusha, where it also draws the
 * quest icon.
 */
using UnityEngine;
public class DstrangerScript : MonoBehaviour
{
	public GameObject ratusha, dratusha;
    public Vector3 screenPos;
	public Texture2D quest;
	public Sprite def;
	public float speed;
	public bool animate, away;
	/// <summary>
	/// Returns rate percent of the smaller screen side: on 1920x1080, small is 1080, p is 10.8 and
	/// Perc(38f) is 410.4 pixels.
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
	public Animator anim;
    void Start()
    {
		speed = 0.8f;
		anim = GetComponent<Animator>();
    }

    void Update()
    {
		// Both tagged objects are looked up again each frame while missing, so the stranger stands
		// still until a ratusha exists.
		if(ratusha == null)
		{
			ratusha = GameObject.FindGameObjectWithTag("ratusha");
		}
		if(dratusha == null)
		{
			dratusha = GameObject.FindGameObjectWithTag("desertratusha");
		}
		if(ratusha == null)
		{
			return;
		}
		if(!away)
		{
			// Distance is measured on x only, because the target point takes the stranger's own y;
			// walking stops 3 units short.
			if(Vector2.Distance(transform.position, new Vector2(ratusha.transform.position.x, transform.position.y)) > 3f)
			{
				animate = true;
				// Rotation 0 faces toward larger x and 180 toward smaller x; at exactly equal x
				// the rotation is left unchanged.
				if(transform.position.x - ratusha.transform.position.x < 0)
				{
					transform.eulerAngles = new Vector3(0, 0, 0);
				}
				if(transform.position.x - ratusha.transform.position.x > 0)
				{
					transform.eulerAngles = new Vector3(0, 180, 0);
				}
				// Moves speed units per second and pins z at 5.
				transform.position = Vector3.MoveTowards(transform.position, new Vector3(ratusha.transform.position.x, transform.position.y, 5), speed * Time.deltaTime);
			}
		}
		else
		{
			if(Vector2.Distance(transform.position, new Vector2(dratusha.transform.position.x, transform.position.y)) > 3f)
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
				// This is checked only while still more than 3 units from dratusha, so a stranger
				// that stops near dratusha within 20 units of ratusha stays.
				if(Vector2.Distance(transform.position, new Vector2(ratusha.transform.position.x, transform.position.y)) > 20f)
				{
					Destroy(this.gameObject);
				}
			}
		}
		
		// Only OnGUI near ratusha clears animate; when it is off, the Animator is disabled and the
		// default sprite restored.
		if(animate)
		{
			anim.enabled = true;
			anim.Play("TravelWalk");
		}
		else
		{
			anim.enabled = false;
			transform.GetComponent<SpriteRenderer>().sprite = def;
		}
    }
	
	private void OnMouseOver()
	{
		// Only a left click while within 3 units of ratusha, and not leaving, selects this
		// stranger.
		if(ratusha != null && Vector2.Distance(transform.position, new Vector2(ratusha.transform.position.x, transform.position.y)) <= 3f)
		{
			if(Input.GetMouseButtonDown(0))
			{
				if(!away)
				{
					Camera.main.GetComponent<DayNightScript>().tstranger = this.gameObject;
					Camera.main.GetComponent<DayNightScript>().travelchosen = true;
				}
			}
		}
	}
	
	private void OnGUI()
	{
		screenPos = Camera.main.WorldToScreenPoint(transform.position);
		if(ratusha != null && Vector2.Distance(transform.position, new Vector2(ratusha.transform.position.x, transform.position.y)) <= 3f)
		{
			animate = false;
			// Draws a 40 by 40 icon centred on the stranger's screen x, offset by 38% of the
			// smaller screen side.
			GUI.DrawTexture(new Rect(screenPos.x - 20, (screenPos.y + Perc(38f)), 40, 40), quest);
		}
	}
}
