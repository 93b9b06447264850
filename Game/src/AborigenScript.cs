/*
 * Runs one hostile creature as a per-frame state machine. Update first ticks its timers and visual
 * states, then rebuilds the enemies list by rules chosen by specialization (1 to 4). It narrows
 * that list to a single target in near, walks on x between two patrol markers while no target is
 * in reach, then closes in and strikes on a cooldown. When hp reaches zero it plays a death clip
 * and destroys itself. Start must run before Update, because it creates the first and second
 * markers that the patrol code reads. Mouse hover and right click hand this creature to the chosen
 * hero or soldiers as their target, and OnGUI draws frozen and bleeding icons.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Update selects all behaviour from specialization; Damage is the IDamagable entry point that hits
/// on this creature go through.
/// </summary>
public class AborigenScript : MonoBehaviour, IDamagable {
    /// <summary>
    /// Screen-space anchor that OnGUI offsets the status icons from; this class only reads it.
    /// </summary>
    public Vector3 screenPos;
	/// <summary>
	/// Chooses the target rules and movement branch. Values 1, 2 and 4 patrol and then fight within
	/// 35 units; value 3 chases its target directly and picks clips by type. Any other value
	/// gathers no targets.
	/// </summary>
	public int specialization;
	/// <summary>
	/// Clip set index for specialization 3 and for exit: 0 Hound, 1 Crab, 2 and 3 the two Naga
	/// variants; other values play nothing.
	/// </summary>
	public int type;
	/// <summary>
	/// Read only by specialization 3 attacks. Specializations 1, 2 and 4 use fixed amounts per
	/// target kind instead (15, 12, 10, 6 or 5).
	/// </summary>
	public int damage;
	/// <summary>
	/// Cleared and refilled every frame by each of specializations 1 to 4, so it reflects only this
	/// frame's scene search.
	/// </summary>
	public List<GameObject> enemies;
	/// <summary>
	/// Candidate list from which specialization 4 picks fightnear, preferring the nearest eligible
	/// man or woman.
	/// </summary>
	public List<GameObject> fightenemies;
	/// <summary>
	/// Holds one waypoint, the position of first or second; the patrol moves toward its x only.
	/// </summary>
	public List<Vector2> path;
	/// <summary>
	/// While set, Update plays the exit clip until exittimer runs out, then places the creature on
	/// y -1.71.
	/// </summary>
	public bool exit;
	/// <summary>
	/// Start replaces speed with a random 0.6 to 0.9 except for specialization 3, which keeps its
	/// set value; maxdeath records death's starting value.
	/// </summary>
	public float speed, maxdeath;
	/// <summary>
	/// near is the current attack target. first and second are the patrol end markers made in
	/// Start. meteor is the home portal for specialization 3 and the meteorite that anchors targets
	/// for specialization 4.
	/// </summary>
	public GameObject near, hero1, fightnear, meteor, blood, first, second;
	public Animator anim;
	public GUISkin main;
	public GUISkin fightskin;
	/// <summary>
	/// starting marks that the first random target has been taken and is never cleared again.
	/// animate means walking, and fight means attacking. shown is set while the cursor hovers and
	/// drives the highlight material.
	/// </summary>
	public bool starting, animate, fight, mining, shown, frozen, bloodb;
	public AudioClip attackclip;
	public GameObject controller;
	public Texture2D sword, frozent, bloodt;
	public Sprite def;
	/// <summary>
	/// Timers count in frame-like units: most drop by 60 per second, exittimer by 31, death by 30.
	/// attackspeed must be zero or below for a strike; a strike sets it to 150, and only
	/// AttackspeedSwitcher sets it back to zero in this class. death also gates approach: it stays
	/// at its start value until hp reaches zero.
	/// </summary>
	public float hp=70, exittimer=200, frozenf=150, bloodf=200, death=50, attackspeed, waiting=150;
	/// <summary>
	/// Number of bleed ticks left. Five ticks of 5 hp take 25 hp, one tick every 200 units (about
	/// 3.3 s).
	/// </summary>
	public int bloodi=5;
	public GameObject obj;
	public DayNightScript DNS;
	/// <summary>
	/// True when the creature is both revealed and within 15 units of the camera on x; it toggles
	/// the renderer and blending.
	/// </summary>
	private bool sprite_state;
	public SpriteRenderer SR;
	public AudioSource thissource;
	public BoxCollider2D BC;
	/// <summary>
	/// damaged and damagetimer run the hit flash that Damage starts.
	/// </summary>
	private bool damaged;
	private float damagetimer;
	public Material damagedmat, defmat, shownmat;

	/// <summary>
	/// Shared by every instance; each Update that has a controller and an audio source copies
	/// ControlScript.percent into it. Until that happens it is 0, so Perc returns 0.
	/// </summary>
	public static float PercentScale;
	
	/// <summary>
	/// Concatenates the per-tag results in the order given; a tag repeated in the array repeats its
	/// objects. Unity throws for a tag that is not defined.
	/// </summary>
	public static GameObject[] FindGameObjectsByTags(string[] tags) {
		List<GameObject> retVal = new List<GameObject>();
		foreach(string tag in tags) {
			retVal.AddRange(GameObject.FindGameObjectsWithTag(tag));
		}
		return retVal.ToArray();
	}
	
	/// <summary>
	/// Takes rate percent of the shorter screen side, scaled by PercentScale percent. Example: on a
	/// 1920x1080 screen, rate 3.3 with PercentScale 100 gives 10.8 * 3.3 * 1 = 35.64.
	/// </summary>
	public static float Perc(float rate) {
		
		var temp = Screen.height > Screen.width ? Screen.width : Screen.height;
		var one = temp / 100.0f;
		
		return one * rate * (PercentScale / 100.0f);
	}
	
	/// <summary>
	/// Caches components, fixes the two patrol markers 4.5 to 5 units left and right of the spawn
	/// x, and starts toward one of them. It also sizes the GUI skin fonts from Perc.
	/// </summary>
	void Start () {
		anim = GetComponent<Animator>();
		thissource = GetComponent<AudioSource>();
		// Specialization 3 keeps its assigned speed; every other value gets a random walking
		// speed.
		if(specialization != 3)
			speed = Random.Range(0.6f, 0.9f);
		maxdeath = death;
		// The markers are separate scene objects set once here. They do not follow the creature,
		// so the patrol stays around its spawn point.
		first = new GameObject();
		first.name = "First"+name;
		second = new GameObject();
		second.name = "Second"+name;
		first.transform.position = new Vector2(transform.position.x + Random.Range(4.5f, 5f), transform.position.y);
		second.transform.position = new Vector2(transform.position.x - Random.Range(4.5f, 5f), transform.position.y);
		// Any waypoints assigned beforehand are discarded, so path holds exactly one entry.
		path.Clear();
		// Integer Random.Range excludes its maximum and returns 1 or 2, so each side is picked
		// half the time.
		if(Random.Range(1, 3) == 2)
			path.Add(second.transform.position);
		else
			path.Add(first.transform.position);
		SR = GetComponent<SpriteRenderer>();
		
		// The skins are shared assets, so these font sizes apply wherever the same skin is used.
		// Example: a 1080-pixel short side at PercentScale 100 gives 35.
		if(main != null)
		{
			main.label.fontSize = Mathf.FloorToInt(Perc(3.3f));
			main.button.fontSize = Mathf.FloorToInt(Perc(3.3f));
		}
		if(fightskin != null)
		{
			fightskin.label.fontSize = Mathf.FloorToInt(Perc(3.3f));
			fightskin.button.fontSize = Mathf.FloorToInt(Perc(3.3f));
		}
		
		
		BC = transform.GetComponent<BoxCollider2D>();
		// This can be null if the main camera has no DayNightScript; Update retries each frame.
		DNS = Camera.main.GetComponent<DayNightScript>();
		obj = gameObject;
		
	}
	
	/// <summary>
	/// The order of stages matters. Timers and visuals come first, then target gathering per
	/// specialization, target refinement, patrol or approach, dying, and finally attacking. Each
	/// stage reads flags such as near, fight and animate that an earlier stage may have changed in
	/// the same frame.
	/// </summary>
	void Update () {
		
		// Lazy lookups, so a creature spawned before the camera script or the Control object still
		// finds them later.
		if (DNS == null) DNS = Camera.main.GetComponent<DayNightScript>();
		if (controller == null) controller = GameObject.FindGameObjectWithTag("Control");
		
		if (damaged)
		{
			// damagetimer starts at 10 and drops by 20 per second, so the flash lasts 0.5 s.
			// Example: at 7, 7 % 10 = 7 > 5 and the hit material shows; at 3 the default material
			// returns.
			damagetimer -= Time.deltaTime * 20;
			
			if (damagetimer % 10 > 5) SR.material = damagedmat;
			else SR.material = defmat;
			
			if (damagetimer <= 0) {
				damagetimer = 10;
				damaged = false;
				SR.material = defmat;
			}
		}
		
		// Outside a flash, the hover material shows only while at least one soldier is chosen in
		// DNS.
		if (!damaged)
		{
			if (shown && DNS.soldierschosen.Count > 0) SR.material = shownmat;
			else SR.material = defmat;
		}
		
		// Volume follows the sound setting at 70 percent and is forced to 0 while DNS reports down
		// or dungeon.
		if (controller != null && thissource != null)
		{
			PercentScale = controller.GetComponent<ControlScript>().percent;
			if(thissource.volume != controller.GetComponent<ControlScript>().sound && !DNS.down && !DNS.dungeon)	
				thissource.volume = controller.GetComponent<ControlScript>().sound*0.7f;
			if((DNS.down || DNS.dungeon))
				thissource.volume = 0;
		}
		
		if(exit) {
			// The exit clip is replayed every frame until exittimer runs out. At 31 units per
			// second the default 200 lasts about 6.5 s.
			if(exittimer > 0) {
				if(type == 0)
					anim.Play("HoundExit");
				if(type == 1)
					anim.Play("CrabExit");
				if(type == 2)
					anim.Play("NagaExit");
				if(type == 3)
					anim.Play("NagaExit2");
			}
			exittimer -= Time.deltaTime * 31;
			if(exittimer <= 0)
			{
				exit = false;
				// After the exit finishes, the creature is put on ground line y -1.71 and z 3,
				// shifted right by 2 for type 0 and by 1.75 for the other types.
				if(transform.position.y != -1.71f)
				{
					if(type != 0)
						transform.position = new Vector3(transform.position.x+1.75f, -1.71f,3);
					else
						transform.position = new Vector3(transform.position.x+2f, -1.71f,3);
				
				}
			}
		}
		// frozen changes nothing in movement here; it only selects the frozen icon in OnGUI. The
		// first freeze lasts 150 / 60 = 2.5 s, and later ones about 3.3 s, because frozenf is
		// reset to 200.
		if(frozen) {
			frozenf -= Time.deltaTime * 60;
			if(frozenf <= 0)
			{
				frozen = false;
				frozenf = 200;
			}
		}
		// Bleeding takes 5 hp every 200 units (about 3.3 s), leaves a blood object, and ends after
		// bloodi ticks. bloodi is then refilled to 5 for the next bleed.
		if(bloodb) {
			bloodf -= Time.deltaTime * 60;
			if(bloodf <= 0)
			{
				hp -= 5;
				// Blood spawns at this creature's own x.
				Instantiate(blood, new Vector2(transform.position.x, -2.052f), transform.rotation);
				bloodi--;
				bloodf = 200;
			}
			if(bloodi <= 0) {
				bloodb = false;
				bloodi = 5;
			}
		}
		
		// The distance is measured to a point on the creature's own y, so it is just the x gap to
		// the camera.
		sprite_state = Haze.isVisible(transform.position) && Vector2.Distance(transform.position, new Vector2(Camera.main.transform.position.x, transform.position.y)) < 15.0f;
		
		if(GetComponent<BlendScript>() != null) GetComponent<BlendScript>().enabled = sprite_state;
		if(SR != null && SR.enabled != sprite_state) SR.enabled = sprite_state;
		
		// The collider turns off once hp is at or below zero, so a dying creature no longer
		// receives mouse events.
		if(BC != null)
		{
			if(hp > 0)
			{
				if(!BC.enabled) BC.enabled = true;
			}
			else
			{
				if(BC.enabled) BC.enabled = false;
			}
		}
		
		if(hero1 == null) {
			hero1 = GameObject.FindGameObjectWithTag("hero");
		}
		// Specialization 1 always targets orcs left of x -913. It adds tropic men, women, living
		// soldiers and non-mining heroes only while DNS.tribestrust is exactly -2.
		if(specialization == 1) {
			enemies.Clear();
			if(DNS.tribestrust == -2) {
				GameObject[] aboriginenam = GameObject.FindGameObjectsWithTag("man");
				foreach(GameObject man in aboriginenam) {
					if(man != null && aboriginenam != null && man.GetComponent<Aborigen>().tropic)
						enemies.Add(man);
				}
				GameObject[] aboriginenaf = GameObject.FindGameObjectsWithTag("woman");
				foreach(GameObject woman in aboriginenaf) {
					if(woman.GetComponent<Aborigen>().tropic)
						enemies.Add(woman);
				}
				GameObject[] soldiertrop = GameObject.FindGameObjectsWithTag("soldier");
				foreach(GameObject sold in soldiertrop) {
					if(sold.GetComponent<SoldierScript>().tropic && sold.GetComponent<SoldierScript>().hp > 0)
						enemies.Add(sold);
				}
			}
			GameObject[] orcs = GameObject.FindGameObjectsWithTag("enemy");
			foreach(GameObject orc in orcs) {
				if(orc.GetComponent<OrcScript>() != null)
					if(orc.transform.position.x < -913) {
					enemies.Add(orc);
				}
			}
			if(DNS.tribestrust == -2) {
				GameObject[] plaers = GameObject.FindGameObjectsWithTag("hero");
				foreach(GameObject plaer in plaers) {
					if(!plaer.GetComponent<HeroScript>().mining && plaer.GetComponent<HeroScript>().tropic)
						enemies.Add(plaer);
				}
			}
			// The first target is picked at random only once per lifetime; the nearest-target pass
			// further down refines it every frame.
			if(enemies.Count != 0 && enemies != null && !starting) {
				near = enemies[Random.Range(0, enemies.Count-1)];
				starting = true;
			}
		}
		// Specialization 2 takes any man, woman, soldier or hero with x in the range (-670, -530].
		// Example: x -600 and x -530 are accepted, x -670 is not. Desert creatures are added
		// wherever they stand.
		if(specialization == 2) {
			enemies.Clear();
			GameObject[] aboriginenam = GameObject.FindGameObjectsWithTag("man");
				foreach(GameObject man in aboriginenam) {
					if(man.transform.position.x <= -530)
					{
						if(man.transform.position.x > -670)
						{
							enemies.Add(man);
						}
					}
				}
				GameObject[] aboriginenaf = GameObject.FindGameObjectsWithTag("woman");
				foreach(GameObject woman in aboriginenaf) {
					if(woman.transform.position.x <= -530)
					{
						if(woman.transform.position.x > -670)
						{
							enemies.Add(woman);
						}
					}
				}
				GameObject[] soldiertrop = GameObject.FindGameObjectsWithTag("soldier");
				foreach(GameObject sold in soldiertrop) {
					if(sold.transform.position.x <= -530)
					{
						if(sold.transform.position.x > -670)
						{
							enemies.Add(sold);
						}
					}
				}
				GameObject[] plaers = GameObject.FindGameObjectsWithTag("hero");
				foreach(GameObject plaer in plaers) {
					if(plaer.transform.position.x <= -530)
					{
						if(plaer.transform.position.x > -670)
						{
							enemies.Add(plaer);
						}
					}
				}
				GameObject[] buildenemies = FindGameObjectsByTags(new[] { "desert", "undeaddesert", "treant", "treant", "desertshoot", "desertswamp" });
				foreach(GameObject build in buildenemies) {
					enemies.Add(build);
				}
			if(enemies.Count != 0 && enemies != null && !starting) {
				near = enemies[Random.Range(0, enemies.Count-1)];
				starting = true;
			}
		}
		// Specialization 3 switches on its own x. Left of -400 it hunts tropic units with
		// tropiccount 1, living desert creatures and desert buildings with ids 40, 41 or 50.
		// Otherwise it attacks the settlement.
		if(specialization == 3) {
			enemies.Clear();
			fightenemies.Clear();
			if(transform.position.x < -400) {
				GameObject[] troopsenemies = GameObject.FindGameObjectsWithTag("soldier");
				foreach(GameObject warrior in troopsenemies) {
					if(warrior.GetComponent<SoldierScript>().tropic && warrior.GetComponent<SoldierScript>().tropiccount == 1 && warrior.GetComponent<SoldierScript>().hp > 0)
						enemies.Add(warrior);
				}
				GameObject[] plaers = GameObject.FindGameObjectsWithTag("hero");
				foreach(GameObject plaer in plaers) {
					if(plaer.GetComponent<HeroScript>().tropic && plaer.GetComponent<HeroScript>().tropiccount == 1 && plaer.GetComponent<HeroScript>().hp > 0)
						enemies.Add(plaer);
				}
				GameObject[] buildenemies = FindGameObjectsByTags(new[] { "desert", "undeaddesert", "treant", "desertshoot", "desertswamp" });
				foreach(GameObject build in buildenemies) {
					if(build.GetComponent<DesertScript>().hp > 0)
						enemies.Add(build);
				}
				GameObject[] desertbuildings = FindGameObjectsByTags(new[] { "deserttower", "desertratusha", "deserthome" });
				foreach(GameObject bar in desertbuildings) {
					if(bar.GetComponent<BuildingScript>() != null)
						if(bar.GetComponent<BuildingScript>().building == 40 || bar.GetComponent<BuildingScript>().building == 41 || bar.GetComponent<BuildingScript>().building == 50)
							enemies.Add(bar);
				}
				// With nothing to hunt, no target and no exit running, it walks toward the
				// desertportalback object. Within 0.25 units on x it jumps to x -256.816.
				if(enemies.Count == 0 && near == null && !exit) {
					// The first such frame only finds the portal; movement starts on the next
					// frame.
					if(meteor == null) {
						meteor = GameObject.FindGameObjectWithTag("desertportalback");
					} else {
						transform.position = Vector3.MoveTowards(transform.position, new Vector3(meteor.transform.position.x, transform.position.y, 3), speed * Time.deltaTime);
						if(transform.position.x - meteor.transform.position.x < 0)
							transform.eulerAngles = new Vector3(0, 0, 0);
						if(transform.position.x - meteor.transform.position.x > 0)
							transform.eulerAngles = new Vector3(0, 180, 0);
						if(Vector2.Distance(transform.position, new Vector2(meteor.transform.position.x, transform.position.y)) < 0.25f)
							transform.position = new Vector3(-256.816f, transform.position.y, transform.position.z);
					}
				}
			} else {
				// Settlement mode: fightenemies collects idle visible villagers, living soldiers,
				// catapults and elementals right of x -500. enemies collects desert creatures
				// within 25 units on x, buildings, and non-tropic heroes.
				GameObject[] aboriginenam = GameObject.FindGameObjectsWithTag("man");
				foreach(GameObject man in aboriginenam) {
					if(!man.GetComponent<Aborigen>().death && !man.GetComponent<Aborigen>().mining && !man.GetComponent<Aborigen>().swim && !man.GetComponent<Aborigen>().tropic && !man.GetComponent<Aborigen>().death && !man.GetComponent<Aborigen>().fight && !man.GetComponent<Aborigen>().dungeon && man.GetComponent<SpriteRenderer>().enabled) {
						// fightenemies is cleared at the start of each update for this
						// specialization.
						fightenemies.Add(man);
					}
				}
				GameObject[] soldiertrop = GameObject.FindGameObjectsWithTag("soldier");
				foreach(GameObject sold in soldiertrop) {
					if(!sold.GetComponent<SoldierScript>().death && !sold.GetComponent<SoldierScript>().tropic) {
						fightenemies.Add(sold);
					}
				}
				GameObject[] plaers2 = GameObject.FindGameObjectsWithTag("catapult");
				foreach(GameObject kat in plaers2) {
					if(kat.GetComponent<SoldierScript>().hp > 0) {
						fightenemies.Add(kat);
					}
				}
				GameObject[] aboriginenaf = GameObject.FindGameObjectsWithTag("woman");
				foreach(GameObject woman in aboriginenaf) {
					if(!woman.GetComponent<Aborigen>().death && !woman.GetComponent<Aborigen>().mining && !woman.GetComponent<Aborigen>().swim && !woman.GetComponent<Aborigen>().tropic && !woman.GetComponent<Aborigen>().death && !woman.GetComponent<Aborigen>().fight && !woman.GetComponent<Aborigen>().dungeon && woman.GetComponent<SpriteRenderer>().enabled) {
						fightenemies.Add(woman);
					}
				}	
				GameObject[] elemenemies = GameObject.FindGameObjectsWithTag("elemental");
				foreach(GameObject elem in elemenemies) {
					if(elem.GetComponent<OrcScript>() != null)
						if(elem.transform.position.x > -500) {
							fightenemies.Add(elem);
						}
				}
				GameObject[] buildenemies = FindGameObjectsByTags(new[] { "desert", "undeaddesert", "treant", "desertshoot", "desertswamp" });
				foreach(GameObject build in buildenemies) {
					if(Vector2.Distance(transform.position, new Vector2(build.transform.position.x, transform.position.y)) < 25) {
						enemies.Add(build);
					}
				}
				// Buildings with ids 72, -3, 12, 13 or 15 are skipped, as are buildings with hp at
				// or below zero.
				GameObject[] barak = FindGameObjectsByTags(new[] { "building", "fisherhouse", "bath", "chapel", "barracks", "well", "ratusha", "house", "pigfarm", "barracks", "tower", "wtower", "armory", "blacksmith", "priton", "tavern", "smeltery", "outpost", "farm", "dwarfshop", "dummy", "gates", "goblinshop", "hospital", "mill" });
				foreach(GameObject bar in barak) {
					if(bar.GetComponent<BuildingScript>() != null)
						if(bar.GetComponent<BuildingScript>().building != 72 && bar.GetComponent<BuildingScript>().building != -3 && bar.GetComponent<BuildingScript>().building != 12
						   && bar.GetComponent<BuildingScript>().building != 13 && bar.GetComponent<BuildingScript>().building != 15 && bar.GetComponent<BuildingScript>().hp > 0)
							enemies.Add(bar);
				}
				GameObject[] plaers = GameObject.FindGameObjectsWithTag("hero");
				foreach(GameObject plaer in plaers) {
					if(!plaer.GetComponent<HeroScript>().tropic) {
						enemies.Add(plaer);
					}
				}
			}
			if(enemies.Count != 0 && enemies != null && !starting) {
				near = enemies[Random.Range(0, enemies.Count-1)];
				starting = true;
			}
		}
		// Specialization 4 loses 2 hp per second while DNS.rain is set; the default 70 hp lasts 35
		// s. Its meteor is looked up again every frame.
		if(specialization == 4) {
			if(DNS.rain)
			   hp -= Time.deltaTime * 2;
			
			meteor = GameObject.FindGameObjectWithTag("meteorit");
			enemies.Clear();
			fightenemies.Clear();
			GameObject[] aboriginenam = GameObject.FindGameObjectsWithTag("man");
			if(meteor != null) {
				foreach(GameObject man in aboriginenam) {
					// Targets for specialization 4 must be within 20 units of the meteorite;
					// nothing is gathered while no meteorite exists.
					if(Vector2.Distance(man.transform.position, meteor.transform.position) < 20)
						enemies.Add(man);
				}
			GameObject[] aboriginenaf = GameObject.FindGameObjectsWithTag("woman");
			foreach(GameObject woman in aboriginenaf) {
				if(Vector2.Distance(woman.transform.position, meteor.transform.position) < 20)
					enemies.Add(woman);
			}
			GameObject[] soldiertrop = GameObject.FindGameObjectsWithTag("soldier");
			foreach(GameObject sold in soldiertrop) {
				if(Vector2.Distance(sold.transform.position, meteor.transform.position) < 20)
					enemies.Add(sold);
			}
			GameObject[] mercensolders = GameObject.FindGameObjectsWithTag("mercenary");
			foreach(GameObject merc in mercensolders) {
				if(Vector2.Distance(merc.transform.position, meteor.transform.position) < 20)
					enemies.Add(merc);
			}
			GameObject[] plaers = GameObject.FindGameObjectsWithTag("hero");
			foreach(GameObject plaer in plaers) {
				if(Vector2.Distance(plaer.transform.position, meteor.transform.position) < 20) {
					enemies.Add(plaer);
				}
			}
			GameObject[] orcs = FindGameObjectsByTags(new[] { "nordaxe", "nordbow", "enemy", "skeleton" });
			foreach(GameObject orc in orcs) {
				if(orc.GetComponent<OrcScript>() != null)
				   if(Vector2.Distance(orc.transform.position, meteor.transform.position) < 20) {
					enemies.Add(orc);
				}
			}
			GameObject[] anotheralientype = FindGameObjectsByTags(new[] { "desert", "undeaddesert", "treant", "desertshoot", "desertswamp" });
			foreach(GameObject oth in anotheralientype) {
				if(oth.GetComponent<DesertScript>() != null)
					if(Vector2.Distance(oth.transform.position, meteor.transform.position) < 20) {
					enemies.Add(oth);
				}
			}
			GameObject[] anotheralientypeat = GameObject.FindGameObjectsWithTag("desertangry");
			foreach(GameObject oth in anotheralientypeat) {
				if(oth.GetComponent<DesertScript>() != null)
					if(Vector2.Distance(oth.transform.position, meteor.transform.position) < 20) {
					enemies.Add(oth);
				}
			}
			}
			// The target gathering below runs even without a meteorite, so fightnear can still be
			// chosen.
			if(enemies.Count != 0 && enemies != null && !starting) {
				near = enemies[Random.Range(0, enemies.Count-1)];
				starting = true;
			}
			// Only men and women with fighting set, who are free of work, bush, down, sex, dungeon
			// and other busy states and are visible, qualify.
			GameObject[] aboriginenam2 = GameObject.FindGameObjectsWithTag("man");
			foreach(GameObject man in aboriginenam2) {
				if(!man.GetComponent<Aborigen>().mining && !man.GetComponent<Aborigen>().swim && !man.GetComponent<Aborigen>().tropic && !man.GetComponent<Aborigen>().death && !man.GetComponent<Aborigen>().fight && man.GetComponent<Aborigen>().fighting && !man.GetComponent<Aborigen>().dungeon && !man.GetComponent<Aborigen>().workbool
				   && !man.GetComponent<Aborigen>().bushbool && !man.GetComponent<Aborigen>().down && !man.GetComponent<Aborigen>().sex && man.GetComponent<SpriteRenderer>().enabled) {
					fightenemies.Add(man);
				}
			}
			GameObject[] aboriginenaf2 = GameObject.FindGameObjectsWithTag("woman");
			foreach(GameObject woman in aboriginenaf2) {
				if(!woman.GetComponent<Aborigen>().mining && !woman.GetComponent<Aborigen>().swim && !woman.GetComponent<Aborigen>().tropic && !woman.GetComponent<Aborigen>().death && !woman.GetComponent<Aborigen>().fight && woman.GetComponent<Aborigen>().fighting && !woman.GetComponent<Aborigen>().dungeon && !woman.GetComponent<Aborigen>().workbool && !woman.GetComponent<Aborigen>().bushbool
				   && !woman.GetComponent<Aborigen>().down && !woman.GetComponent<Aborigen>().sex && woman.GetComponent<SpriteRenderer>().enabled) {
					fightenemies.Add(woman);
				}
			}
			// This first pick uses the full list range; the loop below then moves to nearer
			// candidates.
			if(fightenemies.Count != 0 && fightnear == null) {
				fightnear = fightenemies[Random.Range(0, fightenemies.Count)];
			}
			// Example: with fightnear at 8 units and candidates at 5 and 12, fightnear ends at the
			// one at 5. A busy fightnear (mining, post, down, death or fight) is replaced by
			// whichever candidate is being checked.
			foreach(GameObject en in fightenemies) {
				if(fightnear != null) {
					if(Vector2.Distance(transform.position, en.transform.position) < Vector2.Distance(transform.position, fightnear.transform.position)) {
						fightnear = en;
					}
					if(fightnear.tag == "man" || fightnear.tag == "woman") {
						
						if(fightnear.GetComponent<Aborigen>().mining || fightnear.GetComponent<Aborigen>().post || fightnear.GetComponent<Aborigen>().down || fightnear.GetComponent<Aborigen>().death 
							|| fightnear.GetComponent<Aborigen>().fight) {
							fightnear = en;
						}
					}
				}
			}
		}
		// Plays the walk clip only when alive, walking and neither fighting nor exiting;
		// specialization 2 has no walk clip here.
		if(animate && !fight && !exit && hp > 0) {
			if(!anim.enabled)
				anim.enabled = true;
			if(specialization == 1) {
				anim.Play("AborigenWalk");
			}
			if(specialization == 3) {
				if(type == 0)
					anim.Play("HoundWalk");
				if(type == 1)
					anim.Play("CrabWalk");
				if(type == 2)
					anim.Play("NagaWalk1");
				if(type == 3)
					anim.Play("NagaWalk2");
				
			}
			if(specialization == 4) {
				anim.Play("ElemWalk");
			}
		}
		
		// Refills a lost target at random. The loop below then compares every enemy against it and
		// keeps the closest. Example: with enemies at 10, 4 and 7 units and near seeded at 10,
		// near ends at the one at 4.
		if(enemies.Count > 0 && enemies != null && near == null) near = enemies[Random.Range(0, enemies.Count-1)];
		
		if(enemies.Count > 0 && enemies != null) {
			if(!starting) {
				near = enemies[Random.Range(0, enemies.Count-1)];
				starting = true;
			}
			foreach(GameObject en in enemies) {
				if(near != null && Vector2.Distance(transform.position, en.transform.position) < Vector2.Distance(transform.position, near.transform.position)) {
					near = en;
				}
			}
		}
		// Combat ends only when both the target and the enemy list are empty.
		if(near == null && enemies.Count == 0 && fight) {
			fight = false;
		}
		// For specializations 1, 2 and 4, a target 35 units or more away does not stop the patrol.
		// The approach block further down takes over under 35.
		if(near != null && hp > 0) {
			if(specialization == 1 || specialization == 2 || specialization == 4) {
				if(!fight && Vector2.Distance(transform.position, near.transform.position) >= 35) {
					waiting -= Time.deltaTime*60;
					if(path != null && path.Count != 0) {
						// Specialization 4 uses the opposite yaw for the same direction of travel.
						if(specialization != 4)
						{
							if(transform.position.x - path[0].x < 0)
								transform.eulerAngles = new Vector3(0, 0, 0);
							if(transform.position.x - path[0].x > 0)
								transform.eulerAngles = new Vector3(0, 180, 0);
						}
						else
						{
							if(transform.position.x - path[0].x < 0)
								transform.eulerAngles = new Vector3(0, 180, 0);
							if(transform.position.x - path[0].x > 0)
								transform.eulerAngles = new Vector3(0, 0, 0);
						}
						transform.position = Vector2.MoveTowards(transform.position, new Vector2(path[0].x, transform.position.y), speed * Time.deltaTime);
						// Turning around needs both arrival within 0.005 of the marker and an
						// expired wait. The new wait of 150 to 300 units is about 2.5 to 5 s at 60
						// per second.
						if(Vector2.Distance(transform.position, first.transform.position) < 0.005f && waiting <= 0) {
							path.Clear();
							path.Add(second.transform.position);
							waiting = Random.Range(150f, 300f);
						}
						if(Vector2.Distance(transform.position, second.transform.position) < 0.005f && waiting <= 0) {
							path.Clear();
							path.Add(first.transform.position);
							waiting = Random.Range(150f, 300f);
						}
					}
					// At either marker on x the creature stands on the default sprite; anywhere
					// between them it counts as walking.
					if(hp > 0) {
						if(Vector2.Distance(transform.position, new Vector2(first.transform.position.x, transform.position.y)) < 0.005f) {
							SR.sprite = def;
							animate = false;
						}
						if(Vector2.Distance(transform.position, new Vector2(second.transform.position.x, transform.position.y)) < 0.005f) {
							SR.sprite = def;
							animate = false;
						}
						if(Vector2.Distance(transform.position, new Vector2(first.transform.position.x, transform.position.y)) >= 0.005f) {
							if(Vector2.Distance(transform.position, new Vector2(second.transform.position.x, transform.position.y)) >= 0.005f) {
								animate = true;
							}
						}
						if(!animate && !fight)
							SR.sprite = def;
					}
				}
			}
			// Specialization 3 faces its target and walks on x until within 0.6. It starts
			// fighting there only while death is at least 35, which holds until it has been dying
			// for 0.5 s from the default 50.
			if(specialization == 3 && !exit) {
				if(transform.position.x - near.transform.position.x < 0) {
					transform.eulerAngles = new Vector3(0, 0, 0);
				}
				if(transform.position.x - near.transform.position.x > 0) {
					transform.eulerAngles = new Vector3(0, 180, 0);
				}
				if(Vector2.Distance(transform.position, new Vector2(near.transform.position.x, transform.position.y)) > 0.6f) {
					fight = false;
					animate = true;
					transform.position = Vector3.MoveTowards(transform.position, new Vector3(near.transform.position.x, transform.position.y, 3), speed * Time.deltaTime);
				}
                if (death >= 35f) {
				    if(Vector2.Distance(transform.position, new Vector2(near.transform.position.x, transform.position.y)) <= 0.6f) {
					    animate = false;
					    fight = true;
				    }
                }
			}
		}
		// With no target, specializations 1, 2 and 4 patrol exactly as in the far-target case
		// above. Specialization 3 draws a random target from enemies instead.
		if(near == null && hp > 0) {
			if(specialization == 1 || specialization == 2 || specialization == 4) {
				waiting -= Time.deltaTime*60;
				if(path != null && path.Count != 0) {
					if(specialization != 4)
					{
						if(transform.position.x - path[0].x < 0)
							transform.eulerAngles = new Vector3(0, 0, 0);
						if(transform.position.x - path[0].x > 0)
							transform.eulerAngles = new Vector3(0, 180, 0);
					}
					else
					{
						if(transform.position.x - path[0].x < 0)
							transform.eulerAngles = new Vector3(0, 180, 0);
						if(transform.position.x - path[0].x > 0)
							transform.eulerAngles = new Vector3(0, 0, 0);
					}
					transform.position = Vector2.MoveTowards(transform.position, new Vector2(path[0].x, transform.position.y), speed * Time.deltaTime);
					if(Vector2.Distance(transform.position, first.transform.position) < 0.005f && waiting <= 0) {
						path.Clear();
						path.Add(second.transform.position);
						waiting = Random.Range(150f, 300f);
					}
					if(Vector2.Distance(transform.position, second.transform.position) < 0.005f && waiting <= 0) {
						path.Clear();
						path.Add(first.transform.position);
						waiting = Random.Range(150f, 300f);
					}
				} 
				if(Vector2.Distance(transform.position, new Vector2(first.transform.position.x, transform.position.y)) < 0.005f) {
					SR.sprite = def;
					animate = false;
				}
				if(Vector2.Distance(transform.position, new Vector2(second.transform.position.x, transform.position.y)) < 0.005f) {
					SR.sprite = def;
					animate = false;
				}
				if(Vector2.Distance(transform.position, new Vector2(first.transform.position.x, transform.position.y)) >= 0.005f) {
					if(Vector2.Distance(transform.position, new Vector2(second.transform.position.x, transform.position.y)) >= 0.005f) {
						animate = true;
					}
				}
				if(!animate && !fight)
					SR.sprite = def;
			}
			if(specialization == 3 && enemies.Count != 0 && enemies != null) {
				near = enemies[Random.Range(0, enemies.Count-1)];
			}
		}
		if(near != null) {
			if(specialization == 1 || specialization == 2 || specialization == 4) {
				// Under 35 units, specializations 1, 2 and 4 walk on x toward the target and fight
				// once within 0.5 (2D distance). The death >= 38 gate lets them approach while
				// alive at the default 50; it stops them 0.4 s into dying.
				if(Vector2.Distance(transform.position, near.transform.position) < 35) {
					anim.enabled = true;
					if(death >= 38) {
						if(specialization != 4)
						{
							if(transform.position.x - near.transform.position.x < 0) {
								transform.eulerAngles = new Vector3(0, 0, 0);
							}
							if(transform.position.x - near.transform.position.x > 0) {
								transform.eulerAngles = new Vector3(0, 180, 0);
							}
						} else {
							if(transform.position.x - near.transform.position.x < 0) {
								transform.eulerAngles = new Vector3(0, 180, 0);
							}
							if(transform.position.x - near.transform.position.x > 0) {
								transform.eulerAngles = new Vector3(0, 0, 0);
							}
						}
						if(Vector2.Distance(transform.position, near.transform.position) > 0.5f) {
							animate = true;
							transform.position = Vector2.MoveTowards(transform.position, new Vector2(near.transform.position.x, transform.position.y), speed * Time.deltaTime);
						}
						if(Vector2.Distance(transform.position, near.transform.position) <= 0.5f) {
							animate = false;
							fight = true;
						}
					}
				}
			}
			// Specializations 1 and 2 drop a non-tropic villager target once it stands right of x
			// -540.
			if(specialization == 1 || specialization == 2) {
				if(near != null) {
					if(near.tag == "man" || near.tag == "woman") {
						if(near.GetComponent<Aborigen>().tropic == false)	{
							if(near.GetComponent<Aborigen>().transform.position.x > -540) {
								near = null;
							}
						}
					}
				}
			}
			// Specialization 4 gathers targets within 20 of the meteorite but drops a target only
			// once it is more than 35 away.
			if(specialization == 4)
			   if(near != null && meteor != null)
				if(Vector2.Distance(near.transform.position, meteor.transform.position) > 35) {
					near = null;
				}
		}
			// While dying, the death clip plays and death drops 30 per second; from the default 50
			// that is about 1.7 s before Destroy. Specialization 2 has no death clip here.
			if(hp <= 0) {
				fight = false;
				animate = false;
				anim.enabled = true;
				if(specialization == 1) {
					
					anim.Play("AborigenDeath");
				}
				if(specialization == 3) {
					if(type == 0)
						anim.Play("HoundDeath");
					if(type == 1)
						anim.Play("CrabDeath");
					if(type == 2)
						anim.Play("NagaDeath1");
					if(type == 3)
						anim.Play("NagaDeath2");
				}
				if(specialization == 4) {
					anim.Play("ElemDeath");
				}
				death -= Time.deltaTime*30;
				if(death <= 0) {
					// The last target is told to let go of this creature. Its near is cleared, and
					// its fight flag too when its own enemy list is empty.
					if(near != null) {
					if(specialization == 1) {
						// Kill counters are credited based on what the last target was, only
						// while a last target is still set.
						if(near.GetComponent<Aborigen>() != null || near.GetComponent<HeroScript>() != null || near.GetComponent<SoldierScript>() != null) {
							DNS.aborkilled++;
							DNS.killed += 1;
						}
					}
					if(specialization == 2 || specialization == 3) {
						if(near.GetComponent<Aborigen>() != null || near.GetComponent<HeroScript>() != null || near.GetComponent<SoldierScript>() != null) {
							DNS.swampkilled++;
							DNS.killed += 1;
						}
					}
					// A specialization 3 creature dying right of x -710 with an Aborigen target
					// passes both this check and the one below, so trust rises by 10.
					if(transform.position.x > -710 && near.GetComponent<Aborigen>() != null) {
						DNS.trust += 5;
					}
					if(specialization == 1 || specialization == 2 || specialization == 4) {
						if(near.tag == "man" || near.tag == "woman") {

							if(near.GetComponent<Aborigen>().enemies.Count == 0) {
								near.GetComponent<Aborigen>().fight = false;
							}
							near.GetComponent<Aborigen>().near = null;
						}
						if(near.tag == "soldier" || near.tag == "catapult") {
							if(near.GetComponent<SoldierScript>().enemies.Count == 0) {
								near.GetComponent<SoldierScript>().fight = false;
							}
							near.GetComponent<SoldierScript>().near = null;
						}
						if(near.tag == "mercenary") {
							if(near.GetComponent<MercenaryScript>().enemies.Count == 0) {
								near.GetComponent<MercenaryScript>().fight = false;
							}
							near.GetComponent<MercenaryScript>().near = null;
						}
						if(near.tag == "enemy") {
							if(near.GetComponent<OrcScript>().enemies.Count == 0) {
								near.GetComponent<OrcScript>().fight = false;
							}
							near.GetComponent<OrcScript>().near = null;
						}
					}
					if(specialization == 3 && near.GetComponent<Aborigen>() != null) {
						DNS.trust += 5;
					}
					}
					// Destroy runs whether or not a target was set.
					Destroy(gameObject);
				}
			}
		if(near != null) {
			if(specialization == 1 || specialization == 2 || specialization == 4) {
				// Specializations 1, 2 and 4 strike here. The fight clip exists only for 1 and 4,
				// and damage depends on the target's tag, not on the damage field.
				if(fight && hp > 0 && near != null) {
					anim.enabled = true;
					if(specialization != 4)
					{
						if(transform.position.x - near.transform.position.x < 0) {
							transform.eulerAngles = new Vector3(0, 0, 0);
						}
						if(transform.position.x - near.transform.position.x > 0) {
							transform.eulerAngles = new Vector3(0, 180, 0);
						}
					} else {
						if(transform.position.x - near.transform.position.x < 0) {
							transform.eulerAngles = new Vector3(0, 180, 0);
						}
						if(transform.position.x - near.transform.position.x > 0) {
							transform.eulerAngles = new Vector3(0, 0, 0);
						}
					}
					animate = false;
					if(specialization == 1)
						anim.Play("AborigenFight");
					if(specialization == 4)
						anim.Play("ElemAttack");
					// A strike needs the cooldown at or below zero and the target within 35 units.
					// It plays the attack sound once and spawns blood at the target on most tags.
					if(attackspeed <= 0 && Vector2.Distance(transform.position, near.transform.position) < 35) {
						thissource.PlayOneShot(attackclip);
						if(near.tag == "man" || near.tag == "woman") {
							Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
							if(near.GetComponent<Aborigen>().defence > 0) {
								// Defence is a percentage of the 15 damage, divided in floating
								// point and floored.
								near.GetComponent<Aborigen>().Damage(Mathf.FloorToInt(15*(1-near.GetComponent<Aborigen>().defence/100f)));

							}
							// Only a defence of exactly zero takes the full 15. A negative value
							// matches neither branch and deals nothing.
							if(near.GetComponent<Aborigen>().defence == 0)
							{
								near.GetComponent<Aborigen>().Damage(15);
							}
							// A villager hit always turns to fight this creature.
							near.GetComponent<Aborigen>().near = gameObject;
							near.GetComponent<Aborigen>().fight = true;
						}
						if(near.tag == "soldier") {
							Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
							// Soldiers take 12 reduced by defence and floored. Example: defence 25
							// gives 12 * 0.75 = 9. They turn to fight back only when not under a
							// walk order.
							if(near.GetComponent<SoldierScript>().defence > 0) {
								near.GetComponent<SoldierScript>().Damage(Mathf.FloorToInt(12*(1-near.GetComponent<SoldierScript>().defence/100f)));
							}
							if(near.GetComponent<SoldierScript>().defence == 0)
							{
								near.GetComponent<SoldierScript>().Damage(12);
							}
							if(!near.GetComponent<SoldierScript>().walk) {
								near.GetComponent<SoldierScript>().near = gameObject;
								near.GetComponent<SoldierScript>().fight = true;
							}
						}
						// Catapults take a flat 5, with no blood and no defence.
						if(near.tag == "catapult") {
							near.GetComponent<SoldierScript>().Damage(5);
							if(!near.GetComponent<SoldierScript>().walk) {
								near.GetComponent<SoldierScript>().near = gameObject;
								near.GetComponent<SoldierScript>().fight = true;
							}
						}
						if(near.tag == "enemy") {
							Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
							near.GetComponent<OrcScript>().Damage(10);
						}
						if(near.tag == "mercenary") {
							Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
							near.GetComponent<MercenaryScript>().Damage(10);
							if(!near.GetComponent<MercenaryScript>().walk) {
								near.GetComponent<MercenaryScript>().near = gameObject;
								near.GetComponent<MercenaryScript>().fight = true;
							}
						}
						// A hero takes 6. A type 3 hero with open3 hits back for 5 hp:
						// Random.Range(1, 4) gives 1 to 3, so this happens one time in three.
						if(near.tag == "hero") {
							if(!near.GetComponent<HeroScript>().walk && !near.GetComponent<HeroScript>().fightwalk) {
								near.GetComponent<HeroScript>().fight = true;
								near.GetComponent<HeroScript>().enemy = gameObject;
							}
							Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
							near.GetComponent<HeroScript>().Damage(6);
							if(near.GetComponent<HeroScript>().type == 3 && near.GetComponent<HeroScript>().open3 && Random.Range(1, 4) == 1) {
								hp -= 5;
							}
						}
						if(near.tag == "desertangry") {
							Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
							near.GetComponent<DesertScript>().Damage(10);
						}
						if(near.tag == "desert" || near.tag == "undeaddesert" || near.tag == "treant" || near.tag == "desertshoot" || near.tag == "desertswamp") {
							Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
							near.GetComponent<DesertScript>().Damage(10);
						}
						// The next strike waits until AttackspeedSwitcher puts the cooldown back
						// to zero.
						attackspeed = 150;
					}
					// Once the target's hp is at or below zero, near is cleared and walking
					// resumes, so the next frame chooses again from enemies.
					if(near.tag == "desert" || near.tag == "undeaddesert" || near.tag == "treant" || near.tag == "desertshoot" || near.tag == "desertswamp") {
						if(near.GetComponent<DesertScript>().hp <= 0) {
							animate = true;
							near = null;
						}
					}
					if(near != null && near.tag == "enemy" && near.GetComponent<OrcScript>().hp <= 0) {
						animate = true;
						near = null;
					}
					if(near != null && near.tag == "desertangry" && near.GetComponent<DesertScript>().hp <= 0) {
						animate = true;
						near = null;
					}
					if(near != null && near.tag == "mercenary" && near.GetComponent<MercenaryScript>().hp <= 0) {
						animate = true;
						near = null;
					}
					if(near != null) {
						if(near.tag == "building" || near.tag == "deserttower" || near.tag == "desertratusha" || near.tag == "deserthouse") {
							if(near.GetComponent<BuildingScript>().hp <= 0) {
								animate = true;
								near = null;
							}
						}
					}
					// After the checks above near may already be null here, so it is tested
					// before its tag is read.
					if(near != null && (near.tag == "man" || near.tag == "woman" || near.tag == "dead")) {
						if(near.GetComponent<Aborigen>() != null) {
							if(near.GetComponent<Aborigen>().hp <= 0) {
								animate = true;
								near = null;
							}
						}
					}
					if(near != null && (near.tag == "soldier" || near.tag == "catapult" || near.tag == "dead")) {
						if(near.GetComponent<SoldierScript>() != null) {
							if(near.GetComponent<SoldierScript>().hp <= 0) {
								animate = true;
								near = null;
							}
						}
					}
				}
			}
			// Specialization 3 strikes use the damage field. Soldier hp is cut by damage reduced
			// by defence without flooring; for example, damage 30 at defence 20 removes 24.
			// Damage(0) is then called, so no extra hp is taken through that call.
			if(specialization == 3 && fight && hp > 0 && !exit && near != null) {
				anim.enabled = true;
				if(transform.position.x - near.transform.position.x < 0) {
					transform.eulerAngles = new Vector3(0, 0, 0);
				}
				if(transform.position.x - near.transform.position.x > 0) {
					transform.eulerAngles = new Vector3(0, 180, 0);
				}
				animate = false;
				if(type == 0)
					anim.Play("HoundAttack");
				if(type == 1)
					anim.Play("CrabAttack");
				if(type == 2)
					anim.Play("NagaAttack1");
				if(type == 3)
					anim.Play("NagaAttack2");
				if(attackspeed <= 0 && Vector2.Distance(transform.position, near.transform.position) < 35) {

					thissource.PlayOneShot(attackclip);
					if(near.tag == "soldier") {
						Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
						if(near.GetComponent<SoldierScript>().defence > 0) {
							near.GetComponent<SoldierScript>().hp -= damage * (1-near.GetComponent<SoldierScript>().defence/100f);
						}
						if(near.GetComponent<SoldierScript>().defence == 0)
						{
							near.GetComponent<SoldierScript>().hp -= damage;
						}
						if(!near.GetComponent<SoldierScript>().walk && !near.GetComponent<SoldierScript>().fight) {
							near.GetComponent<SoldierScript>().near = gameObject;
							near.GetComponent<SoldierScript>().fight = true;
						}
						near.GetComponent<SoldierScript>().Damage(0);
						
					}
					// Catapults lose damage/2 and buildings damage/3, both integer divisions;
					// damage 15 gives 7 and 5.
					if(near.tag == "catapult") {
						near.GetComponent<SoldierScript>().hp -= damage/2;
						if(!near.GetComponent<SoldierScript>().walk && !near.GetComponent<SoldierScript>().fight) {
							near.GetComponent<SoldierScript>().near = gameObject;
							near.GetComponent<SoldierScript>().fight = true;
						}
						near.GetComponent<SoldierScript>().Damage(0);
					}
					// Mercenaries are found by component rather than by tag and take the full
					// damage through Damage.
					if(near.GetComponent<MercenaryScript>() != null) {
						Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
						if(!near.GetComponent<MercenaryScript>().walk && !near.GetComponent<MercenaryScript>().fight) {
							near.GetComponent<MercenaryScript>().near = gameObject;
							near.GetComponent<MercenaryScript>().fight = true;
						}
						near.GetComponent<MercenaryScript>().Damage(damage);
					}
					if(near.GetComponent<BuildingScript>() != null) {
						near.GetComponent<BuildingScript>().hp -= damage/3;
					}
					if(near.tag == "desert" || near.tag == "undeaddesert" || near.tag == "treant" || near.tag == "desertshoot" || near.tag == "desertswamp") {
						if(near.tag != "undeaddesert" || near.tag == "treant")
							Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
						near.GetComponent<DesertScript>().hp -= damage;
					}
					if(near.tag == "hero") {
						Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
                        if (!near.GetComponent<HeroScript>().walk && !near.GetComponent<HeroScript>().fight && !near.GetComponent<HeroScript>().fightwalk) {
							near.GetComponent<HeroScript>().enemy = gameObject;
							near.GetComponent<HeroScript>().fight = true;
						}
						// Heroes take damage/2 through Damage and can reflect 5 hp one time in
						// three, as in the other fight branch.
						near.GetComponent<HeroScript>().Damage(damage/2);
						if(near.GetComponent<HeroScript>().type == 3 && near.GetComponent<HeroScript>().open3 && Random.Range(1, 4) == 1) {
							hp -= 5;
						}
					}
					attackspeed = 150;
				}
				// While the cooldown is strictly between 0 and 100, the animator is paused on the
				// default sprite. At 150 just after a hit, and at 0, it runs.
				if(attackspeed < 100 && attackspeed > 0) {
					anim.enabled = false;
					SR.sprite = def;
				} else {
					anim.enabled = true;
				}
				// When the target is finished, a replacement is drawn at random from this frame's
				// enemies rather than cleared. Soldiers and heroes that are no longer tropic are
				// also abandoned.
				if(near.tag == "desert" || near.tag == "undeaddesert" || near.tag == "treant" || near.tag == "desertshoot" || near.tag == "desertswamp") {
					if(near.GetComponent<DesertScript>().hp <= 0) {
						animate = true;
						near = enemies[Random.Range(0, enemies.Count-1)];
						if(near == null)
							fight = false;
					}
				}
				if(near.tag == "building" || near.tag == "deserttower" || near.tag == "desertratusha" || near.tag == "deserthouse") {
					if(near.GetComponent<BuildingScript>().hp <= 0) {
						animate = true;
						near = enemies[Random.Range(0, enemies.Count-1)];
						if(near == null)
							fight = false;
					}
				}
				if(near.tag == "man" || near.tag == "woman" || near.tag == "dead") {
					if(near.GetComponent<Aborigen>() != null) {
						if(near.GetComponent<Aborigen>().hp <= 0) {
							animate = true;
							near = enemies[Random.Range(0, enemies.Count-1)];
							if(near == null)
								fight = false;
						}
					}
				}
				if(near.tag == "soldier" || near.tag == "catapult" || near.tag == "dead") {
					if(near.GetComponent<SoldierScript>() != null) {
						if(near.GetComponent<SoldierScript>().hp <= 0 || !near.GetComponent<SoldierScript>().tropic) {
							animate = true;
							near = enemies[Random.Range(0, enemies.Count-1)];
							if(near == null)
								fight = false;
						}
					}
				}
				if(near.tag == "hero" &&near.GetComponent<HeroScript>() != null) {
					if(near.GetComponent<HeroScript>().hp <= 0 || !near.GetComponent<HeroScript>().tropic) {
						animate = true;
						near = enemies[Random.Range(0, enemies.Count-1)];

						
						if(near == null)
							fight = false;
					}
				}
				if(near.GetComponent<MercenaryScript>() != null) {
					if(near.GetComponent<MercenaryScript>().hp <= 0) {
						animate = true;
						near = enemies[Random.Range(0, enemies.Count-1)];
						if(near == null)
							fight = false;
					}
				}
			}
		}
		
	}
	
	/// <summary>
	/// Runs each frame the cursor is over the collider. It highlights the creature and, on the
	/// frame of a right click, sets it as the target of the hero or of the selected units.
	/// </summary>
	void OnMouseOver() {
		
		// The || lets this run with hero1 null when soldchoose is set, and hero1 is then
		// left untouched.
		if(hero1 != null || DNS.soldchoose) {
			if(DNS.soldchoose || hero1.GetComponent<HeroScript>().chosen) {
				
				if(!shown)
					shown = true;
				// A hero order needs no soldier-choose mode and neither shieldbool nor ultbool on
				// DNS.heros. The hero's flag moves to this creature's x.
				if(Input.GetMouseButtonDown(1) && !DNS.soldchoose && !DNS.heros.shieldbool && !DNS.heros.ultbool) {
					hero1.GetComponent<HeroScript>().walk = false;
					hero1.GetComponent<HeroScript>().fightwalk = true;
					hero1.GetComponent<HeroScript>().flagg.transform.position = new Vector3(transform.position.x, hero1.GetComponent<HeroScript>().flagg.transform.position.y, 10);
					hero1.GetComponent<HeroScript>().fight = true;
					hero1.GetComponent<HeroScript>().enemy = gameObject;
				}
				// With fewer than two chosen, only DNS.soldier is used. Hovering sets fightwalk,
				// and the right click frame also sets fight and near.
				if(DNS.soldierschosen.Count < 2) {
					if(DNS.soldier != null && DNS.soldchoose && hp > 0) {
						if(DNS.soldier.GetComponent<SoldierScript>() != null) {
							DNS.soldier.GetComponent<SoldierScript>().fightwalk = true;
							if(Input.GetMouseButtonDown(1)) {
								DNS.soldier.GetComponent<SoldierScript>().fight = true;
								DNS.soldier.GetComponent<SoldierScript>().near = gameObject;
							}
						}
						if(DNS.soldier.GetComponent<MercenaryScript>() != null) {
							DNS.soldier.GetComponent<MercenaryScript>().fightwalk = true;
							if(Input.GetMouseButtonDown(1)) {
								DNS.soldier.GetComponent<MercenaryScript>().fight = true;
								DNS.soldier.GetComponent<MercenaryScript>().near = gameObject;
							}
						}
					}
				} else {
					// With two or more chosen, each hero, soldier or mercenary among them is
					// handled by its own component. Heroes have walk cleared and their flag moved
					// on hover alone.
					if(hp > 0)
						foreach(GameObject soldi in DNS.soldierschosen) {
							if(soldi.GetComponent<HeroScript>() != null) {
								soldi.GetComponent<HeroScript>().walk = false;
								soldi.GetComponent<HeroScript>().fightwalk = true;
								soldi.GetComponent<HeroScript>().flagg.transform.position = new Vector3(transform.position.x, soldi.GetComponent<HeroScript>().flagg.transform.position.y, 10);
								if(Input.GetMouseButtonDown(1)) {
									soldi.GetComponent<HeroScript>().fight = true;
									soldi.GetComponent<HeroScript>().enemy = gameObject;
								}
							}
							if(soldi.GetComponent<SoldierScript>() != null) {
								soldi.GetComponent<SoldierScript>().fightwalk = true;
								if(Input.GetMouseButtonDown(1)) {
									soldi.GetComponent<SoldierScript>().fight = true;
									soldi.GetComponent<SoldierScript>().near = gameObject;
								}
							}
							if(soldi.GetComponent<MercenaryScript>() != null) {
								soldi.GetComponent<MercenaryScript>().fightwalk = true;
								if(Input.GetMouseButtonDown(1)) {
									soldi.GetComponent<MercenaryScript>().fight = true;
									soldi.GetComponent<MercenaryScript>().near = gameObject;
								}
							}
						}
				}
			}
		}
	}
	
	/// <summary>
	/// Clears the hover flags on the soldiers and mercenaries that OnMouseOver set.
	/// </summary>
	void OnMouseExit() {
		shown = false;
		if(DNS.soldierschosen.Count < 2) {
			
			if(DNS.soldier != null && DNS.soldchoose) {
				if(DNS.soldier.GetComponent<SoldierScript>() != null) {
					DNS.soldier.GetComponent<SoldierScript>().fightwalk = false;
				}
				if(DNS.soldier.GetComponent<MercenaryScript>() != null) {
					DNS.soldier.GetComponent<MercenaryScript>().fightwalk = false;
				}
			}
		} else {
			foreach(GameObject soldi in DNS.soldierschosen) {
				
				if(soldi.GetComponent<SoldierScript>() != null) {
					soldi.GetComponent<SoldierScript>().fightwalk = false;
				}
				if(soldi.GetComponent<MercenaryScript>() != null) {
					soldi.GetComponent<MercenaryScript>().fightwalk = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Bleeding takes precedence over frozen. The icon sits 45 pixels further left while the
	/// creature faces yaw 0, and Perc(42) below screenPos.
	/// </summary>
	void OnGUI() {
		if(transform.rotation.eulerAngles.y == 0) {
			if(frozen && !bloodb)
				GUI.DrawTexture(new Rect(screenPos.x - 45, screenPos.y+Perc(42), 50, 50), frozent);
			if(bloodb)
				GUI.DrawTexture(new Rect(screenPos.x - 45, screenPos.y+Perc(42), 50, 50), bloodt);
		} else {
			if(frozen && !bloodb)
				GUI.DrawTexture(new Rect(screenPos.x, screenPos.y+Perc(42), 50, 50), frozent);
			if(bloodb)
				GUI.DrawTexture(new Rect(screenPos.x, screenPos.y+Perc(42), 50, 50), bloodt);
		}
	}
	
	
	
	
	/// <summary>
	/// No clamping is done, so hp can go below zero; Update's hp &lt;= 0 checks handle dying. Each
	/// call restarts the 0.5 s flash.
	/// </summary>
	public void Damage(int damage) {
		hp -= damage;
		
		damaged = true;
		damagetimer = 10;
	}
	
	/// <summary>
	/// The only place in this class that clears the cooldown, which lets the next strike in either
	/// fight branch happen.
	/// </summary>
	public void AttackspeedSwitcher() {
		attackspeed = 0;
	}
	
}
