/*
 * Runs one world object, chosen by plant and tag (a growing tree, bush, farm crop, stone,
 * mushroom, flower or meteorit), and binds it to the villager who works it. Start caches
 * components and does one-time placement. Update rebuilds a candidate list each frame, picks a
 * candidate (near), tracks the bound worker (worknear), advances growth, felling and harvest
 * timers, and swaps sprites or animations by DNS.days bands. OnMouseOver turns clicks into
 * assignments or cancellations written onto the worker's Aborigen, and OnGUI draws auto-work
 * buttons and the hover cursor. OnTriggerEnter2D removes the object on overlaps, and the empty
 * flag links all of them: it is true while no worker is bound.
 */
using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Most state sits in public fields set by the Inspector and by other scripts. plant picks the main
/// branch of Update: 1 grows in Blend steps and can be felled, 2 is a farm crop counting study
/// stages, 3 plays bush animations, and 4 pairs with mining villagers. tag splits the branches
/// further and is itself rewritten when a sapling matures, so the same instance can change branch
/// at runtime.
/// </summary>
public class ObjectScript : MonoBehaviour {
	
	/// <summary>
	/// Counts down only while harvesting. Start sets it to 180 or 120 from the parent's x when
	/// there is a parent, and Update subtracts 30 per second, so a felled tree lasts 6 s or 4 s
	/// before it and its parent are destroyed.
	/// </summary>
	public float destroytimer = 50;

	/// <summary>
	/// Growth fraction for plant 1, raised in 0.1 steps by Update. The stage sprites follow its
	/// value: 0.2 to below 0.6, 0.6 to below 0.8, 0.8 to 0.9, then 0.9 and above matures the tree;
	/// at or below 0.1 no sprite is shown. It is separate from the Blends component and from
	/// DNS.Blend.
	/// </summary>
	public float Blend =0.1f;
	/// <summary>
	/// Camera object; the visibility refresh measures this object's distance to it.
	/// </summary>
	public GameObject cam;

	/// <summary>
	/// Sprite a mature tree takes when its x is past 120, instead of the day-band set.
	/// </summary>
	public Sprite wintertree;

	/// <summary>
	/// main carries the font sizes Start rescales and is used for most buttons and labels. autoskin
	/// is used for the bush, plant 4 and meteorit auto-work buttons.
	/// </summary>
	public GUISkin main;
	public GUISkin autoskin;
	/// <summary>
	/// Recomputed at the start of each OnGUI. Its y counts from the bottom of the screen, so every
	/// GUI rect below uses Screen.height minus screenPos.y to reach GUI coordinates.
	/// </summary>
	public Vector3 screenPos;

	//PERCENT
	public static float PercentScale = 100;
	/// <summary>
	/// Returns rate percent of the shorter screen side, scaled again by PercentScale percent.
	/// Example on a 1920x1080 screen with PercentScale 100: 1080 / 100 × 3.3 × 1 = 35.64, which
	/// Start floors to a font size of 35. PercentScale is static, so all instances share the value
	/// Update copies from ControlScript.percent.
	/// </summary>
	public static float Perc(float rate)
	{

		float Await = Screen.height > Screen.width?Screen.width:Screen.height;
		float AWperc = Await/100;
		return (AWperc*rate)*(PercentScale/100);
	}



	/// <summary>
	/// 1 while the object is still growing. It becomes 0 when a tree or tropictree matures, and
	/// several click and GUI paths require 0 before a tree can be assigned or given an auto-work
	/// button.
	/// </summary>
	public int sapling = 1;
	/// <summary>
	/// Once true, Update plays the felling animation and drains destroytimer. If it is already true
	/// when Start runs, the parent object is destroyed at once.
	/// </summary>
	public bool harvesting;
	/// <summary>
	/// Selects the Update branch; see the class comment for the four values used here.
	/// </summary>
	public int plant = 1;
	/// <summary>
	/// Latch that lets the fall sound and the sideways shift of a felled tree happen once per
	/// felling.
	/// </summary>
	public bool audiopl = false;

	/// <summary>
	/// Shared countdown. For plant 1 it is the delay before the next Blend step and drains at 60
	/// per second; for plant 2 it is the crop stage delay and drains at 25 per second.
	/// </summary>
	public float timer = 150;
	/// <summary>
	/// Upper bound for the bush worktimer rolls in OnMouseOver, lowered by 5 for each point of the
	/// worker's bushcount.
	/// </summary>
	public float maxtimer = 150;
	/// <summary>
	/// Throttle for the visibility refresh: it starts at 50 and drains at 50 per second, so the
	/// refresh runs about once a second rather than every frame.
	/// </summary>
	float statetimer = 50;
	/// <summary>
	/// True while the mouse is over an empty object that has a candidate; OnGUI then draws the pick
	/// or cross cursor.
	/// </summary>
	public bool b = false;

	//visualization
	bool animed = false;

	public int saveint;
	/// <summary>
	/// Crop stage for plant 2: 0 shows seed, 1 saplings, 2 almost, 3 adults. Each expiry of the
	/// stage timer adds 1.
	/// </summary>
	public int study;

	//AISets
	public bool starting = false;
	/// <summary>
	/// Set when a bush is assigned and cleared on cancel. Together with !empty it keeps the final
	/// dead-villager check in Update active.
	/// </summary>
	public bool pressed;

	/// <summary>
	/// True while no worker is bound. Update sets it back to true whenever the tracked worker's
	/// tree, bush or stone field no longer points at obj, and the click and collision paths set it
	/// directly.
	/// </summary>
	public bool empty;

	/// <summary>
	/// 1 while the mouse is over a plant 1 object, 0 after the mouse leaves.
	/// </summary>
	public int cols;
	/// <summary>
	/// Loop index kept as a field; each scan resets it to 0 before use.
	/// </summary>
	public int check;

	/// <summary>
	/// While 0, Start runs its one-time setup and then sets it to 1, so an instance that already
	/// holds a nonzero value keeps its current fields.
	/// </summary>
	public int savecheck;

	public GameObject sap;

	/// <summary>
	/// Candidate villager for the next assignment, chosen by Update from people and consumed by
	/// OnMouseOver and OnGUI.
	/// </summary>
	public GameObject near;
	/// <summary>
	/// Villager currently bound to this object. Update resolves it by matching each candidate's
	/// tree, bush or stone field against obj.
	/// </summary>
	public GameObject worknear;
	/// <summary>
	/// Object tagged Control; Update reads its ControlScript every frame for the percent and sound
	/// settings.
	/// </summary>
	public GameObject controller;

	/// <summary>
	/// When a parented tree is being felled, Update sets State to 1 on its PivotScript.
	/// </summary>
	public GameObject pivot;

	/// <summary>
	/// Nearest object tagged farm for a plant 2 crop. Its name is copied into wheatname so
	/// FindWheat can find it again when the crop is started.
	/// </summary>
	public GameObject farm;

	/// <summary>
	/// Cleared and refilled on every Update with the villagers this object may use under its tag's
	/// rules. All random draws for near and worknear come from it.
	/// </summary>
	public List<GameObject> people = new List<GameObject>();
	/// <summary>
	/// Scratch list of every object tagged farm, rebuilt each frame for plant 2.
	/// </summary>
	public List<GameObject> farms = new List<GameObject>();

	//FARM
	public int type;
	/// <summary>
	/// Set to 3 for a meteorit during first-time setup.
	/// </summary>
	public int hp;
	/// <summary>
	/// Stage sprites for plant 1 growth, first to fourth following Blend; the a, w and s sets take
	/// their place in the other DNS.days bands. Plant 3 instead shows first to fourth one per day
	/// band.
	/// </summary>
	public Sprite first;
	public Sprite second;
	public Sprite third;
	public Sprite fourth;

	public Sprite firsta;
	public Sprite seconda;
	public Sprite thirda;
	public Sprite fourtha;

	public Sprite firstw;
	public Sprite secondw;
	public Sprite thirdw;
	public Sprite fourthw;

	public Sprite firsts;
	public Sprite seconds;
	public Sprite thirds;
	public Sprite fourths;

	/// <summary>
	/// Stage 0 sprite of a plant 2 crop; the stage logic compares SR.sprite against it to tell
	/// which stage the crop is in.
	/// </summary>
	public Sprite seed;

	/// <summary>
	/// Growth sprites used at or left of x = -930, where the code also pins fixed y heights and z =
	/// 20.
	/// </summary>
	public Sprite pfirst;
	public Sprite psecond;
	public Sprite pthird;
	public Sprite pfourth;
	/// <summary>
	/// The object stored into a worker's tree, bush or stone field: the parent when there is one,
	/// otherwise this object. Comparing those fields against obj is how Update decides whether the
	/// object is still occupied.
	/// </summary>
	public GameObject obj;
	/// <summary>
	/// Name of the farm a crop belongs to. Update keeps it equal to farm.name, and FindWheat looks
	/// it up.
	/// </summary>
	public string wheatname;

	//BLENDING

	public DayNightScript DNS;
	/// <summary>
	/// Enabled only while the object is visible and its x is above -800.
	/// </summary>
	public BlendScript Blends;
	/// <summary>
	/// Cached result of the last visibility refresh. It gates the renderer, the collider, Blends
	/// and the whole button and cursor section of OnGUI.
	/// </summary>
	bool sprite_state;

	public Transform myTransform;
	public SpriteRenderer SR;
	public BoxCollider2D BC;
	/// <summary>
	/// Start fills AU and thissource from the same GetComponent call. AU is switched with empty for
	/// plant 1 and plays the fall clip; thissource has its volume tied to the sound setting for
	/// trees.
	/// </summary>
	public AudioSource AU;
	public AudioSource thissource;
	/// <summary>
	/// Clip played once when felling starts.
	/// </summary>
	public AudioClip fall;



	//ARBORSPRITES
		public Sprite saplings;
		/// <summary>
		/// Plant 2 sprites for stages 1 to 3; stage 0 uses seed.
		/// </summary>
		public Sprite almost;
		public Sprite adults;



		/// <summary>
		/// arrow marks tutorial targets, pick is the cursor over an empty object and the overlay on
		/// the tree auto button, and cross is the cursor over an occupied one.
		/// </summary>
		public Texture2D arrow;
		public Texture2D pick;
		public Texture2D cross;
		
		/// <summary>
		/// chosenmat marks an object with a bound worker and defaultmat an empty one. The
		/// once-a-second refresh in Update reapplies them from empty, so a cancel path that does
		/// not touch the material is corrected within about a second.
		/// </summary>
		public Material defaultmat;
		public Material chosenmat;
		/// <summary>
		/// Assigned from GetComponent in Start; tree idle and felling states and bush states are
		/// played on it by name.
		/// </summary>
		public Animator anim;
		public RuntimeAnimatorController adult;




	/// <summary>
	/// Caches scene and component references, then runs the first-time setup gated by savecheck.
	/// The plant 3 animed roll, font sizing, FindWheat scheduling, the harvesting cleanup, muting
	/// AU and resolving obj run on every Start.
	/// </summary>
	void Start () {

		// Update reads ControlScript from this reference on its first line without a null check,
		// so an object tagged Control must exist before the first frame.
		controller = GameObject.FindGameObjectWithTag("Control");



		// DNS is taken from the same main camera; day, weather, tutorial and resource state are
		// all read through it.
		cam = Camera.main.gameObject;
		DNS = Camera.main.GetComponent<DayNightScript>();
		Blends = GetComponent<BlendScript>();
		anim = GetComponent<Animator>();
		myTransform = transform;
		// One-time setup: a new object starts empty with defaultmat, gets a lifetime from its
		// parent's x, and a meteorit gets hp 3. Setting savecheck to 1 at the end keeps this block
		// from running again for this instance.
		if(savecheck == 0)
		{

				empty = true;
			GetComponent<SpriteRenderer>().material = defaultmat;
			if(gameObject.transform.parent != null)
			{
				// Parents right of x = -900 give a 180-unit felling lifetime, others 120; at 30
				// per second that is 6 s against 4 s.
				if(gameObject.transform.parent.transform.position.x > -900f)
				{
					destroytimer = 180f;
				}
						else destroytimer = 120f;

			}
			if(plant == 2)
				{ maxtimer = 150;
				}
			// tag is compared as a string here and throughout; the tag values must match the
			// project's tag list exactly.
			if(tag == "meteorit")
				{
					hp = 3;
				}
				// Objects right of x = -1050 are moved to z = 10, keeping x and y.
				if(myTransform.position.x > -1050f)
				{
					myTransform.position = new Vector3(
					myTransform.position.x,
					myTransform.position.y,
					10f);
				}

			savecheck= 1;
			

		}
		// One bush in four starts with animed set: Random.Range(1,5) yields 1 to 4 and only 2
		// matches. Those bushes skip the proximity animations in Update for the whole run.
		if(plant == 3)
		{
				int inda = Random.Range(1,5);
				if(inda == 2)
				{
					animed = true;
				}
		}
		// Every instance writes the same size into the shared skin asset, so the last Start to run
		// wins. Example: a 1080-pixel short side at PercentScale 100 gives 35.
		main.label.fontSize = Mathf.FloorToInt(Perc(3.3f));
		main.button.fontSize = Mathf.FloorToInt(Perc(3.3f));

		// The renderer, collider and audio source are cached here; the Update paths that use SR,
		// BC and AU rely on this having run.
		SR = GetComponent<SpriteRenderer>();
		BC = GetComponent<BoxCollider2D>();
		AU = GetComponent<AudioSource>();
		thissource = GetComponent<AudioSource>();
		obj = gameObject;

		// A crop with a stored farm name that is not tagged tree reattaches to that farm 0.15 s
		// later through Invoke, rather than during Start.
		if(plant == 2)
		if(tag !="tree")
		if(wheatname != string.Empty)
		{
			Invoke("FindWheat",0.15f);
		}

		//FARM


		if(harvesting){
			// An object that is already being felled when it starts drops its parent immediately.
			if(transform.parent != null)
			{
				Destroy(transform.parent.gameObject);
			}
		}

		// Audio starts muted; for plant 1 Update turns it on while a worker is bound.
		if(AU != null) AU.enabled = false;


		// Resolves obj: the parent if one exists, otherwise this object. Workers store obj, so
		// trees under a parent are identified by that parent.
		if(myTransform.parent != null){
			if(obj != myTransform.parent.gameObject)
			{
				obj = myTransform.parent.gameObject;
			}
		}
		else if(obj != gameObject)
		{
			obj = gameObject;
		}
	}
	/// <summary>
	/// Looks up the farm by wheatname, reparents this crop under it and marks the farm's
	/// BuildingScript as occupied. If no object has that name, nothing changes and Update later
	/// picks the nearest farm instead.
	/// </summary>
	void FindWheat()
	{
		farm = GameObject.Find(wheatname);
		if (farm != null)
		{
			transform.SetParent(farm.transform);
			// The farm's own empty flag is cleared so the building counts as holding a crop.
			farm.GetComponent<BuildingScript>().empty = false;
		}
	}


	/// <summary>
	/// Runs in a fixed order each frame. It syncs the scale, finds the farm for crops, refreshes
	/// visibility about once a second, rebuilds people under the rules of this object's tag, runs
	/// the plant-specific growth, felling, animation and harvest logic, and finally releases a
	/// villager who has died. Later stages read near, worknear and empty as the earlier stages left
	/// them in the same frame, so moving a block changes which candidate it sees.
	/// </summary>
	void Update () {
		bool jk = true;
		// Copies the controller's percent into the static PercentScale, which every later Perc
		// call then uses.
		if (PercentScale != controller.GetComponent<ControlScript>().percent)
		{
			PercentScale = controller.GetComponent<ControlScript>().percent;
		}
		// Rebuilds farms from every object tagged farm and starts from the first one when no farm
		// is set. It then moves to any closer entry, so farm ends as the nearest farm by 2D
		// distance, with ties kept by the earlier entry.
		if(plant == 2)
		{
			farms.Clear();
			GameObject [] farmihaz = GameObject.FindGameObjectsWithTag("farm");
			foreach (GameObject going in farmihaz)
				{
					farms.Add(going);
				}
				// Without any farm in the scene, farm stays null and the crop's farm logic further
				// down is skipped.
				if(farm == null)
				if(farms.Count != 0)
				{
					farm = farms[0];
				}
			if (farm != null)
			foreach (GameObject goings  in farms)
				{
					if(Vector2.Distance(new Vector2(myTransform.position.x,myTransform.position.y),new Vector2(goings.transform.position.x,goings.transform.position.y))<Vector2.Distance(new Vector2(myTransform.position.x,myTransform.position.y),new Vector2(farm.transform.position.x,farm.transform.position.y)))
					{
						farm = goings;
						
					}
				}
		}

		// Drains at 50 per second, so the block below runs about once a second and then resets the
		// timer to 50.
		statetimer -= Time.deltaTime*50;
		if(statetimer <= 0)
		{
			// Visible means within 14 units of the camera. Vector2 conversion drops z, so camera
			// depth does not count; mushrooms are also visible only while DNS.down is true (jk is
			// always true here).
			if(tag != "mushroom")
			sprite_state = Vector2.Distance(transform.position,cam.transform.position)<14 ;

			else sprite_state = Vector2.Distance(transform.position,cam.transform.position)<14 && DNS.down == jk ;
			

			// An empty object takes defaultmat and an occupied one chosenmat; an occupied object
			// that is being felled keeps whatever material it has.
			if (SR != null)
			{
				if(empty) GetComponent<SpriteRenderer>().material = defaultmat;
				if(!empty && !harvesting)GetComponent<SpriteRenderer>().material = chosenmat;
				if (SR.enabled != sprite_state) SR.enabled = sprite_state;
			}
			// The collider follows visibility, so an object out of range receives no mouse events
			// and no OnMouseOver assignment.
			if (BC != null) BC.enabled = sprite_state;

			statetimer = 50;

		}

		// Only objects right of x = -800 have their Blends component switched; others keep
		// whatever state it had.
		if(myTransform.position.x>-800) Blends.enabled = sprite_state;

		// A meteorit reports its position to Haze every frame through both calls.
		if(tag == "meteorit" )
		{
			Haze.AddVisited(new Vector2(myTransform.position.x,myTransform.position.y));
			Haze.AddConrolled(new Vector2(myTransform.position.x,myTransform.position.y));
		}


		// people starts empty each frame; every branch below refills it under its own rules.
		people.Clear();


		// Stones draw candidates from DNS.notbusy with mining set. near is drawn once, since
		// starting stays true afterwards; it is cleared when that villager is flagged upmine and
		// again when the list is empty.
		if(tag == "stone")
		{
			foreach(GameObject goes in DNS.notbusy )
			{
				Aborigen goer = goes.GetComponent<Aborigen>();
					if(goer.mining == true)
					{
						people.Add(goes);
					}
			}

			if(people.Count != 0)
			if(people != null)
			if(starting == false)
			{
				// Integer Random.Range excludes its upper bound; with one candidate both bounds
				// are 0 and that candidate is picked.
				near = people[Random.Range(0,people.Count-1)];
				starting = true;
			}

					check = 0;
					
			// Walks the whole list and clears near if the entry equal to it is flagged upmine;
			// other entries do not affect near.
			while(check < people.Count)
			{
				if(near == people[check] && people[check].GetComponent<Aborigen>().upmine)
				{
					near = null;
				}
						check++;
						
			}
			// With no candidates left, near is cleared so no stale villager is offered.
			if(people.Count == 0 || people == null)
			if(near != null)
			{
				near = null;
			}

		}


		// Plant 4 objects that are not stones use mining villagers from DNS.notbusy. worknear
		// starts as a random draw and is replaced by any candidate whose bushbool is set with bush
		// equal to obj. When no candidate's bush is obj, the draw fails the check at the end of
		// this block and empty turns true, which frees the object once its worker leaves.
		if(plant == 4 & tag != "stone")
		{
			foreach(GameObject goess in DNS.notbusy )
			{
				Aborigen goers = goess.GetComponent<Aborigen>();
					if(goers.mining == true)
					{
						people.Add(goess);
					}
			}
			
			if(people.Count != 0)
			if(people != null)
			{

				if(starting == false)
				{
					near = people[Random.Range(0,people.Count-1)];
					starting = true;
				}
						check = 0;
				while(check < people.Count)
				{
					if(near == people[check] && people[check].GetComponent<Aborigen>().upmine)
					{
						near = null;
					}
						check++;
					
				}
				
				if(people != null) if(people.Count != 0)
				{
					// worknear is redrawn at random each frame before the matching pass, so with
					// no match it can change from frame to frame.
					worknear =  people[Random.Range(0,people.Count-1)];
					foreach(GameObject got in people)
					{
						if(worknear != null)
						if(got.GetComponent<Aborigen>().bushbool == true)
						if(got.GetComponent<Aborigen>().bush == obj)
						{
							worknear = got;
						}
						if(worknear == null)
						{
							worknear = people[Random.Range(0,people.Count-1)];
						}
						
					}
				}
			}
			// This check is what releases a plant 4 object: a worker whose bush moved elsewhere no
			// longer holds it.
			if(worknear != null)
			if(worknear.GetComponent<Aborigen>().bush!=obj)
			{
				empty = true;
			}
				
		}

		// Unlike stones, tropicstone candidates come from every object tagged man or woman rather
		// than DNS.notbusy. They must be mining, tropic and not upmine, dungeon, downer or death;
		// near then follows the same draw-once and clear rules as stones.
		if(tag == "tropicstone")
		{
			// The man and woman lists are walked separately with identical filters, so both sexes
			// are eligible.
			GameObject[] people4 = GameObject.FindGameObjectsWithTag("man");
			foreach(GameObject goers in people4 )
			{
				Aborigen g = goers.GetComponent<Aborigen>();
				if(g.mining){
					if(!g.upmine)
					{
						if(g.tropic)
						{
							if(!g.dungeon)
							{
								if(!g.downer)
								{
									if(!g.death)
									people.Add(goers);
								}
							}
						}
					}
				}
				g = null;
			}
			GameObject[] people3 = GameObject.FindGameObjectsWithTag("woman");
			foreach(GameObject goers in people3 )
			{
				Aborigen g = goers.GetComponent<Aborigen>();
				if(g.mining){
					if(!g.upmine)
					{
						if(g.tropic)
						{
							if(!g.dungeon)
							{
								if(!g.downer)
								{
									if(!g.death)
									people.Add(goers);
								}
							}
						}
					}
				}
				g = null;
			}
			// starting is shared with every other branch of this object, so near is drawn at most
			// once here unless another path resets it.
			if(people.Count != 0)
			if(people != null)
			if(starting == false)
			{
				near = people[Random.Range(0,people.Count-1)];
				starting = true;
			}

					check = 0;
					
			while(check < people.Count)
			{
				if(near == people[check] && people[check].GetComponent<Aborigen>().upmine)
				{
					near = null;
				}
						check++;
						
			}
			// An empty candidate list clears near even if it was set in an earlier frame.
			if(people.Count == 0 || people == null)
			{
				near = null;
			}

		}


		// tropictree uses the same sources and filters as tropicstone except that mining is not
		// required, so any qualifying tropic villager is a candidate.
		if(tag == "tropictree")
		{
			GameObject[] people2 = GameObject.FindGameObjectsWithTag("man");
			foreach(GameObject goe in people2 )
			{
				Aborigen g = goe.GetComponent<Aborigen>();
				// Candidates flagged upmine are left out here, and the pass below also clears near
				// if it is one of them.
				if(!g.upmine)
				{
					if(g.tropic)
					{
						if(!g.dungeon)
						{
							if(!g.downer)
							{
								if(!g.death)
								people.Add(goe);
							}
						}
					}
				}
				g = null;
			}
			GameObject[] people1 = GameObject.FindGameObjectsWithTag("woman");
			foreach(GameObject goe in people1 )
			{
				Aborigen g = goe.GetComponent<Aborigen>();
				if(!g.upmine)
				{
					if(g.tropic)
					{
						if(!g.dungeon)
						{
							if(!g.downer)
							{
								if(!g.death)
								people.Add(goe);
							}
						}
					}
				}
				g = null;
			}
			if(people.Count != 0)
			if(people != null)
			if(starting == false)
			{
				near = people[Random.Range(0,people.Count-1)];
				starting = true;
			}

					check = 0;
					
			while(check < people.Count)
			{
				if(near == people[check] && people[check].GetComponent<Aborigen>().upmine)
				{
					near = null;
				}
						check++;
						
			}
			if(people.Count == 0 || people == null)
			{
				near = null;
			}
			
		}
		else 

		if(gameObject.tag == "tree" || gameObject.tag == "meteorit")
		{
			// Trees and meteorits draw from DNS.objectscripts. A villager qualifies when this
			// object is empty and it is not working, or when the object is occupied and its work
			// value is below 8; && binds tighter than ||, so these two cases are independent.
			foreach( GameObject goe in DNS.objectscripts)
			{
				{
					if(goe != null)
					{
						Aborigen boo = goe.GetComponent<Aborigen>();
						if(boo != null)
						{
							// Entries without an Aborigen component are skipped instead of
							// throwing.
							if (boo.workbool == false && empty == true || (empty== false && boo.work <8))
							{
								people.Add(goe);
							}
						}
					}
				}
			}

			// near is redrawn only when it is null, so a valid candidate is kept across frames.
			if(people.Count != 0)
			if(people != null)
			if(near == null)
			{
					near = people[Random.Range(0,people.Count-1)];
			}
			if(near != null)
			{
				Aborigen go = near.GetComponent<Aborigen>();
				// Drops near when it is in any busy, asleep, moving or dead state, or is working
				// while this object is empty, or is on work above 7. The next frame draws again
				// from people.
				if(go.dungeon || go.mood <= 0 || go.bushbool == true || (go.workbool && empty ==true ) || (go.workbool && go.work>7) || (go.sleep <= 0 || go.death == true || go.bushbool || go.fight || go.hunting || go.down || go.downer || go.up || go.upper || go.carrying || go.learning || go.reproprocess || go.sleepbool || go.hunting || go.fight ))
				{
					near = null;

				}
				}
			// The closest pass compares only x, because both points use this object's y and the
			// distance reduces to |dx|. Example: this at x = 0, near at 5 and a candidate at -3
			// gives 3 < 5, so the candidate becomes near. While near has workbool set, each
			// candidate in turn replaces it.
			if(near != null)
			foreach(GameObject goer in people )
			{

				if( Vector2.Distance(new Vector2(myTransform.position.x,myTransform.position.y),new Vector2(goer.transform.position.x,myTransform.position.y))<Vector2.Distance(new Vector2(myTransform.position.x,myTransform.position.y),new Vector2(near.transform.position.x,myTransform.position.y))||(near.GetComponent<Aborigen>().workbool==true))
				{
					near = goer;
				}
			}
		} else
		if(plant!= 2)
		{
			// Objects that are not plant 2 or 4 and not tagged stone, tree or tropicstone take
			// visible, non-mining villagers from DNS.notbusy. near is redrawn whenever it is null,
			// then cleared if busy, then moved to the horizontally closest candidate.
			if(plant!= 4)
			if(gameObject.tag != "stone")
			if(gameObject.tag != "tree")
			if(gameObject.tag != "tropicstone")
			{
				foreach(GameObject goes in DNS.notbusy )
				{
					Aborigen goe = goes.GetComponent<Aborigen>();
					// Only villagers whose sprite is currently shown are offered, so hidden ones
					// are never drawn.
					if(goes.GetComponent<SpriteRenderer>().enabled ){
					if(!goe.mining)
					people.Add(goes);}
				}

				// starting is set even when the list is empty, so from then on the draw repeats
				// only while near is null.
				if(!starting || near == null)
				{
					if(people.Count != 0)
					if(people != null)
					near = people[Random.Range(0,people.Count-1)];

					starting = true;
				}
				if(near != null)
				{
					Aborigen go = near.GetComponent<Aborigen>();
					// This list also rejects working villagers outright, unlike the tree and
					// meteorit rule, which allows them while the object is occupied.
					if(go.dungeon || go.mood <= 0 || go.sleep <= 0 || go.death == true || go.bushbool == true || go.workbool || go.fight|| go.hunting || go.down||go.downer || go.up||go.upper||go.carrying||go.learning||go.reproprocess||go.sleepbool||go.hunting||go.fight)
					{
						near = null;

					}
					
					}
				
				if(near != null)
				foreach(GameObject goer in people )
				{

					if( Vector2.Distance(new Vector2(myTransform.position.x,myTransform.position.y),new Vector2(goer.transform.position.x,myTransform.position.y))<Vector2.Distance(new Vector2(myTransform.position.x,myTransform.position.y),new Vector2(near.transform.position.x,myTransform.position.y)))
					{
						near = goer;
					}
				}}


		}
		// A meteorit runs a second horizontal closest pass over the list built above, then
		// resolves worknear from its stone field.
		if(tag == "meteorit")
		{
			if(near == null)
			if(people.Count != 0)
			if(people != null)
			near = people[Random.Range(0,people.Count-1)];
			if(near!= null)
			foreach(GameObject goer in people )
			{

				if( Vector2.Distance(new Vector2(myTransform.position.x,myTransform.position.y),new Vector2(goer.transform.position.x,myTransform.position.y))<Vector2.Distance(new Vector2(myTransform.position.x,myTransform.position.y),new Vector2(near.transform.position.x,myTransform.position.y)))
				{
					near = goer;
				}
			}

			// worknear ends as the last candidate with workbool set and stone equal to obj, or
			// stays the random draw when none matches.
			if(people != null) if(people.Count != 0){
				worknear = people[Random.Range(0,people.Count-1)];
				foreach(GameObject got in people)
				{
					if(worknear != null)
					if(got.GetComponent<Aborigen>().workbool == true)
					if(got.GetComponent<Aborigen>().stone == obj)
					{
						worknear = got;
					}
					if(worknear == null)
					{
						worknear = people[Random.Range(0,people.Count-1)];
					}
					
				}
			}
		}
		
		// Tree audio follows the global sound setting at 60 percent, e.g. sound 1.0 gives volume
		// 0.6.
		if(controller!= null)
		if(tag == "tree") {thissource.volume = controller.GetComponent<ControlScript>().sound*0.6f;}

		// Plant 1: felling, the idle animation of mature trees, the Blend growth steps and
		// maturation run in that order each frame.
		if(plant == 1) {
			// The object's sound plays only while a worker is bound.
			AU.enabled = !empty;
			if(harvesting)
			{
				// The first felling frame plays the fall clip and shifts the tree 0.96 right and
				// 0.05 down, unless DNS.down or DNS.dungeon is set. audiopl keeps this from
				// repeating.
				if (!audiopl)
				if (!DNS.down)
				if (!DNS.dungeon){
				if(AU != null)
				AU.PlayOneShot(fall);
				// The shift is applied once because audiopl is set in the same block; without the
				// latch the tree would slide every frame.
				transform.position = new Vector3(
					transform.position.x + 0.96f,
					transform.position.y - 0.05f,
					transform.position.z);
				audiopl = true;
				}
				// A parented tree tells its pivot to switch state; pivot has to be assigned for
				// parented trees.
				if(transform.parent != null){
					pivot.GetComponent<PivotScript>().State =1;
				}

				// Day bands used throughout: below 13, 13 to 18, 19 to 30 and above 30, matched to
				// the Summer, Autumn, Winter and Spring animation states. An Animator without a
				// controller is skipped.
				if(DNS.days < 13 && anim.runtimeAnimatorController != null)
					anim.Play("TreeFall");
				else
				if(DNS.days >18 && DNS.days < 31 && anim.runtimeAnimatorController != null)
					anim.Play("TreeFallWinter");
				else
				if(DNS.days > 30 && anim.runtimeAnimatorController != null)
					anim.Play("TreeFallSpring");
				else
				if(DNS.days >= 13 && DNS.days <= 18 && anim.runtimeAnimatorController != null)
					anim.Play("TreeFallAutumn");
					// This statement stands apart from the animation chain, so the countdown runs
					// on every felling frame whichever state was played.
					destroytimer-= Time.deltaTime*30;
			} 
			else if(sapling == 0)
				if(tag == "tree")
			{							
					// Mature trees force the Animator on, since the plant 3 code switches
					// Animators off outside summer and spring.
					if(anim != null)	if(!anim.enabled){
					anim.enabled = true;
					}
				if(DNS.days < 13 && anim.runtimeAnimatorController != null)
				anim.Play("TreeSummerIdle");
				else
				if(DNS.days >18 && DNS.days < 31 && anim.runtimeAnimatorController != null)
				anim.Play("TreeWinterIdle");
				else
				if(DNS.days > 30 && anim.runtimeAnimatorController != null)
				anim.Play("TreeSpringIdle");
				else 
				if(DNS.days >= 13 && DNS.days <= 18 && anim.runtimeAnimatorController != null)
				anim.Play("TreeAutumnIdle");
			}
			// When the countdown reaches 0 the tree and its parent are removed.
			if(destroytimer <= 0){
				if(transform.parent != null)
				Destroy(transform.parent.gameObject);
				Destroy(gameObject);}
			// Growth applies to plant 1 saplings except flowers.
			if(sapling == 1)
				if(tag != "flower")
			{
				// timer drains at 60 per second, and the following if guards only the Blend step;
				// the stage blocks below run every frame. Example: going 0.1 to 0.2 sets the delay
				// to 100 × 0.2 × 10 = 200, about 3.3 s, and the step from 0.8 to 0.9 waits 900, 15
				// s.
				timer-=Time.deltaTime*60;
				if (timer <= 0)
					
				if(Blend < 1.1f)
				{
					Blend+=0.1f;
					timer = 100*Blend*10;
				}
				// Position is read from the parent when there is one, otherwise from this object.
				// At or left of x = -930 the p sprite, a fixed y and z = 20 are forced every
				// frame; otherwise the day band picks the sprite.
				if(Blend >= 0.2f && Blend < 0.6f)
				{
					if(transform.parent != null)
					{
						if(transform.parent.position.x > -930f)
						{
								if(DNS.days < 13)
								{
									if(SR.sprite != first)
									SR.sprite = first;

								} else
								{
									if (DNS.days > 18 && DNS.days < 31)
									{
											if(SR.sprite != firstw)
										SR.sprite = firstw;

									} else

									if(DNS.days > 30)
									{
											if(SR.sprite != firsts)
										SR.sprite = firsts;

									} else
									{
										if(SR.sprite != firsta)
										SR.sprite = firsta;
									}
								}
						}
						// The left-region heights differ per stage (-0.4, -0.88, 0.85, 0.87) so
						// each p sprite sits where that stage expects.
						if(transform.parent.position.x <= -930f){
							transform.position = new Vector3(
							transform.position.x,
							-0.4f,
							20f);
							SR.sprite = pfirst;}
					} else {
						if(transform.position.x > -930f)
						{
								if(DNS.days < 13)
								{
									if(SR.sprite != first)
									SR.sprite = first;

								} else
								{
									if(DNS.days > 18 && DNS.days < 31)
									{
											if(SR.sprite != firstw)
										SR.sprite = firstw;

									} else
									if(DNS.days > 30)
									{
											if(SR.sprite != firsts)
										SR.sprite = firsts;

									} else
									{
										if(SR.sprite != firsta)
										SR.sprite = firsta;
									}
								} 
								

						}
						if(transform.position.x <= -930f){

							transform.position = new Vector3(
							transform.position.x,
							-0.4f,
							20f);
							SR.sprite = pfirst;}
					}
				}
				// Second stage, Blend from 0.6 to below 0.8, with the same parent-or-self and
				// region rules as the first.
				if(Blend >= 0.6f && Blend < 0.8f)
				{

					if(transform.parent != null)
					{
						if(transform.parent.position.x > -930f)
						{
								if(DNS.days < 13)
								{
									if(SR.sprite != second)
									SR.sprite = second;

								} else
								{
									
									if(DNS.days > 18 && DNS.days < 31)
									{
											if(SR.sprite != secondw)
										SR.sprite = secondw;

									} else
									

									if(DNS.days > 30)
									{
											if(SR.sprite != seconds)
										SR.sprite = seconds;

									} else
									{
										if(SR.sprite != seconda)
										SR.sprite = seconda;
									}
								}
						}
						if(transform.parent.position.x <= -930f){	
							SR.sprite = psecond;
							transform.position = new Vector3(
							transform.position.x,
							-0.88f,
							20f);}
					} else {
						if(transform.position.x > -930f)
						{
								if(DNS.days < 13)
								{
									if(SR.sprite != second)
									SR.sprite = second;

								} else
								{
									
									if(DNS.days > 18 && DNS.days < 31)
									{
											if(SR.sprite != secondw)
										SR.sprite = secondw;

									} else
									

									if(DNS.days > 30)
									{
											if(SR.sprite != seconds)
										SR.sprite = seconds;

									} else
									{
										if(SR.sprite != seconda)
										SR.sprite = seconda;
									}

								
							}

						}
						if(transform.position.x <= -930f){
							SR.sprite = psecond;
							transform.position = new Vector3(
							transform.position.x,
							-0.88f,
							20f);}
					}
				}
				// A Blend of exactly 0.9 satisfies both this block and the next one; the later
				// block runs second and leaves its sprite in place.
				if(Blend >= 0.8f && Blend <= 0.9f)
				{
				
						
					if(transform.parent != null)
					{
						if(transform.parent.position.x > -930f)
						{
								if(DNS.days < 13)
								{
									if(SR.sprite != third)
									SR.sprite = third;

								} else
								{
									if(DNS.days > 18 && DNS.days < 31)
									{
											if(SR.sprite != thirdw)
										SR.sprite = thirdw;

									} else
									
									if(DNS.days > 30)
									{
											if(SR.sprite != thirds)
										SR.sprite = thirds;

									} else
									{
										if(SR.sprite != thirda)
										SR.sprite = thirda;
									}
								}
						}
						if(transform.parent.position.x <= -930f){	
							SR.sprite = pthird;
							transform.position = new Vector3(
							transform.position.x,
							0.85f,
							20f);}
					} else {
						if(transform.position.x > -930f)
						{
							if(DNS.days < 13)
								{
									if(SR.sprite != third)
									SR.sprite = third;

								} else
								{
									
									if(DNS.days > 18 && DNS.days < 31)
									{
											if(SR.sprite != thirdw)
										SR.sprite = thirdw;

									} else
									

									if(DNS.days > 30)
									{
											if(SR.sprite != thirds)
										SR.sprite = thirds;

									} else
									{
										if(SR.sprite != thirda)
										SR.sprite = thirda;
									}

								
							}

							

						}
						if(transform.position.x <= -930f){
							SR.sprite = pthird;
							transform.position = new Vector3(
							transform.position.x,
							0.85f,
							20f);
						}
					}
				}
				// At the starting Blend of 0.1 nothing is drawn until the first growth step.
				if(Blend <= 0.1f)
				{
					SR.sprite = null;
				}
				// Fourth stage, Blend 0.9 and above, same region and band rules.
				if(Blend >= 0.9f)
				{
					if(transform.parent != null)
					{
						if(transform.parent.position.x > -930f)
						{
								if(DNS.days < 13)
								{
									if(SR.sprite != fourth)
									SR.sprite = fourth;

								} else
								{
									if(DNS.days > 18 && DNS.days < 31)
									{
											if(SR.sprite != fourthw)
										SR.sprite = fourthw;

									} else
									if(DNS.days > 30)
									{
											if(SR.sprite != fourthw)
										SR.sprite = fourthw;

									} else
									{
										if(SR.sprite != fourtha)
										SR.sprite = fourtha;
									}
								}
						}
						if(transform.parent.position.x <= -930f){
							transform.position = new Vector3(
							transform.position.x,
							0.87f,
							20f);
							SR.sprite = pfourth;}
					} else {
						if(transform.position.x > -930f)
						{
								if(DNS.days < 13)
								{
									if(SR.sprite != fourth)
									SR.sprite = fourth;

								} else
								{
									if(DNS.days > 18 && DNS.days < 31)
									{
											if(SR.sprite != fourthw)
										SR.sprite = fourthw;

									} else
									if(DNS.days > 30)
									{
											if(SR.sprite != fourthw)
										SR.sprite = fourthw;

									} else
									{
										if(SR.sprite != fourtha)
										SR.sprite = fourtha;
									}
								} 
						}
						if(transform.position.x <= -930f){
							transform.position = new Vector3(
							transform.position.x,
							0.87f,
							20f);
							SR.sprite = pfourth;}
					}
				}
			}

			// Maturation runs every frame for any plant 1 object at Blend 0.9 or more that is not
			// being felled, re-applying position, tag and sprite. It is split by x into three
			// regions.
			if(Blend >= 0.9f)
			if(!harvesting)
			{
				if(transform.parent != null){
					// At or left of x = -930 the tree is pinned to y -1.4 with pfourth; the same
					// region becomes a tropictree further down.
					if(transform.parent.position.x<= -930f){
					if(transform.position.y != -1.4f)
						{
						transform.position = new Vector3(
							transform.position.x,
							-1.4f,
							20f);}
					SR.sprite = pfourth;}
					if(transform.parent.position.x > -930f)
					{
						// Between -930 and 120 the tree drops to y -0.9, clears sapling and
						// becomes a tree, which makes it assignable and gives it the idle
						// animation next frame.
						if(transform.parent.position.x<120f)
						{
							if(transform.position.y != -0.9f)
							{transform.position = new Vector3(
								transform.position.x,
								-0.9f,
								20f);}
							// Changing the tag here moves the object into the tree candidate rules
							// of the next Update.
							sapling = 0;
							tag = "tree";

								if(DNS.days < 13)
								{
									if(SR.sprite != fourth)
									SR.sprite = fourth;

								} else
								{
									
									if(DNS.days > 18 && DNS.days < 31)
									{
											if(SR.sprite != fourthw)
										SR.sprite = fourthw;

									} else
									
									if(DNS.days > 30)
									{
											if(SR.sprite != fourths)
										SR.sprite = fourths;

									} else
									{
										if(SR.sprite != fourtha)
										SR.sprite = fourtha;
									}


								
							}



							}
						}
						
					// Past x = 120 the tree takes wintertree at y -1.15 and z 15, and sapling and
					// tag stay as they were. An x of exactly 120 matches neither this branch nor
					// the < 120 one.
					if(transform.parent.position.x > 120)
						{
							if(transform.position.y != -1.15f)
							{transform.position = new Vector3(
								transform.position.x,
								-1.15f,
								15f);}
							if(SR.sprite != wintertree)
							SR.sprite = wintertree;

						}

						// The left region ends with sapling 0 and the tropictree tag, which
						// switches its candidates to tropic villagers.
						if(transform.parent.position.x <= -930f){
							if(sapling !=0){sapling = 0;}
							if (tag != "tropictree")
							tag = "tropictree";
							if(SR.sprite != pfourth)
							SR.sprite = pfourth;
						}

						} else {
					// Without a parent the same three regions are tested on this object's own x.
					if(transform.position.x <= -930f){
					if(transform.position.y != -1.4f)
						{
						transform.position = new Vector3(
							transform.position.x,
							-1.4f,
							20f);}
					SR.sprite = pfourth;}
					if(transform.position.x > -930f)
					{
						if(transform.position.x<120f)
						{
							if(transform.position.y != -0.9f)
							{transform.position = new Vector3(
								transform.position.x,
								-0.9f,
								20f);}
							sapling = 0;
							tag = "tree";

							
								if(DNS.days < 13)
								{
									if(SR.sprite != fourth)
									SR.sprite = fourth;

								} else
								{
									
									if(DNS.days > 18 && DNS.days < 31)
									{
											if(SR.sprite != fourthw)
										SR.sprite = fourthw;

									} else
									
									if(DNS.days > 30)
									{
											if(SR.sprite != fourths)
										SR.sprite = fourths;

									} else
									{
										if(SR.sprite != fourtha)
										SR.sprite = fourtha;
									}


								
							}



							}
						}
						
					if(transform.position.x > 120)
						{
							if(transform.position.y != -1.15f)
							{transform.position = new Vector3(
								transform.position.x,
								-1.15f,
								15f);}
							if(SR.sprite != wintertree)
							SR.sprite = wintertree;

						}

						if(transform.position.x <= -930f){
							if(sapling !=0){sapling = 0;}
							if (tag != "tropictree")
							tag = "tropictree";
							if(SR.sprite != pfourth)
							SR.sprite = pfourth;
						}

				}
				}
		}							
		//FARM



			if(plant == 2 || plant == 3) 
			{
				// Plant 2 and 3 refine near by full 2D distance, unlike the horizontal-only passes
				// above, then clear it if that villager is in any busy state.
				if(near != null)
				{
					foreach(GameObject go in people)
					{
						Aborigen boss = go.GetComponent<Aborigen>();
						if (Vector2.Distance(new Vector2(transform.position.x,transform.position.y),new Vector2(go.transform.position.x,go.transform.position.y))<Vector2.Distance(new Vector2(transform.position.x,transform.position.y),new Vector2(near.transform.position.x,near.transform.position.y)))
						{
							near = go;
						}
					}
					// The rejection list here includes mining and workbool, so only idle villagers
					// stay as the bush or crop candidate.
					Aborigen nearest = near.GetComponent<Aborigen>();
					if(nearest.sex || nearest.bushbool || nearest.plantprocess || nearest.deplantbool || nearest.plantsbool || nearest.hunting || nearest.death || nearest.downer || nearest.fightoff || nearest.post || nearest.upper || nearest.dungeon || nearest.carrying || nearest.drinking || nearest.reproprocess || nearest.bushbool || nearest.mining || nearest.workbool || nearest.stonebool || nearest.sleepbool || nearest.fight  || nearest.learning || nearest.hunting ) 
					{
						near = null;
					}
				}
				else if(people.Count != 0)
					{
						// With near null and candidates present, a fresh random candidate is drawn
						// for the next frame's checks.
						if(people != null)
					near = people[Random.Range(0,people.Count-1)];
						
					}
			}



			// Plant 1 resolves worknear by workbool and tree equal to obj. With no such candidate
			// the random draw fails the check below and the tree becomes empty again.
			if(plant == 1)
			{
				if(people != null) if(people.Count != 0){
					worknear = people[Random.Range(0,people.Count-1)];
					foreach(GameObject got in people)
					{
						if(worknear != null)
						if(got.GetComponent<Aborigen>().workbool == true)
						if(got.GetComponent<Aborigen>().tree == obj)
						{
							worknear = got;
						}
						if(worknear == null)
						{
							worknear = people[Random.Range(0,people.Count-1)];
						}
						
					}
				}
				// A worker whose tree now points elsewhere no longer holds this object.
				if(worknear != null)
				if(worknear.GetComponent<Aborigen>() != null)
				if(worknear.GetComponent<Aborigen>().tree != obj)
				{
					empty = true;
				}
						
					}
			// Plant 3 shows one static sprite per day band; only the summer and spring bands
			// animate by proximity.
			if(plant == 3)
			{

				if(DNS.days < 13)
				{
					SR.sprite = first;
					// While animed is false the bush reacts to proximity. Within 2 units of near
					// when a worker exists, or 3 units of whichever one is set, an empty bush
					// plays Return once (guarded by the Return bool) and an occupied one plays
					// Gone and sets animed. Farther away it goes back to Idle unless Return is
					// still playing.
					if(animed == false)
					{
						if(near != null)
						{
							if(worknear != null)
							{
								if(Vector2.Distance(transform.position,near.transform.position)<2)
								{
									if(empty)
									{
										// The Return bool keeps Play from restarting the state
										// each frame, which would freeze it on its first frame.
										if(!anim.GetBool("Return")){
											anim.Play("BushSummerReturn");
											anim.SetBool("Return",true);
										}
									}
									else{anim.Play("BushSummerGone"); animed = true;}

							} else {
								// With both near and worknear set, the worker's distance decides
								// once near is 2 or more units away.
								if(Vector2.Distance(transform.position,worknear.transform.position)>=2)
								{ if(!anim.GetCurrentAnimatorStateInfo(0).IsName("BushSummerReturn"))
										{
											anim.Play("BushSummerIdle");
											anim.SetBool("Return",false);
										}
								}
								else
							if(empty)
									{

									if( !anim.GetBool("Return")){
											anim.Play("BushSummerReturn");
											anim.SetBool("Return",true);
										}

									}
									else
									{
										anim.Play("BushSummerGone"); animed = true;
									}

							}
							} else
							if(Vector2.Distance(transform.position,near.transform.position)<3)
								{
									if(empty)
									{
										if(!anim.GetBool("Return")){
											anim.Play("BushSummerReturn");
											anim.SetBool("Return",true);
										}

									}
									else{anim.Play("BushSummerGone"); animed = true;}

								}
								else {

									if( !anim.GetCurrentAnimatorStateInfo(0).IsName("BushSummerReturn")){
											anim.Play("BushSummerIdle");
											anim.SetBool("Return",false);
										}
								}
						} else
						if(worknear != null)
						{
							if(Vector2.Distance(transform.position,worknear.transform.position)<3)
								{
									if(empty)
									{
										if(!anim.GetBool("Return")){
											anim.Play("BushSummerReturn");
											anim.SetBool("Return",true);
										}

									}
									else{anim.Play("BushSummerGone"); animed = true;}

								}
								else {

									if( !anim.GetCurrentAnimatorStateInfo(0).IsName("BushSummerReturn")){
											anim.Play("BushSummerIdle");
											anim.SetBool("Return",false);
										}
								}
						}
							else {

									if( !anim.GetCurrentAnimatorStateInfo(0).IsName("BushSummerReturn")){
											anim.Play("BushSummerIdle");
											anim.SetBool("Return",false);
										}
								}
						

					}
				} else
				if(DNS.days > 12)
				if(DNS.days < 19)
				{	anim.enabled = false;
					// From day 13 to 30 the Animator is switched off and a static sprite is shown.
					// animed is private and nothing in this class clears it, so once set here the
					// proximity animations stay off for this instance.
					if(SR.sprite != second)
					SR.sprite = second;

					if(animed == false)
					{
						animed = true;
					}
				} else 
				if(DNS.days > 18) 
				if(DNS.days < 31)
				{	anim.enabled = false;
					// Days 19 to 30 show the third sprite with the Animator off.
					if(SR.sprite != third)
					SR.sprite = third;

					if(animed == false)
					{
						animed = true;
					}
				} else 
				if(DNS.days > 30)
				{	anim.enabled = false;
					// Above day 30 the fourth sprite is set and the same proximity rules run with
					// the spring states, as long as animed is still false.
					if(SR.sprite != fourth)
					SR.sprite = fourth;

					if(animed == false)
					{
						if(near != null)
						{
							if(worknear != null)
							{
								if(Vector2.Distance(transform.position,near.transform.position)<2)
								{
									if(empty)
									{
										if(!anim.GetBool("Return")){
											anim.Play("BushSpringReturn");
											anim.SetBool("Return",true);
										}

									}
									else{anim.Play("BushSpringGone"); animed = true;}

							} else {
								if(Vector2.Distance(transform.position,worknear.transform.position)>=2)
								{ if(!anim.GetCurrentAnimatorStateInfo(0).IsName("BushSummerReturn"))
										{
											anim.Play("BushSpringIdle");
											anim.SetBool("Return",false);
										}
								}
								else
							if(empty)
									{

									if( !anim.GetBool("Return")){
											anim.Play("BushSpringReturn");
											anim.SetBool("Return",true);
										}

									}
								else{anim.Play("BushSpringGone"); animed = true;}

							}
							} else
							if(Vector2.Distance(transform.position,near.transform.position)<3)
								{
									if(empty)
									{
										if(!anim.GetBool("Return")){
											anim.Play("BushSpringReturn");
											anim.SetBool("Return",true);
										}

									}
									else{anim.Play("BushSpringGone"); animed = true;}

								}
								else {

									if( !anim.GetCurrentAnimatorStateInfo(0).IsName("BushSummerReturn")){
											anim.Play("BushSpringIdle");
											anim.SetBool("Return",false);
										}
								}
						} else
						if(worknear != null)
						{
							if(Vector2.Distance(transform.position,worknear.transform.position)<3)
								{
									if(empty)
									{
										if(!anim.GetBool("Return")){
											anim.Play("BushSpringReturn");
											anim.SetBool("Return",true);
										}

									}
									else{anim.Play("BushSpringGone"); animed = true;}

								}
								else {

									if( !anim.GetCurrentAnimatorStateInfo(0).IsName("BushSummerReturn")){
											anim.Play("BushSpringIdle");
											anim.SetBool("Return",false);
										}
								}
						}
							else {

									if( !anim.GetCurrentAnimatorStateInfo(0).IsName("BushSummerReturn")){
											anim.Play("BushSpringIdle");
											anim.SetBool("Return",false);
										}
								}

					}
				}


				// A bush's worker is the last candidate with bushbool set and bush equal to obj.
				// worknear carries over between frames and is replaced only on a match, or when it
				// is null.
				if(people != null) if(people.Count != 0){					
					foreach(GameObject got in people)
					{
						if(got.GetComponent<Aborigen>().bushbool == true)
						if(got.GetComponent<Aborigen>().bush == obj)
						{
							worknear = got;
						}
						
					}
				}
				// With no worker remembered, a random candidate stands in; if its bush is not obj
				// the check below frees the bush.
				if(worknear == null)
				if(people.Count != 0)
				worknear = people[Random.Range(0,people.Count-1)];
				// empty turns true as soon as the tracked villager's bush points elsewhere.
				if(worknear != null)
				if(worknear.GetComponent<Aborigen>().bush != obj)
				{
					empty = true;
				}
					}
			// Plant 4 refines near by 2D distance and drops it when busy, or draws a fresh one
			// when it is null. worknear is drawn at random and replaced by a candidate with
			// workbool set and stone equal to obj; empty is not changed here.
			if(plant == 4)
			{

				if(people != null) if(people.Count != 0){
				
				

				// Every candidate closer than near replaces it, so near ends as the nearest
				// candidate regardless of state; the busy check follows.
				if(near != null)
				foreach(GameObject go in people )
				{
					Aborigen boss = go.GetComponent<Aborigen>();
					if (Vector2.Distance(new Vector2(transform.position.x,transform.position.y),new Vector2(go.transform.position.x,go.transform.position.y))<Vector2.Distance(new Vector2(transform.position.x,transform.position.y),new Vector2(near.transform.position.x,near.transform.position.y)))
					{
						near = go;
					}
				}
					
				if(near != null)
				{
					// The rejection list here does not include mining, so miners remain valid
					// plant 4 candidates.
					Aborigen mng = near.GetComponent<Aborigen>();

					if(mng.sex || mng.deplantbool || mng.plantsbool || mng.post || mng.death || mng.drinking || mng.bushbool || mng.reproprocess || mng.workbool || mng.stonebool || mng.sleepbool  || mng.fight || mng.learning || mng.hunting 
						)
					{
						near = null;
					}
				}
				else near = people[Random.Range(0,people.Count-1)];
					//work near choosing
					worknear =  people[Random.Range(0,people.Count-1)];

				
					// The random pre-draw means worknear can be a villager not working here when
					// no candidate's stone is obj.
					foreach(GameObject got in people)
					{
						if(worknear != null)
						if(got.GetComponent<Aborigen>().workbool == true)
						if(got.GetComponent<Aborigen>().stone == obj)
						{
							worknear = got;
						}
						if(worknear == null)
						{
							worknear = people[Random.Range(0,people.Count-1)];
						}
						
					}}}



			// Plant 2 crop: shows the sprite for the current study stage, advances stages on the
			// timer, and once the crop is adult and the farm is built, yields resources and
			// destroys itself.
			if(plant == 2)
			{

				// Drains at 25 per second, so a 500-unit delay lasts 20 s.
				timer-=Time.deltaTime*25;
				
				// The sprite follows study, so a restored study value restores the matching stage
				// sprite.
				if(study ==1)
				{
					if(SR.sprite != saplings)
					SR.sprite = saplings;
				} else
				if(study ==0)
				{

					if(SR.sprite != seed)
					SR.sprite = seed;
				} else
				if(study ==2)
				{
					if(SR.sprite != almost)
					SR.sprite = almost;
				} else
				if(study ==3)
				{

					if(SR.sprite != adults)
					SR.sprite = adults;
				}	
				

				// Stage changes are detected by the sprite currently shown: seed moves to
				// saplings, saplings to almost, almost to adults, and each move adds 1 to study.
				if (timer <= 0)
				if(SR.sprite == seed)
				{
					study++;
						if(SR.sprite != saplings)
						SR.sprite = saplings;
					// Outside days 19 to 30 the delay is farmtimer plus the stage offset (300 for
					// type 0, 450 otherwise); inside that band it is four times that. Example:
					// farmtimer 200, type 0 gives 500 units (20 s) against 2000 (80 s) in days 19
					// to 30.
					if(DNS.days < 19 || DNS.days >= 31)
					{
						if (type < 1)
					timer = DNS.farmtimer + 300;
					else
					timer = DNS.farmtimer + 450;
						}else
						{
							if (type < 1)
					timer = (DNS.farmtimer + 300)*4;
					else
					timer = (DNS.farmtimer + 450)*4;
						}
				}

				// Each later check sees the timer the earlier one just reset, so at most one stage
				// advances per frame while farmtimer plus the offset is positive.
				if (timer <= 0)
				if(SR.sprite == saplings)
				{
					study++;
						if(SR.sprite != almost)
						SR.sprite = almost;
					if(DNS.days < 19 || DNS.days >= 31)
					{
						if (type < 1)
					timer = DNS.farmtimer + 500;
					else
					timer = DNS.farmtimer + 650;
					} else
					{
						if (type < 1)
					timer = (DNS.farmtimer + 500)*4;
					else
					timer = (DNS.farmtimer + 650)*4;
					}
				}

				// The last stage sets adults; this block's timer reset is not read by any later
				// stage, since no transition starts from adults.
				if (timer <= 0)
				if(SR.sprite == almost)
				{
					study ++;
						if(SR.sprite != adults)
						SR.sprite = adults;
					

					if(DNS.days < 19 || DNS.days >= 31){ 
					if (type <1)
					timer = DNS.farmtimer + 650;
					else
					timer = DNS.farmtimer + 950;
					} else
					{
						if (type <1)
					timer = (DNS.farmtimer + 650)*4;
					else
					timer = (DNS.farmtimer + 950)*4;

					}
					

				}
				// Keeping wheatname in step with farm lets FindWheat reattach to the same farm
				// after a restart.
				if(farm != null){
					if(wheatname != farm.name)
				wheatname = farm.name;
				// On an unbuilt farm the crop picks a villager to work it. Miners are dropped from
				// people and near is redrawn after each removal; an existing near is then
				// rechecked for hp, proximity and busy state.
				if(farm.GetComponent<BuildingScript>().built == false)
				{check = 0;
					// check advances only when nothing was removed, because Remove shifts the next
					// entry into the same index.
					while(check <people.Count)
					{
						if (people[check].GetComponent<Aborigen>().mining)
						{people.Remove(people[check]);
						near = people.Count != 0 ? people[Random.Range(0,people.Count-1)] : null;}
						else check++;
					}
				// When the removals left near null, a random remaining candidate is drawn.
				if(near == null)
				if(people.Count != 0)
				if(people != null)
				near = people[Random.Range(0,people.Count-1)];
				// A near with negative hp is replaced by the last entry of people, or null when
				// the list is empty.
				if(near != null)
				if(near.GetComponent<Aborigen>().hp < 0)
					{
						near = null;
						foreach(GameObject goer in people )
							{near = goer;}

					}
				// A candidate closer than near replaces it only if it is a free miner. If near
				// itself is busy (mining counts), the current candidate takes over when it is a
				// mining villager free of the shorter list of states.
				foreach(GameObject goer in people )
				{
					Aborigen go = goer.GetComponent<Aborigen>();
						if(near != null)
						{
					if (Vector2.Distance(
						new Vector2(transform.position.x,transform.position.y),
						new Vector2(goer.transform.position.x,goer.transform.position.y)
					)
					<
						Vector2.Distance(
						new Vector2(
							transform.position.x,
							transform.position.y
							),
						new Vector2(
							near.transform.position.x,
							near.transform.position.y
							)
					)&& 
					go.fightoff == false &&
					go.bushbool == false && 
					go.swim == false &&
					go.drinking == false &&
					go.death == false && go.mining==true && go.sex == false && 
					go.reproprocess == false && 
					go.workbool == false && 
					go.workprocess == false && 
					go.stonebool == false &&
					go.post == false &&
					go.sleepbool == false 
					
					)
							{
							near = goer;
							}
					// Every rule here is applied again per candidate, so the final near depends on
					// list order when several candidates qualify.
					if (  near.GetComponent<Aborigen>().sex || near.GetComponent<Aborigen>().post || near.GetComponent<Aborigen>().fightoff || near.GetComponent<Aborigen>().death ||
						near.GetComponent<Aborigen>().swim ||
						near.GetComponent<Aborigen>().drinking ||
						near.GetComponent<Aborigen>().bushbool ||
						near.GetComponent<Aborigen>().reproprocess ||
						near.GetComponent<Aborigen>().mining ||
						near.GetComponent<Aborigen>().workbool ||
						near.GetComponent<Aborigen>().stonebool ||
						near.GetComponent<Aborigen>().sleepbool ||
						near.GetComponent<Aborigen>().fight  ||
						near.GetComponent<Aborigen>().learning || 
					near.GetComponent<Aborigen>().hunting) 
						{
							if(
								go.post == false && go.mining==true && go.drinking == false &&
								go.bushbool == false && 
								go.sex == false && 
								go.reproprocess == false && 
								go.workbool == false && 
								go.stonebool == false &&
								go.sleepbool == false )
							{near = goer;}
						}
							}
					}

					


				} else {
					// On a built farm, an adult crop drives the farm's animation and, once the
					// farm's reloading is 0 or below, yields resources and removes itself.
					if(SR.sprite == adults)
					{

						// The farm's Animator is forced on each frame, so the harvest animation
						// resumes after anything turns it off.
						if(farm.GetComponent<Animator>().enabled == false)
						{
							farm.GetComponent<Animator>().enabled = true;
						}
						if(farm.GetComponent<BuildingScript>().worknear != null)
						{
							// gender 1 picks the plain animation and other values the Woman
							// variant; types 1 and 3 use the Pumpkin states and the rest the
							// Harvest states.
							if(farm.GetComponent<BuildingScript>().worknear.GetComponent<Aborigen>().gender == 1){
								if(type == 1 || type == 3)
								farm.GetComponent<Animator>().Play("FarmPumpkin");
								else
								farm.GetComponent<Animator>().Play("FarmHarvest");
							} else
							{
							if(type == 1 || type == 3)
								farm.GetComponent<Animator>().Play("FarmPumpkinWoman");
								else
								farm.GetComponent<Animator>().Play("FarmHarvestWoman");
							}
						}
						// Resource yield happens in a single frame: the farm's reloading is set to
						// 100 and the crop is destroyed in this same block.
						if(farm.GetComponent<BuildingScript>().reloading <=0)
						{
							// Type 0 adds seeds only. Integer Random.Range excludes its upper
							// bound, so rain before day 19 gives 5 to 9, rain in days 19 to 30
							// gives 3 to 9, and no rain gives 3 or 4. In rain after day 30 no
							// branch matches and nothing is added.
							if(type == 0)
							{
								if(DNS.days < 19 && DNS.rain)
								{ DNS.seeds+= Random.Range(5,10);}
								else
								if(DNS.days >= 19 && DNS.days < 31 && DNS.rain)
								{
										DNS.seeds += Random.Range(3,10);
								}
								else
								if(!DNS.rain)
								{
									DNS.seeds += Random.Range(3,5);
								}
							}
							// Type 1 adds seeds (4 to 10, 1 to 4, or 3 to 4 by the same
							// conditions) plus bread and vegs.
							if(type == 1){
								if(DNS.days < 19 && DNS.rain)
								{
										DNS.seeds+= Random.Range(4,11);
								}
								else
								if(DNS.days >= 19 && DNS.days < 31 && DNS.rain)
								{
										DNS.seeds+= Random.Range(1,5);
								}
								else
								if(!DNS.rain)
								{
										DNS.seeds+= Random.Range(3,5);
								}
								
								// bernts is 1 or 2. With breadcount 1 the bonus follows godmood:
								// 90 or more adds 3, 75 to 89 adds 2, 50 to 74 adds 1, and below
								// 50 adds nothing at all. Example: bernts 2 and godmood 80 give
								// bread +4 and vegs +4. Any other breadcount adds bernts alone.
								int bernts = Random.Range(1,3); 
								// breadcount acts as a switch between the godmood-scaled yield and
								// the flat one.
								if(DNS.breadcount == 1)
								{
								if(DNS.godmood >= 90)
								{
									DNS.bread+=bernts+3; 
									DNS.vegs+=bernts+3;
								} 
								if(DNS.godmood >= 75)
								if(DNS.godmood < 90)
								
									{
									DNS.bread+=bernts+2;
									DNS.vegs+=bernts+2;
									}
								if(DNS.godmood >= 50)
								if(DNS.godmood < 75)
									{
									DNS.bread+=bernts+1; 
									DNS.vegs+=bernts+1;
									}
								} else 
									{
									DNS.bread+= bernts; 
									DNS.vegs+= bernts;
									}
							}
							// Type 2 uses the type 0 seed ranges with the same bread and vegs
							// rules as type 1.
							if(type == 2)
							{
								if(DNS.days < 19 && DNS.rain)
								{
										DNS.seeds+= Random.Range(5,10);
								}
								else
								if(DNS.days >= 19 && DNS.days < 31 && DNS.rain)
								{
										DNS.seeds+= Random.Range(3,10);
								}
								else
								if(!DNS.rain)
								{
										DNS.seeds+= Random.Range(3,5);
								}
								
								int bernts = Random.Range(1,3); 
								if(DNS.breadcount == 1)
								{
								if(DNS.godmood >= 90)
								{
									DNS.bread+=bernts+3; 
									DNS.vegs+=bernts+3;
								} 
								if(DNS.godmood >= 75)
								if(DNS.godmood < 90)
								
									{
									DNS.bread+=bernts+2;
									DNS.vegs+=bernts+2;
									}
								if(DNS.godmood >= 50)
								if(DNS.godmood < 75)
									{
									DNS.bread+=bernts+1; 
									DNS.vegs+=bernts+1;
									}
								} else 
									{
									DNS.bread+= bernts; 
									DNS.vegs+= bernts;
									}
							}

							// Type 3 adds 2 to 4 herbs and nothing else.
							if(type == 3)
							{
								int herbaers = Random.Range(2,5); 
								DNS.herbs+=herbaers;
							}



							// Marks the farm free with a 100-unit reload and no arrow before this
							// crop removes itself, so a new crop can be placed.
							farm.GetComponent<BuildingScript>().empty = true;
							farm.GetComponent<BuildingScript>().reloading = 100;
							farm.GetComponent<BuildingScript>().arrow = null;
							// The crop object is gone after this frame; nothing after it in this
							// frame depends on the crop.
							Destroy(gameObject);
						}
					}
					}
				}
			}

		// An occupied or pressed object whose candidate is a man or woman with hp at or below 0
		// lets go of that villager and becomes empty again.
		if (!empty || pressed)
		{
			if(near != null)
			{
				if(near.tag == "man" || near.tag == "woman")
				{
					if(near.GetComponent<Aborigen>().hp <= 0)
					{
						near = null;
			empty = true;
			pressed = false;
					}
				
				}
			}
		}



	}

	/// <summary>
	/// Runs while the cursor is over the collider. It sets the hover state (b and DNS.hover) and on
	/// a left click either assigns near to this object by writing work state onto its Aborigen, or,
	/// if the object is occupied, cancels the bound worker's job. Each assignment path checks its
	/// own tag, tutorial stage and villager-state conditions.
	/// </summary>
	void OnMouseOver ()
	{
		// Hover handling is skipped while the sprite is hidden.
		if(GetComponent<SpriteRenderer>().enabled)
		if (DNS.tutor < 1 || (DNS.tutor == 1 && (DNS.stargui == 7|| DNS.stargui == 12)))
		{
			if(plant == 1)cols = 1;
		if(DNS.hero != null)
		{
			if(!DNS.heros.chosen)
			{
			if (DNS.stargui == 10 && tag == "flower" || gameObject.tag == "stone" || DNS.stargui > 26 || DNS.tutor >= 1 ){ 
				// && binds tighter than ||, so a tropictree always qualifies for hover while a
				// tropicstone needs a candidate. Stones qualify only left of x = 100, and trees
				// only once grown.
				if(tag == "tree" && sapling == 0 || (tag == "flower" && sapling == 1)|| (gameObject.tag == "mushroom") || (gameObject.tag == "stone"  && transform.position.x < 100)|| (gameObject.tag == "tropictree" || gameObject.tag == "tropicstone" && near!= null))
				{
					// Over an empty object with a candidate, the pick cursor is shown and
					// DNS.hover is cleared.
					if(empty)
					{
						
							if(near !=null)
							{DNS.hover = false;
								b = true;}
					} 
					// Over an occupied object whose worker has no NPCScript, DNS.hover is set and
					// the cursor flag b is cleared.
					if(!empty)
					{
						if(worknear != null)
						{
							if(worknear.GetComponent<NPCScript>() == null)
							{
							DNS.hover = true;
							b = false;
							}
						}
					}
				}
			}
		}}else
		{
			// This second hover path repeats the same target rules under different tutorial
			// conditions, including stargui 2.
			if(DNS.stargui  == 2 || (DNS.stargui == 10 && tag == "flower") || gameObject.tag == "stone" || DNS.stargui > 26 ||DNS.tutor >= 1 )
				if(gameObject.tag == "tree" && sapling == 0 || (gameObject.tag == "flower" && sapling == 1) || (gameObject.tag == "mushroom") || (gameObject.tag == "stone"  && transform.position.x < 100) || (gameObject.tag == "tropictree" || gameObject.tag == "tropicstone" && near!= null))
				{
					if(empty)
					{
						if(near !=null)
						{
							DNS.hover = false;
							b = true;
						}
					} 
					if(!empty)
					{
						if(worknear != null)
						{
							if(worknear.GetComponent<NPCScript>() == null)
							{
							DNS.hover = true;
							b = false;
							}
						}
					}
				} 
		}

		// Assignment is possible only on an empty object with a candidate; the else branch further
		// down handles cancelling an occupied one.
		if(empty)
		{
			if(near != null)
			{
			if(Input.GetMouseButtonDown(0)&& !DNS.tribute)
			if(DNS.stargui  == 2 || DNS.stargui == 10 || DNS.tutor >= 1 || DNS.stargui > 26 )
			{
				// Trees need to be grown first; other tags pass this check whatever their sapling
				// value.
				if((sapling == 0 || tag != "tree"))
				{
					// A plant 3 object with sapling 1 first tries near directly: if every listed
					// state is clear, near is bound to this bush.
					if(plant == 3 && sapling == 1)
					{
						
					if(near.GetComponent<Aborigen>().deplantbool == false &&
						near.GetComponent<Aborigen>().post == false &&
						near.GetComponent<Aborigen>().fightoff == false &&
						near.GetComponent<Aborigen>().tropic == false &&
						near.GetComponent<Aborigen>().carrying == false &&
						near.GetComponent<Aborigen>().swim == false &&
						near.GetComponent<Aborigen>().drinking == false &&
						near.GetComponent<Aborigen>().sleepbool == false &&
						near.GetComponent<Aborigen>().bushbool == false &&
						near.GetComponent<Aborigen>().mining == false &&
						near.GetComponent<Aborigen>().hunting == false &&
						near.GetComponent<Aborigen>().sex == false &&
						near.GetComponent<Aborigen>().workprocess == false &&
						near.GetComponent<Aborigen>().workbool == false &&
						near.GetComponent<Aborigen>().stonebool == false &&
						near.GetComponent<Aborigen>().fight == false &&
						near.GetComponent<Aborigen>().reproprocess == false &&
						near.GetComponent<Aborigen>().upmine == false &&
						near.GetComponent<Aborigen>().down == false){
						// The bush field receives obj, the parent if any, which is what Update
						// later compares to keep the bush occupied.
						near.GetComponent<Aborigen>().bush = obj;
									// The worktimer roll lies between DNS.mintimer and maxtimer
									// minus 5 per bushcount. Example: maxtimer 150 and bushcount 4
									// give an upper bound of 130.
									near.GetComponent<Aborigen>().worktimer= Random.Range(DNS.mintimer, maxtimer - near.GetComponent<Aborigen>().bushcount*5);
									near.GetComponent<Aborigen>().bushbool = true;


									// Stage 10 of the tutorial advances to 11 on this assignment.
									if(DNS.stargui == 10)
									{
										
										DNS.stargui += 1;
									}
									// The villager's current sound is stopped before the click
									// voice plays.
									near.GetComponent<Aborigen>().thissource.Stop();

									
							// gender 0 and gender 1 pick from separate clip sets; other gender
							// values play nothing.
							if(near.GetComponent<Aborigen>().gender == 0)
							{
								
								// Integer Random.Range excludes its upper bound, so this yields 1,
								// 2 or 3; Locale.Language selects the Russian clip set or the
								// default one.
								int a = Random.Range(1,4);

								// The same gender, index and language pattern is repeated in every
								// assignment and cancel path in this class.
								if (Locale.Language == "Russian")
								{
								if(a == 1)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick1);
								if(a == 2)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick2);
								if(a == 3)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick3);
								if(a == 4)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick4);
								}else
								{
								if(a == 1)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick1);
								if(a == 2)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick2);
								if(a == 3)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick3);
								if(a == 4)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick4);
								}
							}
							if(near.GetComponent<Aborigen>().gender == 1)
							{
								
								int a = Random.Range(1,4);

								if (Locale.Language == "Russian")
								{

								if(a == 1)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick1);
								if(a == 2)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick2);
								if(a == 3)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick3);
								if(a == 4)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick4);
								}else
								{

								if(a == 1)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick1);
								if(a == 2)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick2);
								if(a == 3)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick3);
								if(a == 4)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick4);
								}
							}

									
						// Binding marks the object occupied, switches to chosenmat at once and
						// sets pressed so the dead-villager check in Update applies.
						empty = false;
						GetComponent<SpriteRenderer>().material = chosenmat;

						pressed = true;

					} else
					{
						// If near was not free, the last free villager in people becomes near, and
						// the same full state check then decides whether it is bound.
						foreach(GameObject goer in people)
						{
							Aborigen go = goer.GetComponent<Aborigen>();
							if(near != null)
							if(go.hunting == false && go.death == false && go.bushbool == false && go.drinking == false && go.mining == false && go.deplantbool == false && go.plantsbool == false && go.upmine == false && go.swim == false && go.tropic == false && go.down == false && go.sex == false && go.workprocess == false && go.workbool == false && go.stonebool == false && go.fight == false)
							{near = goer;}
						}
						// Unlike the direct path, this one writes gameObject rather than obj into
						// bush, so a parented bush stores the child object.
						if(near.GetComponent<Aborigen>().deplantbool == false)
						if(near.GetComponent<Aborigen>().post == false)
						if(near.GetComponent<Aborigen>().drinking == false)
							if(near.GetComponent<Aborigen>().swim == false)
								if(near.GetComponent<Aborigen>().tropic == false)
								if(near.GetComponent<Aborigen>().bushbool == false)
								if(near.GetComponent<Aborigen>().sleepbool == false)
								if(near.GetComponent<Aborigen>().mining == false)
								if(near.GetComponent<Aborigen>().hunting == false)
								if(near.GetComponent<Aborigen>().sex == false)
									if(near.GetComponent<Aborigen>().workprocess == false)
									if(near.GetComponent<Aborigen>().workbool == false )
									if(near.GetComponent<Aborigen>().stonebool == false)
									if(near.GetComponent<Aborigen>().fight == false)
										if(near.GetComponent<Aborigen>().reproprocess == false)
										if(near.GetComponent<Aborigen>().upmine == false)
										if(near.GetComponent<Aborigen>().down == false)
											if(near.GetComponent<Aborigen>().fightoff == false)
										{
						// Storing gameObject here means the Update check against obj frees a
						// parented bush on the next frame.
						near.GetComponent<Aborigen>().bush = gameObject;
									near.GetComponent<Aborigen>().worktimer= Random.Range(DNS.mintimer, maxtimer - near.GetComponent<Aborigen>().bushcount*5);
									
									near.GetComponent<Aborigen>().bushbool = true;
						if(DNS.stargui == 10)
									{
										
										DNS.stargui += 1;
									}
									near.GetComponent<Aborigen>().thissource.Stop();

									
									if(near.GetComponent<Aborigen>().gender == 0)
							{
								int a = Random.Range(1,4);
								if (Locale.Language == "Russian")
								{
								if(a == 1)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick1);
								if(a == 2)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick2);
								if(a == 3)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick3);
								if(a == 4)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick4);
								}else
								{
								if(a == 1)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick1);
								if(a == 2)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick2);
								if(a == 3)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick3);
								if(a == 4)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick4);
								}
							}
							if(near.GetComponent<Aborigen>().gender == 1)
							{
								int a = Random.Range(1,4);
								if (Locale.Language == "Russian")
								{

								if(a == 1)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick1);
								if(a == 2)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick2);
								if(a == 3)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick3);
								if(a == 4)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick4);
								}else
								{

								if(a == 1)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick1);
								if(a == 2)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick2);
								if(a == 3)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick3);
								if(a == 4)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick4);
								}
							}

									
						empty = false;
						GetComponent<SpriteRenderer>().material = chosenmat;

						pressed = true;
										}
					}

					// worknear takes near even when no binding happened above, so it may point at
					// an unbound villager until Update resolves it again.
					if(near != null)
						worknear = near;
				}

				// Plant 4 mushrooms take a mining candidate once stargui is past 24 and no tribute
				// is running.
				if(plant == 4 && near != null && empty == true)
					if(DNS.stargui > 24)
					if(!DNS.tribute)
				{

				// Only mushrooms are handled in this block; other plant 4 tags skip it.
				if(tag == "mushroom")
				{if(near.GetComponent<Aborigen>().mining == true)
					{

						// The near villager must be mining and free of the listed states, with
						// sleep and mood above 0.
						if(near.GetComponent<Aborigen>().post == false &&
							near.GetComponent<Aborigen>().tropic == false &&
							near.GetComponent<Aborigen>().sleep >0 &&
							near.GetComponent<Aborigen>().mood >0 &&
							near.GetComponent<Aborigen>().swim == false &&
							near.GetComponent<Aborigen>().carrying == false &&
							near.GetComponent<Aborigen>().post == false &&
							near.GetComponent<Aborigen>().autowork == false &&
							near.GetComponent<Aborigen>().drinking == false &&
							near.GetComponent<Aborigen>().bushbool == false &&
							near.GetComponent<Aborigen>().plantprocess == false &&
							near.GetComponent<Aborigen>().sleepbool == false &&
							near.GetComponent<Aborigen>().learning == false &&
							near.GetComponent<Aborigen>().upmine == false &&
							near.GetComponent<Aborigen>().down == false &&
							near.GetComponent<Aborigen>().hunting == false &&
							near.GetComponent<Aborigen>().workbool == false &&
							near.GetComponent<Aborigen>().plantsbool == false &&
							near.GetComponent<Aborigen>().stonebool == false &&
							near.GetComponent<Aborigen>().fight == false &&
							near.GetComponent<Aborigen>().deplantbool == false &&
							near.GetComponent<Aborigen>().mining == true)
					{
									near.GetComponent<Aborigen>().bush = transform.gameObject;
									// Same worktimer roll as for bushes, driven by maxtimer and
									// bushcount.
									near.GetComponent<Aborigen>().worktimer= Random.Range(DNS.mintimer, maxtimer - near.GetComponent<Aborigen>().bushcount*5);
									near.GetComponent<Aborigen>().bushbool = true;


									if(DNS.stargui == 10)
									{
										
										DNS.stargui += 1;
									}
									near.GetComponent<Aborigen>().thissource.Stop();

									
						if(near.GetComponent<Aborigen>().gender == 0)
							{
								int a = Random.Range(1,4);
							if (Locale.Language == "Russian")
							{
								if(a == 1)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick1);
								if(a == 2)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick2);
								if(a == 3)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick3);
								if(a == 4)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick4);
							}else
								{
								if(a == 1)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick1);
								if(a == 2)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick2);
								if(a == 3)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick3);
								if(a == 4)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick4);
								}
							}
							if(near.GetComponent<Aborigen>().gender == 1)
							{
								int a = Random.Range(1,4);


							if (Locale.Language == "Russian")
							{
								if(a == 1)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick1);
								if(a == 2)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick2);
								if(a == 3)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick3);
								if(a == 4)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick4);
							}else
								{
								if(a == 1)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick1);
								if(a == 2)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick2);
								if(a == 3)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick3);
								if(a == 4)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick4);
								}
							}

									
						empty = false;
						GetComponent<SpriteRenderer>().material = chosenmat;
					}
					else
					{
						// The fallback scan requires mining to be false, so inside this
						// mining-only block it can replace near with a non-miner.
						foreach(GameObject goer in people)
						{
							Aborigen go = goer.GetComponent<Aborigen>();
							if(near != null)
							if(go.hunting == false && go.death == false && go.bushbool == false && go.drinking == false && go.mining == false && go.deplantbool == false && go.plantsbool == false && go.upmine == false && go.swim == false && go.tropic == false && go.down == false && go.sex == false && go.workprocess == false && go.workbool == false && go.stonebool == false && go.fight == false)
							{near = goer;}
						}
						if(near.GetComponent<Aborigen>().deplantbool == false)
						if(near.GetComponent<Aborigen>().post == false)
						if(near.GetComponent<Aborigen>().drinking == false)
							if(near.GetComponent<Aborigen>().swim == false)
								if(near.GetComponent<Aborigen>().tropic == false)
								if(near.GetComponent<Aborigen>().bushbool == false)
								if(near.GetComponent<Aborigen>().sleepbool == false)
								if(near.GetComponent<Aborigen>().mining == false)
								if(near.GetComponent<Aborigen>().hunting == false)
								if(near.GetComponent<Aborigen>().sex == false)
									if(near.GetComponent<Aborigen>().workprocess == false)
									if(near.GetComponent<Aborigen>().workbool == false )
									if(near.GetComponent<Aborigen>().stonebool == false)
									if(near.GetComponent<Aborigen>().fight == false)
										if(near.GetComponent<Aborigen>().reproprocess == false)
										if(near.GetComponent<Aborigen>().upmine == false)
										if(near.GetComponent<Aborigen>().down == false)
										{
						near.GetComponent<Aborigen>().bush = gameObject;
									near.GetComponent<Aborigen>().worktimer= Random.Range(DNS.mintimer, maxtimer - near.GetComponent<Aborigen>().bushcount*5);
									near.GetComponent<Aborigen>().bushbool = true;
													if(DNS.stargui == 10)
									{
										
										DNS.stargui += 1;
									}
									near.GetComponent<Aborigen>().thissource.Stop();

									
									if(near.GetComponent<Aborigen>().gender == 0)
							{
									int a = Random.Range(1,4);
								if (Locale.Language == "Russian")
								{
								if(a == 1)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick1);
								if(a == 2)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick2);
								if(a == 3)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick3);
								if(a == 4)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick4);
								}else
								{
								if(a == 1)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick1);
								if(a == 2)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick2);
								if(a == 3)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick3);
								if(a == 4)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick4);
								}
							}
							if(near.GetComponent<Aborigen>().gender == 1)
							{
							
								int a = Random.Range(1,4);
								if (Locale.Language == "Russian")
								{
								if(a == 1)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick1);
								if(a == 2)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick2);
								if(a == 3)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick3);
								if(a == 4)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick4);} else
								{
								if(a == 1)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick1);
								if(a == 2)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick2);
								if(a == 3)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick3);
								if(a == 4)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick4);
								}
							}

									
						empty = false;
						GetComponent<SpriteRenderer>().material = chosenmat;
										}
					}
					}}

				}
				}
			}



			// Tree assignment: a grown, empty tree takes near when its Aborigen is enabled and
			// free of every listed state, with sleep and mood above 0, during tutorial stages 2 or
			// 6, in tutorial mode, or past stage 26.
			if(Input.GetMouseButtonDown(0) && !DNS.tribute)
				if(DNS.stargui  == 2 || DNS.stargui == 6 || DNS.tutor >= 1 || DNS.stargui > 26 )
				{
				// Trees still growing cannot be assigned here.
				if(sapling == 0)
				if(near.GetComponent<Aborigen>().enabled){
				if(near.GetComponent<Aborigen>().sex == false)
				if(near.GetComponent<Aborigen>().post == false)
				if(near.GetComponent<Aborigen>().reproprocess == false)
					if(near.GetComponent<Aborigen>().tropic == false)
					if(near.GetComponent<Aborigen>().post == false)
							if(near.GetComponent<Aborigen>().sleep >0)
							if(near.GetComponent<Aborigen>().mood >0)
							if(near.GetComponent<Aborigen>().swim == false)
							if(near.GetComponent<Aborigen>().post == false)
							if(near.GetComponent<Aborigen>().carrying == false)
				if(near.GetComponent<Aborigen>().post == false)
				if(near.GetComponent<Aborigen>().autowork == false)
					if(near.GetComponent<Aborigen>().drinking == false)
					if(near.GetComponent<Aborigen>().bushbool == false)
					if(near.GetComponent<Aborigen>().sleepbool == false)
									if(near.GetComponent<Aborigen>().plantprocess == false)
					if(near.GetComponent<Aborigen>().learning == false)
					if(near.GetComponent<Aborigen>().upmine == false)
					if(near.GetComponent<Aborigen>().down == false)
					if(empty == true && gameObject.tag == "tree")
					if(near.GetComponent<Aborigen>().hunting == false)
					if(near.GetComponent<Aborigen>().workbool == false )
					if(near.GetComponent<Aborigen>().mining == false)
					if(near.GetComponent<Aborigen>().plantsbool == false)
					if(near.GetComponent<Aborigen>().stonebool == false)
					if(near.GetComponent<Aborigen>().fight == false)
					if(near.GetComponent<Aborigen>().deplantbool == false)
					{
						// Tutorial step 7 advances here; stepped keeps the general advance below
						// from adding a second step in the same click.
						bool stepped = DNS.tutor ==1 && DNS.stargui == 7;
						if (stepped)
						{
							
							DNS.stargui += 1;
						}
						
					// sex and fightoff are cleared even though the checks above already require
					// sex to be false.
					near.GetComponent<Aborigen>().sex = false;
					near.GetComponent<Aborigen>().fightoff = false;

					near.GetComponent<Aborigen>().sleepbool= false;
					near.GetComponent<Aborigen>().plantsbool= false;
					// Integer range, so the sleep countdown is 500 to 999.
					near.GetComponent<Aborigen>().sleepingtimer = Random.Range(500,1000);
					near.GetComponent<Aborigen>().work = 3;
					// The felling worktimer rolls from the villager's own mintimer up to 300.
					near.GetComponent<Aborigen>().worktimer = Random.Range(near.GetComponent<Aborigen>().mintimer,300);
					near.GetComponent<Aborigen>().workbool = true;
					// The tree field receives obj, which Update compares to keep the tree
					// occupied.
					near.GetComponent<Aborigen>().tree = obj;
					near.GetComponent<Aborigen>().chosen = false;
					DNS.aborchoose = false;
					DNS.hover = false;
					
					empty = false;
					GetComponent<SpriteRenderer>().material = chosenmat;
					// Outside the finished tutorial every other assignment also advances stargui,
					// up to 26; the step 7 assignment above has already advanced it.
					if (DNS.stargui < 26 && !stepped)
					DNS.stargui += 1;

					near.GetComponent<Aborigen>().thissource.Stop();
					
				if(near.GetComponent<Aborigen>().gender == 0)
				{
					int a = Random.Range(1,4);
					if (Locale.Language == "Russian")
					{
					if(a == 1)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick1);
					if(a == 2)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick2);
					if(a == 3)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick3);
					if(a == 4)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick4);
					}else
					{
					if(a == 1)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick1);
					if(a == 2)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick2);
					if(a == 3)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick3);
					if(a == 4)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick4);
					}
				}
				if(near.GetComponent<Aborigen>().gender == 1)
				{
					int a = Random.Range(1,4);
					
					if (Locale.Language == "Russian")
					{
					if(a == 1)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick1);
					if(a == 2)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick2);
					if(a == 3)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick3);
					if(a == 4)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick4);
					}else
					{
					if(a == 1)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick1);
					if(a == 2)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick2);
					if(a == 3)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick3);
					if(a == 4)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick4);
					}
				}

					near.GetComponent<Aborigen>().chosen = false;
					}
				}
				}

				
			
			
				if(Input.GetMouseButtonDown(0) && !DNS.tribute)
				if(DNS.stargui  == 2 || DNS.stargui > 26 )
				{
				// Tropictrees take only tropic villagers, during stage 2 or past 26, with
				// otherwise the same state checks and work setup as trees.
				if(near.GetComponent<Aborigen>().enabled){
					if(near.GetComponent<Aborigen>().sex == false)
						if(near.GetComponent<Aborigen>().post == false)
				if(near.GetComponent<Aborigen>().tropic == true)
				if(near.GetComponent<Aborigen>().sleep >0)
				if(near.GetComponent<Aborigen>().mood >0)
				if(near.GetComponent<Aborigen>().swim == false)
				if(sapling == 0)
				if(near.GetComponent<Aborigen>().carrying == false)
				if(near.GetComponent<Aborigen>().post == false)
				if(near.GetComponent<Aborigen>().autowork == false)
				if(near.GetComponent<Aborigen>().drinking == false)
				
				if(near.GetComponent<Aborigen>().bushbool == false)
				if(near.GetComponent<Aborigen>().sleepbool == false)
								if(near.GetComponent<Aborigen>().plantprocess == false)
				if(near.GetComponent<Aborigen>().learning == false)
				if(near.GetComponent<Aborigen>().upmine == false)
				if(near.GetComponent<Aborigen>().down == false)
				if(empty == true && gameObject.tag == "tropictree")
					if(near.GetComponent<Aborigen>().hunting == false)
					if(near.GetComponent<Aborigen>().workbool == false )
					if(near.GetComponent<Aborigen>().mining == false)
					if(near.GetComponent<Aborigen>().plantsbool == false)
					if(near.GetComponent<Aborigen>().stonebool == false)
					if(near.GetComponent<Aborigen>().fight == false)
					if(near.GetComponent<Aborigen>().deplantbool == false)
					{
					near.GetComponent<Aborigen>().sex = false;
					near.GetComponent<Aborigen>().fightoff = false;

					near.GetComponent<Aborigen>().sleepbool= false;
					near.GetComponent<Aborigen>().plantsbool= false;
					near.GetComponent<Aborigen>().sleepingtimer = Random.Range(500,1000);
					near.GetComponent<Aborigen>().work = 3;
					near.GetComponent<Aborigen>().worktimer = Random.Range(near.GetComponent<Aborigen>().mintimer,300);
					near.GetComponent<Aborigen>().workbool = true;
					near.GetComponent<Aborigen>().tree = obj;
					near.GetComponent<Aborigen>().chosen = false;
					DNS.aborchoose = false;
					DNS.hover = false;
					empty = false;
					GetComponent<SpriteRenderer>().material = chosenmat;

					near.GetComponent<Aborigen>().thissource.Stop();
					
				if(near.GetComponent<Aborigen>().gender == 0)
				{
					int a = Random.Range(1,4);
					if (Locale.Language == "Russian")
					{
					if(a == 1)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick1);
					if(a == 2)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick2);
					if(a == 3)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick3);
					if(a == 4)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick4);
					}else
					{
					if(a == 1)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick1);
					if(a == 2)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick2);
					if(a == 3)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick3);
					if(a == 4)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick4);
					}
				}
				if(near.GetComponent<Aborigen>().gender == 1)
				{
					int a = Random.Range(1,4);
					
					if (Locale.Language == "Russian")
					{
					if(a == 1)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick1);
					if(a == 2)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick2);
					if(a == 3)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick3);
					if(a == 4)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick4);
					}else
					{
					if(a == 1)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick1);
					if(a == 2)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick2);
					if(a == 3)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick3);
					if(a == 4)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick4);
					}
				}
					near.GetComponent<Aborigen>().chosen = false;
					}
				}
				}

				

					// Stones accept only mining villagers. This path does not check empty, so
					// clicking can bind a second miner to an occupied stone.
					if(Input.GetMouseButtonDown(0) )
					if(!DNS.tribute)
				if(near.GetComponent<Aborigen>().enabled)
				if(near.GetComponent<Aborigen>().sex == false)
				if(near.GetComponent<Aborigen>().reproprocess == false)
				
				if(near.GetComponent<Aborigen>().post == false)
					if(near.GetComponent<Aborigen>().tropic == false)
					if(near.GetComponent<Aborigen>().post == false)
							if(near.GetComponent<Aborigen>().sleep >0)
							if(near.GetComponent<Aborigen>().mood >0) 

							if(near.GetComponent<Aborigen>().swim == false)
							if(near.GetComponent<Aborigen>().post == false)
							if(near.GetComponent<Aborigen>().carrying == false)
				if(near.GetComponent<Aborigen>().post == false)
				if(near.GetComponent<Aborigen>().autowork == false)
					if(near.GetComponent<Aborigen>().drinking == false)
					if(near.GetComponent<Aborigen>().bushbool == false)
					if(near.GetComponent<Aborigen>().plantprocess == false)
					if(near.GetComponent<Aborigen>().sleepbool == false)
					if(near.GetComponent<Aborigen>().learning == false)
					if(near.GetComponent<Aborigen>().upmine == false)
					if(near.GetComponent<Aborigen>().down == false)
					if(gameObject.tag == "stone")
					if(near.GetComponent<Aborigen>().hunting == false)
					if(near.GetComponent<Aborigen>().workbool == false )
					if(near.GetComponent<Aborigen>().plantsbool == false)
					if(near.GetComponent<Aborigen>().stonebool == false)
					if(near.GetComponent<Aborigen>().fight == false)
					if(near.GetComponent<Aborigen>().deplantbool == false)
					if(near.GetComponent<Aborigen>().mining == true)
					{


					near.GetComponent<Aborigen>().sex = false;
					near.GetComponent<Aborigen>().fightoff = false;

					near.GetComponent<Aborigen>().sleepbool= false;
					near.GetComponent<Aborigen>().plantsbool= false;
					near.GetComponent<Aborigen>().sleepingtimer = Random.Range(500,1000);
					// Stone work is 4 by default; the tutorial turns it into work 2 with autowork
					// on.
					near.GetComponent<Aborigen>().work = 4;
					// At tutorial stages 8 or 12 the stone is set to auto work and the stage
					// advances by one.
					if (DNS.stargui == 8 || DNS.stargui == 12)
					{ 
						near.GetComponent<Aborigen>().work = 2;
						near.GetComponent<Aborigen>().autowork = true;
						DNS.stargui += 1;
					}

					// Stone worktimer rolls from 300 up to the villager's maxtimer.
					near.GetComponent<Aborigen>().worktimer = Random.Range(300,near.GetComponent<Aborigen>().maxtimer);
					near.GetComponent<Aborigen>().workbool = true;
					near.GetComponent<Aborigen>().stone = obj;
					// The stone's name is stored next to the reference, so the worker can be
					// matched to it by name.
					near.GetComponent<Aborigen>().StoneID = gameObject.name;
					near.GetComponent<Aborigen>().chosen = false;
					DNS.aborchoose = false;
					DNS.hover = false;
					empty = false;
					GetComponent<SpriteRenderer>().material = chosenmat;


					near.GetComponent<Aborigen>().thissource.Stop();
					if(near.GetComponent<Aborigen>().gender == 0)
				{
					int a = Random.Range(1,4);

					if (Locale.Language == "Russian")
					{
					if(a == 1)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick1);
					if(a == 2)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick2);
					if(a == 3)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick3);
					if(a == 4)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick4);
					}else
					{
					if(a == 1)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick1);
					if(a == 2)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick2);
					if(a == 3)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick3);
					if(a == 4)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick4);
					}
				}
				if(near.GetComponent<Aborigen>().gender == 1)
				{
				int a = Random.Range(1,4);
					if (Locale.Language == "Russian")
					{
					if(a == 1)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick1);
					if(a == 2)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick2);
					if(a == 3)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick3);
					if(a == 4)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick4);}
					else
					{
					if(a == 1)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick1);
					if(a == 2)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick2);
					if(a == 3)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick3);
					if(a == 4)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick4);
					}
				}

					near.GetComponent<Aborigen>().chosen = false;
					}
					

				// Tropicstones take tropic miners, and unlike stones they require the object to be
				// empty.
				if(Input.GetMouseButtonDown(0) && empty && !DNS.tribute)
				if(near.GetComponent<Aborigen>().enabled)
				if(near.GetComponent<Aborigen>().sex == false)
				if(near.GetComponent<Aborigen>().post == false)
				if(near.GetComponent<Aborigen>().tropic == true)
				if(near.GetComponent<Aborigen>().post == false)
							if(near.GetComponent<Aborigen>().sleep >0)
							if(near.GetComponent<Aborigen>().mood >0)
							if(near.GetComponent<Aborigen>().swim == false)
							if(near.GetComponent<Aborigen>().post == false)
							if(near.GetComponent<Aborigen>().carrying == false)
				if(near.GetComponent<Aborigen>().post == false)
				if(near.GetComponent<Aborigen>().autowork == false)
				if(near.GetComponent<Aborigen>().drinking == false)
					if(near.GetComponent<Aborigen>().bushbool == false)
					if(near.GetComponent<Aborigen>().sleepbool == false)
					if(near.GetComponent<Aborigen>().plantprocess == false)
					if(near.GetComponent<Aborigen>().learning == false)
					if(near.GetComponent<Aborigen>().upmine == false)
					if(near.GetComponent<Aborigen>().down == false)
					if(gameObject.tag == "tropicstone")
					if(near.GetComponent<Aborigen>().hunting == false)
					if(near.GetComponent<Aborigen>().workbool == false )
					if(near.GetComponent<Aborigen>().plantsbool == false)
					if(near.GetComponent<Aborigen>().stonebool == false)
					if(near.GetComponent<Aborigen>().fight == false)
					if(near.GetComponent<Aborigen>().deplantbool == false)
					if(near.GetComponent<Aborigen>().mining == true)
					{
					near.GetComponent<Aborigen>().sex = false;
					near.GetComponent<Aborigen>().fightoff = false;

					near.GetComponent<Aborigen>().sleepbool= false;
					near.GetComponent<Aborigen>().plantsbool= false;
					near.GetComponent<Aborigen>().sleepingtimer = Random.Range(500,1000);
					// Same work 4 and worktimer setup as stones, without the tutorial shortcut or
					// StoneID.
					near.GetComponent<Aborigen>().work = 4;

					near.GetComponent<Aborigen>().worktimer = Random.Range(300,near.GetComponent<Aborigen>().maxtimer);
					near.GetComponent<Aborigen>().workbool = true;
					near.GetComponent<Aborigen>().stone = obj;
					near.GetComponent<Aborigen>().chosen = false;
					DNS.aborchoose = false;
					DNS.hover = false;
					empty = false;
					GetComponent<SpriteRenderer>().material = chosenmat;


					near.GetComponent<Aborigen>().thissource.Stop();
					if(near.GetComponent<Aborigen>().gender == 0)
				{
					int a = Random.Range(1,4);
					if (Locale.Language == "Russian")
					{
					if(a == 1)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick1);
					if(a == 2)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick2);
					if(a == 3)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick3);
					if(a == 4)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick4);
					}else
					{
					if(a == 1)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick1);
					if(a == 2)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick2);
					if(a == 3)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick3);
					if(a == 4)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick4);
					}
				}
				if(near.GetComponent<Aborigen>().gender == 1)
				{
					int a = Random.Range(1,4);
					if (Locale.Language == "Russian")
					{
					if(a == 1)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick1);
					if(a == 2)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick2);
					if(a == 3)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick3);
					if(a == 4)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick4);
					}else
					{
					if(a == 1)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick1);
					if(a == 2)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick2);
					if(a == 3)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick3);
					if(a == 4)
					near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick4);
					}
				}	
					near.GetComponent<Aborigen>().chosen = false;
					}
			}
		} else if(worknear != null)
			if(worknear.GetComponent<NPCScript>() == null)
				{
				// Clicking an occupied object whose worker is not an NPC cancels the job. This
				// needs the worker's work below 6 or a flower or mushroom, plus no tribute, no
				// hero chosen, no soldiers chosen and stargui past 26.
				if(Input.GetMouseButtonDown(0))
				{
					// Work values of 6 or more cannot be cancelled from a tree or stone; flowers
					// and mushrooms skip this limit.
					if(worknear.GetComponent<Aborigen>().work < 6 || tag =="flower" || tag =="mushroom")
					{
					if(!DNS.tribute)
					{if(!DNS.heros.chosen)
					if(DNS.soldierschosen.Count == 0) 
					if(DNS.stargui > 26 )						
					{
						// Trees and stones clear the saved ID for the worker's work type: TreeID
						// for work 1 or 3, StoneID for work 2, 4 or 5.
						if(tag != "flower" && tag != "mushroom")
						{	if(worknear.GetComponent<Aborigen>().work == 1 || worknear.GetComponent<Aborigen>().work == 3)
						worknear.GetComponent<Aborigen>().TreeID = string.Empty;
						if(worknear.GetComponent<Aborigen>().work == 2 || worknear.GetComponent<Aborigen>().work == 4 || worknear.GetComponent<Aborigen>().work == 5)
							worknear.GetComponent<Aborigen>().StoneID = string.Empty;

						// Clearing workbool, workprocess and autowork ends the job. Update then
						// sees the worker's fields no longer bind here and keeps the object empty.
						worknear.GetComponent<Aborigen>().workbool = false;
						worknear.GetComponent<Aborigen>().thissource.Stop();
						worknear.GetComponent<Aborigen>().workprocess = false;
						worknear.GetComponent<Aborigen>().autowork = false;

						// The material is reset at once on this path.
						empty = true;
						GetComponent<SpriteRenderer>().material = defaultmat;
						pressed = false;
						if(worknear.GetComponent<Aborigen>().gender == 0)
						{
							// This range yields 1 to 4, so one of four clips per language plays.
							int a = Random.Range(1,5);
							if (a == 5) a = 4;
							if (Locale.Language == "Russian")
							{
							if(a == 1)
							
							worknear.GetComponent<AudioSource>().PlayOneShot(worknear.GetComponent<Aborigen>().rwclick1);
							if(a == 2)
							worknear.GetComponent<AudioSource>().PlayOneShot(worknear.GetComponent<Aborigen>().rwclick2);
							if(a == 3)
							worknear.GetComponent<AudioSource>().PlayOneShot(worknear.GetComponent<Aborigen>().rwclick3);
							if(a == 4)
							worknear.GetComponent<AudioSource>().PlayOneShot(worknear.GetComponent<Aborigen>().rwclick4);
							}else
							{
							if(a == 1)
							worknear.GetComponent<AudioSource>().PlayOneShot(worknear.GetComponent<Aborigen>().wclick1);
							if(a == 2)
							worknear.GetComponent<AudioSource>().PlayOneShot(worknear.GetComponent<Aborigen>().wclick2);
							if(a == 3)
							worknear.GetComponent<AudioSource>().PlayOneShot(worknear.GetComponent<Aborigen>().wclick4);
							if(a == 4)
							worknear.GetComponent<AudioSource>().PlayOneShot(worknear.GetComponent<Aborigen>().wclick4);
							}

						}
						if(worknear.GetComponent<Aborigen>().gender == 1)
						{
							int a = Random.Range(1,5);
							if(a == 5) a = 4;
							if (Locale.Language == "Russian")
							{
							if(a == 1)
							worknear.GetComponent<AudioSource>().PlayOneShot(worknear.GetComponent<Aborigen>().rmclick1);
							if(a == 2)
							worknear.GetComponent<AudioSource>().PlayOneShot(worknear.GetComponent<Aborigen>().rmclick2);
							if(a == 3)
							worknear.GetComponent<AudioSource>().PlayOneShot(worknear.GetComponent<Aborigen>().rmclick3);
							if(a == 4)
							worknear.GetComponent<AudioSource>().PlayOneShot(worknear.GetComponent<Aborigen>().rmclick4);
							}else
							{
							if(a == 1)
							worknear.GetComponent<AudioSource>().PlayOneShot(worknear.GetComponent<Aborigen>().mclick1);
							if(a == 2)
							worknear.GetComponent<AudioSource>().PlayOneShot(worknear.GetComponent<Aborigen>().mclick2);
							if(a == 3)
							worknear.GetComponent<AudioSource>().PlayOneShot(worknear.GetComponent<Aborigen>().mclick4);
							if(a == 4)
							worknear.GetComponent<AudioSource>().PlayOneShot(worknear.GetComponent<Aborigen>().mclick4);
							}
						}

						worknear.GetComponent<Aborigen>().chosen = false;
						} else {
							
							// Flowers and mushrooms clear BushID and bushbool instead. The
							// material is not reset here, and Update's once-a-second refresh
							// brings back defaultmat.
							worknear.GetComponent<Aborigen>().BushID = string.Empty;
						

						worknear.GetComponent<Aborigen>().bushbool = false;
						worknear.GetComponent<Aborigen>().workprocess = false;
						worknear.GetComponent<Aborigen>().autowork = false;

						// pressed is cleared too, so the dead-villager check stops applying.
						empty = true;
						pressed = false;
						if(worknear.GetComponent<Aborigen>().gender == 0)
						{
							int a = Random.Range(1,4);
							
							if (Locale.Language == "Russian")
							{
							if(a == 1)
							worknear.GetComponent<AudioSource>().PlayOneShot(worknear.GetComponent<Aborigen>().rwclick1);
							if(a == 2)
							worknear.GetComponent<AudioSource>().PlayOneShot(worknear.GetComponent<Aborigen>().rwclick2);
							if(a == 3)
							worknear.GetComponent<AudioSource>().PlayOneShot(worknear.GetComponent<Aborigen>().rwclick3);
							if(a == 4)
							worknear.GetComponent<AudioSource>().PlayOneShot(worknear.GetComponent<Aborigen>().rwclick4);
							}else
							{
							if(a == 1)
							worknear.GetComponent<AudioSource>().PlayOneShot(worknear.GetComponent<Aborigen>().wclick1);
							if(a == 2)
							worknear.GetComponent<AudioSource>().PlayOneShot(worknear.GetComponent<Aborigen>().wclick2);
							if(a == 3)
							worknear.GetComponent<AudioSource>().PlayOneShot(worknear.GetComponent<Aborigen>().wclick3);
							if(a == 4)
							worknear.GetComponent<AudioSource>().PlayOneShot(worknear.GetComponent<Aborigen>().wclick4);
							}

						}
						if(worknear.GetComponent<Aborigen>().gender == 1)
						{
							int a = Random.Range(1,4);
							if (Locale.Language == "Russian")
							{
							if(a == 1)
							worknear.GetComponent<AudioSource>().PlayOneShot(worknear.GetComponent<Aborigen>().rmclick1);
							if(a == 2)
							worknear.GetComponent<AudioSource>().PlayOneShot(worknear.GetComponent<Aborigen>().rmclick2);
							if(a == 3)
							worknear.GetComponent<AudioSource>().PlayOneShot(worknear.GetComponent<Aborigen>().rmclick3);
							if(a == 4)
							worknear.GetComponent<AudioSource>().PlayOneShot(worknear.GetComponent<Aborigen>().rmclick4);
							}else
							{
							if(a == 1)
							worknear.GetComponent<AudioSource>().PlayOneShot(worknear.GetComponent<Aborigen>().mclick1);
							if(a == 2)
							worknear.GetComponent<AudioSource>().PlayOneShot(worknear.GetComponent<Aborigen>().mclick2);
							if(a == 3)
							worknear.GetComponent<AudioSource>().PlayOneShot(worknear.GetComponent<Aborigen>().mclick3);
							if(a == 4)
							worknear.GetComponent<AudioSource>().PlayOneShot(worknear.GetComponent<Aborigen>().mclick4);
							}
						}

						worknear.GetComponent<Aborigen>().chosen = false;
						} }
					}
					}
				}
			}
		}
	}



	/// <summary>
	/// Leaving the object clears the plant 1 hover flag, the cursor flag and DNS.hover, so no hint
	/// stays after the mouse moves away.
	/// </summary>
	void OnMouseExit ()
	{
		
		if(plant == 1)cols = 0;

		b = false;
		DNS.hover = false;
	}

	


	/// <summary>
	/// Trigger overlaps remove an empty object that lands on a building, a randomiser or, for
	/// stones, other placed objects. A meteor below y = 1 removes the object whether or not it is
	/// empty, first releasing its worker's job flags when one is bound.
	/// </summary>
	void OnTriggerEnter2D(Collider2D myCollision)
	{
		// Occupied objects survive these overlaps; only the meteor check below applies to them.
		if (empty) 
		{
			if (plant == 1) 
			{
				if (myCollision.GetComponent<BuildingScript> () != null) 
				{
					// A grown tree absorbed by a building adds 8 to DNS.faith before it is
					// destroyed; a tree being felled is left alone.
					if (tag == "tree" && !harvesting) DNS.faith += 8;
					if (!harvesting) {
						if (transform.parent != null)
							Destroy (transform.parent.gameObject);
						Destroy (gameObject);
					}
				}


				// Overlap with a randomiser-tagged collider removes the object and its parent when
				// not being felled.
				if(myCollision.tag == "randomiser" && !harvesting)
				 {
				 	if(transform.parent != null)
						Destroy (transform.parent.gameObject);
					Destroy (gameObject);
				}
			}

			// Plant 3 follows the same building and randomiser rules without the faith bonus.
			if (plant == 3) {
				if (myCollision.GetComponent<BuildingScript> () != null) {
					if (!harvesting) {
						if (transform.parent != null)
							Destroy (transform.parent.gameObject);
						Destroy (gameObject);
					}
				}


				if (myCollision.tag == "randomiser")
					if (!harvesting) {
						if (transform.parent != null)
							Destroy (transform.parent.gameObject);
						Destroy (gameObject);
					}

			}
			

			// An empty stone is removed when it overlaps a tree, mine exit, building, plant, farm
			// or flower; its parent is kept.
			if (gameObject.tag == "stone") {
				if (myCollision.tag == "tree" || 
					myCollision.tag == "mineexit" || 
					myCollision.tag == "building" || 
					myCollision.tag == "plant" || 
					myCollision.tag == "farm" ||
					myCollision.tag == "flower") 
				{

				Destroy (gameObject);
				}
				
				

			}
		}

		// Meteors only count once their y is below 1.0.
		if(myCollision.tag == "meteor")
		{
			if(myCollision.transform.position.y < 1.0f)
			{
				// The bound worker has its work, stone, planting and bush flags cleared so it does
				// not keep heading for an object that is gone.
				if((!empty || pressed) && worknear != null)
				{
					worknear.GetComponent<Aborigen>().fightoff = false;
					worknear.GetComponent<Aborigen>().workbool = false;
					worknear.GetComponent<Aborigen>().stonebool = false;
					worknear.GetComponent<Aborigen>().workprocess = false;
					worknear.GetComponent<Aborigen>().autowork = false;

					worknear.GetComponent<Aborigen>().deplantbool = false;
					worknear.GetComponent<Aborigen>().plantprocess = false;
					worknear.GetComponent<Aborigen>().bushbool = false;
				}
				// The object is removed even when no worker is bound.
				Destroy(gameObject) ;
				
			} else if(myCollision.transform.position.y < 1.0f)
			{
				Destroy(gameObject);
			}
		}
	}


	/// <summary>
	/// Draws per-object GUI each frame: a faded tint, the tutorial arrow, the meteorit pick-iron
	/// button with its tooltip, auto-work buttons for bound workers, and the pick or cross cursor.
	/// Button clicks write work and autowork onto the worker's Aborigen directly.
	/// </summary>
	void OnGUI()
	{
		// Depth 3 sets this object's GUI draw order against other OnGUI scripts.
		GUI.depth = 3;
		// The world position is projected each frame so buttons follow the object as the camera
		// moves.
		screenPos = Camera.main.WorldToScreenPoint(transform.position); 

		GUI.skin = main;
		if(plant == 2)
		{
			// Crops tint from white to grey by DNS.Blend at full opacity. Other objects, except
			// stones and flowers before stage 27, also fade with mouse distance d: alpha lerps
			// from (1 - d/350) × 2 to (1 - d/250) × 2. Example: d = 175 px gives 1.0 and 0.6, so
			// DNS.Blend 0.5 gives 0.8.
			GUI.color = Color.Lerp(new Color(1,1,1,1),new Color(0.6f,0.6f,0.6f,1),DNS.Blend);
		} else
			if(DNS.stargui > 26 || (gameObject.tag != "stone" && tag != "flower"))
			GUI.color = Color.Lerp(new Color(1,1,1,(1-Vector2.Distance(screenPos,Input.mousePosition)/350)*2),new Color(0.6f,0.6f,0.6f,(1-Vector2.Distance(screenPos,Input.mousePosition)/250)*2),DNS.Blend);		else
			GUI.color = Color.Lerp(new Color(1,1,1,1),new Color(0.6f,0.6f,0.6f,1),DNS.Blend);
		// During tutorial stage 10 an arrow is drawn above flowers to point at them.
		if(tag == "flower")
			if(DNS.stargui == 10)
					GUI.DrawTexture(new Rect(screenPos.x+5,Screen.height - screenPos.y - 120,100,100),arrow);
		// The buttons and cursor below are drawn only while the object is visible, DNS.open is
		// set, and either the mouse is within 250 px, the object is a crop, or it is a flower
		// before stage 27.
		if(sprite_state)
		if(DNS.open){
		// The 250 px test uses screen pixels, so the reach stays the same on screen whatever the
		// camera zoom.
		if(Vector2.Distance(screenPos,Input.mousePosition)<250|| plant == 2 || (tag == "flower" && DNS.stargui < 27))
		{
		// An empty meteorit offers a pick-iron button. Clicking it gives a free near work 5 and
		// binds it through stone; a busy near is first swapped for the last free villager in
		// people.
		if(gameObject.tag == "meteorit") if(empty)
		{
			
						GUI.skin = main;
			// The first branch binds near without any click voice, while the swap branch below
			// plays one.
			if(near != null)
			if(DNS.tribute == false)
			{if(near.GetComponent<Aborigen>().deplantbool == false &&
						near.GetComponent<Aborigen>().post == false &&
						near.GetComponent<Aborigen>().plantprocess == false &&
							near.GetComponent<Aborigen>().drinking == false &&
							near.GetComponent<Aborigen>().carrying == false &&
							near.GetComponent<Aborigen>().bushbool == false &&
							near.GetComponent<Aborigen>().swim == false &&
								near.GetComponent<Aborigen>().tropic == false &&
								near.GetComponent<Aborigen>().sleepbool == false &&
								near.GetComponent<Aborigen>().bushbool == false &&
								near.GetComponent<Aborigen>().mining == false &&
								near.GetComponent<Aborigen>().hunting == false &&
								near.GetComponent<Aborigen>().sex == false &&
									near.GetComponent<Aborigen>().workprocess == false &&
									near.GetComponent<Aborigen>().workbool == false &&
									near.GetComponent<Aborigen>().stonebool == false &&
									near.GetComponent<Aborigen>().fight == false &&
										near.GetComponent<Aborigen>().reproprocess == false &&
										near.GetComponent<Aborigen>().upmine == false &&
										near.GetComponent<Aborigen>().down == false &&
										near.GetComponent<Aborigen>().carrying == false)
				{if(GUI.Button(new Rect(screenPos.x-10,Screen.height - screenPos.y - 100,50,50),""))
							{
										// Work 5 with stone set to obj is the meteorit job, which
										// the release on meteor impact also clears.
										near.GetComponent<Aborigen>().work = 5;
										near.GetComponent<Aborigen>().stone = obj;
										near.GetComponent<Aborigen>().workbool = true;

						empty = false;
						GetComponent<SpriteRenderer>().material = chosenmat;
							}} else if(GUI.Button(new Rect(screenPos.x-10,Screen.height - screenPos.y - 100,50,50),""))
							{
							

							// The scan keeps the last free villager, so with several free
							// villagers the later list entries win.
							foreach(GameObject goer in people)
						{
							Aborigen go = goer.GetComponent<Aborigen>();
							if(near != null)
							if(go.hunting == false && go.post == false && go.plantprocess == false && go.death == false && go.carrying == false && go.swim == false && go.tropic == false && go.drinking == false && go.bushbool == false && go.mining == false && go.deplantbool == false && go.plantsbool == false && go.upmine == false && go.down == false && go.sex == false && go.workprocess == false && go.workbool == false && go.stonebool == false && go.fight == false)
							{near = goer;}
						}
						// After the swap, near must still pass the full state check before it is
						// bound.
						if(near.GetComponent<Aborigen>().deplantbool == false)
						if(near.GetComponent<Aborigen>().post == false)
						if(near.GetComponent<Aborigen>().plantprocess == false)
						if(near.GetComponent<Aborigen>().death == false)
						if(near.GetComponent<Aborigen>().carrying == false)
						if(near.GetComponent<Aborigen>().swim == false)
						if(near.GetComponent<Aborigen>().tropic == false)
						if(near.GetComponent<Aborigen>().drinking == false)
								if(near.GetComponent<Aborigen>().bushbool == false)
								if(near.GetComponent<Aborigen>().sleepbool == false)
								if(near.GetComponent<Aborigen>().mining == false)
								if(near.GetComponent<Aborigen>().hunting == false)
								if(near.GetComponent<Aborigen>().sex == false)
									if(near.GetComponent<Aborigen>().workprocess == false)
									if(near.GetComponent<Aborigen>().workbool == false )
									if(near.GetComponent<Aborigen>().stonebool == false)
									if(near.GetComponent<Aborigen>().fight == false)
										if(near.GetComponent<Aborigen>().reproprocess == false)
										if(near.GetComponent<Aborigen>().upmine == false)
										if(near.GetComponent<Aborigen>().down == false)
					{
										near.GetComponent<Aborigen>().work = 5;
										near.GetComponent<Aborigen>().stone = obj;
										near.GetComponent<Aborigen>().workbool = true;

										if(near.GetComponent<Aborigen>().gender == 0)
							{
								int a = Random.Range(1,4);

								if (Locale.Language == "Russian")
								{
								if(a == 1)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick1);
								if(a == 2)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick2);
								if(a == 3)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick3);
								if(a == 4)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick4);
								}else
								{
								if(a == 1)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick1);
								if(a == 2)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick2);
								if(a == 3)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick3);
								if(a == 4)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick4);
								}
							}
							if(near.GetComponent<Aborigen>().gender == 1)
							{
								int a = Random.Range(1,4);

								if (Locale.Language == "Russian")
								{
								if(a == 1)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick1);
								if(a == 2)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick2);
								if(a == 3)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick3);
								if(a == 4)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick4);
								} else
								{
								if(a == 1)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick1);
								if(a == 2)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick2);
								if(a == 3)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick3);
								if(a == 4)
								near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick4);
								}
							}
										
						empty = false;
						GetComponent<SpriteRenderer>().material = chosenmat;
					}
								

							}
			
			// Event.current.mousePosition uses GUI coordinates with the top-left origin, the same
			// flipped space as the button rect, so the tooltip shows exactly while the cursor is
			// over the button.
			if(new Rect(screenPos.x-10,Screen.height - screenPos.y - 100,50,50).Contains(Event.current.mousePosition))	{
			
			main.label.normal.textColor = Color.white;
			GUI.Box(
				new Rect(Event.current.mousePosition.x -Perc(20),Event.current.mousePosition.y - Perc(12),Perc(20),Perc(12))
				,"");
			
			// The tooltip box and label are sized with Perc, so they scale with the shorter screen
			// side and PercentScale.
			GUI.Label(new Rect(Event.current.mousePosition.x- Perc(18),Event.current.mousePosition.y- Perc(9.5f),Perc(15),Perc(19)),L.G("Pick iron"));
			}
			}
		}


			
			
		// A grown plant 1 object with a bound worker that is working but not on autowork gets a 40
		// px button 175 px above it.
		if(plant == 1)
		if (sapling == 0)
		{
				GUI.skin = main;
			if(worknear != null)
			if(empty == false )
			if(worknear.GetComponent<Aborigen>().workbool)
		if(worknear.GetComponent<Aborigen>().autowork == false)

			{
				
				// The button has no text; main's button style supplies the look.
				if(GUI.Button(new Rect(screenPos.x-25,Screen.height - screenPos.y - 175,40,40),""))
				{
					if (DNS.tutor ==1 && DNS.stargui == 8)
					{
						
						DNS.stargui += 1;
					}
					
					// Work 1 with autowork keeps the worker felling without more clicks.
					worknear.GetComponent<Aborigen>().work = 1;
					worknear.GetComponent<Aborigen>().autowork = true;
				}
				// During tutorial stage 8 the pick texture is drawn over the button as a hint.
				if (DNS.tutor ==1 && DNS.stargui == 8)
				{
					GUI.DrawTexture(new Rect(screenPos.x-25,Screen.height - screenPos.y - 175,40,40),pick);
				}
		}

		}
		// Bushes show the auto button only past stage 26 or at tutorial stage 12, and only while
		// the worker's bushbool is set.
		if(plant == 3)
		{
			if(DNS.stargui > 26 || DNS.stargui == 12){
				GUI.skin = autoskin;
			if(worknear != null)
			if(empty == false )
			if(worknear.GetComponent<Aborigen>().bushbool)
		if(worknear.GetComponent<Aborigen>().autowork == false)
			{
				// Clicking turns on autowork without changing the worker's work value.
				if(GUI.Button(new Rect(screenPos.x-25,Screen.height - screenPos.y - 100,50,50),""))
				{
					worknear.GetComponent<Aborigen>().autowork = true;
					
					// The tutorial stage advances on this click while it is below 26.
					if(DNS.stargui < 26)
					DNS.stargui += 1;

			}
			// At stage 12 an arrow points at the bush's button.
			if(DNS.stargui == 12)
			{
					GUI.DrawTexture(new Rect(screenPos.x,Screen.height - screenPos.y - 175,100,100),arrow);
				}
			}

		}
		}
		// Plant 4 objects show the button only for a worker that has both bushbool and mining set.
		if(plant == 4)
		{
				GUI.skin = autoskin;
			if(worknear != null)
			if(empty == false )
			if(worknear.GetComponent<Aborigen>().bushbool)
		if(worknear.GetComponent<Aborigen>().mining)
		if(worknear.GetComponent<Aborigen>().autowork == false)
				if(GUI.Button(new Rect(screenPos.x-25,Screen.height - screenPos.y - 100,50,50),""))
				{
				worknear.GetComponent<Aborigen>().autowork = true;
			}
		}
		// Stones show a 40 px button that switches the worker to work 2 with autowork.
		if(gameObject.tag == "stone")
		{
				GUI.skin = main;
			if(worknear != null)
			if(empty == false )
			if(worknear.GetComponent<Aborigen>().workbool)
		if(worknear.GetComponent<Aborigen>().autowork == false)
				if(GUI.Button(new Rect(screenPos.x-25,Screen.height - screenPos.y - 100,40,40),""))
				{
					worknear.GetComponent<Aborigen>().work = 2;
					worknear.GetComponent<Aborigen>().autowork = true;
			}
		}
		// Tropicstones use the same button and the same work 2 setting as stones.
		if(gameObject.tag == "tropicstone")
		{
				GUI.skin = main;
			if(worknear != null)
			if(empty == false )
			if(worknear.GetComponent<Aborigen>().workbool)
		if(worknear.GetComponent<Aborigen>().autowork == false)
				if(GUI.Button(new Rect(screenPos.x-25,Screen.height - screenPos.y - 100,40,40),""))
				{
					worknear.GetComponent<Aborigen>().work = 2;
					worknear.GetComponent<Aborigen>().autowork = true;
			}
		}
			// An occupied meteorit offers a button that sets work 5 with autowork; this path reads
			// worknear without a null check.
			if(gameObject.tag == "meteorit")
		{
			GUI.skin = autoskin;
			if(empty == false )
			if(worknear.GetComponent<Aborigen>().workbool)
		if(worknear.GetComponent<Aborigen>().autowork == false)
				if(GUI.Button(new Rect(screenPos.x-25,Screen.height - screenPos.y - 100,50,50),""))
				{
					worknear.GetComponent<Aborigen>().work = 5;
					worknear.GetComponent<Aborigen>().autowork = true;
			}
		}

		// The cursor texture is drawn at the mouse, Perc(10) wide, while b is set and no healing
		// is in progress, with the tint reset to opaque white first.
		if(b)
		if(!DNS.healing)
		{
			GUI.color = new Color(1,1,1);
			// An empty object shows pick and an occupied one shows cross.
			if(empty)
			{
				GUI.DrawTexture(new Rect(Event.current.mousePosition.x,Event.current.mousePosition.y,Perc(10),Perc(10)),pick);
			} else 
			GUI.DrawTexture(new Rect(Event.current.mousePosition.x,Event.current.mousePosition.y,Perc(10),Perc(10)),cross);


		}
		
		}
		}

	}

}
