/*
 * Runs one bandit unit in a 2D side view. Each frame, Update rebuilds its target lists from tagged
 * scene objects and locks onto the closest target. It then chooses between marching to the town
 * hall, patrolling two waypoints (forester mode), fighting, dying or retreating. The
 * specialization value selects speed, idle sprite, animation clips, damage ranges and attack
 * cooldown. Shared rogue state (war, peace, choice, dialog, selected soldiers) lives on the
 * DayNightScript of the main camera, which this script both reads and writes. Mouse and GUI
 * handlers let the player order units against the bandit, and Damage and AttackspeedSwitcher are
 * its public entry points.
 */
using System.Collections.Generic;
using UnityEngine;

public class BanditScript : MonoBehaviour, IDamagable
{
	/// <summary>
	/// Screen-space position of the bandit, recomputed in OnGUI every GUI pass and used to place
	/// icons and the button.
	/// </summary>
	public Vector3 screenPos;
	/// <summary>
	/// Every possible attack target. Update clears and refills it each frame, so it never holds
	/// stale objects longer than one frame.
	/// </summary>
	public List<GameObject> enemies;
	/// <summary>
	/// Villagers eligible for the OnGUI fight button: alive, idle in the sense of the checks in
	/// Update, and currently rendered. Rebuilt each frame like enemies.
	/// </summary>
	public List<GameObject> fightenemies;
	public GameObject ratusha;
	public GameObject hero;
	public GameObject nordratusha;
	/// <summary>
	/// Current attack target. It is kept between frames but replaced whenever a closer member of
	/// enemies exists, and cleared when the target's hp reaches zero.
	/// </summary>
	public GameObject near;
	/// <summary>
	/// Villager candidate that the OnGUI button sends against this bandit. It is nulled after use
	/// so Update picks a new one.
	/// </summary>
	public GameObject fightnear;
	/// <summary>
	/// Tent spawned when a non-leader bandit reaches the town hall. Destroyed when rogue peace is
	/// set.
	/// </summary>
	public GameObject t;
	public GameObject tent;
	public GameObject blood;
	/// <summary>
	/// Forester patrol waypoint created in Start 1.5 units to the right. The bandit walks here
	/// while left is true.
	/// </summary>
	public GameObject first;
	/// <summary>
	/// Forester patrol waypoint 1.5 units to the left. The bandit walks here while left is false.
	/// </summary>
	public GameObject second;
	public int hp;
	public int type;
	public int specialization;
	/// <summary>
	/// Remaining bleed ticks. At 5 hp per tick, a full bleed costs 25 hp before bloodb turns off.
	/// </summary>
	public int bloodi = 5;
	/// <summary>
	/// Freeze countdown, reduced by 60 per second, so 200 lasts about 3.3 seconds.
	/// </summary>
	public float frozenf = 200f;
	/// <summary>
	/// Countdown to the next bleed tick. The first tick comes after 150 (about 2.5 s), later ticks
	/// after 200, and it is not reset back to 150.
	/// </summary>
	public float bloodf = 150f;
	public float distance;
	public float attackrange;
	/// <summary>
	/// Attack cooldown. A hit lands only while it is at or below zero, after which it is set to
	/// 150, 90 or 120. Nothing in this file counts it down; it returns to zero only through
	/// AttackspeedSwitcher.
	/// </summary>
	public float attackspeed;
	/// <summary>
	/// Leader (specialization 0) countdown before war is declared. It drops by 10 per second, so
	/// 6000 gives about 600 seconds.
	/// </summary>
	public float timer;
	/// <summary>
	/// Delay between hp reaching zero and destruction. It drops by 60 per second, so 50 is about
	/// 0.83 s of death animation.
	/// </summary>
	public float dtimer;
	public float speed;
	/// <summary>
	/// Pause at a forester waypoint, counted down at 60 per second and reset to a random 200 to
	/// 300.
	/// </summary>
	public float waiting;
	public bool animate;
	public bool fight;
	public bool shown;
	public bool frozen;
	public bool bloodb;
	public bool left;
	public bool forester;
	public Animator anim;
	/// <summary>
	/// Idle sprite shown when not animating. Update overwrites it each frame with kdef or bdef
	/// according to specialization.
	/// </summary>
	public Sprite def;
	public Sprite bdef;
	public Sprite kdef;
	public Texture2D sword;
	public Texture2D bloodt;
	public Texture2D frozent;
	public GUISkin main;
	public DayNightScript DNS;
	public SpriteRenderer SR;
	private bool damaged;
	/// <summary>
	/// Hit-flash countdown started at 10 by Damage and reduced by 20 per second, so a flash lasts
	/// about half a second.
	/// </summary>
	private float damagetimer;
	public Material damagedmat;
	public Material defmat;
	public Material shownmat;
	
	/// <summary>
	/// Collects all objects carrying any of the given tags into one array. A tag listed twice adds
	/// its objects twice.
	/// </summary>
	public static GameObject[] FindGameObjectsByTags (string[] tags) 
    { 
     	List<GameObject> gobjs = new List<GameObject>(); 
      	foreach (string tag in tags) 
      { 
        gobjs.AddRange(GameObject.FindGameObjectsWithTag(tag)); 
      } 
      return gobjs.ToArray(); 
   }
	
	/// <summary>
	/// Converts a percentage of the shorter screen side into pixels. For example, on 1920x1080 the
	/// shorter side is 1080, so Perc(3.3f) = 10.8 * 3.3 = 35.64.
	/// </summary>
	public static float Perc(float rate){
		float half = (Screen.height > Screen.width) ? Screen.width : Screen.height;
		float onep = half / 100;
		return onep * rate;
	}
	
	void Start ()
	{
		// DNS must be set before the leader branch below writes DNS.dialog.
		DNS = Camera.main.GetComponent<DayNightScript>();
		anim = gameObject.GetComponent<Animator>();
		attackspeed = 0;
		// The leader (specialization 0) moves at 0.9, every other kind at 0.7.
		if(specialization == 0){speed = 0.9f;}else{speed = 0.7f;}
		// Only the leader runs the war countdown and resets the dialog state.
		if(specialization == 0){timer = 6000; DNS.dialog = 0;}
		if(specialization != 0 && specialization != 3){
			// Any specialization other than 0 and 3 is rerolled here. The integer Random.Range
			// excludes its upper bound, so the result is 1 or 2.
			if(Random.Range(1,3) == 1){specialization = 1;}else{specialization = 2;}
		}

		if(forester){
			if(Random.Range(1, 2) == 1){
				left = true;
			}else{
				left = false;
			}
			
			// Waypoints are plain empty scene objects named after this bandit. They are not
			// parented, so they stay put while the bandit walks between them.
			first = new GameObject();
			first.name = "First"+name;
			
			second = new GameObject();
			second.name = "Second"+name;
			
			first.transform.position = new Vector3(transform.position.x + 1.5f, transform.position.y, transform.position.z);
			second.transform.position = new Vector3(transform.position.x - 1.5f, transform.position.y, transform.position.z);
		}
		
		dtimer = 50;
		
		if(main != null){
			// Scales the shared GUI skin fonts to the screen; floor of Perc(3.3f) gives 35 px on a
			// 1080-pixel-high display.
			main.label.fontSize = Mathf.FloorToInt(Perc(3.3f));
			main.button.fontSize = Mathf.FloorToInt(Perc(3.3f));
		}
		
		SR = GetComponent<SpriteRenderer>();
	}

	void Update ()
	{
        // Hidden unless the fog check passes and the bandit is within 25 units horizontally of the
        // camera; using the bandit's own y makes only the x gap count.
        bool visible = Haze.isVisible(transform.position) && Vector2.Distance(transform.position, new Vector2(Camera.main.transform.position.x, transform.position.y)) < 25;
        // The renderer is written only when visibility changes.
        if (SR != null && SR.enabled != visible)
        {
            SR.enabled = visible;
        }

        if (DNS == null){
			DNS = Camera.main.GetComponent<DayNightScript>();
		}
		
		if(damaged) {
            damagetimer -= Time.deltaTime * 20;
            
            // With damagetimer falling from 10 to 0, values above 5 (about the first quarter
            // second) show damagedmat and the rest show defmat.
            if(damagetimer % 10 > 5f) {
            	SR.material = damagedmat;
            } else {
            	SR.material = defmat;
            }
            
            // When the flash ends, the timer is reset so the next Damage call starts cleanly; the
            // block below then picks the hover or default material in the same frame.
            if(damagetimer <= 0) {
            	damagetimer = 10;
            	damaged = false;
            	SR.material = defmat;
        	}
        }
        
        // Without a flash running, the material follows the hover state set by OnMouseOver and
        // cleared by OnMouseExit.
        if (!damaged){
        	if(shown){
        		SR.material = shownmat;
        	}else{
        		SR.material = defmat;
        	}
        }
        
        if(frozen){
			frozenf -= Time.deltaTime *60;
			if(frozenf <= 0){frozen = false; frozenf = 200;}
		}
		
		if(bloodb){
			bloodf -= Time.deltaTime *60;
			// Each tick costs 5 hp and spawns a blood effect, then schedules the next tick 200
			// units ahead.
			if(bloodf <= 0){hp -= 5; Instantiate(blood, transform.position, transform.rotation); bloodi--;bloodf = 200;}
			if(bloodi <= 0){bloodb = false; bloodi = 5;}
		}
		
		// Knife bandits (1 and 3) and the other kind (2) get different idle sprites; the leader
		// keeps whatever def was assigned.
		if(specialization == 1 || specialization == 3){
			def = kdef;
		}
		if(specialization == 2){
			def = bdef;
		}
		
		// Scene references are looked up by tag only while missing, so destroyed targets are found
		// again once replaced.
		if(ratusha == null){
			ratusha = GameObject.FindGameObjectWithTag("ratusha");
		}
		if(hero == null){
			hero = GameObject.FindGameObjectWithTag("hero");
		}
		if(!forester){
			if(nordratusha == null){
				// The retreat destination is looked up by the "desertratusha" tag; foresters never
				// retreat, so they skip it.
				nordratusha = GameObject.FindGameObjectWithTag("desertratusha");
			}
		}
		
		enemies.Clear();
		fightenemies.Clear();
		
		GameObject[] men = GameObject.FindGameObjectsWithTag("man");
		foreach(GameObject man in men){
			// Men count as targets only when above ground and outside any tropic, mining or
			// dungeon state, and only adults (child == 0).
			if(man.GetComponent<Aborigen>().tropic == false && man.GetComponent<Aborigen>().mining == false && man.GetComponent<Aborigen>().dungeon == false){
				if(man.GetComponent<Aborigen>().child == 0){
					enemies.Add(man);
				}
			}
		}
		GameObject[] heroess = GameObject.FindGameObjectsWithTag("hero");
		foreach(GameObject heroe in heroess){
			if(heroe.GetComponent<HeroScript>().mining == false && heroe.GetComponent<HeroScript>().tropic == false && heroe.GetComponent<HeroScript>().dungeon == false){
				enemies.Add(heroe);
			}
		}
		GameObject[] soldiers = GameObject.FindGameObjectsWithTag("soldier");
		foreach(GameObject soldier in soldiers){
			// Dead soldiers are skipped, and catapults below are filtered by hp instead.
			if(soldier.GetComponent<SoldierScript>().death == false){
				enemies.Add(soldier);
			}
		}
		GameObject[] catapults = GameObject.FindGameObjectsWithTag("catapult");
		foreach(GameObject catapult in catapults){
			if(catapult.GetComponent<SoldierScript>().hp > 0){
				enemies.Add(catapult);
			}
		}
		GameObject[] civs = GameObject.FindGameObjectsWithTag("woman");
		foreach(GameObject civ in civs){
			if(civ.GetComponent<Aborigen>().tropic == false && civ.GetComponent<Aborigen>().mining == false && civ.GetComponent<Aborigen>().dungeon == false){
				if(civ.GetComponent<Aborigen>().child == 0){
					enemies.Add(civ);
				}
			}
		}
		GameObject[] deserts = GameObject.FindGameObjectsWithTag("desert");
		foreach(GameObject desert in deserts){
			enemies.Add(desert);
		}
		// Mercenaries become targets only while DNS.payed is set.
		if(DNS.payed){
			GameObject[] mercs = GameObject.FindGameObjectsWithTag("mercenary");
			foreach(GameObject merc in mercs){
				enemies.Add(merc);
			}
		}
		GameObject[] orcs = GameObject.FindGameObjectsWithTag("enemy");
		foreach(GameObject orc in orcs){
			// Objects tagged "enemy" that carry a BuildingScript are left out here; everything
			// else with that tag is a target.
			if(orc.GetComponent<BuildingScript>() == null){
				enemies.Add(orc);
			}
		}
		
		GameObject[] buildings = FindGameObjectsByTags (new string[]{"building", "fisherhouse", "bath", "chapel", "barracks", "well", "ratusha", "house", "pigfarm", "barracks", "tower", "wtower", "armory", "blacksmith", "priton", "tavern", "smeltery", "outpost", "farm", "dwarfshop", "dummy", "gates", "goblinshop", "hospital", "mill"});
		foreach(GameObject building in buildings){
			if(building.GetComponent<BuildingScript>() != null){
				// Building kinds 72, -3, 12, 13 and 15 are never attacked, and ruined buildings
				// (hp at or below 0) are skipped.
				if(building.GetComponent<BuildingScript>().building != 72 && building.GetComponent<BuildingScript>().building != -3 && building.GetComponent<BuildingScript>().building != 12){
					if(building.GetComponent<BuildingScript>().building != 13 && building.GetComponent<BuildingScript>().building != 15){
						if(building.GetComponent<BuildingScript>().hp > 0){
							enemies.Add(building);
						}
					}
				}
			}
		}
		GameObject[] stocks = GameObject.FindGameObjectsWithTag("stock");
		foreach(GameObject stock in stocks){
			enemies.Add(stock);
		}
		
		GameObject[] menn = GameObject.FindGameObjectsWithTag("man");
		foreach(GameObject mann in menn){
			// A villager can be sent to fight only if it is alive, above water, in no special
			// state, not already fighting or posted, and currently rendered.
			if(!mann.GetComponent<Aborigen>().death && !mann.GetComponent<Aborigen>().mining && !mann.GetComponent<Aborigen>().swim && !mann.GetComponent<Aborigen>().tropic && !mann.GetComponent<Aborigen>().fight && !mann.GetComponent<Aborigen>().post && !mann.GetComponent<Aborigen>().death && !mann.GetComponent<Aborigen>().dungeon && mann.GetComponent<SpriteRenderer>().enabled){
				fightenemies.Add(mann);
			}
		}
		GameObject[] civss = GameObject.FindGameObjectsWithTag("woman");
		foreach(GameObject civv in civss){
			if(!civv.GetComponent<Aborigen>().death && !civv.GetComponent<Aborigen>().mining && !civv.GetComponent<Aborigen>().swim && !civv.GetComponent<Aborigen>().tropic && !civv.GetComponent<Aborigen>().fight && !civv.GetComponent<Aborigen>().post && !civv.GetComponent<Aborigen>().death && !civv.GetComponent<Aborigen>().dungeon && civv.GetComponent<SpriteRenderer>().enabled){
				fightenemies.Add(civv);
			}
		}
		
		if(enemies.Count >0){
			// With no current target, a random one is taken as the starting point for the
			// nearest-target scan below.
			if(near == null){
				if(enemies != null){
					near = enemies[Random.Range(0, enemies.Count-1)];
				}
			}
		}
		
		if(near != null){
			// Linear scan that replaces near with any strictly closer member, so after the loop
			// near is the closest target in enemies.
			foreach(GameObject en in enemies){
				if(near != null){
					if(Vector2.Distance(transform.position, en.transform.position) < Vector2.Distance(transform.position, near.transform.position)){
						near = en;
					}
				}
			}
		}
		
		if(!forester){
			// Non-foresters turn aggressive during rogue war (unless peace is set), always when
			// specialization is 3, or whenever the nearest target is tagged "enemy".
			if(near != null && DNS.roguewar == true && DNS.roguepeace == false || near != null && specialization == 3 || near != null && near.tag == "enemy"){
				if(t != null){
					// A living tent is retagged "enemy" once aggression starts; a destroyed one is
					// forgotten.
					if(t.GetComponent<BuildingScript>().hp > 0){
						t.tag = "enemy";
					}else{
						t = null;
					}
				}
				// Aggression turns into a fight only when the target is closer than 35 units.
				if(Vector2.Distance(transform.position, near.transform.position) < 35){
					fight = true;
				}
			}
		}else{
			// Foresters patrol only while alive and not fighting.
			if(!fight && hp > 0){
				if(left){
					if(Vector2.Distance(transform.position, second.transform.position) > 0.05f){
						animate = true;
					}
					// With left set, the bandit walks toward first and turns to face its direction
					// of travel.
					transform.position = Vector3.MoveTowards(transform.position, first.transform.position, speed * Time.deltaTime);
					if(transform.position.x - first.transform.position.x < 0){
						transform.eulerAngles = new Vector3(0, 0, 0);
					}
					if(transform.position.x - first.transform.position.x > 0){
						transform.eulerAngles = new Vector3(0, 180, 0);
					}	
				}
				
				if(!left){
					if(Vector2.Distance(transform.position, first.transform.position) > 0.05f){
						animate = true;
					}
					transform.position = Vector3.MoveTowards(transform.position, second.transform.position, speed * Time.deltaTime);
					if(transform.position.x - second.transform.position.x < 0){
						transform.eulerAngles = new Vector3(0, 0, 0);
					}
					if(transform.position.x - second.transform.position.x > 0){
						transform.eulerAngles = new Vector3(0, 180, 0);
					}
				}
				
				// On arriving at a waypoint, the walk animation stops and the waiting countdown
				// runs before the direction can change and a new pause of 200 to 300 is drawn.
				if(Vector2.Distance(transform.position, second.transform.position) < 0.1f){
					animate = false;
					waiting -= Time.deltaTime * 60;
					if(waiting <= 0){
						if(Random.Range(1, 2) == 1){
							left = true;
						}
						waiting = Random.Range(200f, 300f);
					}
				}
				if(Vector2.Distance(transform.position, first.transform.position) < 0.1f){
					animate = false;
					waiting -= Time.deltaTime * 60;
					if(waiting <= 0){
						if(Random.Range(1, 2) == 1){
							left = false;
						}
						waiting = Random.Range(200f, 300f);
					}	
				}
				
				// A forester engages only targets within 8 units, and only while itself within 9
				// units of first horizontally, so it defends a small area.
				if(Vector2.Distance(transform.position, near.transform.position) < 8){
					if(Vector2.Distance(transform.position, new Vector3(first.transform.position.x, transform.position.y, transform.position.z)) < 9){
						fight = true;
					}
				}
			}
		}
		
		// Moves fightnear to closer villagers, and away from one that has become busy (mining,
		// posted, down, dead or fighting).
		foreach(GameObject fighten in fightenemies){
			if(fightnear != null){
				if(Vector2.Distance(transform.position, fighten.transform.position) < Vector2.Distance(transform.position, fightnear.transform.position)){
					fightnear = fighten;
				}
				if(fightnear.tag == "man" || fightnear.tag == "woman"){
					if(fightnear.GetComponent<Aborigen>().mining || fightnear.GetComponent<Aborigen>().post || fightnear.GetComponent<Aborigen>().down || fightnear.GetComponent<Aborigen>().death || fightnear.GetComponent<Aborigen>().fight){
						fightnear = fighten;
					}
				}
			}
		}
		if(fightenemies.Count != 0){
			if(fightnear == null){
				// Falls back to a random eligible villager; here the exclusive upper bound covers
				// the whole list.
				fightnear = fightenemies[Random.Range(0, fightenemies.Count)];
			}
		}
		
		// Marching state for non-forester bandits of type 1 that are not fighting and not at
		// peace.
		if(ratusha != null && !forester && type == 1 && DNS.roguepeace == false && fight == false){
			
			if(transform.position.x - ratusha.transform.position.x < 0){
				transform.eulerAngles = new Vector3(0, 0, 0);
			}
			if(transform.position.x - ratusha.transform.position.x > 0){
				transform.eulerAngles = new Vector3(0, 180, 0);
			}
			
			// Only the x distance counts. The bandit walks along its own row until it is within
			// distance of the town hall.
			if(Vector2.Distance(transform.position, new Vector2(ratusha.transform.position.x, transform.position.y)) > distance){
				animate = true;
				transform.position = Vector3.MoveTowards(transform.position, new Vector3(ratusha.transform.position.x, transform.position.y, transform.position.z), speed * Time.deltaTime);
				
			}else{
				animate = false;
				if(specialization != 0 && specialization != 3){
					// On arrival, kinds 1 and 2 pitch a tent at a fixed ground height. Switching
					// type to 2 ends the marching state, so only one tent is spawned.
					t = Instantiate(tent, new Vector3(transform.position.x, -1.355f, 2), transform.rotation) as GameObject;
					type = 2;
				}else{
					// The leader raises the choice prompt unless a decision or war is already
					// under way, and keeps counting down.
					if(specialization == 0 && DNS.roguepeace == false){
						if(DNS.roguethink == false && DNS.roguewar == false){
							DNS.roguechoose = true;
						}
					timer -= Time.deltaTime * 10;
					// When the leader's countdown runs out, war is declared and the pending prompt
					// and thinking flags are cleared.
					if(timer <= 0 && DNS.roguewar == false){
						DNS.dialog = 0;
						DNS.roguewar = true;
						DNS.rogueup = true;
						DNS.roguethink = false;
						DNS.roguechoose = false;
					}
					}
				}
				
			
			}
			
		}
		
		
		// Each specialization loops its own walk clip while alive. Dead bandits are handled by the
		// death block below.
		if(animate){
			if(hp > 0){
				if(specialization == 1 || specialization == 3){anim.Play("BanditWalk");}
			}
			if(hp > 0 && specialization == 2){anim.Play("BanditBetWalk");}
			if(hp > 0 && specialization == 0){anim.Play("BigWalk");}
			anim.enabled = true;
			
		}else{
			if(!fight){
				if(hp > 0){
					// Standing still out of combat shows the static idle sprite with the animator
					// off.
					GetComponent<SpriteRenderer>().sprite = def;
					anim.enabled = false;
					
				}
			}
		}
		
		if(fight && hp > 0){
			anim.enabled = true;
			if(forester){
				// A fighting forester gives up once more than 10 units horizontally from first,
				// acting as a leash back to its patrol.
				if(Vector2.Distance(transform.position, new Vector3(first.transform.position.x, transform.position.y, transform.position.z)) > 10){
					fight = false;
				}
			}
			
			if(near != null){
			if(transform.position.x - near.transform.position.x < 0){
				transform.eulerAngles = new Vector3(0, 0, 0);
			}
			if(transform.position.x - near.transform.position.x > 0){
				transform.eulerAngles = new Vector3(0, 180, 0);
			}
			
			// The bandit closes in along x until within attackrange of the target, then attacks.
			if(Vector2.Distance(transform.position, new Vector2(near.transform.position.x, transform.position.y)) > attackrange){
				animate = true;
				transform.position = Vector3.MoveTowards(transform.position, new Vector3(near.transform.position.x, transform.position.y, transform.position.z), speed * Time.deltaTime);
			}else{
				if(hp > 0){
					animate = false;
					if(specialization == 0){anim.Play("BigHit");}
					if(specialization == 1 || specialization == 3){anim.Play("BanditKnife");}
					if(specialization == 2){anim.Play("BanditBet");}
					
					// Damage is dealt once per cooldown, while the attack clip plays every frame.
					// Integer Random.Range excludes the maximum, so Random.Range(10, 25) deals 10
					// to 24.
					if(attackspeed <= 0){
						if(specialization == 0){
							// The leader hits hardest and damages any object with a
							// BuildingScript; its cooldown is set to 150.
							if(near.tag == "soldier"){
								near.GetComponent<SoldierScript>().Damage(Random.Range(10, 25));
								Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
							}
							if(near.tag == "catapult"){
								near.GetComponent<SoldierScript>().Damage(Random.Range(5, 15));
							}
							if(near.tag == "man" || near.tag == "woman"){
								near.GetComponent<Aborigen>().Damage(Random.Range(15, 30));
								Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
							}
							if(near.tag == "enemy"){
								near.GetComponent<OrcScript>().Damage(Random.Range(10, 25));
								// Orcs of type 1 take damage without a blood effect.
								if(near.GetComponent<OrcScript>().type != 1){
									Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
								}
							}
							if(near.tag == "desert"){
								near.GetComponent<DesertScript>().Damage(Random.Range(10, 20));
								Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
							}
							if(near.tag == "mercenary"){
								near.GetComponent<MercenaryScript>().Damage(Random.Range(10, 25));
								Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
							}
							if(near.tag == "hero"){
								near.GetComponent<HeroScript>().Damage(Random.Range(3, 10));
								// Striking a type 3 hero with open3 gives a one-in-three chance
								// (Random.Range(1, 4) == 1) that the bandit loses 10 hp.
								if(near.GetComponent<HeroScript>().type == 3 && near.GetComponent<HeroScript>().open3 && Random.Range(1, 4) == 1){
									hp -= 10;
								}
								Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
							}
							if(near.GetComponent<BuildingScript>() != null){
								near.GetComponent<BuildingScript>().hp -= Random.Range(10, 20);
							}
							attackspeed = 150;
						}
						
						// Knife bandits (1 and 3) hit lighter, damage buildings only when tagged
						// "building", and recover fastest with a cooldown of 90.
						if(specialization == 1 || specialization == 3){
							if(near.tag == "soldier"){near.GetComponent<SoldierScript>().Damage(Random.Range(5, 10)); Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);}
							if(near.tag == "catapult"){near.GetComponent<SoldierScript>().Damage(Random.Range(3, 10));}
							if(near.tag == "man" || near.tag == "woman"){near.GetComponent<Aborigen>().Damage(Random.Range(10, 15)); Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);}
							if(near.tag == "enemy"){near.GetComponent<OrcScript>().Damage(Random.Range(5, 15)); if(near.GetComponent<OrcScript>().type != 1){Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);}}
							if(near.tag == "hero"){
								near.GetComponent<HeroScript>().Damage(Random.Range(3, 8));
								if(near.GetComponent<HeroScript>().type == 3 && near.GetComponent<HeroScript>().open3 && Random.Range(1, 4) == 1){
									hp -= 3;
								}
								Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
							}
							if(near.tag == "mercenary"){near.GetComponent<MercenaryScript>().Damage(Random.Range(5, 10)); Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);}
							if(near.tag == "desert"){near.GetComponent<DesertScript>().Damage(Random.Range(5, 15)); Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);}
							if(near.tag == "building"){near.GetComponent<BuildingScript>().hp -= Random.Range(5, 10);}
							attackspeed = 90;
						}
						
						// Kind 2 has middle damage ranges and a cooldown of 120.
						if(specialization == 2){
							if(near.tag == "soldier"){near.GetComponent<SoldierScript>().Damage(Random.Range(5, 15)); Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);}
							if(near.tag == "catapult"){near.GetComponent<SoldierScript>().Damage(Random.Range(3, 10));}
							if(near.tag == "man" || near.tag == "woman"){near.GetComponent<Aborigen>().Damage(Random.Range(10, 20)); Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);}
							if(near.tag == "enemy"){near.GetComponent<OrcScript>().Damage(Random.Range(10, 15)); if(near.GetComponent<OrcScript>().type != 1){Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);}}
							if(near.tag == "hero"){
								near.GetComponent<HeroScript>().Damage(Random.Range(3, 12));
								if(near.GetComponent<HeroScript>().type == 3 && near.GetComponent<HeroScript>().open3 && Random.Range(1, 4) == 1){
									hp -= 3;
								}
								Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);
							}
							if(near.tag == "desert"){near.GetComponent<DesertScript>().Damage(Random.Range(10, 15)); Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);}
							if(near.tag == "mercenary"){near.GetComponent<MercenaryScript>().Damage(Random.Range(5, 15)); Instantiate(blood, new Vector2(near.transform.position.x, -2.052f), transform.rotation);}
							if(near.tag == "building"){near.GetComponent<BuildingScript>().hp -= Random.Range(5, 15);}
							attackspeed = 120;
						}
					}
				}
				
				// Once the target's hp is gone, fight and near are cleared so the next frame
				// chooses a new target.
				if(near.tag == "man" || near.tag == "woman" || near.tag == "dead"){
					if(near.GetComponent<Aborigen>().hp <= 0){
						fight = false;
						near = null;
					}
				}
				if(near != null && (near.tag == "soldier" || near.tag == "catapult")){
					if(near.GetComponent<SoldierScript>().hp <= 0){
						fight = false;
						near = null;
					}
				}
				if(near != null && near.tag == "hero"){
					if(near.GetComponent<HeroScript>().hp <= 0){
						fight = false;
						near = null;
					}
				}
				if(near != null && near.tag == "desert"){
					if(near.GetComponent<DesertScript>().hp <= 0){
						fight = false;
						near = null;
					}
				}
				if(near != null && near.tag == "enemy"){
					if(near.GetComponent<OrcScript>().hp <= 0){
						fight = false;
						near = null;
					}
				}
				if(near != null && near.tag == "building"){
					if(near.GetComponent<BuildingScript>().hp <= 0){
						if(near.GetComponent<BuildingScript>().building == -1){
							near = null;
						}
						fight = false;
						near = null;
					}
				}
				
			}
			
			}
		}
		
		// With neither walking nor fighting, the animator stays off so the idle sprite set above
		// remains visible.
		if(animate == false && fight == false){
			anim.enabled = false;
		}
		
		// At zero hp the death clip of the matching kind plays until dtimer runs out, then the
		// object is destroyed.
		if(hp <= 0){
			if(specialization == 1 || specialization == 3){anim.Play("BanditDeath");}
			if(specialization == 2){anim.Play("BanditBetDeath");}
			if(specialization == 0){anim.Play("BigDeath");}
			dtimer -= Time.deltaTime * 60;
			if(dtimer <= 0){
				Destroy(gameObject);
			}
		}
		if(!forester){
			// Rogue peace dismantles the tent and sends the bandit back to the desert town hall,
			// where it is removed within 35 units.
			if(DNS.roguepeace == true){
				Destroy(t);
				if(transform.position.x - nordratusha.transform.position.x < 0){
				transform.eulerAngles = new Vector3(0, 0, 0);
				}
				if(transform.position.x - nordratusha.transform.position.x > 0){
					transform.eulerAngles = new Vector3(0, 180, 0);
				}
				animate = true;
				transform.position = Vector3.MoveTowards(transform.position, new Vector3(nordratusha.transform.position.x, transform.position.y, transform.position.z), speed * Time.deltaTime);
				if(Vector2.Distance(transform.position, new Vector2(nordratusha.transform.position.x, transform.position.y)) < 35){
					Destroy(gameObject);
				}
			}
		}
	}
	
	void OnMouseOver(){
		// Left-clicking the leader outside combat and peace reopens the rogue choice dialog.
		if(specialization == 0 && Input.GetMouseButtonDown(0) && fight == false && DNS.roguepeace == false){
			DNS.roguethink = false;
			DNS.roguechoose = true;
			DNS.dialog = 0;
		}
		if(hero != null || DNS.soldchoose){
			if((hero != null && hero.GetComponent<HeroScript>().chosen) || DNS.soldchoose){
				// Highlight while the player has the hero chosen or is in soldier-selection mode;
				// OnMouseExit clears it.
				if(!shown){
					shown = true;
				}
				// Right-click sends the selected hero at this bandit by moving its flag to the
				// bandit's x and setting it as the hero's enemy; this is skipped while selecting
				// soldiers or when the hero's shield or ultimate is active.
				if(Input.GetMouseButtonDown(1) && !DNS.soldchoose && !DNS.heros.shieldbool && !DNS.heros.ultbool){
					hero.GetComponent<HeroScript>().walk = false;
					hero.GetComponent<HeroScript>().flagg.transform.position = new Vector3(transform.position.x, hero.GetComponent<HeroScript>().flagg.transform.position.y, 10);
					hero.GetComponent<HeroScript>().fight = true;
					hero.GetComponent<HeroScript>().enemy = gameObject;
				}
				
				// With fewer than two units chosen, only DNS.soldier is commanded; hovering puts
				// it into fightwalk and right-click assigns this bandit as its target.
				if(DNS.soldierschosen.Count < 2){
					if(DNS.soldier != null){
						if(DNS.soldchoose && hp > 0){						
							if(DNS.soldier.GetComponent<SoldierScript>() != null){
								DNS.soldier.GetComponent<SoldierScript>().fightwalk = true;
								if(Input.GetMouseButtonDown(1)){
									DNS.soldier.GetComponent<SoldierScript>().fight = true;
									DNS.soldier.GetComponent<SoldierScript>().near = gameObject;
								}
							}
							if(DNS.soldier.GetComponent<MercenaryScript>() != null){
								DNS.soldier.GetComponent<MercenaryScript>().fightwalk = true;
								if(Input.GetMouseButtonDown(1)){
									DNS.soldier.GetComponent<MercenaryScript>().fight = true;
									DNS.soldier.GetComponent<MercenaryScript>().near = gameObject;
								}
							}
						}
					}
				}else{
					// With two or more chosen, each chosen hero, soldier or mercenary is directed
					// the same way, and only living bandits are offered as targets.
					if(hp > 0){foreach(GameObject s in DNS.soldierschosen){
							if(s.GetComponent<HeroScript>() != null){
								s.GetComponent<HeroScript>().walk = false;
								s.GetComponent<HeroScript>().flagg.transform.position = new Vector3(transform.position.x, s.GetComponent<HeroScript>().flagg.transform.position.y, 10);
								if(Input.GetMouseButtonDown(1)){
									s.GetComponent<HeroScript>().fight = true;
									s.GetComponent<HeroScript>().enemy = gameObject;
								}
							}
							if(s.GetComponent<SoldierScript>() != null){
								s.GetComponent<SoldierScript>().fightwalk = true;
								if(Input.GetMouseButtonDown(1)){
									s.GetComponent<SoldierScript>().fight = true;
									s.GetComponent<SoldierScript>().near = gameObject;
								}
							}
							if(s.GetComponent<MercenaryScript>() != null){
								s.GetComponent<MercenaryScript>().fightwalk = true;
								if(Input.GetMouseButtonDown(1)){
									s.GetComponent<MercenaryScript>().fight = true;
									s.GetComponent<MercenaryScript>().near = gameObject;
								}
							}
						}
					}
				}
			}
		}
	}
	
	void OnMouseExit(){
		shown = false;
		// Undoes the fightwalk state set while hovering, using the same single-versus-group split
		// as OnMouseOver.
		if(DNS.soldierschosen.Count < 2){
			if(DNS.soldier != null){
				if(DNS.soldchoose){
					if(DNS.soldier.GetComponent<SoldierScript>() != null){
						DNS.soldier.GetComponent<SoldierScript>().fightwalk = false;
					}
					if(DNS.soldier.GetComponent<MercenaryScript>() != null){
						DNS.soldier.GetComponent<MercenaryScript>().fightwalk = false;
					}
				}
			}
		}else{
			foreach(GameObject s in DNS.soldierschosen){
				if(s.GetComponent<SoldierScript>() != null){
					s.GetComponent<SoldierScript>().fightwalk = false;
				}
				if(s.GetComponent<MercenaryScript>() != null){
					s.GetComponent<MercenaryScript>().fightwalk = false;
				}
			}
		}
	}
	
	void OnGUI(){
		screenPos = Camera.main.WorldToScreenPoint(transform.position);
		// The facing (y rotation 0 or not) decides whether icons are shifted 45 px left or drawn
		// at the bandit's x.
		if(transform.rotation.eulerAngles.y == 0){
			// The bleed icon takes the place of the frozen icon when both apply.
			if(frozen && !bloodb){
				GUI.DrawTexture(new Rect(screenPos.x - 45, screenPos.y + Perc(42), 50, 50), frozent);
			}
			if(bloodb){
				GUI.DrawTexture(new Rect(screenPos.x - 45, screenPos.y + Perc(42), 50, 50), bloodt);
			}
		}else{
			if(frozen && !bloodb){
				GUI.DrawTexture(new Rect(screenPos.x, screenPos.y + Perc(42), 50, 50), frozent);
			}
			if(bloodb){
				GUI.DrawTexture(new Rect(screenPos.x, screenPos.y + Perc(42), 50, 50), bloodt);
			}
		}
		// During rogue war, non-forester bandits show a button that sends the current fightnear
		// villager against them.
		if(DNS.roguewar && !forester){

			GUI.skin = main;
			// The click is ignored unless fightnear exists and the villager is dry, outside the
			// tropics, alive, not posted, and has sleep and mood above zero.
			if(GUI.Button(new Rect(screenPos.x-20, screenPos.y + Perc(34), 50, 50), string.Empty) && fightnear != null && !fightnear.GetComponent<Aborigen>().swim && !fightnear.GetComponent<Aborigen>().tropic && !fightnear.GetComponent<Aborigen>().death && !fightnear.GetComponent<Aborigen>().post && fightnear.GetComponent<Aborigen>().sleep >0 && fightnear.GetComponent<Aborigen>().mood > 0){
				Aborigen ab = fightnear.GetComponent<Aborigen>();
				// sexperiod is set to 2000 before any ongoing activity is cancelled.
				ab.sexperiod = 2000;
				// Each ongoing activity is cancelled, and whatever it held (partner, wheat field,
				// barracks, hunted animal, farm, tree or stone) is released so other villagers can
				// use it.
				if(ab.reproprocess){
					ab.partner.GetComponent<Aborigen>().reproprocess = false;
					ab.partner.GetComponent<Aborigen>().sex = false;
					ab.sex = false;
					ab.reproprocess = false;
				}
				if(ab.deplantbool){
					ab.wheat.GetComponent<ObjectScript>().empty = true;
					ab.wheat.GetComponent<ObjectScript>().pressed = false;
					ab.deplantbool = false;
				}
				if(ab.learning){
					ab.barracks.GetComponent<BuildingScript>().empty = true;
					ab.learning = false;
				}
				if(ab.hunting){
					ab.animal.GetComponent<AnimalScript>().fight = false;
					ab.animal.GetComponent<AnimalScript>().empty = true;
					ab.hunting = false;
				}
				if(ab.plantprocess){
					ab.farm.GetComponent<BuildingScript>().empty = true;
					ab.plantsbool = false;
					ab.planting = false;
					ab.plantprocess = false;
				}
				ab.fightoff = false;
				ab.down = false;		
				if(ab.workbool){
					// Work kinds 1 and 3 hold a tree and 2, 4 and 5 hold a stone; the matching one
					// is freed.
					if(ab.work == 1 || ab.work == 3){
						ab.tree.GetComponent<ObjectScript>().empty = true;
					}
					if(ab.work == 2 || ab.work == 4 || ab.work == 5){
						ab.stone.GetComponent<ObjectScript>().empty = true;
					}
					ab.workbool = false;
				}
				ab.autowork = false;
				ab.stonebool = false;
				fightnear.GetComponent<Aborigen>().fightoff = false;
				// The villager now targets this bandit. fightnear is cleared so the next Update
				// picks a fresh candidate.
				fightnear.GetComponent<Aborigen>().fight = true;
				fightnear.GetComponent<Aborigen>().near = gameObject;
				fightnear = null;
			}
			
		}
	}
	
	/// <summary>
	/// Entry point for attackers: subtracts damage with no floor, so hp can go negative, and starts
	/// the hit flash counted in Update.
	/// </summary>
	public void Damage(int damage){
		hp -= damage;
		damaged = true;
        damagetimer = 10;
	}
	/// <summary>
	/// Resets the attack cooldown so the next hit can land; this file never calls it.
	/// </summary>
	public void AttackspeedSwitcher(){
		attackspeed = 0f;
	}
}
