/*
 * Drives a travelling unit. While it is neither away nor fighting, it walks horizontally toward
 * the object tagged "ratusha"; on reaching it, the unit spawns a replacement unit (types 1 and 3)
 * or nothing (type 2), then destroys itself. Once the shared DayNightScript raises travelfight,
 * the unit latches into combat: every frame it rebuilds a target list from many tags, homes on the
 * nearest target and strikes on a cooldown. Damage flashing, the death animation and delayed
 * destruction all run on timers counted down in Update. While it fights, hovering the mouse over
 * it lets the chosen hero or selected soldiers be ordered to attack it.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public class TravelerScript : MonoBehaviour {
	public GameObject ratusha;
	public GameObject dratusha;
	public GameObject controller;
	public AudioClip attack;
	public Vector3 screenPos;
	public Texture2D quest;
	public Texture2D sword;
	public GameObject sockman;
	public GameObject enemy;
	public GameObject blood;
	public List<GameObject> enemies;
	public Sprite def;
	public float speed;
	public float attackspeed;
	public float distance;
	public int type;
	public int hp;
	public int damage;
	public bool animate;
	public bool fight;
	public bool away;
	public bool shown; 
	bool got;
	public AudioSource thissource;
	public Animator anim;
	public SpriteRenderer SR;
	public DayNightScript DNS;
	bool damaged;
	float damagetimer;
	public Material damagedmat;
	public Material defmat;
	/// <summary>
	/// Counts down at 60 per second once hp reaches 0, so the default of 200 keeps the death
	/// animation on screen for about 3.3 seconds before destruction.
	/// </summary>
	public float deathtimer = 200;

	/// <summary>
	/// Static, so every instance shares one value; each instance overwrites it every frame from
	/// ControlScript.percent.
	/// </summary>
	public static float PercentScale = 100f;
	/// <summary>
	/// Turns a percentage of the shorter screen side into pixels, scaled by PercentScale; on a
	/// 1080x1920 screen with PercentScale 100, nvalue is 1080 and Perc(2.5) gives 10.8 * 2.5 = 27.
	/// </summary>
	public static float Perc(float rate)
	{
		float nvalue = Screen.height > Screen.width ? Screen.width : Screen.height;
		float percent = nvalue / 100;
		return percent * rate * (PercentScale/100);
	}
	/// <summary>
	/// Concatenates the results tag by tag, so an object whose tag is listed twice appears twice;
	/// Unity's tag search throws for a tag missing from the project's tag list.
	/// </summary>
	public static GameObject[] FindGameObjectsByTags(string[] tags)
	{
		List<GameObject> objs = new List<GameObject>();
		foreach(string s in tags)
		{
			objs.AddRange(GameObject.FindGameObjectsWithTag (s));
		}
		
		return objs.ToArray();
	}
	
	/// <summary>
	/// The hard-coded speed replaces any value set in the inspector, and DNS is taken from the main
	/// camera, which must carry a DayNightScript.
	/// </summary>
	void Start () {
		speed = 0.8f;
		controller = GameObject.FindGameObjectWithTag("Control");
		thissource = GetComponent<AudioSource>();
		anim = GetComponent<Animator>();
		SR = GetComponent<SpriteRenderer>();
		DNS = Camera.main.GetComponent<DayNightScript>();
	}
	void Update () {
		// Damage sets damagetimer to 10, and it falls by 20 per second. Between 10 and 0, the % 10
		// leaves the value unchanged, so the damaged material shows while the timer is above 5
		// (about a quarter second), then the default material returns.
		if(damaged){
			damagetimer -= Time.deltaTime * 20;	
			if(damagetimer % 10f > 5){
				SR.material = damagedmat;	
			}else{
				SR.material = defmat;	
			}
				if(damagetimer <= 0){
				damagetimer = 10;
				damaged = false;
				SR.material = defmat;
			}
		}
		// These lookups repeat every frame until the tagged objects exist; the walking code below
		// reads ratusha.transform directly, so a "ratusha" object must be present while the unit
		// is not fighting.
		if(ratusha == null){
			ratusha = GameObject.FindGameObjectWithTag("ratusha");
		}
		if(dratusha == null){
			dratusha = GameObject.FindGameObjectWithTag("desertratusha");
		}
		FightChecker();
		if(controller != null){
			PercentScale = controller.GetComponent<ControlScript>().percent;
			if(thissource != null){
				// The voice is muted while DayNightScript reports down or dungeon; otherwise it
				// plays at 80% of the global sound setting.
				if(!DNS.down && !DNS.dungeon){
					thissource.volume = controller.GetComponent<ControlScript>().sound * 0.8f;
				}else{
					thissource.volume = 0;	
				}
			}
		}
		// Attack cooldown falls by 60 per second; the reset to 150 after each strike gives roughly
		// 2.5 seconds between hits.
		if(attackspeed > 0){
			attackspeed -= Time.deltaTime * 60;
		}
		// Both distance branches move the same way, so the unit keeps walking until its x equals
		// the ratusha's x. The Vector2 distance uses the unit's own y and ignores z, so only the
		// horizontal gap counts.
		if(!away && !fight){
			if(Vector2.Distance(transform.position, new Vector2(ratusha.transform.position.x, transform.position.y)) > distance){
				animate = true;
				if(transform.position.x - ratusha.transform.position.x < 0){
					transform.eulerAngles = new Vector3(0,0,0);
				}
				if(transform.position.x - ratusha.transform.position.x > 0){
					transform.eulerAngles = new Vector3(0,180,0);
				}
				// MoveTowards lands exactly on the target once within one step, which is what lets
				// the distance reach 0 and trigger the arrival branch.
				transform.position = Vector3.MoveTowards(transform.position, new Vector3(ratusha.transform.position.x,transform.position.y,5), speed * Time.deltaTime);
			}
			else if(Vector2.Distance(transform.position, new Vector2(ratusha.transform.position.x, transform.position.y)) > 0){
				animate = true;
				if(transform.position.x - ratusha.transform.position.x < 0){
					transform.eulerAngles = new Vector3(0,0,0);
				}
				if(transform.position.x - ratusha.transform.position.x > 0){
					transform.eulerAngles = new Vector3(0,180,0);
				}
				transform.position = Vector3.MoveTowards(transform.position, new Vector3(ratusha.transform.position.x,transform.position.y,5), speed * Time.deltaTime);
			}else{
				// On arrival, type 1 spawns an Aborigen set to type 4, and type 3 spawns a
				// SoldierScript unit that walks 5 units to the right and adds one armorcloth. Type
				// 2 spawns nothing, and every type is then destroyed.
				if(type == 1 || type == 3){
					GameObject sock = Instantiate(sockman, new Vector2(transform.position.x, -1.7f), transform.rotation) as GameObject;
					if(type == 1){
						sock.GetComponent<Aborigen>().type = 4;
					}
					if(type == 3){
						sock.GetComponent<SoldierScript>().gender = 1;
						sock.GetComponent<SoldierScript>().names = "Gunturd";
						sock.GetComponent<SoldierScript>().type = 5;
						sock.GetComponent<SoldierScript>().maxattackspeed = 60;
						sock.GetComponent<SoldierScript>().walk = true;
						sock.GetComponent<SoldierScript>().walkpoint = new Vector2(transform.position.x + 5, transform.position.y);
						DNS.armorcloth ++;
					}
				}
				Destroy(this.gameObject);
			}
		}
		// animate stays true once walking starts and is only cleared at attack range; when it is
		// false outside combat, the animator is switched off and the def sprite is shown.
		if(animate){
			if(!anim.enabled){
				anim.enabled = true;
			}
			if(hp > 0){
				if(type == 1){
					anim.Play ("RefugeeOneWalk");
				}
				if(type == 2){
					anim.Play ("RefugeeTwoWalk");
				}
				if(type == 3){
					anim.Play ("RefugeeThreeWalk");
				}
			}
		}else if(!fight && hp > 0){
			if(anim.enabled){
				anim.enabled = false;
			}
			SR.sprite = def;
		}
		// The death clip is replayed every frame until deathtimer runs out; the combat block below
		// is gated on hp > 0, so a dead unit stops attacking.
		if(hp <= 0){
			if(type == 1){
				anim.Play ("RefugeeOneDeath");
			}
			if(type == 2){
				anim.Play ("RefugeeTwoDeath");
			}
			if(type == 3){
				anim.Play ("RefugeeThreeDeath");
			}
			deathtimer -= Time.deltaTime * 60;	
			if(deathtimer <= 0){
				Destroy (this.gameObject);
			}
		}
		if(!fight){
			// A type 3 unit that reaches the ratusha registers itself with DayNightScript as the
			// stranger exactly once, because got blocks repeats.
			if(Vector2.Distance(transform.position, new Vector2(ratusha.transform.position.x, transform.position.y)) <= distance && type == 3 && !away && !got){
				DNS.tstranger = this.gameObject;
				DNS.travelchosen = true;
				got = true;
			}
		}
		if(fight && hp > 0){
			// The target list is rebuilt from scratch every frame, so targets that die or become
			// invalid drop out on the next frame.
			enemies.Clear();
			GameObject[] mans = GameObject.FindGameObjectsWithTag("man");
			foreach(GameObject man in mans){
				if(
					!man.GetComponent<Aborigen>().death &&
					!man.GetComponent<Aborigen>().mining &&
					!man.GetComponent<Aborigen>().swim &&
					!man.GetComponent<Aborigen>().tropic &&
					!man.GetComponent<Aborigen>().death &&
					!man.GetComponent<Aborigen>().dungeon &&
					man.GetComponent<SpriteRenderer>().enabled
						)
				{enemies.Add (man);}
			}
			GameObject[] soldiers = GameObject.FindGameObjectsWithTag("soldier");
			foreach(GameObject soldier in soldiers){
				if(
					!soldier.GetComponent<SoldierScript>().death &&
					!soldier.GetComponent<SoldierScript>().tropic
						)
				{enemies.Add (soldier);}
			}
			// Catapults are read through SoldierScript, like soldiers, and count only while their
			// hp is positive.
			GameObject[] cats = GameObject.FindGameObjectsWithTag("catapult");
			foreach(GameObject cat in cats){
				if(cat.GetComponent<SoldierScript>().hp > 0){
					enemies.Add (cat);
				}
			}
			GameObject[] heroes = GameObject.FindGameObjectsWithTag("hero");
			foreach(GameObject hero in heroes){
				if(hero.GetComponent<HeroScript>().hp > 0){
					enemies.Add (hero);
				}
			}
			GameObject[] women = GameObject.FindGameObjectsWithTag("woman");
			foreach(GameObject woman in women){
				if(
					!woman.GetComponent<Aborigen>().death &&
					!woman.GetComponent<Aborigen>().mining &&
					!woman.GetComponent<Aborigen>().swim &&
					!woman.GetComponent<Aborigen>().tropic &&
					!woman.GetComponent<Aborigen>().death &&
					!woman.GetComponent<Aborigen>().dungeon &&
					woman.GetComponent<SpriteRenderer>().enabled
					)
				{enemies.Add (woman);}
			}
			
			GameObject[] elems = GameObject.FindGameObjectsWithTag("elemental");
			foreach(GameObject elem in elems){
				// Only elementals that have an OrcScript and sit at x greater than -500 are
				// eligible.
				if(elem.GetComponent<OrcScript>() != null){
					if(elem.transform.position.x > -500){
						enemies.Add (elem);
					}
				}
			}
			// Mercenaries become targets only while DayNightScript.payed is true.
			if(DNS.payed){
				GameObject[] mercs = GameObject.FindGameObjectsWithTag("mercenary");
				foreach(GameObject merc in mercs){
					enemies.Add(merc);
				}
			}
			
			GameObject[] desertEnemies = FindGameObjectsByTags(new string[] {"desert", "undeaddesert", "treant", "desertshoot", "desertswamp"});
			foreach(GameObject deserter in desertEnemies)
			{
				// Desert-type enemies count only within 25 units horizontally, since the
				// comparison point uses this unit's own y.
				if(Vector2.Distance(transform.position, new Vector2(deserter.transform.position.x, transform.position.y)) < 25)
					enemies.Add (deserter);
			}
			GameObject[] buildings = FindGameObjectsByTags(new string[] {"building", "fisherhouse", "bath", "chapel", "barracks", "well", "ratusha",
				"house", "pigfarm", "barracks", "tower", "wtower", "armory", "blacksmith", "priton", "tavern", "smeltery", "outpost", "farm",
				"dwarfshop", "dummy", "gates", "goblinshop", "hospital", "mill"});
			foreach(GameObject build in buildings){
				if(build.GetComponent<BuildingScript>() != null){
					// Buildings are skipped when their building id is 72, -3, 12, 13 or 15, or
					// when their hp is 0 or less.
					if(build.GetComponent<BuildingScript>().building != 72 && build.GetComponent<BuildingScript>().building != -3 && build.GetComponent<BuildingScript>().building != 12 
						&& build.GetComponent<BuildingScript>().building != 13 && build.GetComponent<BuildingScript>().building != 15 && build.GetComponent<BuildingScript>().hp > 
						0){enemies.Add (build);}
				}
			}
			
			
			if(enemy == null){
				// With integer bounds, Random.Range excludes the upper bound, so any index from 0
				// to Count-1 can be picked. The list must be non-empty here. This frame only picks
				// a target; movement starts on the next frame.
				enemy = enemies[(UnityEngine.Random.Range (0, enemies.Count))];
			}else{
				// Retargets to whichever candidate is strictly closer in full 2D distance, so the
				// current target is kept on ties.
				foreach(GameObject minion in enemies){
					if(Vector2.Distance(transform.position, minion.transform.position) < Vector2.Distance(transform.position, enemy.transform.position)){
						enemy = minion;
					}
				}
				// A target found dead is cleared, and the early return skips the rest of the
				// frame, so a fresh random pick happens on the next frame.
				if(enemy.tag == "man" || enemy.tag == "woman" || enemy.tag == "dead" || enemy.tag == "soldier" || enemy.tag == "catapult"){
					if(enemy.GetComponent<Aborigen>() != null){
						if(enemy.GetComponent<Aborigen>().death){enemy = null;}
					}
					if(enemy != null && enemy.GetComponent<SoldierScript>() != null){
						if(enemy.GetComponent<SoldierScript>().death){enemy = null;}
					}
				}
				if(enemy == null){
					return;
				}
				// The unit keeps approaching until the horizontal gap is 0.5 or less, then stops
				// animating and attacks when the cooldown allows.
				if(Vector2.Distance(transform.position, new Vector2(enemy.transform.position.x, transform.position.y)) > 0.5f){
					animate = true;
					transform.position = Vector2.MoveTowards(transform.position, new Vector2(enemy.transform.position.x, transform.position.y), speed * Time.deltaTime);
					if(transform.position.x - enemy.transform.position.x < 0){
						transform.eulerAngles = new Vector3(0,0,0);
					}
					if(transform.position.x - enemy.transform.position.x > 0){
						transform.eulerAngles = new Vector3(0,180,0);
					}
				}else{
					animate = false;
					if(attackspeed <= 0){
						// Aborigen targets are pulled out of sleep, work, planting and hunting.
						// They are turned toward this unit unless fightoff is set, and they are
						// pointed at it as their enemy.
						if(enemy.tag == "man" || enemy.tag == "woman" ){
							Instantiate(blood, new Vector2(enemy.transform.position.x, -2.052f), transform.rotation);
							if(!enemy.GetComponent<Aborigen>().fightoff){
								enemy.GetComponent<Aborigen>().fight = true;
							}
							enemy.GetComponent<Aborigen>().enemy = this.gameObject;
							enemy.GetComponent<Aborigen>().sleepbool = false;
							enemy.GetComponent<Aborigen>().workbool = false;
							enemy.GetComponent<Aborigen>().sexperiod = 2000;
							enemy.GetComponent<Aborigen>().sex = false;
							enemy.GetComponent<Aborigen>().deplantbool = false;
							enemy.GetComponent<Aborigen>().plantprocess = false;
							enemy.GetComponent<Aborigen>().plantsbool = false;
							enemy.GetComponent<Aborigen>().hunting = false;
							if(enemy.GetComponent<Aborigen>().defence > 0){
								// Defence is a percentage; dividing by 100f keeps the fraction, so
								// defence 40 takes 60% of the damage.
								enemy.GetComponent<Aborigen>().hp -= damage * (1 - enemy.GetComponent<Aborigen>().defence / 100f);
							}
							if(enemy.GetComponent<Aborigen>().defence == 0){
								enemy.GetComponent<Aborigen>().hp -= damage;
							}
						}
						if(enemy.GetComponent<BuildingScript>() != null){
							// Integer division gives buildings a third of the damage, rounded
							// down: damage 10 removes 3 hp, and damage 2 removes none.
							enemy.GetComponent<BuildingScript>().hp -= damage / 3;
						}
						// Soldiers and catapults share the SoldierScript defence formula; only
						// soldiers spill blood.
						if(enemy.tag == "soldier" || enemy.tag == "catapult"){
							if(enemy.tag == "soldier"){
								Instantiate(blood, new Vector2(enemy.transform.position.x, -2.052f), transform.rotation);
							}
							enemy.GetComponent<SoldierScript>().near = this.gameObject;
							enemy.GetComponent<SoldierScript>().fight = true;
							if(enemy.GetComponent<SoldierScript>().defence > 0){
								enemy.GetComponent<SoldierScript>().hp -= damage * (1 - enemy.GetComponent<SoldierScript>().defence / 100f);
							}
							if(enemy.GetComponent<SoldierScript>().defence == 0){
								enemy.GetComponent<SoldierScript>().hp -= damage;
							}
						}
						
						// These target kinds lose a flat 10 hp, whatever this unit's damage value
						// is.
						if(enemy.tag == "desert" || enemy.tag == "undeaddesert" || enemy.tag == "treant"){
							Instantiate(blood, new Vector2(enemy.transform.position.x, -2.052f), transform.rotation);
							enemy.GetComponent<DesertScript>().hp -= 10;
						}
						if(enemy.tag == "mercenary"){
							Instantiate(blood, new Vector2(enemy.transform.position.x, -2.052f), transform.rotation);
							enemy.GetComponent<MercenaryScript>().hp -= 10;
						}
						if(enemy.tag == "dwarfwar"){
							Instantiate(blood, new Vector2(enemy.transform.position.x, -2.052f), transform.rotation);
							enemy.GetComponent<DwarfScript>().hp -= 10;
						}
						if(enemy.tag == "hero"){
							enemy.GetComponent<HeroScript>().fight = true;
							enemy.GetComponent<HeroScript>().enemy = this.gameObject;
							Instantiate(blood, new Vector2(enemy.transform.position.x, -2.052f), transform.rotation);
							// Integer arithmetic: with damage 10 and armor 2, the hero loses 10/2
							// - 2 = 3 hp.
							enemy.GetComponent<HeroScript>().hp -= damage / 2 - enemy.GetComponent<HeroScript>().armor;
							// Random.Range(1, 4) yields 1, 2 or 3, so a type 3 hero with open3
							// hits back for 3 hp one time in three.
							if(enemy.GetComponent<HeroScript>().type == 3 && enemy.GetComponent<HeroScript>().open3 && UnityEngine.Random.Range(1, 4) == 1){
								hp -= 3;	
							}
						}
						if(type == 1){
							anim.Play("RefugeeOneAttack");
						}
						if(type == 2){
							anim.Play("RefugeeTwoAttack");
						}
						if(type == 3){
							anim.Play("RefugeeThreeAttack");
						}
						thissource.PlayOneShot(attack);
						// Restarts the cooldown that the countdown near the top of Update drains.
						attackspeed = 150;
					}
				}
			}
		}
	}
	/// <summary>
	/// Hover commands apply only while this unit is fighting and either soldier selection is active
	/// or the hero is chosen.
	/// </summary>
	void OnMouseOver(){
		if(fight){
			if(DNS.hero != null || DNS.soldchoose){
				// If soldchoose is false, the check above guarantees DNS.hero is non-null, and the
				// left-to-right short-circuit relies on that order.
				if(DNS.soldchoose || DNS.hero.GetComponent<HeroScript>().chosen){
					if(!shown){
						shown = true;
					}
					if(Input.GetMouseButtonDown(1) && !DNS.soldchoose){
						DNS.hero.GetComponent<HeroScript>().walk = false;
						// The hero's flag moves to this unit's x and keeps its own y, with z set
						// to 10.
						DNS.hero.GetComponent<HeroScript>().flagg.transform.position = new Vector3(transform.position.x, DNS.hero.GetComponent<HeroScript>().flagg.transform.position.y, 10);
						DNS.hero.GetComponent<HeroScript>().fight = true;
						DNS.hero.GetComponent<HeroScript>().enemy = this.gameObject;
					}
					// With fewer than two soldiers chosen, only the single DNS.soldier is
					// commanded; otherwise every entry in soldierschosen is. Hovering sets
					// fightwalk, and a right click commits fight and the target.
					if(DNS.soldierschosen.Count < 2){
						if(DNS.soldier != null && DNS.soldchoose){
							if(DNS.soldier.GetComponent<SoldierScript>() != null){
								DNS.soldier.GetComponent<SoldierScript>().fightwalk = true;
								if(Input.GetMouseButtonDown(1)){
									DNS.soldier.GetComponent<SoldierScript>().fight = true;
									DNS.soldier.GetComponent<SoldierScript>().near = this.gameObject;
								}
							}
							if(DNS.soldier.GetComponent<MercenaryScript>() != null){
								DNS.soldier.GetComponent<MercenaryScript>().fightwalk = true;
								if(Input.GetMouseButtonDown(1)){
									DNS.soldier.GetComponent<MercenaryScript>().fight = true;
									DNS.soldier.GetComponent<MercenaryScript>().near = this.gameObject;
								}
							}
						}		
					}else{
						foreach(GameObject sold in	DNS.soldierschosen){
							if(sold.GetComponent<SoldierScript>() != null){
								sold.GetComponent<SoldierScript>().fightwalk = true;
								if(Input.GetMouseButtonDown(1)){
									sold.GetComponent<SoldierScript>().fight = true;
									sold.GetComponent<SoldierScript>().near = this.gameObject;
								}
							}
							if(sold.GetComponent<MercenaryScript>() != null){
								sold.GetComponent<MercenaryScript>().fightwalk = true;
								if(Input.GetMouseButtonDown(1)){
									sold.GetComponent<MercenaryScript>().fight = true;
									sold.GetComponent<MercenaryScript>().near = this.gameObject;
								}
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Undoes the hover's fightwalk flag with the same single-versus-group split, but runs even
	/// when this unit is not fighting.
	/// </summary>
	void OnMouseExit(){
		if(DNS.soldierschosen.Count < 2){
			if(DNS.soldier != null && DNS.soldchoose){
				if(DNS.soldier.GetComponent<SoldierScript>() != null){
					DNS.soldier.GetComponent<SoldierScript>().fightwalk = false;
				}
				if(DNS.soldier.GetComponent<MercenaryScript>() != null){
					DNS.soldier.GetComponent<MercenaryScript>().fightwalk = false;
				}
			}		
		}else{
			foreach(GameObject sold in	DNS.soldierschosen){
				if(sold.GetComponent<SoldierScript>() != null){
					sold.GetComponent<SoldierScript>().fightwalk = false;
				}
				if(sold.GetComponent<MercenaryScript>() != null){
					sold.GetComponent<MercenaryScript>().fightwalk = false;
				}
			}
		}
	}
	void OnGUI(){
		if(shown){
			// Draws a 50x50 sword icon offset right of the mouse; y is flipped from screenPos
			// because GUI coordinates grow downward.
			GUI.DrawTexture(new Rect(Input.mousePosition.x + Perc(2.5f), Screen.height - screenPos.y + Perc(1), 50,50), sword);
		}
	}
	/// <summary>
	/// Latches combat on: once fight is set, nothing here clears it.
	/// </summary>
	void FightChecker(){
		if(DNS.travelfight && !fight){
			fight = true;
		}
	}
	/// <summary>
	/// Subtracts hp directly and restarts the half-second damage flash handled at the top of
	/// Update.
	/// </summary>
	public void Damage(int damage){
		hp -= damage;
		damaged = true;
		damagetimer = 10;
	}
}
