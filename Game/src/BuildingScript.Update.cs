/*
 * Runs every frame for each building and drives all of its behaviour from the integer field
 * building: fade-in, fog and culling, choosing a worker or builder, turret targeting, spawning
 * units, resource production, day/night animation and teardown at zero health. Blocks are guarded
 * by building and often by construction, destroyed, built and empty, so several blocks can run for
 * one type in the same frame, and a later block can overwrite a sprite or flag that an earlier
 * block set. The scratch list people is cleared at the top and refilled by whichever blocks apply.
 * The units picked from it stay in near, worknear or targetSet across frames and are only
 * re-picked when cleared. Counters and flags on DNS are read and written throughout, and Shoot,
 * Haze and FindGameObjectsByTags are called from here.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Steamworks;
public partial class BuildingScript : MonoBehaviour
{
	private void Update()
	{
		// Many blocks reuse people as scratch space, so clearing it first means each block sees
		// only what this frame gathered. Where two blocks serve the same type they add to one
		// list: type 40 puts in men and women here and desert units further down, and its cap of 8
		// counts all of them.
		people.Clear();
		// Fade-in runs until start is set. The recolouring blocks further down wait for start, so
		// they do not overwrite the rising alpha.
		if (!start)
		{
			// With the game paused deltaTime is 0, so a fixed step of 1 per frame keeps the fade
			// moving. At normal speed it gains 90 per second, so starting from 0 it reaches 70 in
			// about 0.78 seconds.
			if (Time.timeScale != 0f)
			{
				starttimer += Time.deltaTime * 90f;
			}
			else
			{
				starttimer += 1f;
			}
			// Alpha is (starttimer + 30) / 100: starttimer 0 gives 0.3, 35 gives 0.65, and 70
			// gives exactly 1.0, which is also the value that ends the fade.
			SR.color = new Color(SR.color.r, SR.color.g, SR.color.b, (starttimer + 30f) / 100f);
			if (starttimer >= 70f)
			{
				start = true;
			}
		}
		// A building more than 85 units from DNS.ratusha counts as watered on its own. Within that
		// distance, watered is set by the type-24 block below when inside DNS.waterradius, and
		// cleared when a type 24 falls.
		if (watered == false && DNS.ratusha != null && Vector2.Distance(myTransform.position, DNS.ratusha.transform.position) > 85f)
		{
			watered = true;
		}
		// Builder selection while the building is being built or is destroyed. Type -3 accepts
		// only builders that also have mining set. Every other type takes any builder from
		// DNS.notbusy.
		if (construction == true || destroyed == true)
		{
			if (building != -3)
			{
				// Only entries of DNS.notbusy whose Aborigen has building set are candidates. Null
				// entries are skipped.
				foreach (GameObject worker in DNS.notbusy)
				{
					if (worker != null && worker.GetComponent<Aborigen>().building == true)
					{
						people.Add(worker);
					}
				}
				// The current builder is dropped as soon as it is busy with anything else, which
				// lets the scan below or the random pick choose a replacement in this same frame.
				if (near != null)
				{
					Aborigen nearAborigen = near.GetComponent<Aborigen>();
					if (nearAborigen.dungeon == true || nearAborigen.mood <= 0f || nearAborigen.sleep <= 0f || (nearAborigen.workbool == true && nearAborigen.work < 12) || (nearAborigen.workbool == true && nearAborigen.work == 12 && nearAborigen.structure != gameObject) || nearAborigen.sex == true || nearAborigen.deplantbool == true || nearAborigen.reproprocess == true || nearAborigen.death == true || nearAborigen.bushbool == true || nearAborigen.workbool == true || nearAborigen.deplantbool == true || nearAborigen.plantsbool == true || nearAborigen.plantprocess == true || nearAborigen.fight == true || nearAborigen.hunting == true || nearAborigen.down == true || nearAborigen.downer == true || nearAborigen.up == true || nearAborigen.upper == true || nearAborigen.workbool == true || nearAborigen.carrying == true || nearAborigen.learning == true || nearAborigen.reproprocess == true || nearAborigen.sleepbool == true || nearAborigen.hunting == true || nearAborigen.fight == true)
					{
						near = null;
					}
				}
			}
			else
			{
				// For type -3 the builder must also be mining. A builder that lost either flag is
				// dropped.
				foreach (GameObject miner in DNS.notbusy)
				{
					if (miner != null && miner.GetComponent<Aborigen>().building == true && miner.GetComponent<Aborigen>().mining)
					{
						people.Add(miner);
					}
				}
				if (near != null)
				{
					Aborigen nearAborigen = near.GetComponent<Aborigen>();
					// nearAborigen is still held after near is cleared, so the longer busy test
					// below still runs on the same component and can only clear near again.
					if (nearAborigen.building == false)
					{
						near = null;
					}
					if (nearAborigen.dungeon == true || nearAborigen.mining == false || nearAborigen.mood <= 0f || nearAborigen.sleep <= 0f || (nearAborigen.workbool == true && nearAborigen.work < 12) || (nearAborigen.workbool == true && nearAborigen.work == 12 && nearAborigen.structure != gameObject) || nearAborigen.sex == true || nearAborigen.deplantbool == true || nearAborigen.reproprocess == true || nearAborigen.death == true || nearAborigen.bushbool == true || nearAborigen.workbool == true || nearAborigen.deplantbool == true || nearAborigen.plantsbool == true || nearAborigen.plantprocess == true || nearAborigen.fight == true || nearAborigen.hunting == true || nearAborigen.down == true || nearAborigen.downer == true || nearAborigen.up == true || nearAborigen.upper == true || nearAborigen.workbool == true || nearAborigen.carrying == true || nearAborigen.learning == true || nearAborigen.reproprocess == true || nearAborigen.sleepbool == true || nearAborigen.hunting == true || nearAborigen.fight == true)
					{
						near = null;
					}
				}
			}
			// The comparison uses horizontal distance only: each point is moved onto this
			// building's y first, so Distance returns |dx|. With this building at x 10, a
			// candidate at x 12 beats a current builder at x 15 (2 against 5). Replacement only
			// happens while near is set, so the first choice comes from the random pick below and
			// later frames refine it.
			foreach (GameObject candidate in people)
			{
				if (near != null && Vector2.Distance(myTransform.position, new Vector2(candidate.transform.position.x, myTransform.position.y)) < Vector2.Distance(myTransform.position, new Vector2(near.transform.position.x, myTransform.position.y)) && candidate.GetComponent<Aborigen>().dungeon == false && candidate.GetComponent<Aborigen>().workbool == false && candidate.GetComponent<Aborigen>().down == false && candidate.GetComponent<Aborigen>().downer == false && candidate.GetComponent<Aborigen>().up == false && candidate.GetComponent<Aborigen>().upper == false && candidate.GetComponent<Aborigen>().workbool == false && candidate.GetComponent<Aborigen>().carrying == false && candidate.GetComponent<Aborigen>().death == false && candidate.GetComponent<Aborigen>().learning == false && candidate.GetComponent<Aborigen>().reproprocess == false && candidate.GetComponent<Aborigen>().sleepbool == false && candidate.GetComponent<Aborigen>().hunting == false && candidate.GetComponent<Aborigen>().fight == false)
				{
					near = candidate;
				}
			}
			// With no current builder, one is drawn at random from people. With a single
			// candidate, Random.Range(0, 0) returns index 0.
			if (near == null && people.Count != 0 && people != null)
			{
				near = people[UnityEngine.Random.Range(0, people.Count - 1)];
			}
		}
		if (construction == false && destroyed == false)
		{
			// Once finished, these types show a static sprite, so their animator is switched off.
			// Type 2 is included only above level 0, and the enabled check avoids writing the flag
			// every frame.
			if (anim != null && (building == -3 || (building == 2 && level != 0) || building == 4 || building == 9 || building == 12 || building == 17 || building == 23 || building == 45 || building == 62 || building == 68 || building == 69 || building == 71 || building == 20) && anim.enabled)
			{
				anim.enabled = false;
			}
		}
		else if (anim != null && DNS.Blend < 0.75f && hp > maxhp / 10f && !anim.enabled && !empty)
		{
			// While being built or destroyed, the animator is turned back on only before nightfall
			// (Blend under 0.75), with health above a tenth of maxhp (above 20 when maxhp is 200)
			// and while the building is occupied.
			anim.enabled = true;
		}
		if (building != -1 && building != 31)
		{
			// Culling: the sprite and collider are shown only where Haze reports the position as
			// visible and the camera is within 30 units horizontally. Gates (-1) and type 31
			// handle SR.enabled themselves. sprite_state is read again further down to decide
			// whether to apply the day/night tint.
			sprite_state = Haze.isVisible(myTransform.position) && Vector2.Distance(myTransform.position, new Vector2(Camera.main.transform.position.x, myTransform.position.y)) < 30f;
			// Each flag is written only when it differs from the computed state, so unchanged
			// renderers are not touched every frame.
			if (SR != null && SR.enabled != sprite_state)
			{
				SR.enabled = sprite_state;
			}
			if (BC != null && BC.enabled != sprite_state)
			{
				BC.enabled = sprite_state;
			}
		}
		if (level == 0 && building == 2)
		{
			// Type 2 at level 0 is temporary: dtimer falls by 30 per second, so a starting value
			// of 300 lasts 10 seconds before the object is destroyed.
			dtimer -= Time.deltaTime * 30f;
			if (dtimer <= 0f)
			{
				Destroy(gameObject);
			}
		}
		if (controller != null)
		{
			// PercentScale and the audio volume mirror ControlScript every frame, so changes there
			// take effect immediately.
			PercentScale = controller.GetComponent<ControlScript>().percent;
			if (thissource != null)
			{
				thissource.volume = controller.GetComponent<ControlScript>().sound;
			}
		}
		// While a popup is showing, a pending upgrade flag is cleared, and types 4, 19 and 69 also
		// set DNS.open.
		if (DNS.showaut && upgrade)
		{
			upgrade = false;
			if (building == 4 || building == 19 || building == 69)
			{
				DNS.open = true;
			}
		}
		if (building == 18)
		{
			// Type 18 keeps local copies of the three ore counters equal to the DNS values every
			// frame.
			if (copperorei != DNS.copperore)
			{
				copperorei = DNS.copperore;
			}
			if (ironorei != DNS.ironore)
			{
				ironorei = DNS.ironore;
			}
			if (mythrilorei != DNS.mythrilore)
			{
				mythrilorei = DNS.mythrilore;
			}
		}
		if (building == -1)
		{
			// Gates. posfloat depends only on level: 0.8 at level 4 and 0.05 at every other level.
			if (level == 4)
			{
				posfloat = 0.8f;
			}
			else
			{
				posfloat = 0.05f;
			}
			// Whenever rotation.y differs from ltimer, eulerAngles are rewritten with ltimer as
			// the y angle.
			if (myTransform.rotation.y != ltimer)
			{
				myTransform.eulerAngles = new Vector3(myTransform.rotation.x, ltimer, myTransform.rotation.z);
			}
			// An intact gate is tagged gates and an unbuilt one gatesopen. Both tests run in
			// order, so a gate with hp above 0 that is not built flips to gates and back to
			// gatesopen in the same frame, ending as gatesopen.
			if (hp > 0f && tag == "gatesopen")
			{
				tag = "gates";
			}
			if (!built && tag == "gates")
			{
				tag = "gatesopen";
			}
			// Levels 1 and 2 use a fixed built sprite. Levels 3 and 4 switch between the shooting
			// animation and builts2 or builts3 below.
			if (level == 1 && built)
			{
				SR.sprite = builts;
			}
			if (level == 2 && built)
			{
				SR.sprite = builts1;
			}
			// Gates at level 3 and above can shoot: aims is rebuilt each frame from DNS.enemies
			// plus the tribal tags within 10 units, measured as full 2D distance. Below level 3
			// the animator is simply switched off.
			if (level > 2)
			{
				aims.Clear();
				foreach (GameObject enemy in DNS.enemies)
				{
					if (Vector2.Distance(myTransform.position, enemy.transform.position) < 10f)
					{
						aims.Add(enemy);
					}
				}
				GameObject[] tribesmen = FindGameObjectsByTags(new string[] { "aborigen", "elemental", "swampraider", "swampguard" });
				foreach (GameObject tribesman in tribesmen)
				{
					if (Vector2.Distance(myTransform.position, tribesman.transform.position) < 10f)
					{
						aims.Add(tribesman);
					}
				}
				if (aims != null && aims.Count > 0)
				{
					// The level's shooting clip is played every frame while any aim exists.
					// Whether it actually moves depends on anim.enabled, which is set below from
					// the target's range.
					if (level == 3)
					{
						anim.Play("StoneShoot");
					}
					if (level == 4)
					{
						anim.Play("Stone2Shoot");
					}
					// targetSet is kept between frames and picked only when null. This block does
					// not clear it when the target moves out of range, so the out-of-range branch
					// keeps showing the idle sprite while it stays far away.
					if (targetSet == null)
					{
						targetSet = aims[UnityEngine.Random.Range(0, aims.Count - 1)];
					}
					if (targetSet != null)
					{
						// Firing range is 10 units horizontally. Inside it the animator runs, and
						// a shot with its sound is made once reloading is at or below 0.
						if (Vector2.Distance(myTransform.position, new Vector2(targetSet.transform.position.x, myTransform.position.y)) < 10f)
						{
							anim.enabled = true;
							if (reloading <= 0f)
							{
								thissource.PlayOneShot(shootsound);
								Shoot();
							}
						}
						else
						{
							// Out of range, the animator stops and, once built, the idle sprite
							// for the level is shown: builts2 at level 3 and builts3 at level 4.
							// The same fallback is repeated for a null target and for an empty
							// aims list.
							if (level == 3)
							{
								anim.enabled = false;
								if (built)
								{
									SR.sprite = builts2;
								}
							}
							if (level == 4)
							{
								anim.enabled = false;
								if (built)
								{
									SR.sprite = builts3;
								}
							}
						}
					}
					else
					{
						if (level == 3)
						{
							anim.enabled = false;
							if (built)
							{
								SR.sprite = builts2;
							}
						}
						if (level == 4)
						{
							anim.enabled = false;
							if (built)
							{
								SR.sprite = builts3;
							}
						}
					}
				}
				else
				{
					if (level == 3)
					{
						anim.enabled = false;
						if (built)
						{
							SR.sprite = builts2;
						}
					}
					if (level == 4)
					{
						anim.enabled = false;
						if (built)
						{
							SR.sprite = builts3;
						}
					}
				}
			}
			else
			{
				anim.enabled = false;
			}
		}
		if (building == -2)
		{
			// Type -2 keeps up to four mercenaries alive. people counts every object tagged
			// mercenary in the scene, not only the ones near this building.
			GameObject[] mercenaries = GameObject.FindGameObjectsWithTag("mercenary");
			people.AddRange(mercenaries);
			if (people.Count < 4)
			{
				// reptimer falls by 60 per second. At 0 one spearman appears and the timer is set
				// to 600, so while fewer than 4 exist a new one follows every 10 seconds.
				reptimer -= Time.deltaTime * 60f;
				if (reptimer <= 0f)
				{
					// The x offset is an integer from -2 to 1, because Random.Range on ints
					// excludes its upper bound. The spawn sits at a fixed y of -1.83.
					Instantiate(spearman, new Vector3(base.transform.position.x + UnityEngine.Random.Range(-2, 2), -1.83f, 1f), base.transform.rotation);
					reptimer = 600f;
				}
			}
		}
		// A finished type 68 is held on firsttower with its animator off.
		if (building == 68 && !construction && !destroyed)
		{
			if (SR.sprite != firsttower)
			{
				SR.sprite = firsttower;
			}
			if (anim.enabled)
			{
				anim.enabled = false;
			}
		}
		// Sprite choice for finished buildings of these types outside build and plant mode. The
		// inner test leaves out 1, 3, 7 and 14 (5 is not in the outer list at all), so only 4, 45,
		// 6 and 24 swap: firsttower when DNS.maxhp is 120, secondtower otherwise.
		if (building == 1 || building == 4 || building == 45 || building == 7 || building == 6 || building == 3 || building == 14 || building == 24)
		{
			if (!construction && !destroyed)
			{
				if (!DNS.building && !DNS.planting)
				{
					if (building != 1 && building != 3 && building != 7 && building != 14 && building != 5)
					{
						if (DNS.maxhp != 120)
						{
							SR.sprite = secondtower;
						}
						else
						{
							SR.sprite = firsttower;
						}
					}
				}
				else if (DNS.maxhp != 120 && start)
				{
					// In build or plant mode, with DNS.maxhp not 120 and the fade-in done, the
					// building is tinted a translucent red and shown as firsttower, except type 1,
					// which keeps its sprite. Types 1, 3, 7 and 14 are tinted too.
					if (building != 1)
					{
						SR.sprite = firsttower;
					}
					SR.color = new Color(0.836f, 0.41f, 0.41f, 0.734f);
				}
			}
		}
		if (building == 24)
		{
			// Type 24 marks every building in DNS.buildings that is under DNS.waterradius
			// horizontally as watered. buildings now refers to the same list object as
			// DNS.buildings, not a copy.
			buildings = DNS.buildings;
			foreach (GameObject house in buildings)
			{
				if (Vector2.Distance(myTransform.position, new Vector2(house.transform.position.x, myTransform.position.y)) < DNS.waterradius && !house.GetComponent<BuildingScript>().watered)
				{
					house.GetComponent<BuildingScript>().watered = true;
				}
			}
		}
		// Reveals fog at this position. Types 25, 30, 31, 40, 41, 65, 66, 67 and 70 never do. The
		// rest need a level other than 0, a gate with DNS.rlevel at least 1, or an enabled sprite.
		// Types 64, 63, -63/-64 and 50 also need DNS.colonized, necrdead, desertfound and seaspawn
		// respectively.
		if (building != 25 && building != 30 && building != 31 && building != 40 && building != 41 && building != 65 && building != 66 && building != 67 && building != 70 && (level != 0 || (building == -1 && DNS.rlevel >= 1) || SR.enabled) && (building != 64 || (building == 64 && DNS.colonized)) && (building != 63 || (building == 63 && DNS.necrdead)) && ((building != -64 && building != -63) || DNS.desertfound) && (building != 50 || (building == 50 && DNS.seaspawn)))
		{
			Haze.AddVisited(myTransform.position);
			Haze.AddConrolled(myTransform.position);
		}
		// Type 11 maps level 1 to 5 onto the five tower sprites. Any other level leaves the sprite
		// unchanged.
		if (building == 11)
		{
			if (level == 1)
			{
				SR.sprite = firsttower;
			}
			if (level == 2)
			{
				SR.sprite = secondtower;
			}
			if (level == 3)
			{
				SR.sprite = thirdtower;
			}
			if (level == 4)
			{
				SR.sprite = fourthtower;
			}
			if (level == 5)
			{
				SR.sprite = fifthtower;
			}
		}
		// Types 25 and 31 with b at 0 stay hidden until btimer, falling by 30 per second, reaches
		// 0. For example, 60 gives a two-second delay. After that the sprite is switched on, and
		// this block never switches it off.
		if ((building == 25 || building == 31) && b == 0)
		{
			if (btimer > 0f)
			{
				btimer -= Time.deltaTime * 30f;
			}
			if (btimer <= 0f && SR.enabled == false)
			{
				SR.enabled = true;
			}
		}
		if (building == 72)
		{
			GameObject[] villagers = FindGameObjectsByTags(new string[] { "man", "woman" });
			foreach (GameObject villager in villagers)
			{
				// The villager's own y is used for both points, so this measures horizontal
				// distance only.
				if (Vector2.Distance(new Vector2(myTransform.position.x, villager.transform.position.y), villager.transform.position) < 10f)
				{
					people.Add(villager);
				}
			}
			if (people != null && people.Count != 0)
			{
				// reloading falls only while someone is within range. Every 300 / 60 = 5 seconds,
				// while alive is above 0, each villager within 15 units (full distance) that has
				// mining set and hp below this building's maxhp gains 5 hp. alive counts these
				// pulses: with alive 3 it heals three times over about 15 seconds and is then
				// destroyed.
				reloading -= Time.deltaTime * 60f;
				if (reloading <= 0f && alive > 0)
				{
					foreach (GameObject person in people)
					{
						if (Vector2.Distance(myTransform.position, person.transform.position) < 15f && person.GetComponent<Aborigen>().hp < maxhp && person.GetComponent<Aborigen>().mining)
						{
							person.GetComponent<Aborigen>().hp += 5f;
						}
					}
					reloading = 300f;
					alive--;
				}
				if (alive <= 0)
				{
					Destroy(gameObject);
				}
			}
		}
		// Type 73 at level 2 spawns a nordaxe at y -1.705 while fewer than 8 aborigen-tagged
		// objects exist anywhere. reloading falls by 45 per second and resets to 2200, about 49
		// seconds between spawns.
		if (building == 73 && level == 2)
		{
			GameObject[] tribesmen = GameObject.FindGameObjectsWithTag("aborigen");
			if (tribesmen != null)
			{
				foreach (GameObject tribesman in tribesmen)
				{
					people.Add(tribesman);
				}
			}
			if (people.Count < 8)
			{
				reloading -= Time.deltaTime * 45f;
				if (reloading <= 0f)
				{
					if (UnityEngine.Random.Range(1, 2) == 1)
					{
						Instantiate(nordaxe, new Vector2(myTransform.position.x, -1.705f), myTransform.rotation);
					}
					reloading = 2200f;
				}
			}
		}
		// Day/night tint. It applies while the building is visible, and for a built gate once
		// DNS.stargui passes 26 even when off-screen. Blend 0 gives the day or rain colour and
		// Blend 1 gives NightColor.
		if (sprite_state || (building == -1 && DNS.stargui > 26 && built))
		{
			// Rain is ignored on days 19 to 30. The dry case also waits for the fade-in and skips
			// build and plant mode, so the red build tint set above is not overwritten.
			if (!DNS.rain || (DNS.days > 18 && DNS.days < 31))
			{
				if (!DNS.building && !DNS.planting && start)
				{
					SR.color = Color.Lerp(DayColor, NightColor, DNS.Blend);
				}
			}
			else if (myTransform.position.y > -7f)
			{
				// In rain, buildings above y -7 blend from RainColor. Those at or below -7 keep
				// DayColor, and this rain path does not wait for start.
				SR.color = Color.Lerp(RainColor, NightColor, DNS.Blend);
			}
			else
			{
				SR.color = Color.Lerp(DayColor, NightColor, DNS.Blend);
			}
		}
		// A fisher house under construction is not treated as destroyed. Every other building runs
		// this teardown once its health reaches 0. Apart from gates and type 30, it waits while a
		// popup is showing.
		if (hp <= 0f && (tag != "fisherhouse" || (tag == "fisherhouse" && !construction)) && (!DNS.showaut || building == -1 || building == 30))
		{
			// Type 1 lowers housescount, and lowers DNS.maxabs by 4 if built or by 2 if not.
			if (building == 1)
			{
				DNS.housescount--;
				if (!built)
				{
					DNS.maxabs -= 2;
				}
				if (built)
				{
					DNS.maxabs -= 4;
				}
			}
			// Each type below undoes its own DNS counter. Destroy takes effect at the end of the
			// frame, so for types removed here this runs once.
			if (building == 6)
			{
				DNS.millcount--;
			}
			if (building == 10)
			{
				DNS.altarcount--;
			}
			if (building == 14)
			{
				DNS.pigfarmcount--;
			}
			if (building == 18)
			{
				DNS.smelint--;
			}
			if (building == 20)
			{
				DNS.hospcount--;
			}
			// Type 30 raises popup 58 only while showautint is below 58. Setting it to 58 stops
			// repeats, and the showaut flag now set makes the removal below wait until the popup
			// is closed.
			if (building == 30 && DNS.showautint < 58)
			{
				DNS.showaut = true;
				DNS.showautint = 58;
				DNS.showtimeraut = 550f;
				DNS.questname = string.Empty;
				DNS.quest = string.Empty;
			}
			if (building == 8)
			{
				DNS.bakerycount--;
			}
			if (building == 7)
			{
				DNS.chapelcount--;
			}
			if (building == 21)
			{
				DNS.bathcount--;
			}
			if (building == 22)
			{
				DNS.hencount--;
			}
			if (building == 23)
			{
				DNS.kazarmicount--;
			}
			if (building == 45)
			{
				DNS.taverncount--;
			}
			// Type 2 lowers towercount only above level 0.
			if (building == 2 && level != 0)
			{
				DNS.towercount--;
			}
			if (building == 4)
			{
				DNS.armorycount--;
			}
			if (building == 5)
			{
				DNS.workshopcount--;
			}
			if (building == 19)
			{
				DNS.wizardcount--;
			}
			if (building == 24)
			{
				// A falling type 24 clears watered on buildings within 30 units horizontally.
				// Those still inside another type 24's radius, or farther than 85 units from
				// DNS.ratusha, are set watered again on a later frame.
				foreach (GameObject house in DNS.buildings)
				{
					if (Vector2.Distance(myTransform.position, new Vector2(house.transform.position.x, myTransform.position.y)) < 30f && house.GetComponent<BuildingScript>().watered)
					{
						house.GetComponent<BuildingScript>().watered = false;
					}
				}
				DNS.wellcount--;
			}
			// Type 40 raises popup 54. The removal test below lets type 40 through even though
			// showaut is now set.
			if (building == 40)
			{
				DNS.showaut = true;
				DNS.showautint = 54;
				DNS.showtimeraut = 550f;
			}
			if (building == 3)
			{
				DNS.farmcount--;
			}
			// Type 9 and gates are never removed here. Other buildings wait while a popup is
			// showing, except type 40, which raises its own popup just above. Type 30 also waits
			// while nordpay is set.
			if (building != 9 && building != -1 && (!DNS.showaut || building == 40) && (building != 30 || (building == 30 && !DNS.showaut && !DNS.nordpay)))
			{
				Destroy(gameObject);
			}
			// With DNS.nordpay set, type 30 survives and is healed to full, so it does not
			// re-enter this teardown until hp drops again.
			if (building == 30 && DNS.nordpay)
			{
				hp = maxhp;
			}
			if (building == -1)
			{
				// Gates are not destroyed. They reset to level 0, open, hidden and unbuilt, and
				// the gate block above then keeps the tag at gatesopen until built is set again.
				level = 0;
				tag = "gatesopen";
				SR.enabled = false;
				built = false;
			}
		}
		// GetMouseButtonDown(1) is true on the frame the right button goes down anywhere on
		// screen, so every building of these types reacts at once, not only one under the cursor.
		if (Input.GetMouseButtonDown(1) && (building == 4 || building == 19 || building == 69))
		{
			upgrade = false;
			DNS.open = true;
		}
		if (Input.GetMouseButtonDown(1) && building == 24)
		{
			// For type 24 a right click clears built.
			built = false;
		}
		if (Input.GetMouseButtonDown(1) && building == 5)
		{
			armory = false;
			DNS.open = true;
		}
		// Type 6 passes both this test and the shared one below, so it clears mill, DNS.millbool
		// and sets DNS.open.
		if (Input.GetMouseButtonDown(1) && building == 6)
		{
			mill = false;
			DNS.millbool = false;
		}
		if (Input.GetMouseButtonDown(1) && (building == 6 || building == 8 || building == 18 || building == 20 || building == 45))
		{
			mill = false;
			DNS.open = true;
		}
		if (Input.GetMouseButtonDown(1) && building == 62)
		{
			upgrade = false;
			DNS.open = true;
		}
		if (Input.GetMouseButtonDown(1) && building == 68)
		{
			upgrade = false;
			DNS.open = true;
		}
		if (Input.GetMouseButtonDown(1) && building == 69)
		{
			upgrade = false;
			DNS.open = true;
		}
		if (building == 40)
		{
			// Type 40 counts shottimer down here on every frame. Its spawn blocks further down
			// lower it again while they run.
			shottimer -= Time.deltaTime * 60f;
		}
		// Finished types 4, 5, 45 and 7 swap sprites by DNS.Timer outside build and plant mode:
		// from 200 up to 1100 counts as day, anything else as night. With DNS.maxhp 100 the pair
		// is secondtower and nightbuilding, with 120 it is firsttower and nightupgradebuilding,
		// and other values leave the sprite alone. For example, Timer 150 with maxhp 120 gives
		// nightupgradebuilding.
		if (!DNS.building && !DNS.planting && (building == 4 || building == 5 || building == 45 || building == 7) && !construction && !destroyed)
		{
			if (DNS.maxhp == 100 && DNS.Timer < 1100f && DNS.Timer >= 200f)
			{
				SR.sprite = secondtower;
			}
			if (DNS.maxhp == 100 && (DNS.Timer >= 1100f || DNS.Timer < 200f))
			{
				SR.sprite = nightbuilding;
			}
			if (DNS.maxhp == 120 && DNS.Timer < 1100f && DNS.Timer >= 200f)
			{
				SR.sprite = firsttower;
			}
			if (DNS.maxhp == 120 && (DNS.Timer >= 1100f || DNS.Timer < 200f))
			{
				SR.sprite = nightupgradebuilding;
			}
		}
		// Type 2 turret. aims is rebuilt each frame from units within 10 units, using full 2D
		// distance. It takes orcs only while DNS.nordtrust is under 2, live skeletons, fighting
		// animals, desertangry units, bandits only during DNS.roguewar, and tribal units.
		if (building == 2 && !construction && !destroyed)
		{
			aims.Clear();
			if (level != 0)
			{
				SR.sprite = firsttower;
			}
			if (DNS.nordtrust < 2)
			{
				GameObject[] orcs = FindGameObjectsByTags(new string[] { "enemy", "nordaxe", "nordbow" });
				foreach (GameObject orc in orcs)
				{
					if (orc.GetComponent<OrcScript>() != null && orc.GetComponent<OrcScript>().hp > 0f && Vector2.Distance(myTransform.position, orc.transform.position) < 10f)
					{
						aims.Add(orc);
					}
				}
			}
			GameObject[] skeletons = FindGameObjectsByTags(new string[] { "skeleton", "skeletonarcher", "skeletonknight", "reaper" });
			foreach (GameObject skeleton in skeletons)
			{
				// This reads OrcScript without a null test, so every object with these four tags
				// is expected to carry one.
				if (skeleton.GetComponent<OrcScript>().hp > 0f && Vector2.Distance(myTransform.position, skeleton.transform.position) < 10f)
				{
					aims.Add(skeleton);
				}
			}
			GameObject[] animals = FindGameObjectsByTags(new string[] { "animal", "deer", "bear" });
			foreach (GameObject animal in animals)
			{
				if (Vector2.Distance(myTransform.position, animal.transform.position) < 10f && animal.GetComponent<AnimalScript>().fight)
				{
					aims.Add(animal);
				}
			}
			GameObject[] angryDesert = GameObject.FindGameObjectsWithTag("desertangry");
			foreach (GameObject desertman in angryDesert)
			{
				if (Vector2.Distance(myTransform.position, desertman.transform.position) < 10f)
				{
					aims.Add(desertman);
				}
			}
			GameObject[] bandits = GameObject.FindGameObjectsWithTag("bandit");
			foreach (GameObject bandit in bandits)
			{
				if (DNS.roguewar && Vector2.Distance(myTransform.position, bandit.transform.position) < 10f)
				{
					aims.Add(bandit);
				}
			}
			GameObject[] tribesmen = FindGameObjectsByTags(new string[] { "aborigen", "elemental", "swampraider", "swampguard" });
			foreach (GameObject tribesman in tribesmen)
			{
				if (Vector2.Distance(myTransform.position, tribesman.transform.position) < 10f)
				{
					aims.Add(tribesman);
				}
			}
			// A level-0 turret with no target rests on TurretDefault.
			if (level == 0 && targetSet == null)
			{
				anim.Play("TurretDefault");
			}
			if (aims != null && aims.Count > 0)
			{
				// reloading falls by 30 per second only while aims is non-empty. targetSet is kept
				// across frames and a random aim is drawn only when it is null.
				reloading -= Time.deltaTime * 30f;
				if (targetSet == null)
				{
					targetSet = aims[UnityEngine.Random.Range(0, aims.Count - 1)];
				}
				if (reloading <= 0f && targetSet != null)
				{
					// Level 0 plays its shoot clip. Every level plays the sound and calls Shoot.
					if (level == 0)
					{
						anim.Play("TurretShoot");
					}
					thissource.PlayOneShot(shootsound);
					Shoot();
				}
			}
		}
		if (building == 40)
		{
			// Type 40 seeds people with every man and woman in the scene. The desert units it
			// gathers near the end of Update join the same list.
			GameObject[] men = GameObject.FindGameObjectsWithTag("man");
			foreach (GameObject man in men)
			{
				people.Add(man);
			}
			GameObject[] women = GameObject.FindGameObjectsWithTag("woman");
			foreach (GameObject woman in women)
			{
				people.Add(woman);
			}
		}
		// Type 50 switches sides on DNS.trust. Above -100 it targets the listed hostile tags
		// within 10 units. At -100 or below it targets living settlers and soldiers, and heroes
		// within 10 units horizontally.
		if (building == 50)
		{
			aims.Clear();
			if (DNS.trust > -100)
			{
				GameObject[] foes = FindGameObjectsByTags(new string[] { "enemy", "nordaxe", "nordbow", "skeleton", "skeletonarcher", "skeletonknight", "reaper", "aborigen", "elemental", "crab", "hound", "naga1", "naga2" });
				foreach (GameObject foe in foes)
				{
					if (Vector2.Distance(myTransform.position, foe.transform.position) < 10f)
					{
						aims.Add(foe);
					}
				}
				if (aims != null && aims.Count > 0)
				{
					reloading -= Time.deltaTime * 60f;
					if (targetSet == null)
					{
						targetSet = aims[UnityEngine.Random.Range(0, aims.Count - 1)];
					}
					if (reloading <= 0f && targetSet != null)
					{
						Shoot();
					}
				}
			}
			else if (DNS.trust <= -100)
			{
				GameObject[] men = GameObject.FindGameObjectsWithTag("man");
				foreach (GameObject man in men)
				{
					if (Vector2.Distance(myTransform.position, man.transform.position) < 10f && !man.GetComponent<Aborigen>().death)
					{
						aims.Add(man);
					}
				}
				GameObject[] women = GameObject.FindGameObjectsWithTag("woman");
				foreach (GameObject woman in women)
				{
					if (Vector2.Distance(myTransform.position, woman.transform.position) < 10f && !woman.GetComponent<Aborigen>().death)
					{
						aims.Add(woman);
					}
				}
				GameObject[] soldiers = GameObject.FindGameObjectsWithTag("soldier");
				foreach (GameObject soldier in soldiers)
				{
					if (Vector2.Distance(myTransform.position, soldier.transform.position) < 10f && !soldier.GetComponent<SoldierScript>().death)
					{
						aims.Add(soldier);
					}
				}
				GameObject[] heroes = GameObject.FindGameObjectsWithTag("hero");
				foreach (GameObject hero in heroes)
				{
					if (Vector2.Distance(myTransform.position, new Vector2(hero.transform.position.x, myTransform.position.y)) < 10f)
					{
						aims.Add(hero);
					}
				}
				if (aims != null && aims.Count > 0)
				{
					reloading -= Time.deltaTime * 60f;
					if (targetSet == null)
					{
						targetSet = aims[UnityEngine.Random.Range(0, aims.Count - 1)];
					}
					if (reloading <= 0f && targetSet != null)
					{
						Shoot();
					}
				}
			}
			// Tribal units are added after either branch without clearing aims first, and the
			// count-down and fire step repeat. When both passes see a non-empty list, reloading
			// falls by 120 per second in total.
			GameObject[] tribesmen = GameObject.FindGameObjectsWithTag("aborigen");
			foreach (GameObject tribesman in tribesmen)
			{
				if (Vector2.Distance(myTransform.position, tribesman.transform.position) < 10f)
				{
					aims.Add(tribesman);
				}
			}
			GameObject[] elementals = GameObject.FindGameObjectsWithTag("elemental");
			foreach (GameObject elemental in elementals)
			{
				if (Vector2.Distance(myTransform.position, elemental.transform.position) < 10f)
				{
					aims.Add(elemental);
				}
			}
			GameObject[] raiders = GameObject.FindGameObjectsWithTag("swampraider");
			foreach (GameObject raider in raiders)
			{
				if (Vector2.Distance(myTransform.position, raider.transform.position) < 10f)
				{
					aims.Add(raider);
				}
			}
			GameObject[] guards = GameObject.FindGameObjectsWithTag("swampguard");
			foreach (GameObject guard in guards)
			{
				if (Vector2.Distance(myTransform.position, guard.transform.position) < 10f)
				{
					aims.Add(guard);
				}
			}
			if (aims != null && aims.Count > 0)
			{
				reloading -= Time.deltaTime * 60f;
				if (targetSet == null)
				{
					targetSet = aims[UnityEngine.Random.Range(0, aims.Count - 1)];
				}
				if (reloading <= 0f && targetSet != null)
				{
					Shoot();
				}
			}
		}
		// Type 60 gathers men and women that have mining set and are alive, not fighting, not
		// asleep and not flagged downer, workbool or up. It then keeps the horizontally nearest of
		// them in near.
		if (building == 60)
		{
			GameObject[] men = GameObject.FindGameObjectsWithTag("man");
			if (men != null)
			{
				foreach (GameObject man in men)
				{
					if (man != null && man.GetComponent<Aborigen>().mining == true && man.GetComponent<Aborigen>().death == false && !man.GetComponent<Aborigen>().fight && !man.GetComponent<Aborigen>().sleepbool && !man.GetComponent<Aborigen>().downer && !man.GetComponent<Aborigen>().workbool && !man.GetComponent<Aborigen>().up)
					{
						people.Add(man);
					}
				}
			}
			GameObject[] women = GameObject.FindGameObjectsWithTag("woman");
			if (women != null)
			{
				foreach (GameObject woman in women)
				{
					if (woman != null && woman.GetComponent<Aborigen>().mining == true && woman.GetComponent<Aborigen>().death == false && !woman.GetComponent<Aborigen>().fight && !woman.GetComponent<Aborigen>().sleepbool && !woman.GetComponent<Aborigen>().downer && !woman.GetComponent<Aborigen>().workbool && !woman.GetComponent<Aborigen>().up)
					{
						people.Add(woman);
					}
				}
			}
			foreach (GameObject person in people)
			{
				// The eligibility flags are re-tested here, together with horizontal distance
				// against the current near.
				if (near != null && Vector2.Distance(myTransform.position, new Vector2(person.transform.position.x, myTransform.position.y)) < Vector2.Distance(myTransform.position, new Vector2(near.transform.position.x, myTransform.position.y)) && person.GetComponent<Aborigen>().mining && !person.GetComponent<Aborigen>().fight && !person.GetComponent<Aborigen>().death && !person.GetComponent<Aborigen>().sleepbool && !person.GetComponent<Aborigen>().downer && !person.GetComponent<Aborigen>().workbool && !person.GetComponent<Aborigen>().up)
				{
					near = person;
				}
			}
			if (near == null && people.Count != 0 && people != null)
			{
				near = people[UnityEngine.Random.Range(0, people.Count - 1)];
			}
		}
		// Type 61 does the same for villagers with dungeon set, excluding those fighting, asleep
		// or flagged upper.
		if (building == 61)
		{
			GameObject[] men = GameObject.FindGameObjectsWithTag("man");
			if (men != null)
			{
				foreach (GameObject man in men)
				{
					if (man != null && man.GetComponent<Aborigen>().dungeon == true && man.GetComponent<Aborigen>().death == false && !man.GetComponent<Aborigen>().fight && !man.GetComponent<Aborigen>().sleepbool && !man.GetComponent<Aborigen>().upper)
					{
						people.Add(man);
					}
				}
			}
			GameObject[] women = GameObject.FindGameObjectsWithTag("woman");
			if (women != null)
			{
				foreach (GameObject woman in women)
				{
					if (woman != null && woman.GetComponent<Aborigen>().dungeon == true && woman.GetComponent<Aborigen>().death == false && !woman.GetComponent<Aborigen>().fight && !woman.GetComponent<Aborigen>().sleepbool && !woman.GetComponent<Aborigen>().upper)
					{
						people.Add(woman);
					}
				}
			}
			foreach (GameObject person in people)
			{
				if (near != null && Vector2.Distance(myTransform.position, new Vector2(person.transform.position.x, myTransform.position.y)) < Vector2.Distance(myTransform.position, new Vector2(near.transform.position.x, myTransform.position.y)) && person.GetComponent<Aborigen>().dungeon && !person.GetComponent<Aborigen>().fight && !person.GetComponent<Aborigen>().sleepbool && !person.GetComponent<Aborigen>().upper)
				{
					near = person;
				}
			}
			if (near == null && people.Count != 0 && people != null)
			{
				near = people[UnityEngine.Random.Range(0, people.Count - 1)];
			}
		}
		// Type 62: its sprite follows level 1 to 4, then it picks a free villager as near.
		if (building == 62 && !construction && !destroyed)
		{
			if (level == 1 && SR.sprite != firsttower)
			{
				SR.sprite = firsttower;
			}
			if (level == 2 && SR.sprite != secondtower)
			{
				SR.sprite = secondtower;
			}
			if (level == 3 && SR.sprite != thirdtower)
			{
				SR.sprite = thirdtower;
			}
			if (level == 4 && SR.sprite != fourthtower)
			{
				SR.sprite = fourthtower;
			}
			GameObject[] men = GameObject.FindGameObjectsWithTag("man");
			if (men != null)
			{
				foreach (GameObject man in men)
				{
					if (man != null && man.GetComponent<Aborigen>().dungeon == false && man.GetComponent<Aborigen>().death == false && man.GetComponent<Aborigen>().bushbool == false && man.GetComponent<Aborigen>().workbool == false && man.GetComponent<Aborigen>().fight == false && man.GetComponent<Aborigen>().hunting == false && man.GetComponent<Aborigen>().down == false && man.GetComponent<Aborigen>().downer == false && man.GetComponent<Aborigen>().up == false && man.GetComponent<Aborigen>().upper == false && man.GetComponent<Aborigen>().workbool == false && man.GetComponent<Aborigen>().carrying == false && man.GetComponent<Aborigen>().learning == false && man.GetComponent<Aborigen>().reproprocess == false && man.GetComponent<Aborigen>().sleepbool == false && man.GetComponent<Aborigen>().hunting == false && man.GetComponent<Aborigen>().fight == false)
					{
						people.Add(man);
					}
				}
			}
			GameObject[] women = GameObject.FindGameObjectsWithTag("woman");
			if (women != null)
			{
				foreach (GameObject woman in women)
				{
					if (woman != null && woman.GetComponent<Aborigen>().dungeon == false && woman.GetComponent<Aborigen>().death == false && woman.GetComponent<Aborigen>().bushbool == false && woman.GetComponent<Aborigen>().workbool == false && woman.GetComponent<Aborigen>().fight == false && woman.GetComponent<Aborigen>().hunting == false && woman.GetComponent<Aborigen>().down == false && woman.GetComponent<Aborigen>().downer == false && woman.GetComponent<Aborigen>().up == false && woman.GetComponent<Aborigen>().upper == false && woman.GetComponent<Aborigen>().workbool == false && woman.GetComponent<Aborigen>().carrying == false && woman.GetComponent<Aborigen>().learning == false && woman.GetComponent<Aborigen>().reproprocess == false && woman.GetComponent<Aborigen>().sleepbool == false && woman.GetComponent<Aborigen>().hunting == false && woman.GetComponent<Aborigen>().fight == false)
					{
						people.Add(woman);
					}
				}
			}
			foreach (GameObject person in people)
			{
				if (near != null)
				{
					Aborigen nearAborigen = near.GetComponent<Aborigen>();
					// A nearer candidate that is free replaces near. nearAborigen was read before
					// that swap, so the busy test that follows still checks the previous near and,
					// if it is busy, replaces it with the current candidate.
					if (Vector2.Distance(myTransform.position, new Vector2(person.transform.position.x, myTransform.position.y)) < Vector2.Distance(myTransform.position, new Vector2(near.transform.position.x, myTransform.position.y)) && person.GetComponent<Aborigen>().dungeon == false && person.GetComponent<Aborigen>().down == false && person.GetComponent<Aborigen>().downer == false && person.GetComponent<Aborigen>().up == false && person.GetComponent<Aborigen>().upper == false && person.GetComponent<Aborigen>().workbool == false && person.GetComponent<Aborigen>().carrying == false && person.GetComponent<Aborigen>().death == false && person.GetComponent<Aborigen>().learning == false && person.GetComponent<Aborigen>().reproprocess == false && person.GetComponent<Aborigen>().sleepbool == false && person.GetComponent<Aborigen>().hunting == false && person.GetComponent<Aborigen>().fight == false)
					{
						near = person;
					}
					if (nearAborigen.dungeon == true || nearAborigen.mood <= 0f || nearAborigen.sleep <= 0f || nearAborigen.death == true || nearAborigen.bushbool == true || nearAborigen.workbool == true || nearAborigen.fight == true || nearAborigen.hunting == true || nearAborigen.down == true || nearAborigen.downer == true || nearAborigen.up == true || nearAborigen.upper == true || nearAborigen.workbool == true || nearAborigen.carrying == true || nearAborigen.learning == true || nearAborigen.reproprocess == true || nearAborigen.sleepbool == true || nearAborigen.hunting == true || nearAborigen.fight == true)
					{
						near = person;
					}
				}
			}
			if (near == null && people.Count != 0 && people != null)
			{
				near = people[UnityEngine.Random.Range(0, people.Count - 1)];
			}
			if (near != null)
			{
				// The post fires only while the building is occupied and near stands within 0.5
				// units horizontally. Targets are taken within 15 units: orcs while nordtrust is
				// under 2, and living undead or elementals.
				if (!empty && Vector2.Distance(myTransform.position, new Vector2(near.transform.position.x, myTransform.position.y)) < 0.5f)
				{
					aims.Clear();
					if (DNS.nordtrust < 2)
					{
						GameObject[] orcs = FindGameObjectsByTags(new string[] { "enemy", "nordaxe", "nordbow" });
						foreach (GameObject orc in orcs)
						{
							if (orc.GetComponent<OrcScript>() != null && orc.GetComponent<OrcScript>().hp > 0f && Vector2.Distance(myTransform.position, orc.transform.position) < 15f)
							{
								aims.Add(orc);
							}
						}
					}
					GameObject[] undead = FindGameObjectsByTags(new string[] { "skeleton", "skeletonarcher", "skeletonknight", "reaper", "elemental" });
					foreach (GameObject foe in undead)
					{
						if (Vector2.Distance(myTransform.position, foe.transform.position) < 15f)
						{
							// Units with an OrcScript are checked through it. Any others in these
							// tags are expected to carry an AborigenScript.
							if (foe.GetComponent<OrcScript>() != null)
							{
								if (foe.GetComponent<OrcScript>().hp > 0f)
								{
									aims.Add(foe);
								}
							}
							else if (foe.GetComponent<AborigenScript>().hp > 0f)
							{
								aims.Add(foe);
							}
						}
					}
					if (aims != null && aims.Count > 0)
					{
						reloading -= Time.deltaTime * 60f;
						if (targetSet == null)
						{
							targetSet = aims[UnityEngine.Random.Range(0, aims.Count - 1)];
						}
						// A shot needs reloading at or below 0 and the target within 6 units
						// horizontally, which is closer than the 15-unit gathering radius.
						if (reloading <= 0f && targetSet != null && Vector2.Distance(myTransform.position, new Vector2(targetSet.transform.position.x, myTransform.position.y)) < 6f)
						{
							thissource.PlayOneShot(shootsound);
							Shoot();
						}
					}
				}
				// Once near no longer has post set, the building is marked empty. That stops the
				// firing branch above until empty is cleared elsewhere.
				if (!near.GetComponent<Aborigen>().post)
				{
					empty = true;
				}
			}
		}
		if (building == 63)
		{
			// Built type 63 calls Play on its portal clip every frame and gathers free villagers,
			// soldiers not working, demobilised or tropic, and healthy heroes not fighting,
			// swimming or tropic into one list.
			if (built)
			{
				anim.Play("portal");
				GameObject[] men = GameObject.FindGameObjectsWithTag("man");
				if (men != null)
				{
					foreach (GameObject man in men)
					{
						if (man != null && man.GetComponent<Aborigen>().dungeon == false && man.GetComponent<Aborigen>().death == false && man.GetComponent<Aborigen>().bushbool == false && man.GetComponent<Aborigen>().workbool == false && man.GetComponent<Aborigen>().fight == false && man.GetComponent<Aborigen>().hunting == false && man.GetComponent<Aborigen>().down == false && man.GetComponent<Aborigen>().downer == false && man.GetComponent<Aborigen>().up == false && man.GetComponent<Aborigen>().upper == false && man.GetComponent<Aborigen>().workbool == false && man.GetComponent<Aborigen>().carrying == false && man.GetComponent<Aborigen>().learning == false && man.GetComponent<Aborigen>().reproprocess == false && man.GetComponent<Aborigen>().sleepbool == false && man.GetComponent<Aborigen>().hunting == false && man.GetComponent<Aborigen>().fight == false)
						{
							people.Add(man);
						}
					}
				}
				GameObject[] women = GameObject.FindGameObjectsWithTag("woman");
				if (women != null)
				{
					foreach (GameObject woman in women)
					{
						if (woman != null && woman.GetComponent<Aborigen>().dungeon == false && woman.GetComponent<Aborigen>().death == false && woman.GetComponent<Aborigen>().bushbool == false && woman.GetComponent<Aborigen>().workbool == false && woman.GetComponent<Aborigen>().fight == false && woman.GetComponent<Aborigen>().hunting == false && woman.GetComponent<Aborigen>().down == false && woman.GetComponent<Aborigen>().downer == false && woman.GetComponent<Aborigen>().up == false && woman.GetComponent<Aborigen>().upper == false && woman.GetComponent<Aborigen>().workbool == false && woman.GetComponent<Aborigen>().carrying == false && woman.GetComponent<Aborigen>().learning == false && woman.GetComponent<Aborigen>().reproprocess == false && woman.GetComponent<Aborigen>().sleepbool == false && woman.GetComponent<Aborigen>().hunting == false && woman.GetComponent<Aborigen>().fight == false)
						{
							people.Add(woman);
						}
					}
				}
				GameObject[] soldiers = FindGameObjectsByTags(new string[] { "soldier" });
				if (soldiers != null)
				{
					foreach (GameObject soldier in soldiers)
					{
						if (soldier != null && soldier.GetComponent<SoldierScript>().workbool == false && soldier.GetComponent<SoldierScript>().dembel == false && soldier.GetComponent<SoldierScript>().tropic == false && soldier.GetComponent<SoldierScript>().death == false)
						{
							people.Add(soldier);
						}
					}
				}
				GameObject[] heroes = GameObject.FindGameObjectsWithTag("hero");
				if (heroes != null)
				{
					foreach (GameObject hero in heroes)
					{
						if (hero != null && hero.GetComponent<HeroScript>().hp > 0f && !hero.GetComponent<HeroScript>().fight && !hero.GetComponent<HeroScript>().swim && !hero.GetComponent<HeroScript>().tropic)
						{
							people.Add(hero);
						}
					}
				}
				// near is seeded at random before the loop, so the loop has something to compare
				// against.
				if (near == null && people.Count != 0 && people != null)
				{
					near = people[UnityEngine.Random.Range(0, people.Count - 1)];
				}
				foreach (GameObject person in people)
				{
					if (near == null)
					{
						continue;
					}
					// near can be a villager, a soldier or a hero. A villager is replaced when a
					// candidate is nearer or when it is busy. Others are replaced only by a nearer
					// candidate, and only while the current soldier is alive; a hero has no
					// SoldierScript, so nearSoldier is null and distance alone decides.
					if (near.GetComponent<Aborigen>() != null)
					{
						Aborigen nearAborigen = near.GetComponent<Aborigen>();
						if (Vector2.Distance(myTransform.position, new Vector2(person.transform.position.x, myTransform.position.y)) < Vector2.Distance(myTransform.position, new Vector2(near.transform.position.x, myTransform.position.y)))
						{
							near = person;
						}
						if (nearAborigen.down || nearAborigen.post || nearAborigen.swim || nearAborigen.death || nearAborigen.workbool || nearAborigen.bushbool || nearAborigen.stonebool || nearAborigen.fight || nearAborigen.learning || nearAborigen.sex || nearAborigen.plantsbool || nearAborigen.hunting)
						{
							near = person;
						}
					}
					else
					{
						SoldierScript nearSoldier = near.GetComponent<SoldierScript>();
						if (Vector2.Distance(myTransform.position, new Vector2(person.transform.position.x, myTransform.position.y)) < Vector2.Distance(myTransform.position, new Vector2(near.transform.position.x, myTransform.position.y)) && (nearSoldier == null || !nearSoldier.GetComponent<SoldierScript>().death))
						{
							near = person;
						}
					}
				}
				// While checked1 is set, villagers with mining set are stripped from the list and
				// near is re-rolled. The rescan starts only when the entry at the index left in
				// check is a villager. When check ends equal to people.Count, near is re-rolled
				// once more and checked1 is cleared.
				if (checked1)
				{
					if (check < people.Count && people[check].GetComponent<Aborigen>() != null)
					{
						check = 0;
						while (check < people.Count)
						{
							if (people[check].GetComponent<Aborigen>().mining == true)
							{
								people.Remove(people[check]);
								if (people.Count != 0 && people != null)
								{
									near = people[UnityEngine.Random.Range(0, people.Count - 1)];
								}
							}
							check++;
						}
					}
					if (check == people.Count)
					{
						if (people.Count != 0 && people != null)
						{
							near = people[UnityEngine.Random.Range(0, people.Count - 1)];
						}
						checked1 = false;
					}
				}
			}
			// An unbuilt type 63 shows fallen unless DNS.stargui is 19.
			if (!built && DNS.stargui != 19)
			{
				SR.sprite = fallen;
			}
		}
		if (building == 64)
		{
			// Type 64 calls Play on its portal clip once DNS.colonized is set and shows
			// nightbuilding before that. Its list holds only units with tropic set: free villagers
			// that are neither swimming nor posted, and soldiers and heroes with tropiccount 0.
			if (DNS.colonized == true)
			{
				anim.Play("portal");
			}
			else if (SR.sprite != nightbuilding)
			{
				SR.sprite = nightbuilding;
			}
			GameObject[] men = GameObject.FindGameObjectsWithTag("man");
			if (men != null)
			{
				foreach (GameObject man in men)
				{
					if (man != null && man.GetComponent<Aborigen>().dungeon == false && man.GetComponent<Aborigen>().tropic == true && man.GetComponent<Aborigen>().swim == false && man.GetComponent<Aborigen>().post == false && man.GetComponent<Aborigen>().death == false && man.GetComponent<Aborigen>().bushbool == false && man.GetComponent<Aborigen>().workbool == false && man.GetComponent<Aborigen>().fight == false && man.GetComponent<Aborigen>().hunting == false && man.GetComponent<Aborigen>().down == false && man.GetComponent<Aborigen>().downer == false && man.GetComponent<Aborigen>().up == false && man.GetComponent<Aborigen>().upper == false && man.GetComponent<Aborigen>().workbool == false && man.GetComponent<Aborigen>().carrying == false && man.GetComponent<Aborigen>().learning == false && man.GetComponent<Aborigen>().reproprocess == false && man.GetComponent<Aborigen>().sleepbool == false && man.GetComponent<Aborigen>().hunting == false && man.GetComponent<Aborigen>().fight == false && man.GetComponent<Aborigen>().learning == false)
					{
						people.Add(man);
					}
				}
			}
			GameObject[] women = GameObject.FindGameObjectsWithTag("woman");
			if (women != null)
			{
				foreach (GameObject woman in women)
				{
					if (woman != null && woman.GetComponent<Aborigen>().dungeon == false && woman.GetComponent<Aborigen>().tropic == true && woman.GetComponent<Aborigen>().post == false && woman.GetComponent<Aborigen>().swim == false && woman.GetComponent<Aborigen>().death == false && woman.GetComponent<Aborigen>().bushbool == false && woman.GetComponent<Aborigen>().workbool == false && woman.GetComponent<Aborigen>().fight == false && woman.GetComponent<Aborigen>().hunting == false && woman.GetComponent<Aborigen>().down == false && woman.GetComponent<Aborigen>().downer == false && woman.GetComponent<Aborigen>().up == false && woman.GetComponent<Aborigen>().upper == false && woman.GetComponent<Aborigen>().workbool == false && woman.GetComponent<Aborigen>().carrying == false && woman.GetComponent<Aborigen>().learning == false && woman.GetComponent<Aborigen>().reproprocess == false && woman.GetComponent<Aborigen>().sleepbool == false && woman.GetComponent<Aborigen>().hunting == false && woman.GetComponent<Aborigen>().learning == false && woman.GetComponent<Aborigen>().fight == false)
					{
						people.Add(woman);
					}
				}
			}
			GameObject[] soldiers = FindGameObjectsByTags(new string[] { "soldier" });
			if (soldiers != null)
			{
				foreach (GameObject soldier in soldiers)
				{
					if (soldier != null && soldier.GetComponent<SoldierScript>().workbool == false && soldier.GetComponent<SoldierScript>().tropiccount == 0 && soldier.GetComponent<SoldierScript>().dembel == false && soldier.GetComponent<SoldierScript>().tropic == true && soldier.GetComponent<SoldierScript>().death == false)
					{
						people.Add(soldier);
					}
				}
			}
			GameObject[] heroes = GameObject.FindGameObjectsWithTag("hero");
			if (heroes != null)
			{
				foreach (GameObject hero in heroes)
				{
					if (hero != null && hero.GetComponent<HeroScript>().hp > 0f && !hero.GetComponent<HeroScript>().fight && hero.GetComponent<HeroScript>().tropic && hero.GetComponent<HeroScript>().tropiccount == 0)
					{
						people.Add(hero);
					}
				}
			}
			if (near == null && people.Count != 0 && people != null)
			{
				near = people[UnityEngine.Random.Range(0, people.Count - 1)];
			}
			// Same replacement rule as type 63: villagers are swapped when farther or busy,
			// soldiers and heroes only for a nearer candidate while the current soldier is alive.
			foreach (GameObject person in people)
			{
				if (near == null)
				{
					continue;
				}
				if (near.GetComponent<Aborigen>() != null)
				{
					Aborigen nearAborigen = near.GetComponent<Aborigen>();
					if (Vector2.Distance(myTransform.position, new Vector2(person.transform.position.x, myTransform.position.y)) < Vector2.Distance(myTransform.position, new Vector2(near.transform.position.x, myTransform.position.y)))
					{
						near = person;
					}
					if (nearAborigen.down || nearAborigen.post || nearAborigen.swim || nearAborigen.death || nearAborigen.workbool || nearAborigen.bushbool || nearAborigen.stonebool || nearAborigen.fight || nearAborigen.learning || nearAborigen.sex || nearAborigen.plantsbool || nearAborigen.hunting)
					{
						near = person;
					}
				}
				else
				{
					SoldierScript nearSoldier = near.GetComponent<SoldierScript>();
					if (Vector2.Distance(myTransform.position, new Vector2(person.transform.position.x, myTransform.position.y)) < Vector2.Distance(myTransform.position, new Vector2(near.transform.position.x, myTransform.position.y)) && (nearSoldier == null || !nearSoldier.GetComponent<SoldierScript>().death))
					{
						near = person;
					}
				}
			}
		}
		if (building == -63)
		{
			// Type -63 animates only while DNS.desertfound is set and desertbroken is not.
			// Otherwise it is frozen on nightbuilding.
			if (DNS.desertfound && !DNS.desertbroken)
			{
				if (!anim.enabled)
				{
					anim.enabled = true;
				}
			}
			else
			{
				if (anim.enabled)
				{
					anim.enabled = false;
				}
				if (SR.sprite != nightbuilding)
				{
					SR.sprite = nightbuilding;
				}
			}
			// Only while active does it gather soldiers and heroes that are not tropic, not
			// swimming and free.
			if (DNS.desertfound && !DNS.desertbroken)
			{
				GameObject[] soldiers = FindGameObjectsByTags(new string[] { "soldier" });
				if (soldiers != null)
				{
					foreach (GameObject soldier in soldiers)
					{
						if (soldier != null && soldier.GetComponent<SoldierScript>().workbool == false && soldier.GetComponent<SoldierScript>().swim == false && soldier.GetComponent<SoldierScript>().dembel == false && soldier.GetComponent<SoldierScript>().tropic == false && soldier.GetComponent<SoldierScript>().death == false)
						{
							people.Add(soldier);
						}
					}
				}
				GameObject[] heroes = GameObject.FindGameObjectsWithTag("hero");
				if (heroes != null)
				{
					foreach (GameObject hero in heroes)
					{
						if (hero != null && hero.GetComponent<HeroScript>().hp > 0f && !hero.GetComponent<HeroScript>().fight && hero.GetComponent<HeroScript>().swim == false && !hero.GetComponent<HeroScript>().tropic)
						{
							people.Add(hero);
						}
					}
				}
				if (near == null && people.Count != 0 && people != null)
				{
					near = people[UnityEngine.Random.Range(0, people.Count - 1)];
				}
				foreach (GameObject person in people)
				{
					if (near == null)
					{
						continue;
					}
					// A nearer candidate replaces near, provided the current soldier, if near is a
					// soldier, is still alive.
					SoldierScript nearSoldier = near.GetComponent<SoldierScript>();
					if (Vector2.Distance(myTransform.position, new Vector2(person.transform.position.x, myTransform.position.y)) < Vector2.Distance(myTransform.position, new Vector2(near.transform.position.x, myTransform.position.y)) && (nearSoldier == null || !nearSoldier.GetComponent<SoldierScript>().death))
					{
						near = person;
					}
				}
			}
		}
		if (building == -64)
		{
			// Type -64 animates once DNS.desertfound is set. It accepts tropic soldiers with
			// tropiccount 1 and, only while DNS.seaspawn is clear, tropic heroes with tropiccount
			// 1.
			if (DNS.desertfound)
			{
				if (!anim.enabled)
				{
					anim.enabled = true;
				}
			}
			else
			{
				if (anim.enabled)
				{
					anim.enabled = false;
				}
				if (SR.sprite != nightbuilding)
				{
					SR.sprite = nightbuilding;
				}
			}
			GameObject[] soldiers = FindGameObjectsByTags(new string[] { "soldier" });
			if (soldiers != null)
			{
				foreach (GameObject soldier in soldiers)
				{
					if (soldier != null && soldier.GetComponent<SoldierScript>().workbool == false && soldier.GetComponent<SoldierScript>().dembel == false && soldier.GetComponent<SoldierScript>().tropic == true && soldier.GetComponent<SoldierScript>().tropiccount == 1 && soldier.GetComponent<SoldierScript>().death == false)
					{
						people.Add(soldier);
					}
				}
			}
			if (!DNS.seaspawn)
			{
				GameObject[] heroes = GameObject.FindGameObjectsWithTag("hero");
				if (heroes != null)
				{
					foreach (GameObject hero in heroes)
					{
						if (hero != null && hero.GetComponent<HeroScript>().hp > 0f && !hero.GetComponent<HeroScript>().fight && hero.GetComponent<HeroScript>().swim == false && hero.GetComponent<HeroScript>().tropic && hero.GetComponent<HeroScript>().tropiccount == 1)
						{
							people.Add(hero);
						}
					}
				}
			}
			// Once DNS.seaspawn is set, a hero held in near is released so that a soldier can be
			// picked.
			if (DNS.seaspawn && near != null && near.GetComponent<HeroScript>() != null)
			{
				near = null;
			}
			if (near == null && people.Count != 0 && people != null)
			{
				near = people[UnityEngine.Random.Range(0, people.Count - 1)];
			}
			foreach (GameObject person in people)
			{
				if (near == null)
				{
					continue;
				}
				if (near.GetComponent<Aborigen>() != null)
				{
					Aborigen nearAborigen = near.GetComponent<Aborigen>();
					if (Vector2.Distance(myTransform.position, new Vector2(person.transform.position.x, myTransform.position.y)) < Vector2.Distance(myTransform.position, new Vector2(near.transform.position.x, myTransform.position.y)))
					{
						near = person;
					}
					if (nearAborigen.down || nearAborigen.post || nearAborigen.swim || nearAborigen.death || nearAborigen.workbool || nearAborigen.bushbool || nearAborigen.stonebool || nearAborigen.fight || nearAborigen.learning || nearAborigen.sex || nearAborigen.plantsbool || nearAborigen.hunting)
					{
						near = person;
					}
				}
				else
				{
					SoldierScript nearSoldier = near.GetComponent<SoldierScript>();
					if (Vector2.Distance(myTransform.position, new Vector2(person.transform.position.x, myTransform.position.y)) < Vector2.Distance(myTransform.position, new Vector2(near.transform.position.x, myTransform.position.y)) && (nearSoldier == null || !nearSoldier.GetComponent<SoldierScript>().death))
					{
						near = person;
					}
				}
			}
		}
		if (building == 70)
		{
			// Type 70 targets tropic villagers, soldiers, catapults and non-mining heroes while
			// DNS.tribestrust is -2 or lower or DNS.tropicwar is set. Orcs west of x -913 are
			// added in every case. Gathering applies no distance limit; the 15-unit limit is
			// checked only when firing.
			aims.Clear();
			if (DNS.tribestrust <= -2 || DNS.tropicwar)
			{
				GameObject[] men = GameObject.FindGameObjectsWithTag("man");
				foreach (GameObject man in men)
				{
					if (man != null && men != null && man.GetComponent<Aborigen>().tropic)
					{
						aims.Add(man);
					}
				}
				GameObject[] women = GameObject.FindGameObjectsWithTag("woman");
				foreach (GameObject woman in women)
				{
					if (woman.GetComponent<Aborigen>().tropic)
					{
						aims.Add(woman);
					}
				}
				GameObject[] soldiers = GameObject.FindGameObjectsWithTag("soldier");
				foreach (GameObject soldier in soldiers)
				{
					if (soldier.GetComponent<SoldierScript>().tropic)
					{
						aims.Add(soldier);
					}
				}
				GameObject[] catapults = GameObject.FindGameObjectsWithTag("catapult");
				foreach (GameObject catapult in catapults)
				{
					if (catapult.GetComponent<SoldierScript>().tropic)
					{
						aims.Add(catapult);
					}
				}
				GameObject[] heroes = GameObject.FindGameObjectsWithTag("hero");
				foreach (GameObject hero in heroes)
				{
					if (!hero.GetComponent<HeroScript>().mining && hero.GetComponent<HeroScript>().tropic)
					{
						aims.Add(hero);
					}
				}
			}
			GameObject[] orcs = FindGameObjectsByTags(new string[] { "enemy", "nordaxe" });
			foreach (GameObject orc in orcs)
			{
				if (orc.GetComponent<OrcScript>() != null && orc.transform.position.x < -913f)
				{
					aims.Add(orc);
				}
			}
			// A dead target is swapped for a random aim. Each of the three tests sees targetSet as
			// possibly replaced by the previous one, and with aims empty the dead target is kept.
			if (targetSet != null)
			{
				if (targetSet.GetComponent<OrcScript>() != null && targetSet.GetComponent<OrcScript>().hp <= 0f && aims.Count != 0)
				{
					targetSet = aims[UnityEngine.Random.Range(0, aims.Count - 1)];
				}
				if (targetSet.GetComponent<Aborigen>() != null && targetSet.GetComponent<Aborigen>().hp <= 0f && aims.Count != 0)
				{
					targetSet = aims[UnityEngine.Random.Range(0, aims.Count - 1)];
				}
				if (targetSet.GetComponent<SoldierScript>() != null && targetSet.GetComponent<SoldierScript>().hp <= 0f && aims.Count != 0)
				{
					targetSet = aims[UnityEngine.Random.Range(0, aims.Count - 1)];
				}
			}
			if (aims != null && aims.Count > 0)
			{
				reloading -= Time.deltaTime * 60f;
				if (targetSet == null)
				{
					targetSet = aims[UnityEngine.Random.Range(0, aims.Count - 1)];
				}
				// Firing uses full 2D distance under 15 units.
				if (reloading <= 0f && targetSet != null && Vector2.Distance(myTransform.position, targetSet.transform.position) < 15f)
				{
					Shoot();
				}
			}
		}
		if (building == 12)
		{
			// Type 12 ends construction as soon as DNS.minebuilt is set, then shows firsttower and
			// picks a worker from DNS.notbusy.
			if (DNS.minebuilt && construction)
			{
				construction = false;
			}
			if (!construction && SR.sprite != firsttower)
			{
				SR.sprite = firsttower;
			}
			if (!construction)
			{
				foreach (GameObject worker in DNS.notbusy)
				{
					if (worker != null)
					{
						people.Add(worker);
					}
				}
				if (near != null)
				{
					// A busy worker is dropped before the scan. The scan then moves near to the
					// horizontally nearest free candidate, but only while near is still set.
					Aborigen nearAborigen = near.GetComponent<Aborigen>();
					if (nearAborigen.down || nearAborigen.post || nearAborigen.death || nearAborigen.workbool || nearAborigen.bushbool || nearAborigen.stonebool || nearAborigen.fight || nearAborigen.learning || nearAborigen.sex || nearAborigen.carrying || nearAborigen.plantsbool || nearAborigen.hunting)
					{
						near = null;
					}
				}
				foreach (GameObject candidate in people)
				{
					if (near != null)
					{
						if (Vector2.Distance(myTransform.position, new Vector2(candidate.transform.position.x, myTransform.position.y)) < Vector2.Distance(myTransform.position, new Vector2(near.transform.position.x, myTransform.position.y)) && !candidate.GetComponent<Aborigen>().down && !candidate.GetComponent<Aborigen>().sex && !candidate.GetComponent<Aborigen>().post && !candidate.GetComponent<Aborigen>().reproprocess && !candidate.GetComponent<Aborigen>().workbool && !candidate.GetComponent<Aborigen>().bushbool && !candidate.GetComponent<Aborigen>().carrying && !candidate.GetComponent<Aborigen>().death && !candidate.GetComponent<Aborigen>().stonebool && !candidate.GetComponent<Aborigen>().sleepbool && !candidate.GetComponent<Aborigen>().hunting && !candidate.GetComponent<Aborigen>().down)
						{
							near = candidate;
						}
					}
				}
			}
			// This random pick sits outside the construction test, but people is only filled once
			// construction has ended.
			if (near == null && people.Count > 0 && people != null)
			{
				near = people[UnityEngine.Random.Range(0, people.Count - 1)];
			}
		}
		if (building == 20 && !empty)
		{
			// Type 20, while occupied, looks for ill villagers in DNS.notbusy and re-picks near
			// the same way.
			foreach (GameObject patient in DNS.notbusy)
			{
				if (patient != null && patient.GetComponent<Aborigen>().ill)
				{
					people.Add(patient);
				}
			}
			if (near == null && people.Count > 0 && people != null)
			{
				near = people[UnityEngine.Random.Range(0, people.Count - 1)];
			}
			foreach (GameObject candidate in people)
			{
				if (near != null)
				{
					Aborigen nearAborigen = near.GetComponent<Aborigen>();
					if (Vector2.Distance(myTransform.position, new Vector2(candidate.transform.position.x, myTransform.position.y)) < Vector2.Distance(myTransform.position, new Vector2(near.transform.position.x, myTransform.position.y)) && !candidate.GetComponent<Aborigen>().down && !candidate.GetComponent<Aborigen>().sex && !candidate.GetComponent<Aborigen>().post && !candidate.GetComponent<Aborigen>().reproprocess && !candidate.GetComponent<Aborigen>().workbool && !candidate.GetComponent<Aborigen>().bushbool && !candidate.GetComponent<Aborigen>().carrying && !candidate.GetComponent<Aborigen>().death && !candidate.GetComponent<Aborigen>().stonebool && !candidate.GetComponent<Aborigen>().sleepbool && !candidate.GetComponent<Aborigen>().hunting && !candidate.GetComponent<Aborigen>().down)
					{
						near = candidate;
					}
					if (nearAborigen.down || nearAborigen.post || nearAborigen.death || nearAborigen.workbool || nearAborigen.bushbool || nearAborigen.stonebool || nearAborigen.fight || nearAborigen.learning || nearAborigen.sex || nearAborigen.carrying || nearAborigen.plantsbool || nearAborigen.hunting)
					{
						near = candidate;
					}
				}
			}
			// While checked1 is set, villagers with mining set are removed and near is re-rolled
			// after each removal. When check ends equal to people.Count, near is re-rolled once
			// more and checked1 is cleared.
			if (checked1)
			{
				check = 0;
				while (check < people.Count)
				{
					if (people[check].GetComponent<Aborigen>().mining == true)
					{
						people.Remove(people[check]);
						if (people.Count != 0 && people != null)
						{
							near = people[UnityEngine.Random.Range(0, people.Count - 1)];
						}
					}
					check++;
				}
				if (check == people.Count)
				{
					if (people.Count != 0 && people != null)
					{
						near = people[UnityEngine.Random.Range(0, people.Count - 1)];
					}
					checked1 = false;
				}
			}
		}
		if (building == 13)
		{
			// Type 13 shows secondtower when built and firsttower otherwise, and tracks living
			// villagers with mining set.
			if (built)
			{
				if (SR.sprite != secondtower)
				{
					SR.sprite = secondtower;
				}
			}
			else if (SR.sprite != firsttower)
			{
				SR.sprite = firsttower;
			}
			GameObject[] men = GameObject.FindGameObjectsWithTag("man");
			if (men != null)
			{
				foreach (GameObject man in men)
				{
					if (man != null && man.GetComponent<Aborigen>().mining == true && man.GetComponent<Aborigen>().death == false)
					{
						people.Add(man);
					}
				}
			}
			GameObject[] women = GameObject.FindGameObjectsWithTag("woman");
			if (women != null)
			{
				foreach (GameObject woman in women)
				{
					if (woman != null && woman.GetComponent<Aborigen>().mining == true && woman.GetComponent<Aborigen>().death == false)
					{
						people.Add(woman);
					}
				}
			}
			foreach (GameObject person in people)
			{
				if (near != null)
				{
					Aborigen nearAborigen = near.GetComponent<Aborigen>();
					if (Vector2.Distance(myTransform.position, new Vector2(person.transform.position.x, myTransform.position.y)) < Vector2.Distance(myTransform.position, new Vector2(near.transform.position.x, myTransform.position.y)) && !person.GetComponent<Aborigen>().upmine && person.GetComponent<Aborigen>().mining && !person.GetComponent<Aborigen>().death && !person.GetComponent<Aborigen>().bushbool && !person.GetComponent<Aborigen>().workbool && !person.GetComponent<Aborigen>().stonebool && !person.GetComponent<Aborigen>().post && !person.GetComponent<Aborigen>().workprocess)
					{
						near = person;
					}
					if (nearAborigen.upmine || nearAborigen.post || nearAborigen.swim || nearAborigen.tropic || nearAborigen.death || !nearAborigen.mining || nearAborigen.bushbool || nearAborigen.workbool || nearAborigen.workprocess || nearAborigen.stonebool)
					{
						near = person;
					}
					// check1 and check2 are fields. check1 walks the whole list on every outer
					// iteration. check2 counts entries that are busy or not mining, and it is
					// reset only when it equals people.Count exactly, so it can carry over between
					// iterations and frames. Entries without mining are removed, and near is
					// re-rolled on each removal.
					check1 = 0;
					while (check1 < people.Count)
					{
						if (people[check1].GetComponent<Aborigen>().upmine || people[check1].GetComponent<Aborigen>().death || !people[check1].GetComponent<Aborigen>().mining || people[check1].GetComponent<Aborigen>().workbool || people[check1].GetComponent<Aborigen>().workprocess || people[check1].GetComponent<Aborigen>().stonebool)
						{
							check2++;
						}
						if (!people[check1].GetComponent<Aborigen>().mining)
						{
							people.Remove(people[check1]);
							if (people.Count != 0 && people != null)
							{
								near = people[UnityEngine.Random.Range(0, people.Count - 1)];
							}
						}
						check1++;
					}
					if (check2 == people.Count)
					{
						if (people != null && people.Count != 0 && people.Count >= check2 && people.Count > 0 && check2 >= 0 && check2 < people.Count && people[check2] != null)
						{
							people.Remove(people[check2]);
						}
						if (people.Count != 0 && people != null)
						{
							near = people[UnityEngine.Random.Range(0, people.Count - 1)];
						}
						check2 = 0;
					}
				}
			}
			// A second mining filter, run while checked1 is set and cleared once check ends equal
			// to the list size.
			if (checked1)
			{
				check = 0;
				while (check < people.Count)
				{
					if (!people[check].GetComponent<Aborigen>().mining)
					{
						people.Remove(people[check]);
						if (people.Count != 0 && people != null)
						{
							near = people[UnityEngine.Random.Range(0, people.Count - 1)];
						}
					}
					check++;
				}
				if (check == people.Count)
				{
					if (people.Count != 0 && people != null)
					{
						near = people[UnityEngine.Random.Range(0, people.Count - 1)];
					}
					checked1 = false;
				}
			}
			// If near is still empty, a random entry is taken.
			if (near == null && people.Count != 0)
			{
				near = people[UnityEngine.Random.Range(0, people.Count - 1)];
			}
		}
		if (building == 1 && !construction && !destroyed)
		{
			if (built)
			{
				// A finished, built house above y -3 starts one day clip when Blend drops under
				// 0.6. Each clip has chance 1 in 3: HousePlayTo when Range(1, 4) gives 1,
				// MasterPlayTo on half of the rest, and WashPlayTo otherwise. animed blocks a
				// replay until Blend passes 0.75, which sets Night and clears animed.
				if (myTransform.position.y > -3f)
				{
					if (!animed && DNS.Blend < 0.6f)
					{
						anim.SetBool("Night", false);
						if (UnityEngine.Random.Range(1, 4) == 1)
						{
							anim.Play("HousePlayTo");
						}
						else if (UnityEngine.Random.Range(1, 3) == 1)
						{
							anim.Play("MasterPlayTo");
						}
						else
						{
							anim.Play("WashPlayTo");
						}
						animed = true;
					}
					if (animed)
					{
						if (!anim.enabled)
						{
							anim.enabled = true;
						}
						if (DNS.Blend > 0.75f)
						{
							anim.SetBool("Night", true);
							animed = false;
						}
					}
					// Past Blend 0.8, or at a tenth of maxhp or less, the animator stops and
					// firsttower is shown. Between 0.6 and 0.75 nothing switches, so the clips do
					// not flicker around a single threshold.
					if (DNS.Blend > 0.8f || hp <= maxhp / 10f)
					{
						if (anim.enabled)
						{
							anim.enabled = false;
						}
						if (SR.sprite != firsttower)
						{
							SR.sprite = firsttower;
						}
					}
				}
			}
			else if (myTransform.position.y > -3f)
			{
				// An unbuilt house uses the single clip KhatkaTo with the same thresholds and
				// falls back to thirdtower.
				if (!animed && DNS.Blend < 0.6f)
				{
					anim.SetBool("Night", false);
					anim.Play("KhatkaTo");
					animed = true;
				}
				if (animed && DNS.Blend > 0.75f)
				{
					anim.SetBool("Night", true);
					animed = false;
				}
				if (DNS.Blend > 0.8f || hp <= maxhp / 10f)
				{
					if (anim.enabled)
					{
						anim.enabled = false;
					}
					if (SR.sprite != thirdtower)
					{
						SR.sprite = thirdtower;
					}
				}
			}
			// Houses choose near from free women who are not flagged sex and carry none of the
			// usual busy flags.
			GameObject[] women = GameObject.FindGameObjectsWithTag("woman");
			if (women != null)
			{
				foreach (GameObject woman in women)
				{
					if (woman != null)
					{
						Aborigen womanAborigen = woman.GetComponent<Aborigen>();
						if (womanAborigen.dungeon == false && womanAborigen.death == false && womanAborigen.bushbool == false && womanAborigen.workbool == false && womanAborigen.fight == false && womanAborigen.hunting == false && womanAborigen.down == false && womanAborigen.downer == false && womanAborigen.up == false && womanAborigen.upper == false && womanAborigen.workbool == false && womanAborigen.carrying == false && womanAborigen.learning == false && womanAborigen.reproprocess == false && womanAborigen.sleepbool == false && womanAborigen.hunting == false && womanAborigen.fight == false && womanAborigen.sex == false)
						{
							people.Add(woman);
						}
					}
				}
			}
			if (people.Count != 0 && people != null && near == null)
			{
				near = people[UnityEngine.Random.Range(0, people.Count - 1)];
			}
			if (near == null && people.Count != 0 && people != null)
			{
				near = people[UnityEngine.Random.Range(0, people.Count - 1)];
			}
			// A busy or unhappy near (mood or sleep at 0 or below) is dropped. near then stays
			// null for the rest of this frame, because the scan below only runs while it is set,
			// and it is re-rolled when this block runs again on the next frame.
			if (near != null)
			{
				Aborigen nearAborigen = near.GetComponent<Aborigen>();
				if (nearAborigen.dungeon == true || nearAborigen.mood <= 0f || nearAborigen.sleep <= 0f || nearAborigen.death == true || nearAborigen.bushbool == true || nearAborigen.workbool == true || nearAborigen.fight == true || nearAborigen.hunting == true || nearAborigen.down == true || nearAborigen.downer == true || nearAborigen.up == true || nearAborigen.upper == true || nearAborigen.workbool == true || nearAborigen.carrying == true || nearAborigen.learning == true || nearAborigen.reproprocess == true || nearAborigen.sleepbool == true || nearAborigen.hunting == true || nearAborigen.fight == true || nearAborigen.sex == true)
				{
					near = null;
				}
			}
			foreach (GameObject person in people)
			{
				if (near != null)
				{
					// A nearer woman replaces near only if she is free of the listed flags,
					// including mining and upmine.
					if (Vector2.Distance(myTransform.position, new Vector2(person.transform.position.x, myTransform.position.y)) < Vector2.Distance(myTransform.position, new Vector2(near.transform.position.x, myTransform.position.y)) && !person.GetComponent<Aborigen>().upmine && !person.GetComponent<Aborigen>().mining && !person.GetComponent<Aborigen>().death && !person.GetComponent<Aborigen>().bushbool && !person.GetComponent<Aborigen>().workbool && !person.GetComponent<Aborigen>().stonebool && !person.GetComponent<Aborigen>().post && !person.GetComponent<Aborigen>().workprocess && !person.GetComponent<Aborigen>().fight && !person.GetComponent<Aborigen>().sex && !person.GetComponent<Aborigen>().carrying)
					{
						near = person;
					}
				}
			}
		}
		if (building == 1 && construction)
		{
			// Type 1 while under construction: when empty and not pressed, the animator stops and
			// a built house shows fourthtower, or fifthtower when chapel is set. Occupied houses
			// keep animating.
			if (!chapel)
			{
				if (empty && !pressed)
				{
					if (anim.enabled)
					{
						anim.enabled = false;
					}
					if (built && SR.sprite != fourthtower)
					{
						SR.sprite = fourthtower;
					}
				}
				if (!empty && !anim.enabled)
				{
					anim.enabled = true;
				}
			}
			else
			{
				if (empty && !pressed)
				{
					if (anim.enabled)
					{
						anim.enabled = false;
					}
					if (built && SR.sprite != fifthtower)
					{
						SR.sprite = fifthtower;
					}
				}
				if (!empty && !anim.enabled)
				{
					anim.enabled = true;
				}
			}
		}
		if (building == 5 && !construction && !destroyed)
		{
			// Type 5 plays BlacksTo at level 0 and WeaveTo at level 1, with the same 0.6 / 0.75
			// thresholds as houses.
			if (level == 0)
			{
				if (!animed)
				{
					if (DNS.Blend < 0.6f)
					{
						anim.SetBool("Night", false);
						anim.Play("BlacksTo");
						animed = true;
					}
				}
				else if (DNS.Blend > 0.75f)
				{
					anim.SetBool("Night", true);
					animed = false;
				}
				// At night level 0 shows firsttower and level 1 shows thirdtower. Past 0.8, or at
				// low health, the animator stops.
				if (DNS.Blend > 0.75f)
				{
					anim.SetBool("Night", true);
					if (SR.sprite != firsttower)
					{
						SR.sprite = firsttower;
					}
				}
				if (DNS.Blend > 0.8f || hp <= maxhp / 10f)
				{
					if (anim.enabled)
					{
						anim.enabled = false;
					}
				}
			}
			if (level == 1)
			{
				if (!animed)
				{
					if (DNS.Blend < 0.6f)
					{
						anim.SetBool("Night", false);
						anim.Play("WeaveTo");
						animed = true;
					}
				}
				else if (DNS.Blend > 0.75f)
				{
					anim.SetBool("Night", true);
					animed = false;
				}
				if (DNS.Blend > 0.75f && SR.sprite != thirdtower)
				{
					SR.sprite = thirdtower;
				}
				if (DNS.Blend > 0.8f || hp <= maxhp / 10f)
				{
					if (anim.enabled)
					{
						anim.enabled = false;
					}
				}
			}
		}
		if (building == 7 && !construction && !destroyed)
		{
			// Type 7 starts ChapelTo once Blend drops under 0.6 and sets Night once it passes
			// 0.75.
			if (!animed)
			{
				if (DNS.Blend < 0.6f)
				{
					anim.SetBool("Night", false);
					anim.Play("ChapelTo");
					animed = true;
				}
			}
			else if (DNS.Blend > 0.75f)
			{
				anim.SetBool("Night", true);
				animed = false;
			}
		}
		if (building == 22 && !construction && !destroyed)
		{
			// A finished, occupied hen house animates and, every 1800 / 20 = 90 seconds, turns 3
			// seeds into 1 or 2 meat (Random.Range(1, 3) on ints). Without 3 seeds the timer stays
			// at or below 0 and converts on the first frame they are available.
			if (!empty)
			{
				if (!anim.enabled)
				{
					anim.enabled = true;
				}
				anim.Play("HenPlay");
				reloading -= Time.deltaTime * 20f;
				if (reloading <= 0f && DNS.seeds >= 3)
				{
					DNS.meat += UnityEngine.Random.Range(1, 3);
					DNS.seeds -= 3;
					reloading = 1800f;
				}
			}
			else
			{
				if (anim.enabled)
				{
					anim.enabled = false;
				}
				if (SR.sprite != firsttower)
				{
					SR.sprite = firsttower;
				}
			}
		}
		// Type 26 runs only outside days 19 to 31. Each morning, with Blend under 0.6, it takes 3
		// seeds if that many exist. Each evening, with Blend over 0.75, it adds Random.Range(1, 2)
		// meat, which on ints is 1, whether or not seeds were taken.
		if (building == 26 && !construction && !destroyed && (DNS.days < 19 || DNS.days > 31))
		{
			if (!empty)
			{
				if (!anim.enabled)
				{
					anim.enabled = true;
				}
				if (!animed)
				{
					if (DNS.Blend < 0.6f)
					{
						if (DNS.seeds >= 3)
						{
							DNS.seeds -= 3;
						}
						anim.SetBool("Night", false);
						anim.Play("FisherTo");
						animed = true;
					}
				}
				else if (DNS.Blend > 0.75f)
				{
					DNS.meat += UnityEngine.Random.Range(1, 2);
					anim.SetBool("Night", true);
					animed = false;
				}
			}
			else
			{
				if (anim.enabled)
				{
					anim.enabled = false;
				}
				if (SR.sprite != firsttower)
				{
					SR.sprite = firsttower;
				}
			}
		}
		if (building == 14 && !construction && !destroyed)
		{
			if (!empty)
			{
				// Type 14 starts its morning clip only while farming is set. Past Blend 0.79 the
				// animator stops and firsttower is shown.
				if (!animed)
				{
					if (DNS.Blend < 0.6f && farming)
					{
						if (!anim.enabled)
						{
							anim.enabled = true;
						}
						anim.SetBool("Night", false);
						anim.Play("PigTo");
						animed = true;
					}
				}
				else if (DNS.Blend > 0.75f)
				{
					anim.SetBool("Night", true);
					animed = false;
				}
				if (DNS.Blend > 0.79f)
				{
					if (anim.enabled)
					{
						anim.enabled = false;
					}
					if (SR.sprite != firsttower)
					{
						SR.sprite = firsttower;
					}
				}
				// reloading falls by 60 per second and is reset to 2500 to 2999, so a yield comes
				// about every 42 to 50 seconds: 2 or 3 leather, plus the same 1 to 3 of both bread
				// and meat. alive counts yields; at 0 the building turns empty and pressed is
				// cleared.
				reloading -= Time.deltaTime * 60f;
				if (reloading <= 0f)
				{
					DNS.leather += UnityEngine.Random.Range(2, 4);
					int amount = UnityEngine.Random.Range(1, 4);
					DNS.bread += amount;
					DNS.meat += amount;
					alive--;
					reloading = UnityEngine.Random.Range(2500, 3000);
				}
				if (alive <= 0)
				{
					empty = true;
					pressed = false;
				}
			}
			else
			{
				if (anim.enabled)
				{
					anim.enabled = false;
				}
				if (SR.sprite != firsttower)
				{
					SR.sprite = firsttower;
				}
			}
			// chapel is cleared once worknear is neither working nor hunting.
			if (worknear != null && worknear.GetComponent<Aborigen>().workbool == false && worknear.GetComponent<Aborigen>().hunting == false && chapel)
			{
				chapel = false;
			}
		}
		if (building == 15)
		{
			// Type 15 yields 1 to 4 stone every 400 to 799 units of reloading, about 6.7 to 13.3
			// seconds. After alive yields it clears DNS.dwarfdrill and destroys itself.
			reloading -= Time.deltaTime * 60f;
			if (reloading <= 0f)
			{
				DNS.stone += UnityEngine.Random.Range(1, 5);
				alive--;
				reloading = UnityEngine.Random.Range(400, 800);
			}
			if (alive <= 0)
			{
				DNS.dwarfdrill = false;
				Destroy(gameObject);
			}
		}
		if (building == 16)
		{
			// Type 16 adds 1 or 2 faith every 800 to 1199 units of reloading, about 13.3 to 20
			// seconds, with no limit.
			reloading -= Time.deltaTime * 60f;
			if (reloading <= 0f)
			{
				DNS.faith += UnityEngine.Random.Range(1, 3);
				reloading = UnityEngine.Random.Range(800, 1200);
			}
		}
		if (building == 23 && !construction && !destroyed)
		{
			if (anim.enabled)
			{
				anim.enabled = false;
			}
			if (SR.sprite != firsttower)
			{
				SR.sprite = firsttower;
			}
			// Type 23 reuses buildings as a list of living, non-fighting soldiers. It is cleared
			// first so entries from earlier frames do not pile up, and worknear follows the
			// horizontally nearest of them.
			buildings.Clear();
			foreach (GameObject worker in DNS.notbusy)
			{
				if (worker != null)
				{
					people.Add(worker);
				}
			}
			GameObject[] soldiers = GameObject.FindGameObjectsWithTag("soldier");
			if (soldiers != null)
			{
				foreach (GameObject soldier in soldiers)
				{
					if (soldier != null && soldier.GetComponent<SoldierScript>().death == false && !soldier.GetComponent<SoldierScript>().fight)
					{
						buildings.Add(soldier);
					}
				}
			}
			foreach (GameObject soldier in buildings)
			{
				if (worknear != null)
				{
					if (Vector2.Distance(myTransform.position, new Vector2(soldier.transform.position.x, myTransform.position.y)) < Vector2.Distance(myTransform.position, new Vector2(worknear.transform.position.x, myTransform.position.y)) && !soldier.GetComponent<SoldierScript>().fight && !soldier.GetComponent<SoldierScript>().death)
					{
						worknear = soldier;
					}
				}
			}
			if (worknear == null && buildings.Count != 0 && buildings != null)
			{
				worknear = buildings[UnityEngine.Random.Range(0, buildings.Count - 1)];
			}
			if (near != null)
			{
				Aborigen nearAborigen = near.GetComponent<Aborigen>();
				// near must have fighting set and be otherwise free, or it is dropped.
				if (!nearAborigen.fighting || nearAborigen.bushbool || nearAborigen.dungeon || nearAborigen.mood <= 0f || nearAborigen.sleep <= 0f || !nearAborigen.fighting || nearAborigen.death || nearAborigen.bushbool || nearAborigen.workbool || nearAborigen.fight || nearAborigen.hunting || nearAborigen.down || nearAborigen.downer || nearAborigen.up || nearAborigen.upper || nearAborigen.workbool || nearAborigen.carrying || nearAborigen.learning || nearAborigen.reproprocess || nearAborigen.sleepbool || nearAborigen.hunting || nearAborigen.fight)
				{
					near = null;
				}
			}
			// While near is set, any nearer worker from DNS.notbusy replaces it with no flag test.
			// After a drop, the random pick below fills near again.
			if (near != null)
			{
				foreach (GameObject person in people)
				{
					if (Vector2.Distance(myTransform.position, new Vector2(person.transform.position.x, myTransform.position.y)) < Vector2.Distance(myTransform.position, new Vector2(near.transform.position.x, myTransform.position.y)))
					{
						near = person;
					}
				}
			}
			if (near == null && people.Count != 0 && people != null)
			{
				near = people[UnityEngine.Random.Range(0, people.Count - 1)];
			}
		}
		if (building == 3)
		{
			// For a farm, the animator runs exactly while built is set.
			anim.enabled = built;
			if (!built)
			{
				SR.sprite = firsttower;
			}
			if (!built)
			{
				// An unbuilt farm with no near is marked empty. It looks for a non-mining,
				// standing, living villager as near.
				if (!empty && near == null)
				{
					empty = true;
				}
				GameObject[] men = GameObject.FindGameObjectsWithTag("man");
				foreach (GameObject man in men)
				{
					if (man.GetComponent<Aborigen>().mining == false && man.GetComponent<Aborigen>().down == false && man.GetComponent<Aborigen>().death == false)
					{
						people.Add(man);
					}
				}
				GameObject[] women = GameObject.FindGameObjectsWithTag("woman");
				foreach (GameObject woman in women)
				{
					if (woman.GetComponent<Aborigen>().mining == false && woman.GetComponent<Aborigen>().down == false && woman.GetComponent<Aborigen>().death == false)
					{
						people.Add(woman);
					}
				}
				if (people.Count != 0 && people != null && near == null)
				{
					near = people[UnityEngine.Random.Range(0, people.Count - 1)];
				}
				foreach (GameObject person in people)
				{
					Aborigen candidate = person.GetComponent<Aborigen>();
					if (near != null)
					{
						Aborigen current = near.GetComponent<Aborigen>();
						// A nearer candidate free of the listed tasks replaces near. current was
						// read before that swap, so if the previous near is busy, the candidate
						// also replaces it, provided it passes a slightly different list that
						// includes drinking.
						if (Vector2.Distance(myTransform.position, new Vector2(person.transform.position.x, myTransform.position.y)) < Vector2.Distance(myTransform.position, new Vector2(near.transform.position.x, myTransform.position.y)) && !candidate.mining && !candidate.plantprocess && !candidate.deplantbool && !candidate.dungeon && !candidate.downer && !candidate.death && !candidate.upper && !candidate.carrying && !candidate.bushbool && !candidate.hunting && !candidate.down && !candidate.sex && !candidate.plantprocess && !candidate.reproprocess && !candidate.workbool && !candidate.stonebool && !candidate.sleepbool && !candidate.deplantbool)
						{
							near = person;
						}
						if (current.sex || current.hunting || current.down || current.downer || current.death || current.upper || current.dungeon || current.carrying || current.drinking || current.reproprocess || current.bushbool || current.mining || current.workbool || current.stonebool || current.sleepbool || current.plantprocess || current.deplantbool || current.fight || current.learning || current.hunting)
						{
							if (!candidate.carrying && !candidate.death && !candidate.downer && !candidate.upper && !candidate.dungeon && !candidate.mining && !candidate.drinking && !candidate.sex && !candidate.reproprocess && !candidate.plantprocess && !candidate.deplantbool && !candidate.workbool && !candidate.bushbool && !candidate.stonebool && !candidate.sleepbool)
							{
								near = person;
							}
						}
					}
				}
			}
			else
			{
				// A built farm that has lost worknear goes back to unbuilt, with pressed cleared.
				if (worknear == null)
				{
					built = false;
					pressed = false;
				}
				// Planting needs an empty plot, and days outside 19 to 30 or DNS.breadcount equal
				// to 1. It also needs DNS.Timer between 350 and 2900; outside that window the
				// worker plays an idle clip. gender 0 selects the woman clips.
				if (empty && (DNS.days >= 31 || DNS.days < 19 || DNS.breadcount == 1))
				{
					if (DNS.Timer > 350f && DNS.Timer < 2900f)
					{
						if (!anim.enabled)
						{
							anim.enabled = true;
						}
						if (worknear != null)
						{
							if (worknear.GetComponent<Aborigen>().gender == 0)
							{
								anim.Play("FarmPlantWoman");
							}
							else
							{
								anim.Play("FarmPlant");
							}
						}
						// Once reloading is at or below 0, a crop is planted and empty is cleared,
						// so no further crop appears until empty is set true again elsewhere. The
						// prefab depends on level: below 2 desertwar, at 2 desertshot, at 3
						// desertswamp, at 4 cobold.
						if (reloading <= 0f)
						{
							if (level < 2)
							{
								GameObject crop = Instantiate(desertwar, new Vector3(myTransform.position.x, myTransform.position.y - 0.03f, 15f), myTransform.rotation) as GameObject;
								// The crop's farm field points back to this object. It is parented
								// here with z kept at 15 and stored in arrow, which the idle test
								// below reads.
								crop.GetComponent<ObjectScript>().farm = gameObject;
								crop.transform.SetParent(myTransform);
								crop.transform.position = new Vector3(crop.transform.position.x, crop.transform.position.y, 15f);
								empty = false;
								arrow = crop;
							}
							if (level == 2)
							{
								GameObject crop = Instantiate(desertshot, new Vector3(myTransform.position.x, myTransform.position.y, 15f), myTransform.rotation) as GameObject;
								crop.GetComponent<ObjectScript>().farm = gameObject;
								crop.transform.SetParent(myTransform);
								crop.transform.position = new Vector3(crop.transform.position.x, crop.transform.position.y, 15f);
								empty = false;
								arrow = crop;
							}
							if (level == 3)
							{
								GameObject crop = Instantiate(desertswamp, new Vector3(myTransform.position.x, myTransform.position.y, 15f), myTransform.rotation) as GameObject;
								crop.GetComponent<ObjectScript>().farm = gameObject;
								crop.transform.SetParent(myTransform);
								crop.transform.position = new Vector3(crop.transform.position.x, crop.transform.position.y, 15f);
								if (!DNS.debug)
								{
									// Planting at level 3 also sets a Steam achievement unless
									// DNS.debug is set.
									SteamUserStats.SetAchievement("ID41");
								}
								empty = false;
								arrow = crop;
							}
							if (level == 4)
							{
								GameObject crop = Instantiate(cobold, new Vector3(myTransform.position.x, myTransform.position.y - 0.02f, 15f), myTransform.rotation) as GameObject;
								crop.GetComponent<ObjectScript>().farm = gameObject;
								crop.transform.SetParent(myTransform);
								crop.transform.position = new Vector3(crop.transform.position.x, crop.transform.position.y, 15f);
								empty = false;
								arrow = crop;
							}
							reloading = 100f;
						}
					}
					else if (worknear != null)
					{
						if (worknear.GetComponent<Aborigen>().gender == 0)
						{
							anim.Play("FarmIdleWoman");
						}
						else
						{
							anim.Play("FarmIdle");
						}
					}
				}
				// While the crop's sprite is not yet its adults sprite, the worker plays the idle
				// clip.
				if (built && !empty && arrow != null && arrow.GetComponent<SpriteRenderer>().sprite != arrow.GetComponent<ObjectScript>().adults && worknear != null)
				{
					if (worknear.GetComponent<Aborigen>().gender == 0)
					{
						anim.Play("FarmIdleWoman");
					}
					else
					{
						anim.Play("FarmIdle");
					}
				}
			}
		}
		// This runs after the day/night swap above, so a finished type 4 ends each frame on
		// firsttower.
		if (building == 4 && !construction && !destroyed && SR.sprite != firsttower)
		{
			SR.sprite = firsttower;
		}
		if (building == 9)
		{
			// Type 9 spawns a wave while spawn is set, counting alive down. At 5 a nordaxe is
			// placed (when that prefab is set) and reloading is set to 0, so the next unit follows
			// on the next frame. At 4 and 2 a desertwar is spawned, at 3 and 1 a desertshot with
			// believer 0, each 90 / 60 = 1.5 seconds apart.
			if (spawn)
			{
				reloading -= Time.deltaTime * 60f;
				if (reloading <= 0f)
				{
					if (alive != 5)
					{
						if (alive == 2 || alive == 4)
						{
							GameObject recruit = Instantiate(desertwar, new Vector3(base.transform.position.x, base.transform.position.y, -1f), base.transform.rotation) as GameObject;
							// With DNS.newyear each recruit gets clothint and helmint 1 and 21
							// more warm.
							if (DNS.newyear)
							{
								recruit.GetComponent<Aborigen>().clothint = 1;
								recruit.GetComponent<Aborigen>().helmint = 1;
								recruit.GetComponent<Aborigen>().warm += 21;
							}
						}
						else
						{
							GameObject recruit = Instantiate(desertshot, new Vector3(base.transform.position.x, base.transform.position.y, -1f), base.transform.rotation) as GameObject;
							recruit.GetComponent<Aborigen>().believer = 0;
							if (DNS.newyear)
							{
								recruit.GetComponent<Aborigen>().clothint = 1;
								recruit.GetComponent<Aborigen>().helmint = 1;
								recruit.GetComponent<Aborigen>().warm += 21;
							}
						}
						reloading = 90f;
					}
					else if (nordaxe != null)
					{
						Instantiate(nordaxe, new Vector3(base.transform.position.x, -1.67f, -1f), base.transform.rotation);
						reloading = 0f;
					}
					alive--;
				}
				// When alive reaches 0 the wave ends and reloading is re-armed at 90 for the next
				// one.
				if (alive == 0)
				{
					spawn = false;
					reloading = 90f;
				}
			}
			// An empty type 9 outside build and plant mode takes its sprite from DNS.rlevel, -1 to
			// 3. Other values keep the current sprite.
			if (!DNS.building && !DNS.planting && empty)
			{
				if (DNS.rlevel == -1)
				{
					SR.sprite = fourthtower;
				}
				if (DNS.rlevel == 0)
				{
					SR.sprite = firsttower;
				}
				if (DNS.rlevel == 1)
				{
					SR.sprite = secondtower;
				}
				if (DNS.rlevel == 2)
				{
					SR.sprite = thirdtower;
				}
				if (DNS.rlevel == 3)
				{
					SR.sprite = nightbuilding;
				}
			}
			if (DNS.building || DNS.planting)
			{
				// In build or plant mode a finished type 9 shows nightbuilding with the red tint.
				if (!construction && !destroyed)
				{
					SR.sprite = nightbuilding;
					SR.color = new Color(0.836f, 0.41f, 0.41f, 0.734f);
				}
			}
		}
		// Type 5 production while built and armory is clear. reloading falls by 12 per second, and
		// price picks the item, from 0 (flax) to 13 (armorcloth).
		if (building == 5 && !armory && !construction && !destroyed && built)
		{
			reloading -= Time.deltaTime * 12f;
			if (reloading <= 0f)
			{
				if (price == 0)
				{
					DNS.flax++;
				}
				if (price == 1)
				{
					DNS.soap++;
				}
				if (price == 2)
				{
					DNS.torches++;
				}
				if (price == 3)
				{
					DNS.betcount++;
				}
				if (price == 4)
				{
					DNS.bows++;
				}
				if (price == 5)
				{
					DNS.swords++;
				}
				if (price == 6)
				{
					DNS.winterhat++;
				}
				if (price == 7)
				{
					DNS.wintercloth++;
				}
				if (price == 8)
				{
					DNS.leatherhelmet++;
				}
				if (price == 9)
				{
					DNS.copperhelmet++;
				}
				if (price == 10)
				{
					DNS.helmet++;
				}
				if (price == 11)
				{
					DNS.leathercloth++;
				}
				if (price == 12)
				{
					DNS.coppercloth++;
					// During step 3 of the nord quest, the fifth item of price 12 completes it:
					// popup 66 opens, nordtrust is set to 2, which stops the blocks that need
					// nordtrust under 2, and the quest, millbool and armory are cleared.
					if (DNS.nordquest && DNS.nordquestint == 3)
					{
						DNS.counter++;
						if (DNS.counter >= 5)
						{
							DNS.showaut = true;
							DNS.showautint = 66;
							DNS.showtimeraut = 550f;
							DNS.quest = string.Empty;
							DNS.counter = 0;
							DNS.nordtrust = 2;
							DNS.nordquest = false;
							DNS.millbool = false;
							armory = false;
						}
					}
				}
				if (price == 13)
				{
					DNS.armorcloth++;
				}
				// Items 0 to 2 wait 100 units, about 8.3 seconds. The others wait 200, about 16.7
				// seconds.
				if (price < 3)
				{
					reloading = 100f;
				}
				else
				{
					reloading = 200f;
				}
				// num is the number of items left in the order. At 0 built is cleared and
				// production stops.
				num--;
				if (num <= 0)
				{
					built = false;
				}
			}
		}
		if (building == 6)
		{
			// Type 6 drives the child object thief: its Animator runs only while built and
			// occupied, and the object is hidden while under construction or destroyed.
			if (!built || empty)
			{
				thief.GetComponent<Animator>().enabled = false;
			}
			else
			{
				thief.GetComponent<Animator>().enabled = true;
			}
			if (construction || destroyed)
			{
				thief.SetActive(false);
			}
			else
			{
				thief.SetActive(true);
			}
			if (!construction && !destroyed)
			{
				if (anim.enabled)
				{
					anim.enabled = false;
				}
				if (SR.sprite != firsttower)
				{
					SR.sprite = firsttower;
				}
				if (built)
				{
					// If the worker leaves during a batch, num is added to DNS.seeds, the batch
					// ends and checked1 is cleared, so no new batch starts until checked1 is set
					// again.
					if (empty)
					{
						DNS.seeds += num;
						num = 0;
						num1 = 0;
						built = false;
						checked1 = false;
					}
					// A batch yields one flour every 150 / 12 = 12.5 seconds and lowers num by
					// price. Since a batch starts with num equal to price, one tick ends it. Seeds
					// are taken at that tick only while checked1 is set, clamped at 0.
					reloading -= Time.deltaTime * 12f;
					if (reloading <= 0f)
					{
						DNS.flour++;
						num -= price;
						if (checked1)
						{
							DNS.seeds -= price;
							if (DNS.seeds < 0)
							{
								DNS.seeds = 0;
							}
						}
						reloading = 150f;
					}
					if (num <= 0)
					{
						built = false;
						num = 0;
					}
				}
				else if (checked1 && DNS.seeds >= price)
				{
					// A batch starts when checked1 is set and seeds cover price. For example, with
					// price 5 and seeds 12: after 12.5 seconds flour rises by 1 and seeds fall to
					// 7, then a new batch starts on the next frame because 7 is at least 5.
					num = price;
					built = true;
					reloading = 150f;
				}
			}
		}
		if (building == 18 && !construction && !destroyed)
		{
			// Type 18 animates while occupied except at full night (Blend exactly 1). At full
			// night, or when empty, it shows nightbuilding.
			if (!empty)
			{
				if (DNS.Blend != 1f)
				{
					if (!anim.enabled)
					{
						anim.enabled = true;
					}
				}
				else
				{
					if (anim.enabled)
					{
						anim.enabled = false;
					}
					if (SR.sprite != nightbuilding)
					{
						SR.sprite = nightbuilding;
					}
				}
			}
			else
			{
				if (anim.enabled)
				{
					anim.enabled = false;
				}
				if (SR.sprite != nightbuilding)
				{
					SR.sprite = nightbuilding;
				}
			}
			if (built)
			{
				reloading -= Time.deltaTime * 12f;
				// If the building empties during a batch, num is added to the ore of the current
				// level and the batch ends.
				if (empty)
				{
					if (level == 1)
					{
						DNS.copperore += num;
					}
					if (level == 2)
					{
						DNS.ironore += num;
					}
					if (level == 3)
					{
						DNS.mythrilore += num;
					}
					num = 0;
					built = false;
					checked1 = false;
				}
				// One bar every 350 / 12, about 29 seconds: copper at level 1, iron at 2, mythril
				// at 3. With checked1 set, the matching ore falls by price per bar, clamped at 0,
				// and num is left as it is.
				if (reloading <= 0f)
				{
					if (level == 1)
					{
						DNS.copper++;
						if (checked1)
						{
							DNS.copperore -= price;
							if (DNS.copperore < 0)
							{
								DNS.copperore = 0;
							}
						}
					}
					if (level == 2)
					{
						DNS.iron++;
						if (checked1)
						{
							DNS.ironore -= price;
							if (DNS.ironore < 0)
							{
								DNS.ironore = 0;
							}
						}
					}
					if (level == 3)
					{
						DNS.mythril++;
						if (checked1)
						{
							DNS.mythrilore -= price;
							if (DNS.mythrilore < 0)
							{
								DNS.mythrilore = 0;
							}
						}
					}
					// Without checked1, num falls by price instead, so a batch that started with
					// num equal to price ends after one bar.
					if (!checked1)
					{
						num -= price;
					}
					reloading = 350f;
				}
				if (num <= 0)
				{
					built = false;
					num = 0;
				}
			}
			else if (checked1)
			{
				// A batch starts only when the ore for the current level covers price.
				if (level == 1 && DNS.copperore >= price)
				{
					num = price;
					built = true;
					reloading = 350f;
				}
				if (level == 2 && DNS.ironore >= price)
				{
					num = price;
					built = true;
					reloading = 350f;
				}
				if (level == 3 && DNS.mythrilore >= price)
				{
					num = price;
					built = true;
					reloading = 350f;
				}
			}
		}
		if (building == 45 && !construction && !destroyed)
		{
			// Type 45 brews like the mill: one beer per price of seeds, every 300 / 12 = 25
			// seconds.
			if (built)
			{
				reloading -= Time.deltaTime * 12f;
				if (empty)
				{
					DNS.seeds += num;
					num = 0;
					num1 = 0;
					built = false;
					checked1 = false;
				}
				if (reloading <= 0f)
				{
					DNS.beer++;
					num -= price;
					if (checked1)
					{
						DNS.seeds -= price;
						if (DNS.seeds < 0)
						{
							DNS.seeds = 0;
						}
					}
					reloading = 300f;
				}
				if (num <= 0)
				{
					built = false;
					num = 0;
				}
			}
			else if (checked1 && DNS.seeds >= price)
			{
				num = price;
				built = true;
				reloading = 300f;
			}
		}
		if (building == -3 && !construction && !destroyed && SR.sprite != firsttower)
		{
			SR.sprite = firsttower;
		}
		// Types 18, 19 and 21 call Play on their clip every frame once finished; type 21 only
		// above y -10.
		if (building == 18 && !construction && !destroyed)
		{
			anim.Play("Smeltery");
		}
		if (building == 19 && !construction && !destroyed)
		{
			anim.Play("Wizardtower");
		}
		if (building == 21 && base.transform.position.y > -10f && !construction && !destroyed)
		{
			anim.Play("BathPlay");
		}
		// While empty, these types take the nearest free worker from DNS.notbusy as near and drop
		// an unhappy or busy one. Type 21 below y -10 instead takes free villagers with mining
		// set.
		if ((building == 4 || building == 6 || building == 7 || building == 8 || building == 18 || building == 21 || building == 22 || building == 26 || building == 45) && empty)
		{
			if (building != 21 || base.transform.position.y > -10f)
			{
				foreach (GameObject worker in DNS.notbusy)
				{
					if (worker != null)
					{
						people.Add(worker);
					}
				}
				foreach (GameObject person in people)
				{
					if (near != null)
					{
						Aborigen nearAborigen = near.GetComponent<Aborigen>();
						if (Vector2.Distance(myTransform.position, new Vector2(person.transform.position.x, myTransform.position.y)) < Vector2.Distance(myTransform.position, new Vector2(near.transform.position.x, myTransform.position.y)) && !person.GetComponent<Aborigen>().dungeon && !person.GetComponent<Aborigen>().down && !person.GetComponent<Aborigen>().downer && !person.GetComponent<Aborigen>().up && !person.GetComponent<Aborigen>().upper && !person.GetComponent<Aborigen>().workbool && !person.GetComponent<Aborigen>().carrying && !person.GetComponent<Aborigen>().death && !person.GetComponent<Aborigen>().learning && !person.GetComponent<Aborigen>().reproprocess && !person.GetComponent<Aborigen>().sleepbool && !person.GetComponent<Aborigen>().hunting && !person.GetComponent<Aborigen>().fight)
						{
							near = person;
						}
						// Once near is dropped here, the remaining candidates in this loop cannot
						// replace it, because the loop only acts while near is set. The random
						// pick after the block fills it.
						if (nearAborigen.dungeon == true || nearAborigen.mood <= 0f || nearAborigen.sleep <= 0f || nearAborigen.sex == true || nearAborigen.deplantbool == true || nearAborigen.bushbool == true || nearAborigen.reproprocess == true || nearAborigen.death == true || nearAborigen.bushbool == true || nearAborigen.workbool == true || nearAborigen.deplantbool == true || nearAborigen.plantsbool == true || nearAborigen.plantprocess == true || nearAborigen.fight == true || nearAborigen.hunting == true || nearAborigen.down == true || nearAborigen.downer == true || nearAborigen.up == true || nearAborigen.upper == true || nearAborigen.workbool == true || nearAborigen.carrying == true || nearAborigen.learning == true || nearAborigen.reproprocess == true || nearAborigen.sleepbool == true || nearAborigen.hunting == true || nearAborigen.fight == true)
						{
							near = null;
						}
					}
				}
			}
			if (building == 21 && base.transform.position.y < -10f)
			{
				GameObject[] men = GameObject.FindGameObjectsWithTag("man");
				if (men != null)
				{
					foreach (GameObject man in men)
					{
						if (man != null && man.GetComponent<Aborigen>().mining == true && man.GetComponent<Aborigen>().dungeon == false && man.GetComponent<Aborigen>().drinking == false && man.GetComponent<Aborigen>().plantprocess == false && man.GetComponent<Aborigen>().deplantbool == false && man.GetComponent<Aborigen>().plantsbool == false && man.GetComponent<Aborigen>().fightoff == false && man.GetComponent<Aborigen>().sleepbool == false && man.GetComponent<Aborigen>().drinking == false && man.GetComponent<Aborigen>().sex == false && man.GetComponent<Aborigen>().death == false && man.GetComponent<Aborigen>().bushbool == false && man.GetComponent<Aborigen>().workbool == false && man.GetComponent<Aborigen>().fight == false && man.GetComponent<Aborigen>().hunting == false && man.GetComponent<Aborigen>().down == false && man.GetComponent<Aborigen>().downer == false && man.GetComponent<Aborigen>().up == false && man.GetComponent<Aborigen>().upper == false && man.GetComponent<Aborigen>().workbool == false && man.GetComponent<Aborigen>().carrying == false && man.GetComponent<Aborigen>().learning == false && man.GetComponent<Aborigen>().reproprocess == false && man.GetComponent<Aborigen>().sleepbool == false && man.GetComponent<Aborigen>().hunting == false && man.GetComponent<Aborigen>().fight == false)
						{
							people.Add(man);
						}
					}
				}
				GameObject[] women = GameObject.FindGameObjectsWithTag("woman");
				if (women != null)
				{
					foreach (GameObject woman in women)
					{
						if (woman != null && woman.GetComponent<Aborigen>().mining == true && woman.GetComponent<Aborigen>().dungeon == false && woman.GetComponent<Aborigen>().drinking == false && woman.GetComponent<Aborigen>().plantprocess == false && woman.GetComponent<Aborigen>().deplantbool == false && woman.GetComponent<Aborigen>().plantsbool == false && woman.GetComponent<Aborigen>().fightoff == false && woman.GetComponent<Aborigen>().sleepbool == false && woman.GetComponent<Aborigen>().drinking == false && woman.GetComponent<Aborigen>().sex == false && woman.GetComponent<Aborigen>().death == false && woman.GetComponent<Aborigen>().bushbool == false && woman.GetComponent<Aborigen>().workbool == false && woman.GetComponent<Aborigen>().fight == false && woman.GetComponent<Aborigen>().hunting == false && woman.GetComponent<Aborigen>().down == false && woman.GetComponent<Aborigen>().downer == false && woman.GetComponent<Aborigen>().up == false && woman.GetComponent<Aborigen>().upper == false && woman.GetComponent<Aborigen>().workbool == false && woman.GetComponent<Aborigen>().carrying == false && woman.GetComponent<Aborigen>().learning == false && woman.GetComponent<Aborigen>().reproprocess == false && woman.GetComponent<Aborigen>().sleepbool == false && woman.GetComponent<Aborigen>().hunting == false && woman.GetComponent<Aborigen>().fight == false)
						{
							people.Add(woman);
						}
					}
				}
				foreach (GameObject person in people)
				{
					if (near != null)
					{
						Aborigen nearAborigen = near.GetComponent<Aborigen>();
						if (Vector2.Distance(myTransform.position, new Vector2(person.transform.position.x, myTransform.position.y)) < Vector2.Distance(myTransform.position, new Vector2(near.transform.position.x, myTransform.position.y)) && !person.GetComponent<Aborigen>().dungeon && !person.GetComponent<Aborigen>().down && !person.GetComponent<Aborigen>().downer && !person.GetComponent<Aborigen>().up && !person.GetComponent<Aborigen>().upper && !person.GetComponent<Aborigen>().workbool && !person.GetComponent<Aborigen>().carrying && !person.GetComponent<Aborigen>().death && !person.GetComponent<Aborigen>().learning && !person.GetComponent<Aborigen>().reproprocess && !person.GetComponent<Aborigen>().sleepbool && !person.GetComponent<Aborigen>().hunting && !person.GetComponent<Aborigen>().fight)
						{
							near = person;
						}
						if (nearAborigen.dungeon == true || nearAborigen.mood <= 0f || nearAborigen.sleep <= 0f || nearAborigen.sex == true || nearAborigen.reproprocess == true || nearAborigen.death == true || nearAborigen.bushbool == true || nearAborigen.workbool == true || nearAborigen.deplantbool == true || nearAborigen.plantsbool == true || nearAborigen.plantprocess == true || nearAborigen.fight == true || nearAborigen.hunting == true || nearAborigen.down == true || nearAborigen.downer == true || nearAborigen.up == true || nearAborigen.upper == true || nearAborigen.workbool == true || nearAborigen.carrying == true || nearAborigen.learning == true || nearAborigen.reproprocess == true || nearAborigen.sleepbool == true || nearAborigen.hunting == true || nearAborigen.fight == true)
						{
							near = null;
						}
					}
				}
			}
			if (near == null && people.Count != 0 && people != null)
			{
				near = people[UnityEngine.Random.Range(0, people.Count - 1)];
			}
		}
		// Type 14 without farming looks for a free, non-mining villager as near.
		if (building == 14 && !farming)
		{
			GameObject[] men = GameObject.FindGameObjectsWithTag("man");
			if (men != null)
			{
				foreach (GameObject man in men)
				{
					if (man != null && man.GetComponent<Aborigen>().mining == false && man.GetComponent<Aborigen>().dungeon == false && man.GetComponent<Aborigen>().deplantbool == false && man.GetComponent<Aborigen>().plantsbool == false && man.GetComponent<Aborigen>().fightoff == false && man.GetComponent<Aborigen>().sleepbool == false && man.GetComponent<Aborigen>().death == false && man.GetComponent<Aborigen>().bushbool == false && man.GetComponent<Aborigen>().workbool == false && man.GetComponent<Aborigen>().fight == false && man.GetComponent<Aborigen>().hunting == false && man.GetComponent<Aborigen>().down == false && man.GetComponent<Aborigen>().downer == false && man.GetComponent<Aborigen>().up == false && man.GetComponent<Aborigen>().upper == false && man.GetComponent<Aborigen>().workbool == false && man.GetComponent<Aborigen>().carrying == false && man.GetComponent<Aborigen>().learning == false && man.GetComponent<Aborigen>().reproprocess == false && man.GetComponent<Aborigen>().sleepbool == false && man.GetComponent<Aborigen>().hunting == false && man.GetComponent<Aborigen>().fight == false)
					{
						people.Add(man);
					}
				}
			}
			GameObject[] women = GameObject.FindGameObjectsWithTag("woman");
			if (women != null)
			{
				foreach (GameObject woman in women)
				{
					if (woman != null && woman.GetComponent<Aborigen>().mining == false && woman.GetComponent<Aborigen>().dungeon == false && woman.GetComponent<Aborigen>().deplantbool == false && woman.GetComponent<Aborigen>().plantsbool == false && woman.GetComponent<Aborigen>().fightoff == false && woman.GetComponent<Aborigen>().sleepbool == false && woman.GetComponent<Aborigen>().death == false && woman.GetComponent<Aborigen>().bushbool == false && woman.GetComponent<Aborigen>().workbool == false && woman.GetComponent<Aborigen>().fight == false && woman.GetComponent<Aborigen>().hunting == false && woman.GetComponent<Aborigen>().down == false && woman.GetComponent<Aborigen>().downer == false && woman.GetComponent<Aborigen>().up == false && woman.GetComponent<Aborigen>().upper == false && woman.GetComponent<Aborigen>().workbool == false && woman.GetComponent<Aborigen>().carrying == false && woman.GetComponent<Aborigen>().learning == false && woman.GetComponent<Aborigen>().reproprocess == false && woman.GetComponent<Aborigen>().sleepbool == false && woman.GetComponent<Aborigen>().hunting == false && woman.GetComponent<Aborigen>().fight == false)
					{
						people.Add(woman);
					}
				}
			}
			foreach (GameObject person in people)
			{
				if (near == null)
				{
					continue;
				}
				Aborigen nearAborigen = near.GetComponent<Aborigen>();
				if (Vector2.Distance(myTransform.position, new Vector2(person.transform.position.x, myTransform.position.y)) < Vector2.Distance(myTransform.position, new Vector2(near.transform.position.x, myTransform.position.y)) && !person.GetComponent<Aborigen>().dungeon && !person.GetComponent<Aborigen>().down && !person.GetComponent<Aborigen>().downer && !person.GetComponent<Aborigen>().up && !person.GetComponent<Aborigen>().upper && !person.GetComponent<Aborigen>().workbool && !person.GetComponent<Aborigen>().carrying && !person.GetComponent<Aborigen>().death && !person.GetComponent<Aborigen>().learning && !person.GetComponent<Aborigen>().reproprocess && !person.GetComponent<Aborigen>().sleepbool && !person.GetComponent<Aborigen>().hunting && !person.GetComponent<Aborigen>().fight)
				{
					near = person;
				}
				if (nearAborigen.dungeon == true || nearAborigen.mood <= 0f || nearAborigen.sleep <= 0f || nearAborigen.death == true || nearAborigen.bushbool == true || nearAborigen.workbool == true || nearAborigen.fight == true || nearAborigen.hunting == true || nearAborigen.down == true || nearAborigen.downer == true || nearAborigen.up == true || nearAborigen.upper == true || nearAborigen.workbool == true || nearAborigen.carrying == true || nearAborigen.learning == true || nearAborigen.reproprocess == true || nearAborigen.sleepbool == true || nearAborigen.hunting == true || nearAborigen.fight == true)
				{
					near = person;
				}
			}
			if (near == null && people.Count != 0 && people != null)
			{
				near = people[UnityEngine.Random.Range(0, people.Count - 1)];
			}
		}
		if (building == 20 && !construction && !destroyed)
		{
			// A finished type 20 keeps firsttower. With farming set it looks for ill, free,
			// non-mining villagers, and re-rolls near whenever the current one is not ill.
			if (SR.sprite != firsttower)
			{
				SR.sprite = firsttower;
			}
			if (farming)
			{
				GameObject[] villagers = FindGameObjectsByTags(new string[] { "man", "woman" });
				if (villagers != null)
				{
					foreach (GameObject villager in villagers)
					{
						if (villager != null && villager.GetComponent<Aborigen>().mining == false && villager.GetComponent<Aborigen>().ill == true && villager.GetComponent<Aborigen>().dungeon == false && villager.GetComponent<Aborigen>().deplantbool == false && villager.GetComponent<Aborigen>().plantsbool == false && villager.GetComponent<Aborigen>().fightoff == false && villager.GetComponent<Aborigen>().sleepbool == false && villager.GetComponent<Aborigen>().death == false && villager.GetComponent<Aborigen>().bushbool == false && villager.GetComponent<Aborigen>().workbool == false && villager.GetComponent<Aborigen>().fight == false && villager.GetComponent<Aborigen>().hunting == false && villager.GetComponent<Aborigen>().down == false && villager.GetComponent<Aborigen>().downer == false && villager.GetComponent<Aborigen>().up == false && villager.GetComponent<Aborigen>().upper == false && villager.GetComponent<Aborigen>().workbool == false && villager.GetComponent<Aborigen>().carrying == false && villager.GetComponent<Aborigen>().learning == false && villager.GetComponent<Aborigen>().reproprocess == false && villager.GetComponent<Aborigen>().sleepbool == false && villager.GetComponent<Aborigen>().hunting == false && villager.GetComponent<Aborigen>().fight == false)
						{
							people.Add(villager);
						}
					}
				}
				foreach (GameObject person in people)
				{
					if (near != null)
					{
						Aborigen nearAborigen = near.GetComponent<Aborigen>();
						if (Vector2.Distance(myTransform.position, new Vector2(person.transform.position.x, myTransform.position.y)) < Vector2.Distance(myTransform.position, new Vector2(near.transform.position.x, myTransform.position.y)) && !person.GetComponent<Aborigen>().dungeon && !person.GetComponent<Aborigen>().down && !person.GetComponent<Aborigen>().downer && !person.GetComponent<Aborigen>().up && !person.GetComponent<Aborigen>().upper && !person.GetComponent<Aborigen>().workbool && !person.GetComponent<Aborigen>().carrying && !person.GetComponent<Aborigen>().death && !person.GetComponent<Aborigen>().learning && !person.GetComponent<Aborigen>().reproprocess && !person.GetComponent<Aborigen>().sleepbool && !person.GetComponent<Aborigen>().hunting && !person.GetComponent<Aborigen>().fight)
						{
							near = person;
						}
						if (nearAborigen.dungeon == true || nearAborigen.ill == false || nearAborigen.mood <= 0f || nearAborigen.sleep <= 0f || nearAborigen.death == true || nearAborigen.bushbool == true || nearAborigen.workbool == true || nearAborigen.fight == true || nearAborigen.hunting == true || nearAborigen.down == true || nearAborigen.downer == true || nearAborigen.up == true || nearAborigen.upper == true || nearAborigen.workbool == true || nearAborigen.carrying == true || nearAborigen.learning == true || nearAborigen.reproprocess == true || nearAborigen.sleepbool == true || nearAborigen.hunting == true || nearAborigen.fight == true)
						{
							near = person;
						}
					}
				}
				if (near == null || !near.GetComponent<Aborigen>().ill)
				{
					if (people.Count != 0 && people != null)
					{
						near = people[UnityEngine.Random.Range(0, people.Count - 1)];
					}
				}
			}
			else
			{
				// Without farming, any free, non-mining villager qualifies.
				GameObject[] villagers = FindGameObjectsByTags(new string[] { "man", "woman" });
				if (villagers != null)
				{
					foreach (GameObject villager in villagers)
					{
						if (villager != null && villager.GetComponent<Aborigen>().mining == false && villager.GetComponent<Aborigen>().dungeon == false && villager.GetComponent<Aborigen>().sex == false && villager.GetComponent<Aborigen>().plantprocess == false && villager.GetComponent<Aborigen>().deplantbool == false && villager.GetComponent<Aborigen>().plantsbool == false && villager.GetComponent<Aborigen>().fightoff == false && villager.GetComponent<Aborigen>().sleepbool == false && villager.GetComponent<Aborigen>().death == false && villager.GetComponent<Aborigen>().bushbool == false && villager.GetComponent<Aborigen>().workbool == false && villager.GetComponent<Aborigen>().fight == false && villager.GetComponent<Aborigen>().hunting == false && villager.GetComponent<Aborigen>().down == false && villager.GetComponent<Aborigen>().downer == false && villager.GetComponent<Aborigen>().up == false && villager.GetComponent<Aborigen>().upper == false && villager.GetComponent<Aborigen>().workbool == false && villager.GetComponent<Aborigen>().carrying == false && villager.GetComponent<Aborigen>().learning == false && villager.GetComponent<Aborigen>().reproprocess == false && villager.GetComponent<Aborigen>().sleepbool == false && villager.GetComponent<Aborigen>().hunting == false && villager.GetComponent<Aborigen>().fight == false)
						{
							people.Add(villager);
						}
					}
				}
				foreach (GameObject person in people)
				{
					if (near != null)
					{
						Aborigen nearAborigen = near.GetComponent<Aborigen>();
						if (Vector2.Distance(myTransform.position, new Vector2(person.transform.position.x, myTransform.position.y)) < Vector2.Distance(myTransform.position, new Vector2(near.transform.position.x, myTransform.position.y)) && !person.GetComponent<Aborigen>().dungeon && !person.GetComponent<Aborigen>().down && !person.GetComponent<Aborigen>().downer && !person.GetComponent<Aborigen>().up && !person.GetComponent<Aborigen>().upper && !person.GetComponent<Aborigen>().workbool && !person.GetComponent<Aborigen>().carrying && !person.GetComponent<Aborigen>().death && !person.GetComponent<Aborigen>().learning && !person.GetComponent<Aborigen>().reproprocess && !person.GetComponent<Aborigen>().sleepbool && !person.GetComponent<Aborigen>().hunting && !person.GetComponent<Aborigen>().fight)
						{
							near = person;
						}
						if (nearAborigen.dungeon == true || nearAborigen.mood <= 0f || nearAborigen.sleep <= 0f || nearAborigen.death == true || nearAborigen.bushbool == true || nearAborigen.workbool == true || nearAborigen.fight == true || nearAborigen.hunting == true || nearAborigen.down == true || nearAborigen.downer == true || nearAborigen.up == true || nearAborigen.upper == true || nearAborigen.workbool == true || nearAborigen.carrying == true || nearAborigen.learning == true || nearAborigen.reproprocess == true || nearAborigen.sleepbool == true || nearAborigen.hunting == true || nearAborigen.fight == true)
						{
							near = person;
						}
					}
				}
				if (near == null && people.Count != 0 && people != null)
				{
					near = people[UnityEngine.Random.Range(0, people.Count - 1)];
				}
			}
		}
		// A fallen type 9 sets DNS.lose.
		if (building == 9 && hp <= 0f)
		{
			DNS.lose = true;
		}
		// Type 30 while nordtrust is under 2: aims are the listed tags within 25 units
		// horizontally, and near follows the nearest of them.
		if (building == 30 && DNS.nordtrust < 2)
		{
			aims.Clear();
			GameObject[] foes = FindGameObjectsByTags(new string[] { "man", "woman", "hero", "soldier", "catapult", "desert", "undeaddesert", "treant", "treant", "mercenary" });
			foreach (GameObject foe in foes)
			{
				if (Vector2.Distance(myTransform.position, new Vector2(foe.transform.position.x, myTransform.position.y)) < 25f)
				{
					aims.Add(foe);
				}
			}
			if (aims != null && aims.Count != 0)
			{
				if (near == null)
				{
					near = aims[UnityEngine.Random.Range(0, aims.Count - 1)];
				}
				foreach (GameObject aim in aims)
				{
					if (near != null && Vector2.Distance(myTransform.position, new Vector2(aim.transform.position.x, myTransform.position.y)) < Vector2.Distance(myTransform.position, new Vector2(near.transform.position.x, myTransform.position.y)))
					{
						near = aim;
					}
				}
			}
			// Once near is within 25 units (full distance), reloading falls by 60 per second. At
			// 0, four units spawn at x+1 to x+4, each a spearman when Range(1, 5) gives 3 (1 in 4)
			// and a nordaxe otherwise, then the building waits 3000 units, 50 seconds.
			if (near != null && Vector2.Distance(myTransform.position, near.transform.position) < 25f)
			{
				reloading -= Time.deltaTime * 60f;
				if (reloading <= 0f)
				{
					for (int i = 1; i < 5; i++)
					{
						if (UnityEngine.Random.Range(1, 5) == 3)
						{
							Instantiate(spearman, new Vector2(myTransform.position.x + i, -1.855f), myTransform.rotation);
						}
						else
						{
							Instantiate(nordaxe, new Vector2(myTransform.position.x + i, -1.855f), myTransform.rotation);
						}
					}
					reloading = 3000f;
				}
				// DNS.nordwar is cleared at zero hp, but only while near is within 25 units.
				if (hp <= 0f)
				{
					DNS.nordwar = false;
				}
			}
		}
		if (building == 40)
		{
			aims.Clear();
			// Hostile phase at DNS.trust -99 or lower, aimed at every man and woman. Once
			// reloading runs out, a desertwar spawns at each shottimer expiry until bol1 reaches
			// their count. shottimer also falls in the earlier type-40 step, so it drops by 120
			// per second here and a 120 reset lasts about one second. The wave then resets and the
			// next one waits 2100 units, 35 seconds.
			if (DNS.trust <= -99)
			{
				GameObject[] men = GameObject.FindGameObjectsWithTag("man");
				foreach (GameObject man in men)
				{
					aims.Add(man);
				}
				GameObject[] women = GameObject.FindGameObjectsWithTag("woman");
				foreach (GameObject woman in women)
				{
					aims.Add(woman);
				}
				reloading -= Time.deltaTime * 60f;
				if (reloading <= 0f)
				{
					if (bol1 < aims.Count)
					{
						shottimer -= Time.deltaTime * 60f;
						if (shottimer <= 0f)
						{
							Instantiate(desertwar, new Vector3(myTransform.position.x, -1.764f, 0f), myTransform.rotation);
							bol1++;
							shottimer = 120f;
						}
					}
					else
					{
						bol1 = 0;
						reloading = 2100f;
					}
				}
			}
			GameObject[] desertUnits = FindGameObjectsByTags(new string[] { "desertswamp", "desertshoot" });
			foreach (GameObject desertUnit in desertUnits)
			{
				people.Add(desertUnit);
			}
			// secondtimer falls by 30 per second. When it runs out while people (men, women and
			// desert units) number fewer than 8, three units spawn at each 150 shottimer expiry,
			// each a desertshot when Range(1, 10) gives 1 (1 in 9) and a desertswamp otherwise.
			// The timer is then set to 2000 to 2200, about 67 to 73 seconds. bol1 and shottimer
			// are shared with the hostile spawner above.
			secondtimer -= Time.deltaTime * 30f;
			if (secondtimer <= 0f && people.Count < 8)
			{
				if (bol1 < 3)
				{
					shottimer -= Time.deltaTime * 60f;
					if (shottimer <= 0f)
					{
						if (UnityEngine.Random.Range(1, 10) == 1)
						{
							Instantiate(desertshot, new Vector3(myTransform.position.x, -1.8f, -1f), myTransform.rotation);
							bol1++;
						}
						else
						{
							Instantiate(desertswamp, new Vector3(myTransform.position.x, -1.764f, -1f), myTransform.rotation);
							bol1++;
						}
						shottimer = 150f;
					}
				}
				else
				{
					bol1 = 0;
					secondtimer = UnityEngine.Random.Range(2000f, 2200f);
				}
			}
		}
		// Type 8 works only while watered. It animates before Blend 0.8 and shows firsttower
		// after.
		if (building == 8 && !construction && !destroyed && watered)
		{
			if (!empty)
			{
				if (DNS.Blend < 0.8f)
				{
					if (!anim.enabled)
					{
						anim.enabled = true;
					}
					if (!animed && DNS.Blend < 0.6f)
					{
						anim.SetBool("Night", false);
						anim.Play("BakeryTo");
						animed = true;
					}
					if (animed && DNS.Blend > 0.75f)
					{
						anim.SetBool("Night", true);
						animed = false;
					}
				}
				else
				{
					SR.sprite = firsttower;
				}
			}
			else
			{
				if (anim.enabled)
				{
					anim.enabled = false;
				}
				SR.sprite = firsttower;
			}
			// It bakes batches like the mill: one bread and one hleb per price of flour, every 200
			// / 12, about 16.7 seconds. If it empties during a batch, num is added to DNS.flour.
			if (built)
			{
				if (empty)
				{
					DNS.flour += num;
					num = 0;
					num1 = 0;
					built = false;
					checked1 = false;
				}
				reloading -= Time.deltaTime * 12f;
				if (reloading <= 0f)
				{
					DNS.bread++;
					DNS.hleb++;
					num -= price;
					if (checked1)
					{
						DNS.flour -= price;
						if (DNS.flour < 0)
						{
							DNS.flour = 0;
						}
					}
					reloading = 200f;
				}
				if (num <= 0)
				{
					built = false;
					num = 0;
				}
			}
			else if (checked1 && DNS.flour >= price)
			{
				num = price;
				built = true;
				reloading = 200f;
			}
		}
		if (building == 41)
		{
			// Type 41 uses pressed as its day/night latch. Unbuilt, it picks DouseTo or DasterTo
			// with equal odds each morning; built, it plays DeserTo.
			if (!built)
			{
				if (!pressed && DNS.Blend < 0.6f)
				{
					anim.SetBool("Night", false);
					if (UnityEngine.Random.Range(1, 3) == 1)
					{
						anim.Play("DouseTo");
					}
					else
					{
						anim.Play("DasterTo");
					}
					pressed = true;
				}
				if (pressed && DNS.Blend > 0.75f)
				{
					anim.SetBool("Night", true);
					pressed = false;
				}
			}
			else
			{
				if (!pressed && DNS.Blend < 0.6f)
				{
					anim.SetBool("Night", false);
					anim.Play("DeserTo");
					pressed = true;
				}
				if (pressed && DNS.Blend > 0.75f)
				{
					anim.SetBool("Night", true);
					pressed = false;
				}
			}
		}
		if (building == 65 && DNS.tropicwar)
		{
			// Type 65 during DNS.tropicwar picks near from tropic, non-mining villagers. It also
			// fills aims with living aborigen-tagged units west of x -900.
			aims.Clear();
			GameObject[] men = GameObject.FindGameObjectsWithTag("man");
			if (men != null)
			{
				foreach (GameObject man in men)
				{
					if (man != null && man.GetComponent<Aborigen>().mining == false && man.GetComponent<Aborigen>().tropic == true)
					{
						people.Add(man);
					}
				}
			}
			GameObject[] women = GameObject.FindGameObjectsWithTag("woman");
			if (women != null)
			{
				foreach (GameObject woman in women)
				{
					if (woman != null && woman.GetComponent<Aborigen>().mining == false && woman.GetComponent<Aborigen>().tropic == true)
					{
						people.Add(woman);
					}
				}
			}
			GameObject[] tribesmen = GameObject.FindGameObjectsWithTag("aborigen");
			if (tribesmen != null)
			{
				foreach (GameObject tribesman in tribesmen)
				{
					if (tribesman != null && tribesman.GetComponent<AborigenScript>().hp > 0f && tribesman.transform.position.x < -900f)
					{
						aims.Add(tribesman);
					}
				}
			}
			foreach (GameObject person in people)
			{
				Aborigen candidate = person.GetComponent<Aborigen>();
				if (near != null)
				{
					Aborigen current = near.GetComponent<Aborigen>();
					// A nearer free candidate replaces near, and a busy current near is replaced
					// by the candidate being checked.
					if (Vector2.Distance(myTransform.position, new Vector2(person.transform.position.x, myTransform.position.y)) < Vector2.Distance(myTransform.position, new Vector2(near.transform.position.x, myTransform.position.y)) && !candidate.down && !candidate.sex && !candidate.reproprocess && !candidate.workbool && !candidate.bushbool && !candidate.post && !candidate.death && !candidate.stonebool && !candidate.sleepbool)
					{
						near = person;
					}
					if (current.down || current.post || current.death || current.workbool || current.bushbool || current.stonebool || current.fight || current.learning || current.sex || current.plantsbool || current.hunting)
					{
						near = person;
					}
				}
			}
			// While checked1 is set, villagers with mining set are removed and near is re-rolled,
			// as for types 20 and 63.
			if (checked1)
			{
				check = 0;
				while (check < people.Count)
				{
					if (people[check].GetComponent<Aborigen>().mining == true)
					{
						people.Remove(people[check]);
						if (people.Count != 0 && people != null)
						{
							near = people[UnityEngine.Random.Range(0, people.Count - 1)];
						}
					}
					check++;
				}
				if (check == people.Count)
				{
					if (people.Count != 0 && people != null)
					{
						near = people[UnityEngine.Random.Range(0, people.Count - 1)];
					}
					checked1 = false;
				}
			}
			if (near == null && people.Count != 0 && people != null)
			{
				near = people[UnityEngine.Random.Range(0, people.Count - 1)];
			}
		}
		if (building == 66)
		{
			// Type 66 selects miners with the same rules as type 13, without the sprite changes.
			GameObject[] men = GameObject.FindGameObjectsWithTag("man");
			if (men != null)
			{
				foreach (GameObject man in men)
				{
					if (man != null && man.GetComponent<Aborigen>().mining == true && man.GetComponent<Aborigen>().death == false)
					{
						people.Add(man);
					}
				}
			}
			GameObject[] women = GameObject.FindGameObjectsWithTag("woman");
			if (women != null)
			{
				foreach (GameObject woman in women)
				{
					if (woman != null && woman.GetComponent<Aborigen>().mining == true && woman.GetComponent<Aborigen>().death == false)
					{
						people.Add(woman);
					}
				}
			}
			foreach (GameObject person in people)
			{
				Aborigen candidate = person.GetComponent<Aborigen>();
				if (near != null)
				{
					Aborigen current = near.GetComponent<Aborigen>();
					if (Vector2.Distance(myTransform.position, new Vector2(person.transform.position.x, myTransform.position.y)) < Vector2.Distance(myTransform.position, new Vector2(near.transform.position.x, myTransform.position.y)) && !candidate.upmine && candidate.mining && !candidate.post && !candidate.death && !candidate.bushbool && !candidate.workbool && !candidate.stonebool && !candidate.workprocess)
					{
						near = person;
					}
					if (current.upmine || current.post || current.swim || current.tropic || current.death || !current.mining || current.bushbool || current.workbool || current.workprocess || current.stonebool)
					{
						near = person;
					}
					check1 = 0;
					while (check1 < people.Count)
					{
						if (people[check1].GetComponent<Aborigen>().upmine || people[check1].GetComponent<Aborigen>().death || !people[check1].GetComponent<Aborigen>().mining || people[check1].GetComponent<Aborigen>().workbool || people[check1].GetComponent<Aborigen>().workprocess || people[check1].GetComponent<Aborigen>().stonebool)
						{
							check2++;
						}
						if (!people[check1].GetComponent<Aborigen>().mining)
						{
							people.Remove(people[check1]);
							if (people.Count != 0 && people != null)
							{
								near = people[UnityEngine.Random.Range(0, people.Count - 1)];
							}
						}
						check1++;
					}
					if (check2 == people.Count)
					{
						if (people != null && people.Count != 0 && people.Count >= check2 && people.Count > 0 && check2 >= 0 && check2 < people.Count && people[check2] != null)
						{
							people.Remove(people[check2]);
						}
						if (people.Count != 0 && people != null)
						{
							near = people[UnityEngine.Random.Range(0, people.Count - 1)];
						}
						check2 = 0;
					}
				}
			}
			if (checked1)
			{
				check = 0;
				while (check < people.Count)
				{
					if (!people[check].GetComponent<Aborigen>().mining)
					{
						people.Remove(people[check]);
						if (people.Count != 0 && people != null)
						{
							near = people[UnityEngine.Random.Range(0, people.Count - 1)];
						}
					}
					check++;
				}
				if (check == people.Count)
				{
					if (people.Count != 0 && people != null)
					{
						near = people[UnityEngine.Random.Range(0, people.Count - 1)];
					}
					checked1 = false;
				}
			}
			if (near == null && people.Count != 0 && people != null)
			{
				near = people[UnityEngine.Random.Range(0, people.Count - 1)];
			}
		}
		// Type 31 while nordtrust is under 2: targets within 10 units horizontally, and only while
		// its sprite is enabled.
		if (building == 31 && DNS.nordtrust < 2)
		{
			aims.Clear();
			GameObject[] foes = FindGameObjectsByTags(new string[] { "man", "woman", "hero", "soldier", "catapult", "desert", "undeaddesert", "treant", "treant", "mercenary" });
			foreach (GameObject foe in foes)
			{
				if (Vector2.Distance(myTransform.position, new Vector2(foe.transform.position.x, myTransform.position.y)) < 10f)
				{
					aims.Add(foe);
				}
			}
			if (aims != null && aims.Count > 0 && SR.enabled)
			{
				reloading -= Time.deltaTime * 60f;
				if (targetSet == null)
				{
					targetSet = aims[UnityEngine.Random.Range(0, aims.Count - 1)];
				}
				if (targetSet != null)
				{
					Aborigen targetAborigen = targetSet.GetComponent<Aborigen>();
					// A dead villager target clears near and marks the building empty, while
					// targetSet is kept. A dead soldier target clears targetSet.
					if (targetSet.tag == "man" || targetSet.tag == "woman")
					{
						if (targetAborigen.hp <= 0f)
						{
							near = null;
							empty = true;
						}
					}
					if (targetSet.GetComponent<SoldierScript>() != null && targetSet.GetComponent<SoldierScript>().hp <= 0f)
					{
						targetSet = null;
					}
				}
				if (reloading <= 0f && targetSet != null && Vector2.Distance(myTransform.position, new Vector2(targetSet.transform.position.x, myTransform.position.y)) < 10f)
				{
					Shoot();
				}
			}
		}
		// Final check for every type: a dead villager in near marks the building empty, and a dead
		// soldier in near is dropped. For a soldier, nearAborigen is looked up but not used.
		if (near != null)
		{
			Aborigen nearAborigen = near.GetComponent<Aborigen>();
			if (near.tag == "man" || near.tag == "woman")
			{
				if (nearAborigen.hp <= 0f)
				{
					near = null;
					empty = true;
				}
			}
			if (near != null && near.GetComponent<SoldierScript>() != null && near.GetComponent<SoldierScript>().hp <= 0f)
			{
				near = null;
			}
		}
		// Learning counts down ltimer at 60 per second. At 0 the learner is made visible again and
		// freed, and the building becomes empty. The learner is restored only if near is still set.
		if (damageup)
		{
			ltimer -= Time.deltaTime * 60f;
			if (ltimer <= 0f)
			{
				if (near != null)
				{
					near.GetComponent<Aborigen>().learning = false;
					near.GetComponent<Aborigen>().headobj.GetComponent<SpriteRenderer>().enabled = true;
					near.GetComponent<Aborigen>().spriteobj.GetComponent<SpriteRenderer>().enabled = true;
					near.GetComponent<SpriteRenderer>().enabled = true;
				}
				empty = true;
				damageup = false;
			}
		}
	}
}
