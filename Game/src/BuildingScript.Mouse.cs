/*
 * Handles the player's pointer on a building and the building's arrow fire. OnMouseOver passes
 * through a chain of global DNS gates, then does three things. It marks the building as shown,
 * sends the chosen hero or soldiers to attack it on right click, and toggles its demolition mark.
 * On left click it also opens a per-building panel by setting a local flag (upgrade, mill, armory,
 * built) or a DNS flag. OnMouseExit clears the hover state that OnMouseOver set. Shoot spawns an
 * arrow, picks a live target by building id and target type, and restarts both timers.
 */
using UnityEngine;

public partial class BuildingScript : MonoBehaviour {

	/// <summary>
	/// Unity calls this every frame while the cursor is over the collider, so each nested condition
	/// must hold in that frame for anything below it to run.
	/// </summary>
	private void OnMouseOver()
	{
		// Tutorial gate. With tutor below 1, stargui must exceed 24. With tutor 1, stargui must be
		// exactly 22. With tutor 2, it must be 7 or 13. For example, tutor 2 with stargui 10 makes
		// the whole method do nothing.
		if ((DNS.tutor < 1 && DNS.stargui > 24) || (DNS.tutor == 1 && DNS.stargui == 22) || (DNS.tutor == 2 && (DNS.stargui == 7  || DNS.stargui == 13)))
		{
			if (!DNS.paused && !DNS.sure && !DNS.saveint)
			{
				// While a building is being placed, hover is ignored unless the build id is 31,
				// which is the demolition mode used further down.
				if (!DNS.building || DNS.build == 31)
				{
					if (!DNS.killing && !DNS.healing && !DNS.choosemenu && !DNS.wagons && !DNS.settlegrade && !DNS.foodchoose)
					{
						// The object reacts only if it is watered, already marked destroyed, sunk
						// to y -10 or lower, or demolition mode is active.
						if (watered || (DNS.building && DNS.build == 31) || destroyed || myTransform.position.y <= -10f)
						{
							if (SR.enabled)
							{
								// These ids never get the hover highlight from this line.
								if (building != 12 && building != 13 && building != 60 && building != 63 && building != 64 && building != 65 && building != 66 && building != 3) 
								{
									shown = true;
								}								

								if (building == 25 || building == 30 || building == 31)
								{
									if (DNS.hero != null || DNS.soldchoose)
									{
										if ((DNS.hero != null && DNS.hero.GetComponent<HeroScript>().chosen) || DNS.soldchoose)
										{
											if (!shown)
											{
												shown = true;
											}
											// A right click with the hero chosen, and no soldier
											// selection active, moves the hero's flag to this
											// building's x. The flag keeps its own y and gets z
											// 10, and this object becomes the hero's enemy.
											if (Input.GetMouseButtonDown(1) && !DNS.soldchoose)
											{
												DNS.heros.walk = false;
												DNS.heros.fightwalk = true;
												DNS.heros.flagg.transform.position = new Vector3(myTransform.position.x, DNS.heros.flagg.transform.position.y, 10);
												DNS.heros.fight = true;
												DNS.heros.enemy = this.gameObject;
											}

											// With fewer than two soldiers in the list, only
											// DNS.soldier is ordered; otherwise every listed unit
											// is. fightwalk is set on every hover frame, while
											// fight and near are set only on the frame of a right
											// click.
											if (DNS.soldierschosen.Count < 2)
											{
												if (DNS.soldier != null && DNS.soldchoose)
												{
													// A selected unit may carry SoldierScript,
													// MercenaryScript or both, so each is checked
													// separately.
													if (DNS.soldier.GetComponent<SoldierScript>() != null)
													{
														DNS.soldier.GetComponent<SoldierScript>().fightwalk = true;

														if (Input.GetMouseButtonDown(1))
														{
															DNS.soldier.GetComponent<SoldierScript>().fight = true;
															DNS.soldier.GetComponent<SoldierScript>().near = gameObject;
														}
													}
													if (DNS.soldier.GetComponent<MercenaryScript>() != null)
													{
														DNS.soldier.GetComponent<MercenaryScript>().fightwalk = true;

														if (Input.GetMouseButtonDown(1))
														{
															DNS.soldier.GetComponent<MercenaryScript>().fight = true;
															DNS.soldier.GetComponent<MercenaryScript>().near = gameObject;
														}
													}
												}
												
											}
											else
											{
												foreach (GameObject s in DNS.soldierschosen)
												{
													if (s.GetComponent<SoldierScript>() != null)
													{
														s.GetComponent<SoldierScript>().fightwalk = true;

														if (Input.GetMouseButtonDown(1))
														{
															s.GetComponent<SoldierScript>().fight = true;
															s.GetComponent<SoldierScript>().near = gameObject;
														}
													}
													if (s.GetComponent<MercenaryScript>() != null)
													{
														s.GetComponent<MercenaryScript>().fightwalk = true;

														if (Input.GetMouseButtonDown(1))
														{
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

							// Building 4 on left click. If it is occupied, or the tutorial stage
							// is 1 or more, it opens the upgrade view. If it is empty with tutor
							// below 1, it shows message 12 with timer 700 instead. Buildings 18,
							// 45, 6, 8 and 7 repeat this split below.
							if (building == 4 && !construction && !destroyed && Input.GetMouseButtonDown(0) && !DNS.chapelb && !(DNS.building && DNS.build == 31))
							{
								if (!empty || (empty && DNS.tutor >= 1))
								{
									DNS.showaut = false;
									DNS.building = false;
									DNS.open = false;
									upgrade = true;
								}
								if (empty && DNS.tutor < 1)
								{
									DNS.showaut = true;
									DNS.showautint = 12;
									DNS.building = false;
									DNS.showtimeraut = 700;
								}
							}
							





							// && binds tighter than ||, so this runs in demolition mode or for any
							// building already marked destroyed.
							if (DNS.building && DNS.build == 31 || destroyed)
							{
								if (building != 9 && tag != "mine" && tag != "bandittent" && tag != "dummy" && tag != "gates" && tag != "gatesopen" && tag != "trportal")
								{
									if (myTransform.position.y > -10f)
									{
										// Marking is allowed only within 85 units (2D distance) of
										// DNS.ratusha.
										if (Vector2.Distance(transform.position, DNS.ratusha.transform.position) < 85)
										{
											// Hovering a marked building raises DNS.destruct; it
											// is dropped again below, and on mouse exit.
											if (destroyed)
											{
												DNS.destruct = true;
											}
											if (Input.GetMouseButtonDown(0) && !construction)
											{
												if (building != 14 && building != 20)
												{
													// An empty, unpressed building has its mark toggled,
													// and demolition mode ends. If that toggle turns the
													// mark off, the worker is released. A building that
													// is already marked is simply unmarked. An occupied
													// or pressed building that is not marked is left
													// alone.
													if (empty && !pressed)
													{

														destroyed = !destroyed;
														DNS.building = false;

														if (!destroyed)
														{

															if (worknear != null)
															{
																worknear.GetComponent<Aborigen>().workbool = false;
															}
															empty = true;
															pressed = false;
															DNS.destruct = false;
														}
													}
													else if (destroyed)
													{
														destroyed = false;
														if (worknear != null)
														{
															worknear.GetComponent<Aborigen>().workbool = false;
														}
														empty = true;
														pressed = false;
														DNS.destruct = false;
													}
												}
												else
												{
													// Buildings 14 and 20 follow the same toggle but are
													// also refused while chapel or farming is set.
													if (!chapel && !farming)
													{
														if (empty && !pressed)
														{

															destroyed = !destroyed;
															DNS.building = false;

															if (!destroyed)
															{

																if (worknear != null)
																{
																	worknear.GetComponent<Aborigen>().workbool = false;
																}
																empty = true;
																pressed = false;
																DNS.destruct = false;
															}
														}
														else if (destroyed)
														{
															destroyed = false;
															if (worknear != null)
															{
																worknear.GetComponent<Aborigen>().workbool = false;
															}
															empty = true;
															pressed = false;
															DNS.destruct = false;
														}
													}

												}
											}

										}
									}
								}

							}


							// Keeps DNS.destruct true only while the hovered building is still
							// marked, so unmarking it in this frame clears the flag at once.
							if (DNS.destruct && !destroyed)
							{
								DNS.destruct = false;
							}





							// All the click handlers below act only on finished buildings that are
							// not marked for demolition.
							if (!construction && !destroyed)
							{
								if (building == 19 && Input.GetMouseButtonDown(0) && !DNS.chapelb)
								{
									upgrade = true;
									DNS.open = false;
									DNS.showaut = false;


								}

								if (building == 17 && Input.GetMouseButtonDown(0) && !DNS.chapelb)
								{
									built = true;
									DNS.showaut = false;

								}

								// Building 18 resets num before setting mill, so its panel starts
								// from zero.
								if (building == 18 && Input.GetMouseButtonDown(0) && !DNS.chapelb)
								{
									if (!empty || (empty && DNS.tutor >= 1))
									{
										num = 0;
										DNS.open = false;
										DNS.showaut = false;
										DNS.building = false;
										mill = true;
									}
									if (empty && DNS.tutor < 1)
									{
										DNS.showaut = true;
										DNS.showautint = 12;
										DNS.building = false;
										DNS.showtimeraut = 700;
									}
								}

								// Building 20 opens only while not built and only when farming is
								// set. When not farming and tutor is below 1 it shows the message;
								// when not farming and tutor is 1 or more, the click does nothing.
								if (building == 20 && Input.GetMouseButtonDown(0) && !DNS.chapelb && !built)
								{
									if (farming)
									{
										num = 0;
										DNS.open = false;
										DNS.showaut = false;
										DNS.building = false;
										mill = true;
									}
									if (!farming && DNS.tutor < 1)
									{
										DNS.showaut = true;
										DNS.showautint = 12;
										DNS.building = false;
										DNS.showtimeraut = 700;
									}
								}
								

								// Building 9 opens relations only from day 3, with stargui above
								// 26 and none of the lose, wagons or caravan states. It clears
								// soldier choice and every other diplomacy and trade flag, so only
								// this panel remains raised.
								if (building == 9 && Input.GetMouseButtonDown(0) && DNS.days >= 3 && !DNS.lose && !DNS.chapelb && !DNS.wagons && !DNS.caravanbad && !DNS.caravangood && DNS.stargui > 26)
								{
									DNS.relations = true;
									DNS.soldchoose = false;
									DNS.diplomacy = false;
									DNS.caravantrade = false;
									DNS.norddiplomacy = false;
									DNS.goblindiplomacy = false;
									DNS.dwarfdiplomacy = false;
									DNS.tropicdiplomacy = false;

								}


								if (building == 45 && !construction && !destroyed && Input.GetMouseButtonDown(0) && !DNS.chapelb)
								{
									if (!empty || (empty && DNS.tutor >= 1))
									{
										mill = true;
										DNS.building = false;
										DNS.showaut = false;
										DNS.open = false;
									}
									if (empty && DNS.tutor < 1)
									{
										DNS.showaut = true;
										DNS.showautint = 12;
										DNS.building = false;
										DNS.showtimeraut = 700;
									}
								}

								// Building 5 opens the armory; during tutorial stage 1 it also
								// raises DNS.millbool.
								if (building == 5 && Input.GetMouseButtonDown(0) && !DNS.chapelb)
								{
									armory = true;
									DNS.open = false;
									DNS.showaut = false;

									if (DNS.tutor == 1)
									{
										DNS.millbool = true;
									}
								}

								if (building == 6 || building == 8)
								{

									if (Input.GetMouseButtonDown(0) && !DNS.chapelb)
									{
										if (!empty || (empty && DNS.tutor >= 1))
										{

											// Building 6 resets num and building 8 resets num1,
											// then both open the same mill view.
											if (building == 6)
											{
												num = 0;
											}
											if (building == 8)
											{
												num1 = 0;
											}


											DNS.open = false;
											DNS.showaut = false;
											DNS.building = false;
											mill = true;
										}

										if (empty && DNS.tutor < 1)
										{
											DNS.showaut = true;
											DNS.showautint = 12;
											DNS.building = false;
											DNS.showtimeraut = 700;
										}
									}
								}



								// Building 7 sets DNS.chapelb. While that flag is true, every
								// left-click handler here that checks !DNS.chapelb is skipped.
								if (building == 7 && Input.GetMouseButtonDown(0) && !DNS.chapelb)
								{
									if (!empty || (empty && DNS.tutor >= 1))
									{
										DNS.chapelb = true;
										DNS.showaut = false;
										DNS.building = false;
									}
									if (empty && DNS.tutor < 1)
									{
										DNS.showaut = true;
										DNS.showautint = 12;
										DNS.building = false;
										DNS.showtimeraut = 700;
									}
								}



								if (building == 68 && Input.GetMouseButtonDown(0) && !DNS.chapelb)
								{
									upgrade = true;
									DNS.showaut = false;
									DNS.open = false;
								}

								if (building == 69 && Input.GetMouseButtonDown(0) && !DNS.chapelb)
								{
									upgrade = true;
									DNS.showaut = false;
									DNS.open = false;
								}

								// Building 71 raises DNS.dtrade and building 10 raises DNS.sacred
								// instead of a flag on this building.
								if (building == 71 && Input.GetMouseButtonDown(0) && !DNS.chapelb)
								{
									DNS.dtrade = true;
									DNS.showaut = false;
								}

								if (building == 10 && Input.GetMouseButtonDown(0) && !DNS.chapelb)
								{
									DNS.sacred = true;
									DNS.showaut = false;
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Clears both the highlight and DNS.destruct when the cursor leaves, so neither stays set
	/// after hover ends.
	/// </summary>
	private void OnMouseExit()
	{
		DNS.destruct = false;
		if (shown)
		{
			shown = false;
		}
	}
	private void Shoot()
	{

		// Only building 2 at level 0 turns to face its target. Its y rotation becomes 0 when the
		// target is to the right and 180 when it is to the left; equal x leaves the rotation
		// unchanged.
		if (level == 0)
		{
			if (building == 2)
			{
				if (targetSet != null)
				{
					if (myTransform.position.x - targetSet.transform.position.x < 0)
					{
						myTransform.eulerAngles = new Vector3(0, 0, 0);
					}
					if (myTransform.position.x - targetSet.transform.position.x > 0)
					{
						myTransform.eulerAngles = new Vector3(0, 180, 0);
					}
				}
			}
		}
		// shottimer is set to 10 on every shot, before any target check.
		shottimer = 10;

		// The arrow is spawned posfloat above the pivot with the building's rotation before the
		// target is validated. If no branch below accepts a target, its parent and aim are never
		// assigned here.
		GameObject arrowCl = Instantiate(arrow, new Vector2(myTransform.position.x, myTransform.position.y + posfloat), myTransform.rotation) as GameObject;



		// Ids -1, 2 and 62 accept orcs, desert units, bandits, AborigenScript units and animals.
		// Each check re-tests targetSet because an earlier one may have cleared it. A target with
		// hp 0 or less is dropped instead of aimed at.
		if (building == -1 || building == 2 || building == 62)
		{
			if (targetSet != null)
			{
				if (targetSet.GetComponent<OrcScript>() != null)
				{
					if (targetSet.GetComponent<OrcScript>().hp > 0)
					{
						arrowCl.GetComponent<ArrowScript>().parent = gameObject;
						arrowCl.GetComponent<ArrowScript>().aim = targetSet;
					}
					else
					{
						targetSet = null;
					}

				}
				if (targetSet != null)
				{
					if (targetSet.GetComponent<DesertScript>() != null)
					{
						if (targetSet.GetComponent<DesertScript>().hp > 0)
						{

							arrowCl.GetComponent<ArrowScript>().parent = gameObject;
							arrowCl.GetComponent<ArrowScript>().aim = targetSet;
						}
						else
						{
							targetSet = null;
						}

					}

				}
				if (targetSet != null)
				{
					if (targetSet.GetComponent<BanditScript>() != null)
					{
						if (targetSet.GetComponent<BanditScript>().hp > 0)
						{

							arrowCl.GetComponent<ArrowScript>().parent = gameObject;
							arrowCl.GetComponent<ArrowScript>().aim = targetSet;
						}
						else
						{
							targetSet = null;
						}

					}
				}
				if (targetSet != null)
				{
					if (targetSet.GetComponent<AborigenScript>() != null)
					{
						if (targetSet.GetComponent<AborigenScript>().hp > 0)
						{
							arrowCl.GetComponent<ArrowScript>().parent = gameObject;
							arrowCl.GetComponent<ArrowScript>().aim = targetSet;
						}
						else
						{
							targetSet = null;
						}

					}

				}
				if (targetSet != null)
				{
					if (targetSet.GetComponent<AnimalScript>() != null)
					{
						if (targetSet.GetComponent<AnimalScript>().hp > 0)
						{
							arrowCl.GetComponent<ArrowScript>().parent = gameObject;
							arrowCl.GetComponent<ArrowScript>().aim = targetSet;
							
						}
						else
						{
							targetSet = null;
						}

					}

				}
			}
		
		}



		// Building 50 chooses targets by DNS.trust. Above -100 it accepts only orcs. At -100 or
		// below it accepts objects tagged man or woman, using their Aborigen hp, and the hero. An
		// AborigenScript target is accepted at any trust.
		if (building == 50 )
		{
			if (DNS.trust > -100)
			{
				
				if (targetSet != null && targetSet.GetComponent<OrcScript>() != null)
				{
					if (targetSet.GetComponent<OrcScript>().hp > 0)
					{
						arrowCl.GetComponent<ArrowScript>().parent = gameObject;
						arrowCl.GetComponent<ArrowScript>().aim = targetSet;
					}
					else
					{
						targetSet = null;
					}

				}
				
			}
			else if (DNS.trust <= -100)
			{



				if (targetSet != null && (targetSet.tag == "man" || targetSet.tag == "woman"))
				{
					if (targetSet.GetComponent<Aborigen>().hp > 0)
					{
						arrowCl.GetComponent<ArrowScript>().parent = gameObject;
						arrowCl.GetComponent<ArrowScript>().aim = targetSet;
					}
					else
					{
						targetSet = null;
					}

				}

				
				if (targetSet != null && targetSet.tag == "hero")
				{
					if (targetSet.GetComponent<HeroScript>().hp > 0)
					{
						arrowCl.GetComponent<ArrowScript>().parent = gameObject;
						arrowCl.GetComponent<ArrowScript>().aim = targetSet;
					}
					else
					{
						targetSet = null;
					}

				}
				
			}
			if (targetSet != null && targetSet.GetComponent<AborigenScript>() != null)
			{
				if (targetSet.GetComponent<AborigenScript>().hp > 0)
				{
					arrowCl.GetComponent<ArrowScript>().parent = gameObject;
					arrowCl.GetComponent<ArrowScript>().aim = targetSet;
				}
				else
				{
					targetSet = null;
				}

			}
			
			

		}
		// Building 31 sets the arrow type to 0 before checking targets. It accepts man or woman,
		// soldier, hero and desert targets.
		if (building == 31)
		{
			arrowCl.GetComponent<ArrowScript>().type = 0;

			if (targetSet != null && (targetSet.tag == "man" || targetSet.tag == "woman"))
			{
				if (targetSet.GetComponent<Aborigen>().hp > 0)
				{
					arrowCl.GetComponent<ArrowScript>().parent = gameObject;
					arrowCl.GetComponent<ArrowScript>().aim = targetSet;
				}
				else
				{
					targetSet = null;
				}

			}
			if (targetSet != null && targetSet.tag == "soldier")
			{
				if (targetSet.GetComponent<SoldierScript>().hp > 0)
				{
					arrowCl.GetComponent<ArrowScript>().parent = gameObject;
					arrowCl.GetComponent<ArrowScript>().aim = targetSet;
				}
				else
				{
					targetSet = null;
				}

			}

			if (targetSet != null && targetSet.tag == "hero")
			{
				if (targetSet.GetComponent<HeroScript>().hp > 0)
				{
					arrowCl.GetComponent<ArrowScript>().parent = gameObject;
					arrowCl.GetComponent<ArrowScript>().aim = targetSet;
				}
				else
				{
					targetSet = null;
				}

			}

			if (targetSet != null && targetSet.GetComponent<DesertScript>() != null)
			{
				if (targetSet.GetComponent<DesertScript>().hp > 0)
				{

					arrowCl.GetComponent<ArrowScript>().parent = gameObject;
					arrowCl.GetComponent<ArrowScript>().aim = targetSet;
				}
				else
				{
					targetSet = null;
				}

			}
		}
		// Building 70 accepts orcs and objects tagged man or woman.
		if (building == 70)
		{
			if (targetSet != null)
			{
				if (targetSet.GetComponent<OrcScript>() != null)
				{
					if (targetSet.GetComponent<OrcScript>().hp > 0)
					{
						arrowCl.GetComponent<ArrowScript>().parent = gameObject;
						arrowCl.GetComponent<ArrowScript>().aim = targetSet;
					}
					else
					{
						targetSet = null;
					}

				}
				if (targetSet != null)
				{
					if (targetSet.tag == "man" || targetSet.tag == "woman")
					{
						if (targetSet.GetComponent<Aborigen>().hp > 0)
						{
							arrowCl.GetComponent<ArrowScript>().parent = gameObject;
							arrowCl.GetComponent<ArrowScript>().aim = targetSet;
						}
						else
						{
							targetSet = null;
						}

					}
				}
				
			}
		}



		// reloading restarts at 80 after every call, whether or not a target was accepted.
		reloading = 80;





	}

}
