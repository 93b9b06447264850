/*
 * Drives one enemy cobold: each frame it decides whether it is drawn and clickable, runs its
 * frozen and bleeding timers, rebuilds its list of targets, and then patrols, chases, attacks or
 * dies. The patrol runs between two marker objects made in Start, so Start must run before Update
 * uses them. Targets are kept in near across frames and only replaced when null, dead or farther
 * than another candidate. OnMouseOver and OnGUI let the player send a chosen Aborigen against it
 * or pull a miner into a fight. Hover state is shared through DNS.coboldover. Timers count in
 * 60ths of a second, so 60 equals one second at any frame rate.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class CoboldScript : MonoBehaviour {
	public Vector3 screenPos;
	/// <summary>
	/// Health lost through Damage, bleeding and combat; at zero or below Update plays the death
	/// animation and then destroys the object.
	/// </summary>
	public float hp = 70.0f;
	/// <summary>
	/// Frozen countdown in 60ths of a second: 200 keeps the frozen state for about 3.3 seconds
	/// before it is reset for the next use.
	/// </summary>
	public float frozenf = 200.0f;
	/// <summary>
	/// bloodf counts down to the next bleed tick and bloodi counts the ticks still due; each tick
	/// costs 5 hp.
	/// </summary>
	public float bloodf = 150.0f;
	public int bloodi;
	/// <summary>
	/// Death animation countdown, reset to 38 in Start; death &gt;= 38 is used throughout Update to
	/// mean the cobold has not started dying.
	/// </summary>
	public float death = 50.0f;
	/// <summary>
	/// Patrol pause in 60ths of a second; the cobold may only turn back at a patrol point once this
	/// is at or below zero.
	/// </summary>
	public float waiting = 150.0f;
	public float speed;
	public List<GameObject> enemies;
	public List<GameObject> fightenemies;
	public List<Vector2> path;
	/// <summary>
	/// near is the current target; fightnear is a miner that the GUI button can pull into a fight.
	/// </summary>
	public GameObject near;
	public GameObject fightnear;
	public GameObject blood;
	/// <summary>
	/// Patrol markers placed left and right of the spawn point.
	/// </summary>
	public GameObject first;
	public GameObject second;
	public Animator anim;
	public GUISkin main;
	public bool starting;
	public bool animate;
	public bool fight;
	public bool mining;
	public Sprite def;
	public bool show;
	public bool frozen;
	public bool bloodb;
	public GameObject obj;
	public DayNightScript DNS;
	/// <summary>
	/// True when the cobold is visible this frame; it gates rendering, the collider and all OnGUI
	/// drawing.
	/// </summary>
	bool sprite_state;
	public SpriteRenderer SR;
	public BoxCollider2D BC;
	public Texture2D swords;
	public Texture2D frozent;
	public Texture2D bloodt;
	/// <summary>
	/// Countdown between hits; one hit lands each time it reaches zero, then it is reset to 60, or
	/// about one per second.
	/// </summary>
	public float attackspeed;
	/// <summary>
	/// Converts a percentage of the smaller screen side into pixels. Example: on a 1920x1080 screen
	/// dim is 1080, one is 10.8, and Perc(3.3) gives 35.64.
	/// </summary>
	public static float Perc(float rate)
	{
		// pixels
		float dim;
		if(Screen.height > Screen.width)
		{
			// width
			dim = Screen.width;
		}
		else
		{
			// height
			dim = Screen.height;
		}
		
		// one percent
		float one = dim / 100;
		
		// needed
		return one * rate;
	}
	/// <summary>
	/// Sets the starting timers and speed, creates the two patrol markers, and picks the first
	/// patrol goal.
	/// </summary>
	void Start(){
		anim = GetComponent<Animator>();
		death = 38.0f;
		speed = 0.75f;
		first = new GameObject();
		first.name = "First" + name;
		second = new GameObject();
		second.name = "Second" + name;
		// Each marker is 4.5 to 10 units to one side at the same height, so patrol movement stays
		// horizontal.
		first.transform.position = new Vector2(transform.position.x + UnityEngine.Random.Range(4.5f, 10.0f),transform.position.y);
		second.transform.position = new Vector2(transform.position.x - UnityEngine.Random.Range(4.5f, 10.0f),transform.position.y);
		path.Clear();
		// The integer Range(1,3) returns 1 or 2, so each marker is an even chance for the first
		// goal.
		if(UnityEngine.Random.Range(1,3) == 2){
			path.Add(second.transform.position);
		}
		else{path.Add(first.transform.position);}
		if(main != null){
			// Scales the skin fonts to 3.3% of the smaller screen side, so text size follows
			// resolution.
			main.label.fontSize = Mathf.FloorToInt(Perc(3.3f));
			
			main.button.fontSize = Mathf.FloorToInt(Perc(3.3f));
		}
		DNS = Camera.main.GetComponent<DayNightScript>();
		SR = transform.GetComponent<SpriteRenderer>();
		BC = transform.GetComponent<BoxCollider2D>();
	}
	
	/// <summary>
	/// Runs once per frame and is the cobold's only decision point. The steps run in this order:
	/// visibility, status timers, target list rebuild, target choice, patrol or chase, death,
	/// attack.
	/// </summary>
	void Update(){
		if(mining){
			// The distance compares only x, because the camera point takes the cobold's own y.
			// Within 15 units and outside the haze, mining cobolds show when DNS.down is set, the
			// others when DNS.dungeon is set.
			sprite_state = Haze.isVisible(transform.position) && Vector2.Distance(transform.position, new Vector2(Camera.main.transform.position.x, transform.position.y)) < 15 ? DNS.down : false;
		}
		else{
			sprite_state = Haze.isVisible(transform.position) && Vector2.Distance(transform.position, new Vector2(Camera.main.transform.position.x, transform.position.y)) < 15 ? DNS.dungeon : false;
		}
		if(SR.enabled != sprite_state){
			SR.enabled = sprite_state;
		}
		GetComponent<BlendScript>().enabled = sprite_state;
		// The collider is switched only outside mining mode, so a hidden dungeon cobold cannot be
		// clicked.
		if(!mining && BC.enabled != sprite_state){BC.enabled = sprite_state;}
		if(frozen){
			// Scaling by 60 makes the countdown frame-rate independent.
			frozenf -= Time.deltaTime * 60;
			if(frozenf <= 0){frozen = false; frozenf = 200;}
		}
		if(bloodb){
			bloodf -= Time.deltaTime * 60;
			// Each expired tick costs 5 hp, spawns a blood effect and starts a 200-step wait. With
			// bloodi at 5 the first tick comes after 150 steps, and the bleed totals 25 hp before
			// it stops and bloodi is reset to 5.
			if(bloodf <= 0){hp -= 5; Instantiate(blood,transform.position,transform.rotation);
				bloodi--;
				bloodf = 200;}
			if(bloodi <= 0){bloodb = false; bloodi = 5;}
		}
		// The target lists are rebuilt from scratch each frame from tagged objects. Only living
		// Aborigens and heroes flagged as being in the dungeon count here.
		enemies.Clear();
		fightenemies.Clear();
		GameObject[] man = GameObject.FindGameObjectsWithTag("man");
		foreach(GameObject p in man){
			if(p.GetComponent<Aborigen>().dungeon && p.GetComponent<Aborigen>().hp > 0 ){enemies.Add(p);}
		}
		GameObject[] woman = GameObject.FindGameObjectsWithTag("woman");
		foreach(GameObject p in woman){
			if(p.GetComponent<Aborigen>().dungeon && p.GetComponent<Aborigen>().hp > 0 ){enemies.Add(p);}
		}
		GameObject[] heroes = GameObject.FindGameObjectsWithTag("hero");
		foreach(GameObject p in heroes){
			if(p != null && p.GetComponent<HeroScript>().dungeon){enemies.Add(p);}
		}
		// In mining mode the cobold also targets mining Aborigens, every dwarf warrior and boss,
		// and mining heroes.
		if(mining){
			GameObject[] dwelv = GameObject.FindGameObjectsWithTag("man");
			foreach(GameObject p in dwelv){
				if(p.GetComponent<Aborigen>().mining && p.GetComponent<Aborigen>().hp > 0 ){enemies.Add(p);}
			}
			GameObject[] dwelv2 = GameObject.FindGameObjectsWithTag("woman");
			foreach(GameObject p in dwelv2){
				if(p.GetComponent<Aborigen>().mining && p.GetComponent<Aborigen>().hp > 0){enemies.Add(p);}
			}
			GameObject[] dbosses = GameObject.FindGameObjectsWithTag("bossdwarf");
			foreach(GameObject p in dbosses){
				enemies.Add(p);
			}
			GameObject[] dwarfs = GameObject.FindGameObjectsWithTag("dwarfwar");
			foreach(GameObject p in dwarfs){
				enemies.Add(p);
			}
			GameObject[] hs = GameObject.FindGameObjectsWithTag("hero");
			foreach(GameObject p in heroes){
				if(p.GetComponent<HeroScript>().mining){enemies.Add(p);}
			}
			GameObject[] dman = GameObject.FindGameObjectsWithTag("man");
			foreach(GameObject p in man){
				// fightenemies holds only miners the button in OnGUI can pull in: alive, not
				// fighting, not in the dungeon and currently drawn.
				if(p.GetComponent<Aborigen>().mining && !p.GetComponent<Aborigen>().death && !p.GetComponent<Aborigen>().fight && !p.GetComponent<Aborigen>().dungeon && p.GetComponent<SpriteRenderer>().enabled){fightenemies.Add(p);}
			}
			GameObject[] dwoman = GameObject.FindGameObjectsWithTag("woman");
			foreach(GameObject p in woman){
				if(p.GetComponent<Aborigen>().mining && !p.GetComponent<Aborigen>().death && !p.GetComponent<Aborigen>().fight && !p.GetComponent<Aborigen>().dungeon && p.GetComponent<SpriteRenderer>().enabled){fightenemies.Add(p);}
			}
			if(near == null && enemies.Count != 0 && enemies != null){near = enemies[UnityEngine.Random.Range(0,enemies.Count-1)];}
		}
		if(enemies.Count != 0 && enemies != null && starting == false){
			near = enemies[UnityEngine.Random.Range(0,enemies.Count-1)];
			starting = true;
		}
		if(animate){
			if(anim.enabled == false){anim.enabled = true;}
			if(hp > 0){anim.Play("CoboldWalk");}
		}
		if(animate == false && fight == false && death >= 38){
			if(anim.enabled){anim.enabled = false;}
		}
		if(enemies.Count > 0 && enemies != null && near == null){near = enemies[UnityEngine.Random.Range(0,enemies.Count-1)];}
		
		if(enemies.Count > 0 && enemies != null){
			if(starting == false){
				near = enemies[UnityEngine.Random.Range(0,enemies.Count-1)];
				starting = true;
			}
			foreach(GameObject m in enemies){
				// Switches near to any enemy closer than the current one, so after the loop near
				// is the closest listed enemy.
				if(near != null && Vector2.Distance(transform.position,m.transform.position) < Vector2.Distance(transform.position,near.transform.position)){near = m;}
			}
		}
		if(near == null && enemies.Count == 0 && fight){fight = false;}
		// A target 25 or more units away is ignored and the cobold keeps patrolling.
		if(near != null && fight == false && Vector2.Distance(transform.position,near.transform.position) >= 25){
			waiting -= Time.deltaTime * 60;
			if(path != null && path.Count != 0){
				// Faces right with y rotation 0 and left with 180; OnGUI reads the same angle to
				// place icons.
				if(transform.position.x - path[0].x < 0){transform.eulerAngles = new Vector3(0,0,0);}
				if(transform.position.x - path[0].x > 0){transform.eulerAngles = new Vector3(0,180,0);}
				transform.position = Vector2.MoveTowards(transform.position, new Vector2(path[0].x,transform.position.y), speed * Time.deltaTime);
				// Only at a marker, and only once waiting has run out, does the goal switch to the
				// other marker and a new pause of 150 to 299 steps begin.
				if(waiting <= 0 && Vector2.Distance(transform.position,first.transform.position) < 0.005f){path.Clear(); path.Add(second.transform.position); waiting = UnityEngine.Random.Range(150,300);}
				if(waiting <= 0 && Vector2.Distance(transform.position,second.transform.position) < 0.005f){path.Clear(); path.Add(first.transform.position); waiting = UnityEngine.Random.Range(150,300);}
			}
			// At either marker the walk animation stops and the idle sprite def is shown; anywhere
			// between them the walk animation runs.
			if(Vector2.Distance(transform.position,new Vector2(first.transform.position.x,transform.position.y)) < 0.005f){gameObject.GetComponent<SpriteRenderer>().sprite = def; animate = false;}
			if(Vector2.Distance(transform.position,new Vector2(second.transform.position.x,transform.position.y)) < 0.005f){gameObject.GetComponent<SpriteRenderer>().sprite = def; animate = false;}
			if(Vector2.Distance(transform.position,new Vector2(first.transform.position.x,transform.position.y)) >= 0.005f){if(Vector2.Distance(transform.position,new Vector2(second.transform.position.x,transform.position.y)) >= 0.005f){animate = true;}}
			if(animate == false && fight == false){transform.GetComponent<SpriteRenderer>().sprite = def;}
		}
		foreach(GameObject p in fightenemies){
			if(fightnear != null){
				// Keeps fightnear pointing at the closest candidate, and drops it for another one
				// once it stops mining, dies, is going up or is already fighting.
				if(Vector2.Distance(transform.position,p.transform.position) < Vector2.Distance(transform.position,fightnear.transform.position)){fightnear = p;}
				if(fightnear.tag == "man" || fightnear.tag == "woman"){
					if(fightnear.GetComponent<Aborigen>().mining == false || fightnear.GetComponent<Aborigen>().death || fightnear.GetComponent<Aborigen>().up || fightnear.GetComponent<Aborigen>().fight){fightnear = p;}
				}
			}
		}
		if(fightenemies.Count != 0 && fightenemies != null && fightnear == null){fightnear = fightenemies[UnityEngine.Random.Range(0,fightenemies.Count)];}
		// With no target at all the cobold patrols the same way as when its target is out of
		// range.
		if(near == null){
			waiting -= Time.deltaTime * 60;
			if(path != null && path.Count != 0){
				if(transform.position.x - path[0].x < 0){transform.eulerAngles = new Vector3(0,0,0);}
				if(transform.position.x - path[0].x > 0){transform.eulerAngles = new Vector3(0,180,0);}
				transform.position = Vector2.MoveTowards(transform.position, new Vector2(path[0].x,transform.position.y), speed * Time.deltaTime);
				if(waiting <= 0 && Vector2.Distance(transform.position,first.transform.position) < 0.005f){path.Clear(); path.Add(second.transform.position); waiting = UnityEngine.Random.Range(150,300);}
				if(waiting <= 0 && Vector2.Distance(transform.position,second.transform.position) < 0.005f){path.Clear(); path.Add(first.transform.position); waiting = UnityEngine.Random.Range(150,300);}
			}
			if(Vector2.Distance(transform.position,new Vector2(first.transform.position.x,transform.position.y)) < 0.005f){gameObject.GetComponent<SpriteRenderer>().sprite = def; animate = false;}
			if(Vector2.Distance(transform.position,new Vector2(second.transform.position.x,transform.position.y)) < 0.005f){gameObject.GetComponent<SpriteRenderer>().sprite = def; animate = false;}
			if(Vector2.Distance(transform.position,new Vector2(first.transform.position.x,transform.position.y)) >= 0.005f){if(Vector2.Distance(transform.position,new Vector2(second.transform.position.x,transform.position.y)) >= 0.005f){animate = true;}}
			if(animate == false && fight == false){transform.GetComponent<SpriteRenderer>().sprite = def;}
		}
		// Death with no target: plays the animation and destroys the object after about 38 steps.
		if(near == null && hp <= 0){fight = false; DNS.coboldover = false; anim.enabled = true; anim.Play("CoboldDeath"); death -= Time.deltaTime * 60;
			if(death <= 0){Destroy(gameObject);}}
		if(near != null){
			if(Vector2.Distance(transform.position,near.transform.position) < 25){
				anim.enabled = true;
				if(death >= 38){
					if(transform.position.x - near.transform.position.x < 0){transform.eulerAngles = new Vector3(0,0,0);}
					if(transform.position.x - near.transform.position.x > 0){transform.eulerAngles = new Vector3(0,180,0);}
					// Chases only along x at 0.65 units per second; within 0.5 units it stops
					// walking and starts fighting.
					if(Vector2.Distance(transform.position,near.transform.position) > 0.5f){animate = true; transform.position = Vector2.MoveTowards(transform.position, new Vector2(near.transform.position.x,transform.position.y), 0.65f * Time.deltaTime);}
					if(Vector2.Distance(transform.position,near.transform.position) <= 0.5f){animate = false; fight = true;}
				}
			}
			// Outside mining mode an Aborigen that has left the dungeon is dropped as a target.
			if(!mining && near.GetComponent<Aborigen>() != null && near.GetComponent<Aborigen>().dungeon == false){near = null;}
			if(hp <= 0){fight = false; DNS.coboldover = false; anim.Play("CoboldDeath"); death -= Time.deltaTime * 60;
				if(death <= 0){
					// Before the object is destroyed, the target forgets this cobold. It leaves
					// combat if it has no other enemies, so it is not left fighting a destroyed
					// object.
					if(near != null && (near.tag == "man" || near.tag == "woman")){
						near.GetComponent<Aborigen>().near = null;
						if(near.GetComponent<Aborigen>().enemies.Count == 0){near.GetComponent<Aborigen>().fight = false;}
				}
				if(near != null && (near.tag == "bossdwarf" || near.tag == "dwarfwar")){
					near.GetComponent<DwarfScript>().near = null;
					if(near.GetComponent<DwarfScript>().enemies.Count == 0){near.GetComponent<DwarfScript>().fight = false;}
				}
				Destroy(gameObject);
			}}
			if(fight && death >= 38 && near != null){
				anim.enabled = true;
				if(transform.position.x - near.transform.position.x < 0){transform.eulerAngles = new Vector3(0,0,0);}
				if(transform.position.x - near.transform.position.x > 0){transform.eulerAngles = new Vector3(0,180,0);}
				animate = false;
				attackspeed -= Time.deltaTime * 60;
				if(attackspeed <= 0){
					anim.Play("CoboldFight");
					if(near.tag == "man" || near.tag == "woman"){
						Instantiate(blood,near.transform.position,transform.rotation);
						if(near.GetComponent<Aborigen>().fightoff == false){near.GetComponent<Aborigen>().fight = true;}
						// Defence is a percentage cut of the 5 damage. Example: defence 20 gives 5
						// * (1 - 0.2) = 4 hp lost.
						if(near.GetComponent<Aborigen>().defence > 0){near.GetComponent<Aborigen>().hp -= 5 * (1 - (near.GetComponent<Aborigen>().defence/100f));}
						if(near.GetComponent<Aborigen>().defence == 0){near.GetComponent<Aborigen>().hp -= 5;}
					}
					if(near.tag == "hero"){
						Instantiate(blood,near.transform.position,transform.rotation);
						// Heroes and dwarves are told who hit them, so they fight back against
						// this cobold.
						near.GetComponent<HeroScript>().fight = true;
						near.GetComponent<HeroScript>().enemy = gameObject;
						near.GetComponent<HeroScript>().hp -= 5;
					}
					if(near.tag == "dwarfwar" || near.tag == "bossdwarf"){
						Instantiate(blood,near.transform.position,transform.rotation);
						near.GetComponent<DwarfScript>().fight = true;
						near.GetComponent<DwarfScript>().near = gameObject;
						near.GetComponent<DwarfScript>().hp -= 10;
					}
					attackspeed = 60;
				}
				// Once the target dies the fight ends and a new random enemy is chosen from this
				// frame's list.
				if(near.tag == "man" || near.tag == "woman" || near.tag == "dead"){if(near.GetComponent<Aborigen>().hp <= 0){fight = false; if(enemies.Count != 0 && enemies != null){near = enemies[UnityEngine.Random.Range(0,enemies.Count-1)];}}}
				if(near.tag == "dwarfwar" || near.tag == "bossdwarf"){if(near.GetComponent<DwarfScript>().hp <= 0){fight = false; if(enemies.Count != 0 && enemies != null){near = enemies[UnityEngine.Random.Range(0,enemies.Count-1)];}}}
			}
			// A dead target is cleared and waiting is set to 1 to 19 steps, so patrolling resumes
			// almost at once.
			if(near != null && (near.tag == "man" || near.tag == "woman" || near.tag == "dead")){if(near.GetComponent<Aborigen>().hp <= 0){near = null; waiting = UnityEngine.Random.Range(1,20);}}
			if(near != null){if(near.tag == "dwarfwar" || near.tag == "bossdwarf"){if(near.GetComponent<DwarfScript>().hp <= 0){near = null; waiting = UnityEngine.Random.Range(1,20);}}}
		}
	}
	/// <summary>
	/// While the player's chosen Aborigen is this cobold's target in the dungeon, hovering shows
	/// the swords icon. A middle click sends that Aborigen, if not already fighting, to attack this
	/// cobold at its x position.
	/// </summary>
	void OnMouseOver(){
		if(near != null && near.GetComponent<Aborigen>() != null && near.GetComponent<Aborigen>().chosen && near.GetComponent<Aborigen>().dungeon){
			DNS.coboldover = true;
			show = true;
			if(Input.GetMouseButtonDown(2) && near.GetComponent<Aborigen>().fight == false){near.GetComponent<Aborigen>().near = gameObject; near.GetComponent<Aborigen>().fight = true; near.GetComponent<Aborigen>().walkpoint.x = transform.position.x;}
		}
	}
	/// <summary>
	/// Clears the hover flags set by OnMouseOver.
	/// </summary>
	void OnMouseExit(){
		show = false;
		DNS.coboldover = false;
	}
	/// <summary>
	/// Draws status icons and the recruit button only while the cobold is visible. Icons sit to the
	/// left when facing right and at the cobold's x otherwise; bleeding shows instead of frozen.
	/// </summary>
	void OnGUI(){
		GUI.skin = main;
		if(sprite_state){
			screenPos = Camera.main.WorldToScreenPoint(transform.position);
			if(transform.rotation.eulerAngles.y == 0){
				if(frozen && !bloodb){GUI.DrawTexture(new Rect(screenPos.x-45,screenPos.y+Perc(42),50,50),frozent);}
				if(bloodb){GUI.DrawTexture(new Rect(screenPos.x-45,screenPos.y+Perc(42),50,50),bloodt);}
			}
			else{
				if(frozen && !bloodb){GUI.DrawTexture(new Rect(screenPos.x,screenPos.y+Perc(42),50,50),frozent);}
				if(bloodb){GUI.DrawTexture(new Rect(screenPos.x,screenPos.y+Perc(42),50,50),bloodt);}
			}
			// The swords icon follows the mouse horizontally while hovering outside mining mode.
			if(mining == false && show){GUI.DrawTexture(new Rect(Input.mousePosition.x,screenPos.y+Perc(45),50,50),swords);}
			if(fightnear != null){
				// The blank button pulls the nearby miner into a fight. First it cancels every
				// task the miner was on and releases the partner, field, barracks, animal, farm,
				// tree or stone tied up with it, so none stay reserved.
				if(mining && fightnear.GetComponent<Aborigen>().mining && GUI.Button(new Rect(screenPos.x-25,screenPos.y+Perc(38),50,50),String.Empty)){
					if(fightnear != null){
						Aborigen a = fightnear.GetComponent<Aborigen>();
						a.sexperiod = 2000f;
						if(a.reproprocess){a.partner.GetComponent<Aborigen>().reproprocess = false; a.partner.GetComponent<Aborigen>().sex = false; a.sex = false; a.reproprocess = false;}
						if(a.deplantbool){a.wheat.GetComponent<ObjectScript>().empty = true; a.wheat.GetComponent<ObjectScript>().pressed = false; a.deplantbool = false;}
						if(a.learning){a.barracks.GetComponent<BuildingScript>().empty = true; a.learning = false;}
						if(a.hunting){a.animal.GetComponent<AnimalScript>().fight = false; a.animal.GetComponent<AnimalScript>().empty = true; a.hunting = false;}
						if(a.plantprocess){a.farm.GetComponent<BuildingScript>().empty = true; a.plantsbool = false; a.planting = false; a.plantprocess = false;}
						a.fightoff = false;
						a.down = false;
						a.up = false;
						a.downer = false;
						a.upper = false;
						if(a.workbool){
							if(a.work == 1 || a.work == 3){a.tree.GetComponent<ObjectScript>().empty = true;}
							if(a.work == 2 || a.work == 4){a.stone.GetComponent<ObjectScript>().empty = true;}
							a.workbool = false;
						}
						a.autowork = false;
						a.stonebool = false;
						fightnear.GetComponent<Aborigen>().fightoff = false;
						fightnear.GetComponent<Aborigen>().fight = true;
						fightnear.GetComponent<Aborigen>().near = gameObject;
						// Clearing fightnear lets the next Update choose a new candidate.
						fightnear = null;
						a = null;
					}
				}
			}
		}
	}
	/// <summary>
	/// Subtracts without clamping; the death check in Update acts on any hp at or below zero.
	/// </summary>
	public void Damage(int damage){
		hp -= damage;
	}
}
