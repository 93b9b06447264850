/*
 * Moves a small animal back and forth between two waypoints made in Start, picks animation clips
 * by type and by the DNS day count, and hides or unhides it as DNS.Blend crosses thresholds. When
 * type is 0 and DNS.rabhunt is on, Update also rebuilds each frame the lists of idle and hunting
 * Aborigen characters, keeps an idle one in near and a hunter in worknear, and sets the sprite
 * material from the empty, shown and whiteb flags. OnMouseOver turns a left click into a hunt
 * order for near or, once the animal is taken, cancels that hunt. OnMouseExit clears the hover
 * flags, and OnGUI draws a cursor icon while whiteb is set. PercentScale is static, so every
 * instance shares the value last copied from ControlScript.
 */
using System.Collections.Generic;
using UnityEngine;

public class RabbitScript : MonoBehaviour
{
	/// <summary>
	/// Selects behaviour: 0 can be hunted and hides when DNS.Blend is high, 1 hides when it is low,
	/// and 2 never hides and freezes on the def sprite when still; any other value follows the type
	/// 0 movement branch but not the hunting code.
	/// </summary>
	public int type;
	/// <summary>
	/// Units per second, used only while walking toward first; set once in Start.
	/// </summary>
	private float speed;
	public bool animate;
	public bool hide;
	public bool left;
	/// <summary>
	/// Pause counter in 1/60-second ticks, counted down while resting at a waypoint; hiding or
	/// unhiding resets it to 200.
	/// </summary>
	private float waiting = 100f;

	/// <summary>
	/// first and second are empty GameObjects made in Start that only serve as the two patrol
	/// endpoints.
	/// </summary>
	public GameObject first;
	public GameObject second;
	/// <summary>
	/// Found by the Control tag; its ControlScript.percent feeds PercentScale, and Update checks it
	/// for null first.
	/// </summary>
	public GameObject controller;
	public Animator anim;
	

	public Sprite def;
    public SpriteRenderer SR;
	Transform myTransform;
	public Vector3 screenPos;
	public DayNightScript DNS;
	public BlendScript Blends;
	/// <summary>
	/// True while no hunt has been ordered on this animal by a click; cleared when an order is
	/// given and set again when one is cancelled, and it picks defaultmat over chosenmat.
	/// </summary>
	public bool empty;
	public Material defaultmat;
	public Material chosenmat;
	public Material shownmat;
	/// <summary>
	/// Rebuilt every hunting-mode frame: people holds men and women free for a new hunt, workpeople
	/// those already hunting.
	/// </summary>
	public List<GameObject> people;
	public List<GameObject> workpeople;
	/// <summary>
	/// near is the free candidate a click will send hunting; worknear is the hunter this animal
	/// tracks, preferring one whose animal is this object.
	/// </summary>
	public GameObject near;
	public GameObject worknear;
	/// <summary>
	/// shown is set while the cursor is over an untaken animal and whiteb while a click could order
	/// a hunt; either one selects shownmat, and whiteb also makes OnGUI draw the white icon.
	/// </summary>
	public bool shown;
	public bool whiteb;
	public Texture2D white;
	/// <summary>
	/// Whether the animal counts as on screen this frame; BlendScript and the SpriteRenderer are
	/// switched to match it.
	/// </summary>
	bool sprite_state;
	/// <summary>
	/// While set and within camera range, the animal is frozen with the animator off and def shown.
	/// </summary>
	public bool taming;

	/// <summary>
	/// A percentage, where 100 leaves Perc unscaled.
	/// </summary>
	public static float PercentScale;

	/// <summary>
	/// Converts a percentage of the smaller screen side into pixels, scaled by PercentScale.
	/// Example: on 1920x1080 one percent is 10.8 pixels, so Perc(10) with PercentScale 100 gives
	/// 108, and with PercentScale 50 gives 54.
	/// </summary>
	public static float Perc(float rate)
	{
		float height = Screen.height > Screen.width ? Screen.width : Screen.height;
		float leftWidth = height/ 100;    // width for 1% of screen
		return leftWidth * rate * (PercentScale / 100);
	}

	void Start()
	{
		// Starts untaken so the first click can order a hunt.
		empty = true;
		// Type 2 gets a narrower band; float Random.Range can return either bound.
		if (type != 2) speed = Random.Range(0.4f, 0.7f);
		else speed = Random.Range(0.5f, 0.6f);

		DNS = Camera.main.GetComponent<DayNightScript>();
		// Integer Random.Range excludes the upper bound, so the first pause is 50 to 149 ticks.
		waiting = Random.Range(50,150);
		// Integer range 1 to 2, so the starting direction is a coin toss.
		if(Random.Range(1,3) == 1) left = true;

		myTransform = transform;
		// The waypoints are separate scene objects, so moving the animal does not move them; first
		// marks the spawn point.
		first = new GameObject();
		first.name = "First" + this.name; 	
		second = new GameObject();	
		second.name = "Second" + this.name; 
		anim = GetComponent<Animator>();
		first.transform.position = new Vector2(myTransform.position.x, myTransform.position.y);
		// second lies 4 units left or right of the spawn point, giving a 4-unit patrol leg.
		if(Random.Range(1,3) == 1) second.transform.position = new Vector2(myTransform.position.x-4, myTransform.position.y);
		else second.transform.position = new Vector2(myTransform.position.x+4, myTransform.position.y);

		SR = GetComponent<SpriteRenderer>();
		Blends = GetComponent<BlendScript>();

        // Null if no object has the Control tag.
        controller = GameObject.FindGameObjectWithTag("Control");
    }
	
	void Update()
	{
		// Hunting bookkeeping runs only for type 0 while DNS.rabhunt is on; otherwise near,
		// worknear and the material keep their last values.
		if(type == 0 && DNS.rabhunt)
		{
			// Refreshes the shared scale that Perc uses in OnGUI.
			if(controller != null) PercentScale = controller.GetComponent<ControlScript>().percent;
			// The lists are rebuilt from scratch each frame, so characters that changed state drop
			// out at once.
			people.Clear();
			workpeople.Clear();
		  	// The first two passes collect men and women who are not hunting and are in none of
		  	// the listed busy states; these are the ones a click can send after this animal.
		  	GameObject[] people1 = GameObject.FindGameObjectsWithTag("man");
            if (people1 != null)
            {
                  foreach (GameObject people2 in people1)
                  {
                    if(people2 != null) if(!people2.GetComponent<Aborigen>().dungeon && !people2.GetComponent<Aborigen>().down && !people2.GetComponent<Aborigen>().plantprocess && !people2.GetComponent<Aborigen>().mining && !people2.GetComponent<Aborigen>().post && !people2.GetComponent<Aborigen>().carrying && !people2.GetComponent<Aborigen>().death
                     && !people2.GetComponent<Aborigen>().bushbool && !people2.GetComponent<Aborigen>().workbool && !people2.GetComponent<Aborigen>().down && !people2.GetComponent<Aborigen>().downer && !people2.GetComponent<Aborigen>().up && !people2.GetComponent<Aborigen>().upper  
                     && !people2.GetComponent<Aborigen>().workbool && !people2.GetComponent<Aborigen>().carrying && !people2.GetComponent<Aborigen>().learning && !people2.GetComponent<Aborigen>().reproprocess && !people2.GetComponent<Aborigen>().sleepbool && !people2.GetComponent<Aborigen>().hunting && !people2.GetComponent<Aborigen>().fight)
                      {
                        people.Add(people2);
                      }
                  }
             }
		  	GameObject[] people3 = GameObject.FindGameObjectsWithTag("woman");
            if (people3 != null)
            {
                  foreach (GameObject people4 in people3)
                  {
                    if(people4 != null) if(!people4.GetComponent<Aborigen>().dungeon && !people4.GetComponent<Aborigen>().down && !people4.GetComponent<Aborigen>().plantprocess && !people4.GetComponent<Aborigen>().mining && !people4.GetComponent<Aborigen>().post && !people4.GetComponent<Aborigen>().carrying && !people4.GetComponent<Aborigen>().death
                     && !people4.GetComponent<Aborigen>().bushbool && !people4.GetComponent<Aborigen>().workbool && !people4.GetComponent<Aborigen>().down && !people4.GetComponent<Aborigen>().downer && !people4.GetComponent<Aborigen>().up && !people4.GetComponent<Aborigen>().upper  
                     && !people4.GetComponent<Aborigen>().workbool && !people4.GetComponent<Aborigen>().carrying && !people4.GetComponent<Aborigen>().learning && !people4.GetComponent<Aborigen>().reproprocess && !people4.GetComponent<Aborigen>().sleepbool && !people4.GetComponent<Aborigen>().hunting && !people4.GetComponent<Aborigen>().fight)
                      {
                        people.Add(people4);
                      }
                  }
             }
             // The next two passes collect characters that are hunting, excluding the same busy
             // states plus deplantbool and plantsbool; they feed worknear.
             GameObject[] people5 = GameObject.FindGameObjectsWithTag("man");
            if (people5 != null)
            {
                  foreach (GameObject people6 in people5)
                  {
                    if(people6 != null) if(!people6.GetComponent<Aborigen>().dungeon && !people6.GetComponent<Aborigen>().down && !people6.GetComponent<Aborigen>().deplantbool && !people6.GetComponent<Aborigen>().plantprocess && !people6.GetComponent<Aborigen>().plantsbool && !people6.GetComponent<Aborigen>().mining && !people6.GetComponent<Aborigen>().post && !people6.GetComponent<Aborigen>().carrying && !people6.GetComponent<Aborigen>().death
                     && !people6.GetComponent<Aborigen>().bushbool && !people6.GetComponent<Aborigen>().workbool && !people6.GetComponent<Aborigen>().down && !people6.GetComponent<Aborigen>().downer && !people6.GetComponent<Aborigen>().up && !people6.GetComponent<Aborigen>().upper  
                     && !people6.GetComponent<Aborigen>().workbool && !people6.GetComponent<Aborigen>().carrying && !people6.GetComponent<Aborigen>().learning && !people6.GetComponent<Aborigen>().reproprocess && !people6.GetComponent<Aborigen>().sleepbool && !people6.GetComponent<Aborigen>().fight && people6.GetComponent<Aborigen>().hunting)
                      {
                        workpeople.Add(people6);
                      }
                  }
             }
		  	GameObject[] people7 = GameObject.FindGameObjectsWithTag("woman");
            if (people7 != null)
            {
                  foreach (GameObject people8 in people7)
                  {
                    if(people8 != null) if(!people8.GetComponent<Aborigen>().dungeon && !people8.GetComponent<Aborigen>().down && !people8.GetComponent<Aborigen>().deplantbool && !people8.GetComponent<Aborigen>().plantprocess && !people8.GetComponent<Aborigen>().plantsbool && !people8.GetComponent<Aborigen>().mining && !people8.GetComponent<Aborigen>().post && !people8.GetComponent<Aborigen>().carrying && !people8.GetComponent<Aborigen>().death
                     && !people8.GetComponent<Aborigen>().bushbool && !people8.GetComponent<Aborigen>().workbool && !people8.GetComponent<Aborigen>().down && !people8.GetComponent<Aborigen>().downer && !people8.GetComponent<Aborigen>().up && !people8.GetComponent<Aborigen>().upper  
                     && !people8.GetComponent<Aborigen>().workbool && !people8.GetComponent<Aborigen>().carrying && !people8.GetComponent<Aborigen>().learning && !people8.GetComponent<Aborigen>().reproprocess && !people8.GetComponent<Aborigen>().sleepbool && !people8.GetComponent<Aborigen>().fight && people8.GetComponent<Aborigen>().hunting)
                      {
                        workpeople.Add(people8);
                      }
                  }
             }
			// An existing near is kept; a random free candidate is drawn only when none is held.
			if(near == null && people.Count != 0 && people != null) near = people[Random.Range(0,people.Count - 1)];
			if(near != null && near.GetComponent<Aborigen>() != null)
			{
				// Drops near if it is in any of the listed busy states, any hunting included, so
				// near only names a character that is available.
				if(near.GetComponent<Aborigen>().sex || (near.GetComponent<Aborigen>().hunting && near.GetComponent<Aborigen>().near != gameObject) ||
                   (near.GetComponent<Aborigen>().down || near.GetComponent<Aborigen>().downer || near.GetComponent<Aborigen>().tropic || near.GetComponent<Aborigen>().death || near.GetComponent<Aborigen>().upper || near.GetComponent<Aborigen>().dungeon || near.GetComponent<Aborigen>().carrying || near.GetComponent<Aborigen>().drinking || near.GetComponent<Aborigen>().reproprocess ||
                   near.GetComponent<Aborigen>().bushbool || near.GetComponent<Aborigen>().mining || near.GetComponent<Aborigen>().workbool || near.GetComponent<Aborigen>().stonebool || near.GetComponent<Aborigen>().sleepbool || near.GetComponent<Aborigen>().plantprocess || near.GetComponent<Aborigen>().deplantbool || near.GetComponent<Aborigen>().fight || near.GetComponent<Aborigen>().learning || near.GetComponent<Aborigen>().hunting)) near = null;
				// Then swaps near for whichever free candidate is horizontally closer; both points
				// take this animal's y, so only the x gap counts. Example: with the animal at x 0,
				// candidates at x 3 and x -2 resolve to the one at -2. Skipped when near was just
				// cleared, leaving the choice to the next frame's random draw.
				foreach(GameObject some in people)
				{
					if(people.Count != 0 &&  near != null) if (Vector2.Distance(transform.position, new Vector2(some.transform.position.x, transform.position.y)) < Vector2.Distance(transform.position, new Vector2(near.transform.position.x, transform.position.y))) near = some;
				}
			}
			// Like near, worknear is kept while set and drawn at random only when empty.
			if(worknear == null && workpeople.Count != 0) worknear = workpeople[Random.Range(0,workpeople.Count - 1)];
			if(workpeople != null && workpeople.Count != 0)
			{
				// A hunter at 0 hp or less is dropped.
				if(worknear != null && worknear.GetComponent<Aborigen>().hp <= 0) worknear = null;
				foreach(GameObject some in workpeople)
				{
				   if(some != null)
				   {	
					// A hunter whose animal is this object and whose work is not 2 replaces the
					// current worknear; when several match, the last in the list wins.
					if(worknear != null && some.GetComponent<Aborigen>().hunting && some.GetComponent<Aborigen>().animal == gameObject && some.GetComponent<Aborigen>().work != 2) worknear = some;
					// Refills worknear at random if it is still empty.
					if(worknear == null) worknear = workpeople[Random.Range(0,workpeople.Count - 1 )];
				   }
				}
			}
			// Material priority: shownmat whenever shown or whiteb is set, else defaultmat while
			// untaken and chosenmat once a hunt has been ordered.
			if(SR != null)
            {
                if(!shown && !whiteb)
			    {
				   if(empty) SR.material = defaultmat;
				   else if(!empty) SR.material = chosenmat;
			    }
			    else SR.material = shownmat;
            }
		}
		// On screen only when Haze reports the position visible and the horizontal gap to the
		// camera is under 20 units; the camera's y is replaced by the animal's, so height is
		// ignored.
		if(Haze.isVisible (myTransform.position) && Vector2.Distance(myTransform.position, new Vector2(Camera.main.transform.position.x, myTransform.position.y)) < 20) sprite_state = true;
		else sprite_state = false;
		// enabled is written only when it changes.
		if(Blends.enabled != sprite_state) Blends.enabled = sprite_state;
		if(SR != null) if(SR.enabled != sprite_state) SR.enabled = sprite_state;
		// Animation and movement run only within 30 units of the camera in x and y, so distant
		// animals stay where they are.
		if(Vector2.Distance(myTransform.position, Camera.main.transform.position) < 30)
		{
			if(!taming)
			{
			// While not hidden the animal patrols; while hidden it only waits for its unhide
			// threshold.
			if(!hide)
			 {
				// Any type other than 1 and 2 uses the rabbit clips and hides when DNS.Blend rises
				// above 0.7.
				if(type != 1 && type != 2)
				{
					if(DNS.Blend > 0.7f)
					{
						waiting = 200;
						animate = false;
						// Day counts 19 to 30 inclusive select the Winter variant; the same test
						// picks every rabbit clip.
						if(DNS.days < 19 || DNS.days > 30) anim.Play("RabbitHide");
						else anim.Play("RabbitWinterHide");
						hide = true;
					}
					else
					{
						if(animate)
						{
							if(DNS.days < 19 || DNS.days > 30) anim.Play("RabbitWalk");
							else anim.Play("RabbitWinterWalk");
						}
						else
						{
							if(DNS.days < 19 || DNS.days > 30) anim.Play("Rabbit");
							else anim.Play("RabbitWinter");
						}
						// Patrol: left walks toward first at speed, otherwise toward second at a
						// fixed 0.5 units per second; MoveTowards never overshoots, so the 0.1
						// arrival tests below are met.
						if(left)
						{
							// animate is set from the distance to the opposite waypoint, so
							// leaving the end just reached restarts the walk clip; the arrival
							// checks below clear it again.
							if(Vector2.Distance(myTransform.position, second.transform.position) > 0.05) animate = true;
							myTransform.position = Vector3.MoveTowards(myTransform.position, first.transform.position, speed * Time.deltaTime);
							// Faces right with no rotation when the target lies to the right and
							// flips 180 degrees about y when it lies to the left; an equal x
							// leaves the facing as it was.
							if(myTransform.position.x - first.transform.position.x < 0) myTransform.eulerAngles = new Vector3(0,0,0);
							if(myTransform.position.x - first.transform.position.x > 0) myTransform.eulerAngles = new Vector3(0,180,0);
						}
						if(!left)
						{
							if(Vector2.Distance(myTransform.position, first.transform.position) > 0.05) animate = true;
							myTransform.position = Vector3.MoveTowards(myTransform.position, second.transform.position, 0.5f * Time.deltaTime);
							if(myTransform.position.x - second.transform.position.x < 0) myTransform.eulerAngles = new Vector3(0,0,0);
							if(myTransform.position.x - second.transform.position.x > 0) myTransform.eulerAngles = new Vector3(0,180,0);
						}
						// At either waypoint the animal idles and counts waiting down at 60 ticks
						// per second whatever the frame rate; when it runs out the animal turns
						// back and draws a new pause of 50 to 599 ticks. Example: waiting 120 ends
						// after about 2 seconds.
						if(Vector2.Distance(myTransform.position, second.transform.position) < 0.1f)
						{
							animate = false;
							waiting -= Time.deltaTime*60;
							if(waiting <= 0)
							{
								left = true;
								waiting = Random.Range(50,600);
							}
						}
						if(Vector2.Distance(myTransform.position, first.transform.position) < 0.1f)
						{
							animate = false;
							waiting -= Time.deltaTime*60;
							if(waiting <= 0)
							{
								left = false;
								waiting = Random.Range(50,600);
							}
						}
					}
				}
				// Type 1 runs the same patrol with jerboa clips but hides when DNS.Blend falls
				// below 0.4, the reverse of the rabbit.
				if(type == 1)
				{
					if(DNS.Blend < 0.4f)
					{
						waiting = 200;
						animate = false;
						anim.Play("JerboaHide");
						hide = true;
					}
					else
					{
						if(animate)
						{
							anim.Play("JerboaWalk");
						}
						else
						{
							anim.Play("Jerboa");
						}
						if(left)
						{
							if(Vector2.Distance(myTransform.position, second.transform.position) > 0.05) animate = true;
							myTransform.position = Vector3.MoveTowards(myTransform.position, first.transform.position, speed * Time.deltaTime);
							if(myTransform.position.x - first.transform.position.x < 0) myTransform.eulerAngles = new Vector3(0,0,0);
							if(myTransform.position.x - first.transform.position.x > 0) myTransform.eulerAngles = new Vector3(0,180,0);
						}
						if(!left)
						{
							if(Vector2.Distance(myTransform.position, first.transform.position) > 0.05) animate = true;
							myTransform.position = Vector3.MoveTowards(myTransform.position, second.transform.position, 0.5f * Time.deltaTime);
							if(myTransform.position.x - second.transform.position.x < 0) myTransform.eulerAngles = new Vector3(0,0,0);
							if(myTransform.position.x - second.transform.position.x > 0) myTransform.eulerAngles = new Vector3(0,180,0);
						}
						if(Vector2.Distance(myTransform.position, second.transform.position) < 0.1f)
						{
							animate = false;
							waiting -= Time.deltaTime*60;
							if(waiting <= 0)
							{
								left = true;
								waiting = Random.Range(50,600);
							}
						}
						if(Vector2.Distance(myTransform.position, first.transform.position) < 0.1f)
						{
							animate = false;
							waiting -= Time.deltaTime*60;
							if(waiting <= 0)
							{
								left = false;
								waiting = Random.Range(50,600);
							}
						}
					}
				}
				// Type 2 never hides and has no idle clip, so when still the animator is switched
				// off and the def sprite shown instead.
				if(type == 2)
				{
					if(animate)
					{
						anim.enabled = true;
						anim.Play("LittleCrabWalk");
					}
					else
					{
						anim.enabled = false;
						SR.sprite = def;
					}
					if(left)
					{
						if(Vector2.Distance(myTransform.position, second.transform.position) > 0.05) animate = true;
						myTransform.position = Vector3.MoveTowards(myTransform.position, first.transform.position, speed * Time.deltaTime);
						if(myTransform.position.x - first.transform.position.x < 0) myTransform.eulerAngles = new Vector3(0,0,0);
						if(myTransform.position.x - first.transform.position.x > 0) myTransform.eulerAngles = new Vector3(0,180,0);
					}
					if(!left)
					{
						if(Vector2.Distance(myTransform.position, first.transform.position) > 0.05) animate = true;
						myTransform.position = Vector3.MoveTowards(myTransform.position, second.transform.position, 0.5f * Time.deltaTime);
						if(myTransform.position.x - second.transform.position.x < 0) myTransform.eulerAngles = new Vector3(0,0,0);
						if(myTransform.position.x - second.transform.position.x > 0) myTransform.eulerAngles = new Vector3(0,180,0);
					}
					if(Vector2.Distance(myTransform.position, second.transform.position) < 0.1f)
					{
						animate = false;
						waiting -= Time.deltaTime*60;
						if(waiting <= 0)
						{
							left = true;
							waiting = Random.Range(50,600);
						}
					}
					if(Vector2.Distance(myTransform.position, first.transform.position) < 0.1f)
					{
						animate = false;
						waiting -= Time.deltaTime*60;
						if(waiting <= 0)
						{
							left = false;
							waiting = Random.Range(50,600);
						}
					}
				}
			 }
			else
			{
				// Unhide thresholds differ from the hide ones and leave a dead band: a rabbit
				// hides above 0.7 and comes out below 0.5, so a Blend of 0.6 keeps whichever state
				// it is in.
				if(type != 1 && type != 2 && DNS.Blend < 0.5f)
				{
					waiting = 200;
					if(DNS.days < 19 || DNS.days > 30) anim.Play("RabbitUnhide");
					else anim.Play("RabbitWinterUnhide");
					hide = false;
				}
				// A jerboa hides below 0.4 and comes out above 0.7; between them it stays as it
				// is.
				if(type == 1 && DNS.Blend > 0.7f)
				{
					waiting = 200;
					anim.Play("JerboaUnhide");
					hide = false;
				}
			}
			}
		   else
		   {
				// Taming freezes the animal on the def sprite with the animator off.
				anim.enabled = false;
				SR.sprite = def;
		   }
		}
	}
	/// <summary>
	/// Runs every frame the cursor is over the collider. In hunting mode on a type 0 animal it sets
	/// the hover flags and, on a left click, orders near to hunt this animal; any other left click
	/// over it cancels the hunt of near and worknear.
	/// </summary>
	void OnMouseOver()
	{
		if(DNS.rabhunt && type == 0)
		{
			if(empty && near != null)
			{
				DNS.hover = false;
				whiteb = true;
			}
			// Once taken, hovering sets DNS.hover when worknear has no NPCScript and drops the
			// white icon.
			if(!empty && worknear != null && worknear.GetComponent<NPCScript>() == null)
			{
				DNS.hover = true;
				whiteb = false;
			}
		}
		if(empty && DNS.rabhunt && type == 0)
		{
			if(!shown)
			{
				shown = true;
			}
			// A click orders a hunt only when near exists, DNS.tribute is false and DNS.tutor is
			// at least 1 or DNS.stargui is above 26.
			if(near != null && Input.GetMouseButtonDown(0) && !DNS.tribute)
			  if(DNS.tutor >= 1 || DNS.stargui > 26)
			   {
				// near is checked again against its own list of busy states at click time, since
				// it may have changed since Update ran.
				if(!near.GetComponent<Aborigen>().deplantbool && !near.GetComponent<Aborigen>().post && !near.GetComponent<Aborigen>().fightoff && !near.GetComponent<Aborigen>().tropic && !near.GetComponent<Aborigen>().carrying  && !near.GetComponent<Aborigen>().swim && !near.GetComponent<Aborigen>().drinking && !near.GetComponent<Aborigen>().sleepbool  && !near.GetComponent<Aborigen>().bushbool && !near.GetComponent<Aborigen>().mining && !near.GetComponent<Aborigen>().hunting
				   && !near.GetComponent<Aborigen>().sex && !near.GetComponent<Aborigen>().workprocess && !near.GetComponent<Aborigen>().workbool && !near.GetComponent<Aborigen>().stonebool  && !near.GetComponent<Aborigen>().fight && !near.GetComponent<Aborigen>().reproprocess && !near.GetComponent<Aborigen>().upmine && !near.GetComponent<Aborigen>().down)
				{
					// Hunt order: work 3, this object as its animal, a random worktimer and
					// hunting set; these are what the workpeople filter and the worknear
					// preference in Update look for.
					near.GetComponent<Aborigen>().work = 3;
					near.GetComponent<Aborigen>().animal = gameObject;
					// The upper bound shrinks by 5 per bushcount. Example: mintimer 100, maxtimer
					// 300 and bushcount 4 give a value from 100 up to about 280.
					near.GetComponent<Aborigen>().worktimer = Random.Range(DNS.mintimer, DNS.maxtimer - near.GetComponent<Aborigen>().bushcount*5);
					near.GetComponent<Aborigen>().hunting = true;
					near.GetComponent<Aborigen>().thissource.Stop();
					// Plays one of four click voices chosen by gender 0 or 1 and by whether
					// Locale.Language is Russian; the integer Random.Range(1,5) yields 1 to 4.
					if(near.GetComponent<Aborigen>().gender == 0)
						{
							int random = Random.Range(1,5); 
							if(random == 5) random = 4;
							if(Locale.Language == "Russian")
							{
							if(random == 1) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick1);
							if(random == 2) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick2);
							if(random == 3) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick3);
							if(random == 4) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick4);
							}
							else
							{
							if(random == 1) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick1);
							if(random == 2) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick2);
							if(random == 3) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick3);
							if(random == 4) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick4);
							}
						}
						if(near.GetComponent<Aborigen>().gender == 1) 
						{
							int random = Random.Range(1,5); 
							if(random == 5) random = 4;
							if(Locale.Language == "Russian")
							{
							if(random == 1) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick1);
							if(random == 2) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick2);
							if(random == 3) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick3);
							if(random == 4) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick4);
							}
							else
							{
							if(random == 1) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick1);
							if(random == 2) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick2);
							if(random == 3) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick3);
							if(random == 4) near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick4);
							}
						}
					// Marks the animal taken, which switches its material to chosenmat and stops
					// the white icon.
					empty = false;
				}
			   }
		}
		else
		{
			// Reached when the animal is taken, when hunting mode is off or when type is not 0: a
			// left click clears hunting and fight on near and worknear and autowork on worknear,
			// then marks the animal untaken; near and worknear themselves are not cleared here.
			if(Input.GetMouseButtonDown(0))
			{
			    if(near != null)
			    {
				  near.GetComponent<Aborigen>().hunting = false;
				  near.GetComponent<Aborigen>().fight = false;
				  empty = true;
			    }
				if(worknear != null)
			    {
				  worknear.GetComponent<Aborigen>().hunting = false;
				  worknear.GetComponent<Aborigen>().fight = false;
					worknear.GetComponent<Aborigen>().autowork = false;
				  empty = true;
			    }
		    }
		}
	}
	/// <summary>
	/// Resets both highlight flags and DNS.hover when the cursor leaves, so the icon and shownmat
	/// last only while hovering.
	/// </summary>
	void OnMouseExit()
	{
		shown = false;
		whiteb = false;
		DNS.hover = false;
	}
	/// <summary>
	/// Draws the white icon at the cursor, Perc(10) pixels square, while whiteb, DNS.open and empty
	/// hold; when DNS.hero is set it is also held back while DNS.heros.chosen is true.
	/// </summary>
	void OnGUI()
	{
		if(whiteb && DNS.open)
		{
			if(DNS.hero == null)
			{
			if(empty) GUI.DrawTexture(new Rect(Event.current.mousePosition.x,Event.current.mousePosition.y,Perc(10),Perc(10)),white);
			}
			else
			{
			  if(empty && !DNS.heros.chosen) GUI.DrawTexture(new Rect(Event.current.mousePosition.x,Event.current.mousePosition.y,Perc(10),Perc(10)),white);
			}
		}
	}
}
