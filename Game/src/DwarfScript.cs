/*
 * Drives one dwarf as a per-frame state machine keyed by specialization, with fight overriding the
 * walking states. State 1 walks to the mine exit and becomes 2, which paces between two markers.
 * State 3 walks to the exit while counting down timer, then spawns a tent and becomes 4. State 5
 * walks to the exit, is moved to a fixed point, hunts, is moved again and rejoins the tent; state
 * 4 waits out timer, walks right and is destroyed. Every instance reads the bossdwarf's timer each
 * frame, and the marker fields first, second, now and end are handed between states as walking
 * targets.
 */
using System.Collections.Generic;
using UnityEngine;
public class DwarfScript : MonoBehaviour
{
    public Vector3 screenPos;
	public int specialization, type, hp;
	public Sprite def;
	public GameObject first, second, now, tent, bullet, end, boss;
	public float waiting, attackrange, attackspeed, distance, timer;
	public List<GameObject> enemies;
	public GameObject blood, near;
	public bool fight, mining, back, animate;
	/// <summary>
	/// Returns rate percent of the smaller screen side: on 1920x1080, small is 1080, p is 10.8 and
	/// Perc(3.3f) is 35.64.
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
	public Texture2D quest;
	public Animator anim;
	public GUISkin main;
    void Start()
    {
		// Specializations 1 and 5 engage from 5 units and the rest must close to 0.5; the fight
		// code compares this against horizontal distance only.
		if(specialization == 1 || specialization == 5)
		{
			attackrange = 5f;
		}
		else
		{
			attackrange = 0.5f;
		}
		// The boss countdown: at 30 per second in state 3, 5000 lasts about 167 seconds of walking
		// without a fight.
		if(specialization == 3)
		{
			timer = 5000;
		}
		// Types other than 1 and 2 keep the hp set on the object.
		if(type == 1)
		{
			hp = 100;
		}
		if(type == 2)
		{
			hp = 150;
		}
		// Empty marker objects used as walking targets, which later states move or replace.
		first = new GameObject();
		second = new GameObject();
		anim = this.gameObject.GetComponent<Animator>();
		if(main != null)
		{
			// Font sizes scale with the screen: 3.3% of 1080 is 35.64, floored to 35.
			main.label.fontSize = Mathf.FloorToInt(Perc(3.3f));
			main.button.fontSize = Mathf.FloorToInt(Perc(3.3f));
		}
    }

    void Update()
    {
		// The sprite is drawn only where Haze.isVisible returns true for the position; the logic
		// below runs either way.
		if(Haze.isVisible(transform.position))
		{
			transform.GetComponent<SpriteRenderer>().enabled = true;
		}
		else
		{
			transform.GetComponent<SpriteRenderer>().enabled = false;
		}
		// One marker, created on the first frame, holds the current position as the exit reference
		// for specialization 4.
		if(end == null)
		{
			end = new GameObject();
		}
		// Once the tagged boss's timer reaches 0, this dwarf (the boss included) switches to
		// leaving state 4; with no boss, any dwarf not fighting switches at once.
		boss = GameObject.FindGameObjectWithTag("bossdwarf");
		if(boss != null)
		{
			if(boss.GetComponent<DwarfScript>().timer <= 0)
			{
				specialization = 4;
			}
		}
		else if(boss == null && !fight)
		{
			specialization = 4;
		}
		// end follows the dwarf every frame, so state 4's target end.x + 5 always stays five units
		// ahead and the dwarf keeps walking right.
		end.transform.position = new Vector2(transform.position.x, transform.position.y);
		// The enemy list is rebuilt each frame: when not mining, only cobolds whose mining flag is
		// set; when mining, only orcs whose specialization is not 3.
		enemies.Clear();
		if(!mining)
		{
			GameObject[] add = GameObject.FindGameObjectsWithTag("cobold");
			foreach(var helper in add)
			{
				if(helper.GetComponent<CoboldScript>().mining)
				{
					enemies.Add(helper);
				}
			}
		}
		if(mining)
		{
			GameObject[] add = GameObject.FindGameObjectsWithTag("enemy");
			foreach(var helper in add)
			{
				if(helper.GetComponent<OrcScript>() != null)
				{
					if(helper.GetComponent<OrcScript>().specialization != 3)
					{
						enemies.Add(helper);
					}
				}
			}
		}
		// near starts as a random listed enemy and is then swapped for any closer one, so it ends
		// as the closest of near and the list; within 15 units, fight is set.
		if(enemies.Count > 0 && enemies != null)
		{
			if(near == null)
			{
				near = enemies[Random.Range(0, enemies.Count - 1)];
			}
			if(near != null)
			{
				foreach(var helper in enemies)
				{
					if(near != null)
					{
						if(Vector2.Distance(transform.position, helper.transform.position) < Vector2.Distance(transform.position, near.transform.position))
						{
							near = helper;
						}
					}
				}
				if(Vector2.Distance(transform.position, near.transform.position) < 15f)
				{
					fight = true;
				}
			}
		}
		if(specialization == 1)
		{
			if(!fight)
			{
				// mineexit is looked up by name each frame, and arrival is judged on x against
				// distance. On arrival, first keeps the current spot, a new second is placed 4 to
				// 7.5 units to the left, and pacing starts in state 2 toward second.
				second = GameObject.Find("mineexit");
				
				if(Vector2.Distance(transform.position, new Vector2(second.transform.position.x, transform.position.y)) <= distance)
				{
					animate = false;
					second = new GameObject();
					first.transform.position = new Vector2(transform.position.x, transform.position.y);
					second.transform.position = new Vector2(transform.position.x - Random.Range(4f, 7.5f), transform.position.y);
					now = second;
					specialization = 2;
				}
				else
				{
					animate = true;
					if(transform.position.x - second.transform.position.x > 0)
					{
						transform.eulerAngles = new Vector3(0, 180, 0);
					}
					if(transform.position.x - second.transform.position.x < 0)
					{
						transform.eulerAngles = new Vector3(0, 0, 0);
					}
					transform.position = Vector2.MoveTowards(transform.position, new Vector2(second.transform.position.x, transform.position.y), 0.7f * Time.deltaTime);
				}
				if(animate && !fight && hp > 0)
				{
					anim.Play("DwarfWalk");
					anim.enabled = true;
				}
			}
		}
		// State 5, first leg: walk to mineexit as in state 1. Arriving moves the dwarf to a fixed
		// point and sets mining, which also switches the enemy list to orcs.
		if(specialization == 5 && !fight && !mining && !back)
		{
			second = GameObject.Find("mineexit");
			if(Vector2.Distance(transform.position, new Vector2(second.transform.position.x, transform.position.y)) <= distance)
			{
				animate = false;
				transform.position = new Vector3(-101.62f, -1.7f, 5);
				// first and the new second mark a pacing span at the new spot, as in state 1.
				first.transform.position = new Vector2(transform.position.x, transform.position.y);
				second = new GameObject();
				second.transform.position = new Vector2(transform.position.x - Random.Range(4f, 7.5f), transform.position.y);
				mining = true;
				if(near == null && enemies.Count > 0)
				{
					// A random enemy is picked only when at least one enemy is present.
					near = enemies[Random.Range(0, enemies.Count - 1)];
				}
			}
			else
			{
				animate = true;
				if(transform.position.x - second.transform.position.x > 0)
				{
					transform.eulerAngles = new Vector3(0, 180, 0);
				}
				if(transform.position.x - second.transform.position.x < 0)
				{
					transform.eulerAngles = new Vector3(0, 0, 0);
				}
				transform.position = Vector2.MoveTowards(transform.position, new Vector2(second.transform.position.x, transform.position.y), 0.7f * Time.deltaTime);
			}
			if(animate && !fight && hp > 0)
			{
				anim.Play("DwarfWalk");
				anim.enabled = true;
			}
		}
		// While mining with no target, the dwarf heads for mineenter; reaching it moves the dwarf
		// to another fixed point and starts the return leg.
		if(specialization == 5 && mining)
		{
			if(near == null)
			{
				second = GameObject.Find("mineenter");
				animate = true;
				if(Vector2.Distance(transform.position, new Vector2(second.transform.position.x, transform.position.y)) > distance)
				{
					transform.position = Vector2.MoveTowards(transform.position, new Vector2(second.transform.position.x, transform.position.y), 0.7f * Time.deltaTime);
					if(transform.position.x - second.transform.position.x > 0)
					{
						transform.eulerAngles = new Vector3(0, 180, 0);
					}
					if(transform.position.x - second.transform.position.x < 0)
					{
						transform.eulerAngles = new Vector3(0, 0, 0);
					}
				}
				if(Vector2.Distance(transform.position, new Vector2(second.transform.position.x, transform.position.y)) <= distance)
				{
					transform.position = new Vector3(-101.62f, -13.15f, 5f);
					back = true;
					mining = false;
				}
			}
			if(animate && !fight && hp > 0)
			{
				if(type == 1)
				{
					anim.Play("DwarfWalk");
				}
				if(type == 2)
				{
					anim.Play("DwarfBossWalk");
				}
				anim.enabled = true;
			}
			if(!animate)
			{
				anim.enabled = false;
				transform.GetComponent<SpriteRenderer>().sprite = def;
			}
			// A target within 30 units on x starts a fight, a wider reach than the 15 used above.
			if(near != null)
			{
				if(Vector2.Distance(transform.position, new Vector2(near.transform.position.x, transform.position.y)) <= 30f)
				{
					fight = true;
				}
			}
		}
		// Return leg: walk to the tent clone found by name, add one to its BuildingScript alive
		// count, and remove this dwarf.
		if(specialization == 5 && back)
		{
			first = GameObject.Find("DwarfTent(Clone)");
			if(transform.position.x - first.transform.position.x > 0)
			{
				transform.eulerAngles = new Vector3(0, 180, 0);
			}
			if(transform.position.x - first.transform.position.x < 0)
			{
				transform.eulerAngles = new Vector3(0, 0, 0);
			}
			transform.position = Vector3.MoveTowards(transform.position, new Vector3(first.transform.position.x, transform.position.y, 5), 0.7f * Time.deltaTime);
			if(Vector2.Distance(transform.position, new Vector2(first.transform.position.x, transform.position.y)) <= distance)
			{
				first.GetComponent<BuildingScript>().alive++;
				Destroy(this.gameObject);
			}
		}
		// State 3 walks to a point distance short of mineexit on x while timer falls 30 per
		// second; fighting pauses both.
		if(specialization == 3 && !fight)
		{
			timer -= Time.deltaTime * 30;
			second = GameObject.Find("mineexit");
			anim.Play("DwarfBossWalk");
			transform.position = Vector2.MoveTowards(transform.position, new Vector2(second.transform.position.x - distance, transform.position.y), 0.7f * Time.deltaTime);
			if(transform.position.x - second.transform.position.x > 0)
			{
				transform.eulerAngles = new Vector3(0, 180, 0);
			}
			if(transform.position.x - second.transform.position.x < 0)
			{
				transform.eulerAngles = new Vector3(0, 0, 0);
			}
			// Arrival switches the camera to the down view and sets dwarfmet. It spawns the tent
			// at z 10 and takes a tent-tagged object as first, which state 4 destroys when timer
			// runs out.
			if(Vector2.Distance(transform.position, new Vector2(second.transform.position.x, transform.position.y)) <= distance)
			{
				anim.enabled = false;
				transform.GetComponent<SpriteRenderer>().sprite = def;
				Camera.main.GetComponent<DayNightScript>().down = true;
				Camera.main.GetComponent<DayNightScript>().dungeon = false;
				Camera.main.transform.position = new Vector3(transform.position.x, -10.71f, -10);
				Camera.main.GetComponent<DayNightScript>().dwarfmet = true;
				Instantiate(tent, new Vector3(transform.position.x, -12.95f, 10), transform.rotation);
				animate = false;
				second = new GameObject();
				first = GameObject.FindGameObjectWithTag("tent");
				specialization = 4;
			}
		}
		if(specialization == 2 && !fight)
		{
			// waiting falls 60 per second, so the reset range of 150 to 250 gives pauses of 2.5 to
			// about 4.2 seconds at each marker.
			waiting -= Time.deltaTime * 60;
			if(transform.position.x - now.transform.position.x < 0)
			{
				transform.eulerAngles = new Vector3(0, 0, 0);
			}
			if(transform.position.x - now.transform.position.x > 0)
			{
				transform.eulerAngles = new Vector3(0, 180, 0);
			}
			if(waiting <= 0 && !fight)
			{
				transform.position = Vector2.MoveTowards(transform.position, new Vector2(now.transform.position.x, transform.position.y), 0.7f * Time.deltaTime);
				if(transform.position.x - now.transform.position.x > 0)
				{
					transform.eulerAngles = new Vector3(0, 180, 0);
				}
				if(transform.position.x - now.transform.position.x < 0)
				{
					transform.eulerAngles = new Vector3(0, 0, 0);
				}
				// now is swapped only at a marker, within 0.05, so the dwarf waits there before
				// walking back to the other one.
				if(waiting <= 0 && now == first && Vector2.Distance(transform.position, first.transform.position) < 0.05)
				{
					now = second;
					waiting = Random.Range(150f, 250f);
				}
				if(waiting <= 0 && now == second && Vector2.Distance(transform.position, second.transform.position) < 0.05)
				{
					now = first;
					waiting = Random.Range(150f, 250f);
				}
			}
			// The animation stops at either marker and runs between them, judged on x only.
			if(Vector2.Distance(transform.position, new Vector2(first.transform.position.x, transform.position.y)) < 0.05)
			{
				animate = false;
			}
			if(Vector2.Distance(transform.position, new Vector2(second.transform.position.x, transform.position.y)) < 0.05)
			{
				animate = false;
			}
			if(Vector2.Distance(transform.position, new Vector2(first.transform.position.x, transform.position.y)) >= 0.05)
			{
				if(Vector2.Distance(transform.position, new Vector2(second.transform.position.x, transform.position.y)) >= 0.05)
				{
					animate = true;
				}
			}
			if(animate && !fight && hp > 0)
			{
				if(type == 1)
				{
					anim.Play("DwarfWalk");
				}
				if(type == 2)
				{
					anim.Play("DwarfBossWalk");
				}
				anim.enabled = true;
			}
			if(!animate)
			{
				anim.enabled = false;
				transform.GetComponent<SpriteRenderer>().sprite = def;
			}
		}
		if(specialization == 4)
		{
			// timer stops falling at -800, but the destroy at -750 comes first: from 0 to -750 at
			// 60 per second takes 12.5 seconds of walking.
			if(timer > -800)
			{
				timer -= Time.deltaTime * 60;
			}
			if(timer <= 0)
			{
				// Once the wait is over, this destroys the pacing marker or the tent taken in
				// state 3.
				if(first != null)
				{
					Destroy(first);
				}
				if(type == 1)
				{
					anim.Play("DwarfWalk");
				}
				if(type == 2)
				{
					anim.Play("DwarfBossWalk");
				}
				anim.enabled = true;
				transform.position = Vector2.MoveTowards(transform.position, new Vector2(end.transform.position.x + 5, transform.position.y), 0.7f * Time.deltaTime);
				// end was set to the old position earlier this frame, so after the step the dwarf
				// is slightly right of it. The difference is positive, and rotation 0 faces along
				// the walk to the right.
				if(transform.position.x - end.transform.position.x > 0)
				{
					transform.eulerAngles = new Vector3(0, 0, 0);
				}
				if(transform.position.x - end.transform.position.x < 0)
				{
					transform.eulerAngles = new Vector3(0, 180, 0);
				}
			}
			if(timer <= -750)
			{
				Destroy(this.gameObject);
			}
		}
		if(fight)
		{
			// While fighting, the dwarf faces near and walks toward its x until within
			// attackrange.
			if(near != null)
			{
				if(transform.position.x - near.transform.position.x > 0)
				{
					transform.eulerAngles = new Vector3(0, 180, 0);
				}
				if(transform.position.x - near.transform.position.x < 0)
				{
					transform.eulerAngles = new Vector3(0, 0, 0);
				}
				if(Vector2.Distance(transform.position, new Vector2(near.transform.position.x, transform.position.y)) > attackrange)
				{
					animate = true;
					anim.enabled = true;
					if(type == 1)
					{
						anim.Play("DwarfWalk");
					}
					else
					{
						anim.Play("DwarfBossWalk");
					}
					transform.position = Vector2.MoveTowards(transform.position, new Vector2(near.transform.position.x, transform.position.y), 0.7f * Time.deltaTime);
				}
				else
				{
					// attackspeed falls 60 per second and is reset to 120, so an attack comes
					// about every 2 seconds. Type 1 fires a bullet aimed at near; other types take
					// 10 hp straight from near's CoboldScript.
					attackspeed -= Time.deltaTime * 60;
					if(attackspeed <= 0 && hp > 0)
					{
						if(type == 1)
						{
							anim.Play("DwarfAttack");
							GameObject go = Instantiate(bullet, new Vector2(transform.position.x, transform.position.y - 0.2f), transform.rotation) as GameObject;
							go.GetComponent<ArrowScript>().parent = this.gameObject;
							go.GetComponent<ArrowScript>().aim = near;
						}
						else
						{
							anim.Play("DwarfBossAttack");
							near.GetComponent<CoboldScript>().hp -= 10;
						}
						attackspeed = 120;
					}
				}
				// A dead target clears near and fight, so the next frame picks a new target or
				// falls back to the state's walk.
				if(near.GetComponent<CoboldScript>() != null)
				{
					if(near.GetComponent<CoboldScript>().hp <= 0)
					{
						near = null;
						fight = false;
					}
				}
				// near is tested again because the cobold block above may have cleared it.
				if(near != null && near.GetComponent<OrcScript>() != null)
				{
					if(near.GetComponent<OrcScript>().hp <= 0)
					{
						near = null;
						fight = false;
					}
				}
			}
			// hp is checked only while fight is set, and the death animation starts in the same
			// frame the object is destroyed.
			if(hp <= 0)
			{
				if(type == 1)
				{
					anim.Play("DwarfDeath");
				}
				if(type == 2)
				{
					anim.Play("DwarfBossDeath");
				}
				Destroy(this.gameObject);
			}
		}
    }
	
	private void OnGUI()
	{
		// The quest icon shows over a state 4 dwarf only while its timer is above 0, that is,
		// before it starts walking away.
		if(specialization == 4)
		{
			screenPos = Camera.main.WorldToScreenPoint(transform.position);
			if(timer > 0)
			{
				GUI.DrawTexture(new Rect(screenPos.x - 20, (screenPos.y + Perc(38f)), 40, 40), quest);
			}
		}
	}
}
