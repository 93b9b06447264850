/*
 * Drives a citizen unit that patrols between two waypoints, fights nearby hostile units, and now
 * and then goes off to mine a stone or cut a tree. Each frame, Update sets the sprite and collider
 * by visibility. It rebuilds the enemy, tree and stone candidate lists from tagged objects and
 * keeps the nearest of each. It then runs the patrol, fight or work branch, and work calls Mining
 * or Working. Fighting overrides work: it clears work and releases the claimed stone or tree
 * through the ObjectScript empty flag. Mouse handlers let the player kill the unit or send a
 * chosen hero against it, and hp lowered by Damage is regenerated or ends in death inside Update.
 */
using UnityEngine;
using System.Collections.Generic;

public class NordScript : MonoBehaviour, IDamagable
{
	public Vector3 screenPos;
	public List<Vector2> path;
	public int hp = 80;
	public List<GameObject> items;
	public List<GameObject> stones;
	public List<GameObject> enemies;
	/// <summary>
	/// Attack cooldown, counted down 60 per second in Update; a hit lands at zero or below and
	/// resets it to 100, so about 1.67 seconds pass between hits.
	/// </summary>
	public float attackspeed = 100;
	/// <summary>
	/// Countdown to the next +1 hp while hp is below 80; from 250 at 60 per second that is about
	/// 4.2 seconds per point.
	/// </summary>
	public float hpregen = 250;
	public bool animate;
	public bool work;
	public bool fight;
	public bool shown;
	/// <summary>
	/// Pause at a waypoint before heading to the other one; it only counts down while neither
	/// working nor fighting.
	/// </summary>
	public float waiting = 150;
	public bool starting;
	public Sprite def;
	public GUISkin main;
	/// <summary>
	/// 1 selects stone mining and 2 selects tree cutting; any other value means no job branch runs.
	/// </summary>
	public int workbool;
	/// <summary>
	/// Time spent at the target before a job finishes; the first job lasts 200/60 ≈ 3.3 seconds,
	/// and later jobs last 150 to 249 units.
	/// </summary>
	public float worktimer = 200;
	/// <summary>
	/// Idle countdown to the next job, lowered 5 per second, so a start value of 400 to 999 means
	/// 80 to 200 seconds.
	/// </summary>
	public float timer = 500;
	/// <summary>
	/// Interval between particle bursts while at a stone, reset to 50, which is about 0.83 seconds
	/// at 60 per second.
	/// </summary>
	public float stonepart;
	public float treepart;
	public Texture2D sword;
	public DayNightScript DNS;

	/// <summary>
	/// Concatenates the results tag by tag in the given order, so an object is listed twice if two
	/// of the tags both match it.
	/// </summary>
	public static GameObject[] FindGameObjectsByTags(string[] tags)
	{
		List<GameObject> gameObjects = new List<GameObject>();

		foreach(string tag in tags)
			gameObjects.AddRange(GameObject.FindGameObjectsWithTag(tag));

		return gameObjects.ToArray();
	}

	public Animator anim;

	private bool sprite_state; // Сохранённое состояние спрайта //

	private bool col_state; // Сохранённое состояние коллизии //

	public SpriteRenderer SR;
	public BoxCollider2D BC;

	/// <summary>
	/// Patrol waypoints created fresh for each unit in Start; Update reads their positions every
	/// frame, so Start must run first.
	/// </summary>
	public GameObject first;
	public GameObject second;
	public GameObject tree;
	public GameObject stone;
	public GameObject stoneparticles;
	public GameObject treeparticles;
	public GameObject enemy;
	public GameObject hero;

	/// <summary>
	/// On a 1920x1080 screen the smaller side is 1080, giving 10.8 pixels per percent, so Perc(50)
	/// returns 540.
	/// </summary>
	public static float Perc(float rate)
	{
		float res = Screen.height > Screen.width ? Screen.width : Screen.height; //находим минимальный размер экрана//

		float one_persent = res / 100f; //определяем, насколько пикселей приходится на 1% экрана//

		return one_persent * rate; //результат - количество пикселей, эквивалентное указанному в параметре проценту//
	}

	void Start ()
	{
		first = new GameObject();
		first.name = "First" + name;
		second = new GameObject();
		second.name = "Second" + name;
		// The integer overload of Random.Range excludes the upper bound, so the first job waits
		// 400 to 999 units.
		timer = Random.Range(400, 1000);
		first.transform.position = new Vector2(transform.position.x, transform.position.y);
		second.transform.position = new Vector2(transform.position.x - Random.Range(4.5f, 4.5f), transform.position.y); 
		path.Clear();
		if (Random.Range(2, 3) == 2)
		{
			path.Add(second.transform.position);
		}
		else
		{
			path.Add(first.transform.position);
		}
		SR = transform.GetComponent<SpriteRenderer>();
		BC = transform.GetComponent<BoxCollider2D>();
		DNS = Camera.main.GetComponent<DayNightScript>();
		anim = GetComponent<Animator>();
	}
	
	void Update ()
	{
		// The distance check uses the camera's x with the unit's own y, so it is a horizontal
		// distance; the sprite hides beyond 15 units while the collider depends only on Haze.
		sprite_state = Haze.isVisible(transform.position) &&
				Vector2.Distance(transform.position, new Vector2(Camera.main.transform.position.x, transform.position.y)) < 15f;// условия изображения спрайта //

		col_state = Haze.isVisible(transform.position); // условия включения коллизий //

		if (SR.enabled != sprite_state) SR.enabled = sprite_state; // если условия не выполняются - отключить изображение //

		if (BC.enabled != col_state) BC.enabled = col_state; // если условия не выполняются - отключить коллизии //
		// The hero reference is fetched lazily from DayNightScript and retried every frame until
		// it is non-null.
		if (hero == null)
		{
			hero = DNS.hero;
		}
		if (!work && !fight)
		{
			timer -= Time.deltaTime * 5;
		}
		// The cooldown keeps running outside a fight, so the first hit after an idle spell lands
		// as soon as the unit is in range.
		if (attackspeed > -5)
		{
			attackspeed -= Time.deltaTime * 60;
		}
		if (!work && !fight && !animate)
		{
			SR.sprite = def;
		}
		if (!animate && !fight && !work)
		{
			anim.enabled = false;
		}
		if (!work && !fight)
		{
			waiting -= Time.deltaTime * 60;
			if (path != null && path.Count != 0)
			{
				if (transform.position.x - path[0].x < 0)
				{
					transform.eulerAngles = new Vector3(0f, 0f, 0f);
				}
				if (transform.position.x - path[0].x > 0)
				{
					transform.eulerAngles = new Vector3(0f, 180f, 0f);
				}
				// Movement is along x only at 0.7 units per second; y is kept, so the unit never
				// leaves its ground line.
				transform.position = Vector2.MoveTowards(transform.position, new Vector2((path[0].x), transform.position.y), 0.7f * Time.deltaTime);
				// Switching waypoints needs both the pause to have run out and the full 2D
				// distance to be under 0.005; the new pause of 150 to 300 lasts 2.5 to 5 seconds.
				if (waiting <= 0 && Vector2.Distance(transform.position, first.transform.position) < 0.005f)
				{
					path.Clear();
					path.Add(second.transform.position);
					waiting = Random.Range(150f, 300f);
				}
				if (waiting <= 0 && Vector2.Distance(transform.position, second.transform.position) < 0.005f)
				{
					path.Clear();
					path.Add(first.transform.position);
					waiting = Random.Range(150f, 300f);
				}
			}
			if (animate && anim != null)
			{
				if (!anim.enabled)
				{
					anim.enabled = true;
				}
				anim.Play("NordCitizenWalk");
			}	
			if (Vector2.Distance(transform.position, new Vector2(first.transform.position.x, transform.position.y)) < 0.005f)
			{
				SR.sprite = def;
				animate = false;
			}
			if (Vector2.Distance(transform.position, new Vector2(second.transform.position.x, transform.position.y)) < 0.005f)
			{
				SR.sprite = def;
				animate = false;
			}
			// The walk animation flag is true only while the unit stands away from both waypoints.
			if (Vector2.Distance(transform.position, new Vector2(first.transform.position.x, transform.position.y)) >= 0.005f &&
				Vector2.Distance(transform.position, new Vector2(second.transform.position.x, transform.position.y)) >= 0.005f)
			{
				animate = true;
			}
		}
		if (hp < 80)
		{
			hpregen -= Time.deltaTime * 60;
			if (hpregen <= 0)
			{
				hp++;
				hpregen = 250;
			}
		}
		// Destroy is deferred to the end of the frame, so the rest of this Update still runs on a
		// dead unit.
		if (hp <= 0)
		{
			Destroy(gameObject);
		}
		// The enemy list is rebuilt every frame. It takes visible adult men and women who are
		// neither mining nor in a dungeon, live soldiers, catapults with hp above zero, and every
		// desert or undead desert unit.
		enemies.Clear();
		GameObject[] mans = GameObject.FindGameObjectsWithTag("man");
		foreach (GameObject g in mans)
		{
			if (mans != null && g != null && g.GetComponent<Aborigen>().child == 0 && !g.GetComponent<Aborigen>().mining && !g.GetComponent<Aborigen>().dungeon && g.GetComponent<SpriteRenderer>().enabled)
			{
				enemies.Add(g);
			}
		}
		GameObject[] womans = GameObject.FindGameObjectsWithTag("woman");
		foreach (GameObject g in womans)
		{
			if (g.GetComponent<Aborigen>().child == 0 && !g.GetComponent<Aborigen>().mining && !g.GetComponent<Aborigen>().dungeon && g.GetComponent<SpriteRenderer>().enabled)
			{
				enemies.Add(g);
			}
		}
		GameObject[] soldiers = GameObject.FindGameObjectsWithTag("soldier");
		foreach (GameObject g in soldiers)
		{
			if (!g.GetComponent<SoldierScript>().death)
			{
				enemies.Add(g);
			}
		}
		GameObject[] catapult = GameObject.FindGameObjectsWithTag("catapult");
		foreach (GameObject g in catapult)
		{
			// Catapults are read through SoldierScript, the same component as soldiers.
			if (g.GetComponent<SoldierScript>().hp > 0)
			{
				enemies.Add(g);
			}
		}
		GameObject[] desert  = FindGameObjectsByTags(new string[] { "desert", "undeaddesert" });
		foreach (GameObject g in desert)
		{
			enemies.Add(g);
		}
		if (enemy == null && enemies.Count > 0 && enemies != null)
		{
			enemy = enemies[Random.Range(0, enemies.Count)];
		}
		if (enemies.Count > 0 && enemies != null)
		{
			// The first frame with candidates picks a random enemy once. After that the loop
			// replaces the target with any strictly closer one, so a tie keeps the current target.
			if (!starting)
			{
				enemy = enemies[Random.Range(0, enemies.Count)];
				starting = true;
			}
			foreach(GameObject g in enemies)
			{
				if (enemy != null && g != null && Vector2.Distance(transform.position, g.transform.position) < Vector2.Distance(transform.position, enemy.transform.position))
				{
					enemy = g;
				}
			}
		}
		if (enemy != null)
		{
			// Engagement starts within 10 units horizontally. After that, fight stays set until
			// the target becomes null or is killed, even if it moves farther away.
			if (Vector2.Distance(transform.position, new Vector2(enemy.transform.position.x, transform.position.y)) < 10f)
			{
				fight = true;
				work = false;
			}
		}
		if (enemy == null)
		{
			fight = false;
		}
		if (fight)
		{
			work = false;
			// Marking the abandoned stone or tree empty again lets this or another unit claim it
			// later.
			if (workbool == 1 && stone != null)
			{
				stone.GetComponent<ObjectScript>().empty = true;
			}
			if (workbool == 2 && tree != null)
			{
				tree.GetComponent<ObjectScript>().empty = true;
			}
			// The unit closes in until it is within 0.4 units horizontally, then stands and
			// attacks on cooldown.
			if (Vector2.Distance(transform.position, new Vector2(enemy.transform.position.x, transform.position.y)) >= 0.4f)
			{
				anim.Play("NordCitizenWalk");
				transform.position = Vector2.MoveTowards(transform.position, new Vector2(enemy.transform.position.x, transform.position.y), 0.7f * Time.deltaTime);
				if (transform.position.x - enemy.transform.position.x < 0)
				{
					transform.eulerAngles = new Vector3(0f, 0f, 0f);
				}
				if (transform.position.x - enemy.transform.position.x > 0)
				{
					transform.eulerAngles = new Vector3(0f, 180f, 0f);
				}
			}
			else
			{
				if (animate && !anim.enabled)
				{
					anim.enabled = true;
				}
				if (transform.position.x - enemy.transform.position.x < 0)
				{
					transform.eulerAngles = new Vector3(0f, 0f, 0f);
				}
				if (transform.position.x - enemy.transform.position.x > 0)
				{
					transform.eulerAngles = new Vector3(0f, 180f, 0f);
				}
				if (attackspeed <= 0)
				{
					anim.Play("NordCitizenFight");
					if (enemy.tag == "woman" || enemy.tag == "man")
					{
						if (enemy.GetComponent<Aborigen>().defence > 0)
						{
							// Defence is a percentage of the 8 damage; dividing by 100f keeps the
							// fraction, so defence 40 takes 4.8.
							enemy.GetComponent<Aborigen>().hp -= 8 * (1 - enemy.GetComponent<Aborigen>().defence / 100f);
						}
						// Without defence, a man or woman takes the full 8 damage per hit.
						if (enemy.GetComponent<Aborigen>().defence == 0)
						{
							enemy.GetComponent<Aborigen>().hp -= 8;
						}
					}
					// Soldiers, catapults and desert units take a flat 10 per hit, and the hero
					// takes 4.
					if (enemy.tag == "soldier" || enemy.tag == "catapult")
					{
						enemy.GetComponent<SoldierScript>().hp -= 10;
					}
					if (enemy.tag == "hero")
					{
						enemy.GetComponent<HeroScript>().hp -= 4;
					}
					if (enemy.tag == "desert" || enemy.tag == "undeaddesert")
					{
						enemy.GetComponent<DesertScript>().hp -= 10;
					}
					attackspeed = 100;
				}
				// Once the target's hp reaches zero, the reference is dropped, so the next frame's
				// scan can pick a new target.
				if (enemy.tag == "woman" || enemy.tag == "man" || enemy.tag == "dead")
				{
					if (enemy.GetComponent<Aborigen>().hp <= 0)
					{
						enemy = null;
						fight = false;
					}
				}
				if (enemy != null && (enemy.tag == "desert" || enemy.tag == "undeaddesert"))
				{
					if (enemy.GetComponent<DesertScript>().hp <= 0)
					{
						enemy = null;
						fight = false;
					}
				}
				if (enemy != null && (enemy.tag == "soldier" || enemy.tag == "catapult"))
				{
					if (enemy.GetComponent<SoldierScript>().hp <= 0)
					{
						enemy = null;
						fight = false;
					}
				}
			}
		}
		// Tree candidates are mature trees (sapling 0) within 50 units that no one has claimed
		// (empty true).
		items.Clear();
		GameObject[] trees = GameObject.FindGameObjectsWithTag("tree");
		foreach (GameObject g in trees)
		{
			if (g != null && trees != null && Vector2.Distance(transform.position, g.transform.position) <= 50f && g.GetComponent<ObjectScript>().sapling == 0 && g.GetComponent<ObjectScript>().empty)
			{
				items.Add(g);
			}
		}
		// This pass checks every tree tag, not only those within 50 units, and moves to any closer
		// mature, unclaimed tree.
		foreach (GameObject g in trees)
		{
			if (tree != null && g != null && Vector2.Distance(transform.position, g.transform.position) < Vector2.Distance(transform.position, tree.transform.position) && g.GetComponent<ObjectScript>().sapling == 0 && g.GetComponent<ObjectScript>().empty)
			{
				tree = g;
			}
		}
		if (tree == null && items != null && items.Count != 0)
		{
			tree = items[Random.Range(0, items.Count)];
		}
		// Stone candidates use the secondstone tag and must be within 30 units, above y = -10 and
		// unclaimed.
		stones.Clear();
		GameObject[] stones0 = GameObject.FindGameObjectsWithTag("secondstone");
		foreach (GameObject g in stones0)
		{
			if (g != null && stones0 != null && Vector2.Distance(transform.position, g.transform.position) <= 30)
			{
				if (g.transform.position.y > -10 && g.GetComponent<ObjectScript>().empty)
				{
					stones.Add(g);
				}
			}
		}
		foreach (GameObject g in stones0)
		{
			if (stone != null && Vector2.Distance(transform.position, g.transform.position) < Vector2.Distance(transform.position, stone.transform.position) && g.GetComponent<ObjectScript>().empty)
			{
				if (g.transform.position.y > -10)
				{
					stone = g;
				}
			}
		}
		if (stone == null && stones != null && stones.Count != 0)
		{
			stone = stones[Random.Range(0, stones.Count)];
		}
		// A stone claimed by someone else is swapped for a random candidate; while this unit is
		// working, its own claim is kept because work is true.
		if (stone != null && !stone.GetComponent<ObjectScript>().empty && !work && stones.Count != 0 && stones != null)
		{
			stone = stones[Random.Range(0, stones.Count)];
		}
		if (timer <= 0 && !fight)
		{
			work = true;
			System.Random rand = new System.Random();
			// System.Random.Next excludes the upper bound, so the job is 1 or 2; the reset of 500
			// to 999 gives 100 to 200 seconds until the next job.
			workbool = rand.Next(1, 3);
			timer = Random.Range(500, 1000);
		}

		if (work)
		{
			if (workbool == 1)
			{
				// If no target was found, work ends at once and the idle timer keeps its fresh
				// value.
				if (stone != null)
				{
					Mining();
				}
				else work = false;
			}
			if (workbool == 2)
			{
				if (tree != null)
				{
					Working();
				}
				else work = false;
			}
		}
		// The animate flag is recomputed after the fight and work movement of this frame.
		if (Vector2.Distance(transform.position, new Vector2(first.transform.position.x, transform.position.y)) < 0.005f)
		{
			animate = false;
		}
		if (Vector2.Distance(transform.position, new Vector2(second.transform.position.x, transform.position.y)) < 0.005f)
		{
			animate = false;
		}
		if (Vector2.Distance(transform.position, new Vector2(first.transform.position.x, transform.position.y)) >= 0.005f &&
				Vector2.Distance(transform.position, new Vector2(second.transform.position.x, transform.position.y)) >= 0.005f)
		{
			animate = true;
		}
	}
	

	/// <summary>
	/// Called from Update only while work is set and workbool is 1. It walks toward the stone and
	/// re-claims it each frame by clearing empty. At the stone it plays the pick animation and
	/// spawns particles. When worktimer runs out, it destroys the stone and drops the first list
	/// entry.
	/// </summary>
	private void Mining()
	{
		if (stone != null)
		{
			anim.enabled = true;
			if (Vector2.Distance(transform.position, new Vector2(stone.transform.position.x, transform.position.y)) >= 0.005f)
			{
				stone.GetComponent<ObjectScript>().empty = false;
				transform.position = Vector2.MoveTowards(transform.position, new Vector2(stone.transform.position.x, transform.position.y), 0.7f * Time.deltaTime);
				if (transform.position.x - stone.transform.position.x < 0)
				{
					transform.eulerAngles = new Vector3(0, 0, 0);
				}
				if (transform.position.x - stone.transform.position.x > 0)
				{
					transform.eulerAngles = new Vector3(0, 180, 0);
				}
			}
			else
			{
				animate = false;
				anim.Play("NordPick");
				worktimer -= Time.deltaTime * 60;
				stonepart -= Time.deltaTime * 60;
				if (stonepart <= 0)
				{
					Instantiate(stoneparticles, transform.position, transform.rotation);
					stonepart = 50;
				}
				if (worktimer <= 0)
				{
					Destroy(stone);
					if (stones.Count != 0)
					{
						stones.RemoveAt(0);
					}
					animate = true;
					work = false;
					worktimer = Random.Range(150, 250);
				}
			}
		}
	}
	/// <summary>
	/// Follows the same walk, claim and timer pattern as Mining. When done, it sets harvesting on
	/// the tree instead of destroying it, and the tree's empty flag stays false.
	/// </summary>
	private void Working()
	{
		if (tree != null)
		{
			anim.enabled = true;
			if (Vector2.Distance(transform.position, new Vector2(tree.transform.position.x, transform.position.y)) >= 0.005f)
			{
				tree.GetComponent<ObjectScript>().empty = false;
				transform.position = Vector2.MoveTowards(transform.position, new Vector2(tree.transform.position.x, transform.position.y), 0.7f * Time.deltaTime);
				if (transform.position.x - tree.transform.position.x < 0)
				{
					transform.eulerAngles = new Vector3(0, 0, 0);
				}
				if (transform.position.x - tree.transform.position.x > 0)
				{
					transform.eulerAngles = new Vector3(0, 180, 0);
				}
			}
			else
			{
				animate = false;
				anim.Play("NordWork");
				treepart -= Time.deltaTime * 60;
				if (treepart <= 0)
				{
					Instantiate(treeparticles, transform.position, transform.rotation);
					treepart = 50;
				}
				worktimer -= Time.deltaTime * 60;
				if (worktimer <= 0)
				{
					if (tree != null)
					{
						tree.GetComponent<ObjectScript>().harvesting = true;
					}
					if (items.Count != 0)
					{
						items.RemoveAt(0);
					}
					animate = true;
					work = false;
					worktimer = Random.Range(150, 250);
				}
			}
		}
	}
	/// <summary>
	/// A left click while DayNightScript.killing is set takes 100 hp, more than the 80 maximum, so
	/// the unit dies on its next Update. It also costs 15 faith and clears killing, which allows
	/// one kill per toggle.
	/// </summary>
	void OnMouseOver()
	{
		if (Input.GetMouseButtonDown(0) && DNS.killing)
		{
			hp -= 100;
			DNS.faith -= 15;
			
			DNS.killing = false;
		}
		// With the hero chosen, hovering sets the flag OnGUI reads, and a right click sends the
		// hero to fight this unit.
		if (hero != null && hero.GetComponent<HeroScript>().chosen)
		{
			shown = true;
			if (Input.GetMouseButtonDown(1))
			{
				hero.GetComponent<HeroScript>().walk = false;
				hero.GetComponent<HeroScript>().fight = true;
				hero.GetComponent<HeroScript>().enemy = gameObject;
			}
		}
	}
	void OnMouseExit()
	{
		shown = false;
	}
	/// <summary>
	/// While hovered, a 50x50 pixel sword is drawn at the mouse x, offset vertically by half the
	/// smaller screen side (540 pixels on a 1080-line screen).
	/// </summary>
	void OnGUI()
	{
		screenPos = Camera.main.WorldToScreenPoint(transform.position);
		if (shown)
		{
			GUI.DrawTexture(new Rect(Input.mousePosition.x, screenPos.y + Perc(50), 50, 50), sword);
		}
	}
	/// <summary>
	/// Damage is not clamped; hp may go negative, and Update handles death and regeneration.
	/// </summary>
	public void Damage(int damage)
	{
		hp -= damage;
	}
}
