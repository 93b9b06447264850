/*
 * Runs a trap that rebuilds its list of hostile objects from scene tags every frame and tracks the
 * nearest one. The integer type picks the behaviour: 0 blows up when a listed tag enters its
 * trigger, 1 arms on entry and strikes after a delay, then cools down for the next strike, and 2
 * starts active, damages whatever stands nearby and destroys itself when its countdown ends. Flags
 * on the DayNightScript fetched from the main camera in Start decide which extra tags count as
 * hostile. Hits reach only objects within 2 units horizontally, whatever their height.
 */
using System.Collections.Generic;
using UnityEngine;

public class TrapScript : MonoBehaviour
{
    public List<GameObject> enemies;
    public GameObject near;
    public GameObject bones;
	public GameObject blood;
	public DayNightScript DNS;
	public AudioClip boom;
	public bool starting;
	public bool boomb;

	/// <summary>
	/// Running count of hits made by the type 2 sweep. It is never reset, so across all frames the
	/// sweep lands at most as many hits as the list holds at that moment.
	/// </summary>
	private int i;

	public int type;
	/// <summary>
	/// Countdown in thirtieths of a second, since every decrement is deltaTime times 30; for
	/// example, 90 lasts 3 seconds.
	/// </summary>
	public float reload;
	public bool active;

	public static GameObject[] FindGameObjectsByTags(string[] tags) 
	{
		List<GameObject> objects = new List<GameObject>();
		foreach (string tag in tags)
		{
			objects.AddRange(GameObject.FindGameObjectsWithTag(tag));
		}
		return objects.ToArray();
	}

	void Start ()
	{
		// A first type 1 strike therefore waits 15/30 = 0.5 seconds after arming.
		if (type == 1) reload = 15;

		if (type == 2) active = true;

		DNS = Camera.main.GetComponent<DayNightScript>();
	}

	void Update()
	{
		// Cleared every frame so destroyed or retagged objects drop out before the list is
		// refilled.
		enemies.Clear();

		// Desert units count as hostile only when trust is negative or a desert fight is flagged.
		if (DNS.trust < 0 || DNS.dtravelfighting == true)
		{
			GameObject[] desert = GameObject.FindGameObjectsWithTag("desertangry");
			foreach (GameObject en in desert) enemies.Add(en);
		}

		if (DNS.roguewar == true)
		{
			GameObject[] rogue = FindGameObjectsByTags(new string[]{"bandit", "banditboss"});
			foreach (GameObject en in rogue) enemies.Add(en);
		}

		GameObject[] en1 = FindGameObjectsByTags(new string[]{"enemy", "nordaxe", "nordbow", "skeleton", "skeletonarcher", "skeletonknight", "reaper", "refugee1", "refugee2", "refugee3", "elemental", "aborigen"});
		foreach (GameObject en in en1) 
		{
			if (en.GetComponent<BuildingScript>() == null) enemies.Add(en);
		}

		if (enemies.Count != 0 && enemies != null) 
		{
			// A random first target is picked once, and again whenever the stored one has been
			// destroyed, which Unity reports as null.
			if (starting == false || near == null)
			{
				near = enemies[Random.Range(0, enemies.Count)];
				starting = true;
			}
		}

		// Then any closer enemy replaces it, using full 2D distance rather than the horizontal
		// test used for hits.
		foreach (GameObject en in enemies)
		{
			if (near != null && Vector2.Distance(transform.position, en.transform.position) < Vector2.Distance(transform.position, near.transform.position))
			{
				near = en;
			}
		}

		// Only the explosive trap keeps its AudioSource volume in step with the controller's sound
		// setting.
		if (type == 0 && GetComponent<AudioSource>().volume != DNS.controller.GetComponent<ControlScript>().sound)
		{
			GetComponent<AudioSource>().volume = DNS.controller.GetComponent<ControlScript>().sound;
		}

		// Cools an idle type 1 trap from the 90 set after a strike down to 25, so once fully
		// cooled the next strike waits about 25/30 ≈ 0.8 seconds after arming.
		if (type == 1 && reload > 25) reload -= Time.deltaTime * 30;

		if (active == true)
		{
			if (type == 1)
			{
				reload -= Time.deltaTime * 30;
				if (reload < 0)
				{
					// Strikes each enemy within 2 horizontal units; an object holding several of
					// these scripts takes each listed damage.
					foreach (GameObject en in enemies)
					{
						if (Vector2.Distance(transform.position, new Vector2(en.transform.position.x, transform.position.y)) < 2)
						{
							if (en.GetComponent<OrcScript>() != null) en.GetComponent<OrcScript>().Damage(5);
							if (en.GetComponent<AborigenScript>() != null) en.GetComponent<AborigenScript>().Damage(5);
							if (en.GetComponent<TravelerScript>() != null) en.GetComponent<TravelerScript>().Damage(5);
							if (en.GetComponent<BanditScript>() != null) en.GetComponent<BanditScript>().Damage(4);
							if (en.GetComponent<DesertScript>() != null) en.GetComponent<DesertScript>().Damage(3);
						}
					}
					reload = 90;
					active = false;
				}
			}


			if (type == 0)
			{
				// The animation is requested every frame while active, but the boomb flag lets the
				// explosion sound play only once.
				GetComponent<Animator>().Play("Explosion");
				if (boomb == false)
				{
					GetComponent<AudioSource>().PlayOneShot(boom);
					boomb = true;
				}
				reload -= Time.deltaTime * 30;
				if (reload <= 0) Destroy(gameObject);
			}

			if (type == 2)
			{
				reload -= Time.deltaTime * 30;
				if (reload <= 0) Destroy(gameObject);
			}

		}

		if (type == 2)
		{
			foreach (GameObject en in enemies)
			{
				// Splits 250 damage by integer division over the whole list: 5 enemies take 50
				// each, and more than 250 enemies take 0.
				if (Vector2.Distance(transform.position, new Vector2(en.transform.position.x, transform.position.y)) < 2 && i < enemies.Count)
				{
					if (en.GetComponent<OrcScript>() != null)
					{
						en.GetComponent<OrcScript>().death = 1;
						en.GetComponent<OrcScript>().Damage(250/enemies.Count);
					}
					if (en.GetComponent<BanditScript>() != null)
					{
						en.GetComponent<BanditScript>().dtimer = 1;
						en.GetComponent<BanditScript>().Damage(250/enemies.Count);
					}
					if (en.GetComponent<TravelerScript>() != null)
					{
						en.GetComponent<TravelerScript>().deathtimer = 1;
						en.GetComponent<TravelerScript>().Damage(250/enemies.Count);
					}
					if (en.GetComponent<DesertScript>() != null)
					{
						en.GetComponent<DesertScript>().death = 1;
						en.GetComponent<DesertScript>().Damage(250/enemies.Count);
					}
					if (en.GetComponent<AborigenScript>() != null)
					{
						en.GetComponent<AborigenScript>().death = 1;
						en.GetComponent<AborigenScript>().Damage(250/enemies.Count);
					}
					// Orcs of type 1 leave bones; every other hit leaves blood.
					if (en.GetComponent<OrcScript>() == null || en.GetComponent<OrcScript>().type != 1)
					{
						Instantiate(blood, en.transform.position, transform.rotation);
					}
					else if (en.GetComponent<OrcScript>().type == 1)
					{
						Instantiate(bones, en.transform.position, transform.rotation);
					}
					i += 1;
				}
			}
		}

		// Freezes the type 1 animation between strikes; OnTriggerEnter2D re-enables it.
		if (active == false && type == 1) GetComponent<Animator>().enabled = false;

    }

	void OnTriggerEnter2D(Collider2D myCollision)
	{
		if (type == 0)
		{
			// Only these tags set the charge off, yet the blast then hits every listed enemy in
			// range, including refugees and aborigens gathered in Update.
			if (myCollision.tag == "nordaxe" || myCollision.tag == "skeleton" || myCollision.tag == "skeletonarcher" || myCollision.tag == "skeletonknight" || myCollision.tag == "reaper" || myCollision.tag == "nordbow" || myCollision.tag == "enemy" || myCollision.tag == "desertangry" || myCollision.tag == "bandit" || myCollision.tag == "banditboss" || myCollision.tag == "elemental")
			{
				foreach (GameObject en in enemies)
				{
					if (Vector2.Distance(transform.position, new Vector2(en.transform.position.x, transform.position.y)) < 2)
					{
						if (en.GetComponent<OrcScript>() != null)
						{
							en.GetComponent<OrcScript>().death = 1;
							en.GetComponent<OrcScript>().Damage(150);
						}
						if (en.GetComponent<BanditScript>() != null)
						{
							en.GetComponent<BanditScript>().dtimer = 1;
							en.GetComponent<BanditScript>().Damage(150);
						}
						if (en.GetComponent<DesertScript>() != null)
						{
							en.GetComponent<DesertScript>().death = 1;
							en.GetComponent<DesertScript>().Damage(150);
						}
						if (en.GetComponent<AborigenScript>() != null)
						{
							en.GetComponent<AborigenScript>().death = 1;
							en.GetComponent<AborigenScript>().Damage(150);
						}
						if (en.GetComponent<TravelerScript>() != null)
						{
							en.GetComponent<TravelerScript>().deathtimer = 1;
							en.GetComponent<TravelerScript>().Damage(150);
						}
						if (en.GetComponent<OrcScript>() == null || en.GetComponent<OrcScript>().type != 1)
						{
							Instantiate(blood, en.transform.position, transform.rotation);
						}
						else if (en.GetComponent<OrcScript>().type == 1)
						{
							Instantiate(bones, en.transform.position, transform.rotation);
						}
					}
				}
				// A further qualifying entry while exploding repeats the blast and restarts the
				// 1.5-second countdown to destruction.
				reload = 45;
				active = true;
			}
		}

		// Runs only while inactive, then arms with 17 units, about 0.57 seconds, before the object
		// is destroyed.
		if (type == 2 && active == false)
		{
			foreach (GameObject en in enemies)
			{
				if (Vector2.Distance(transform.position, new Vector2(en.transform.position.x, transform.position.y)) < 2)
				{
					if (en.GetComponent<OrcScript>() != null)
					{
						en.GetComponent<OrcScript>().death = 1;
						en.GetComponent<OrcScript>().Damage(100);
					}
					if (en.GetComponent<BanditScript>() != null)
					{
						en.GetComponent<BanditScript>().dtimer = 1;
						en.GetComponent<BanditScript>().Damage(100);
					}
					if (en.GetComponent<DesertScript>() != null)
					{
						en.GetComponent<DesertScript>().death = 1;
						en.GetComponent<DesertScript>().Damage(100);
					}
					if (en.GetComponent<AborigenScript>() != null)
					{
						en.GetComponent<AborigenScript>().death = 1;
						en.GetComponent<AborigenScript>().Damage(150);
					}
					if (en.GetComponent<TravelerScript>() != null)
					{
						en.GetComponent<TravelerScript>().deathtimer = 1;
						en.GetComponent<TravelerScript>().Damage(100);
					}
					if (en.GetComponent<OrcScript>() == null || en.GetComponent<OrcScript>().type != 1)
					{
						Instantiate(blood, en.transform.position, transform.rotation);
					}
					else if (en.GetComponent<OrcScript>().type == 1)
					{
						Instantiate(bones, en.transform.position, transform.rotation);
					}
				}
			}
			active = true;
			reload = 17;
		}

		if (type == 1)
		{
			// Entry by a listed tag arms the trap; the animation plays only if some countdown
			// remains.
			if (myCollision.tag == "nordaxe" || myCollision.tag == "skeleton" || myCollision.tag == "skeletonarcher" || myCollision.tag == "skeletonknight" || myCollision.tag == "reaper" || myCollision.tag == "nordbow" || myCollision.tag == "enemy" || myCollision.tag == "desertangry" || myCollision.tag == "bandit" || myCollision.tag == "banditboss" || myCollision.tag == "refugee1" || myCollision.tag == "refugee2" || myCollision.tag == "refugee3")
			{
				active = true;
				if (reload > 0)
				{
					GetComponent<Animator>().enabled = true;
					GetComponent<Animator>().Play("Trap");
				}
			}
		}
	}
}
