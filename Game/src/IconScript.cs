/*
 * Makes the icon above an aborigen a clickable "wait for commands" control. Hovering highlights
 * the sprite and shows a localized tooltip drawn in OnGUI. Releasing the left button cancels the
 * aborigen's current task: it frees every object, animal or building the task had reserved and
 * clears the matching worker slot on DayNightScript. It then resets the movement and fight flags
 * and plays a random voice clip for the aborigen's gender and language. The collider follows the
 * sleep state, so a sleeping aborigen's icon cannot be clicked.
 */
using UnityEngine;

public class IconScript : MonoBehaviour {

	public Aborigen A;
	public GameObject par;
	public Material def,chosen;
	public SpriteRenderer SR;
	public DayNightScript DNS;
	public GUISkin main;
	public BoxCollider2D BC;
	public bool b;

	/// <summary>
	/// Scales by the shorter screen side, so layout stays proportional in either orientation; e.g.
	/// on 1920x1080, Perc(20) = 10.8 * 20 = 216 px.
	/// </summary>
	public static float Perc(float rate)
	{
		float result;
		float a;

		if (Screen.height > Screen.width) { a = Screen.width; }
		else { a = Screen.height; }
		var c = a/ 100; 
		result = (c*rate);
		return result;
	}

	/// <summary>
	/// Expects to be a child of an object carrying Aborigen, with DayNightScript on the main
	/// camera.
	/// </summary>
	void Start () {
		par = transform.parent.gameObject;
		A = par.GetComponent<Aborigen> ();
		SR = GetComponent<SpriteRenderer> ();
		BC = GetComponent<BoxCollider2D> ();
		SR.material = def;
		DNS = Camera.main.GetComponent<DayNightScript> ();
	}

	void Update () {
		// Drops the tooltip flag once the icon has no sprite, so the tooltip does not reappear
		// when a sprite comes back.
		if (SR.sprite == null && b) {
			b = false;
		}

		// Keeps the collider enabled exactly when the aborigen is not sleeping; it only writes
		// when the two are out of step.
		if (BC.enabled == A.sleepbool) {
			BC.enabled = !A.sleepbool;
		}
	}

	/// <summary>
	/// The nested guards allow the command only when the icon has a sprite and work is not code 6.
	/// Work code 9 needs hygiene above 50. Sleep must exceed minsleep, the aborigen must not be
	/// drinking or in the dungeon, carrying is allowed only while fighting, and stargui must be
	/// past 26.
	/// </summary>
	void OnMouseOver () {
		if (SR.sprite != null) {
			if (!A.workbool || (A.workbool && A.work != 6 && (A.work != 9 || (A.work == 9 && A.hygiene > 50)))) {
				if (!A.sleepbool || (A.sleepbool && A.sleep > A.minsleep)) {
					if (!A.drinkbool && !A.drinking && !A.dungeon) {
						if (!A.carrying || (A.carrying && A.fight)) {
							if (DNS.stargui > 26) {
								// Shows the highlight while hovering, but reverts to the default
								// material while the button is held down.
								if (!Input.GetMouseButton(0)) {
									SR.material = chosen;
								} else {
									SR.material = def;
								}
								b = true;
								// The command runs on release, not on press, so it fires once per
								// click.
								if (Input.GetMouseButtonUp (0)) {
									A.sexperiod = 2000;
									if (A.partner != null) {
										// Interrupting reproduction clears the flags on both
										// partners and frees the house.
										if (A.reproprocess || A.sex) {
											A.partner.GetComponent<Aborigen> ().reproprocess = false;
											A.partner.GetComponent<Aborigen> ().sex = false;
											A.sex = false;
											A.reproprocess = false;
											A.house.GetComponent<BuildingScript>().empty = true;
											A.house.GetComponent<BuildingScript>().pressed = false;
										}
									}
									if (A.deplantbool) {
										A.wheat.GetComponent<ObjectScript>().empty = true;
										A.wheat.GetComponent<ObjectScript>().pressed = false;
										A.deplantbool = false;
									}
									if (A.learning) {
										A.barracks.GetComponent<BuildingScript>().empty = true;
										A.learning = false;
									}
									if (A.hunting) {
										if (A.animal != null) {
											if (A.animal.GetComponent<AnimalScript> () != null) {
												A.animal.GetComponent<AnimalScript> ().fight = false;
												A.animal.GetComponent<AnimalScript> ().taming = false;
												A.animal.GetComponent<AnimalScript> ().empty = true;
												// The farm is released only for animals of
												// specialization 1.
												if (A.animal.GetComponent<AnimalScript> ().farm != null && A.animal.GetComponent<AnimalScript> ().specialization == 1) {
													A.animal.GetComponent<AnimalScript> ().farm.GetComponent<BuildingScript> ().empty = true;
													A.animal.GetComponent<AnimalScript> ().farm.GetComponent<BuildingScript> ().pressed = false;
												}	
											} else {
												// Any animal without AnimalScript is expected to
												// carry RabbitScript here.
												A.animal.GetComponent<RabbitScript> ().empty = true;
											}
											A.AniID = string.Empty;
										}
										A.hunting = false;
										A.fight = false;
									}
									if (A.post) {
										A.outpost.GetComponent<BuildingScript>().empty = true;
										A.outpost = null;
										A.post = false;
									}
									if (A.plantprocess) {
										A.farm.GetComponent<BuildingScript>().empty = true;
										A.plantsbool = false;
										A.planting = false;
										A.plantprocess = false;
									}
									if(A.bushbool){
										A.bush.GetComponent<ObjectScript>().empty = true;
										A.bush.GetComponent<ObjectScript>().pressed = false;
										A.bushbool = false;
									}
									// The work code decides what is released: codes 1 and 3 free
									// the tree, 2, 4 and 5 free the stone, 8 frees the structure
									// and its DayNightScript worker slot, and 11 and 12 free the
									// structure.
									if (A.workbool) {
										if (A.work == 1 || A.work == 3) {
											A.tree.GetComponent <ObjectScript>().empty = true;
											A.TreeID = string.Empty;
											A.tree = null;

										}
										if (A.work == 2 || A.work == 4 || A.work == 5) {
											A.stone.GetComponent <ObjectScript>().empty = true;
											A.StoneID = string.Empty;
											A.stone = null;
										}
										if (A.work == 8) {
											if (A.structure.GetComponent<BuildingScript> ().building == 4) {
												DNS.smithman = null;
											}
											if (A.structure.GetComponent<BuildingScript> ().building == 6) {
												DNS.millman = null;
											}
											if (A.structure.GetComponent<BuildingScript> ().building == 7) {
												DNS.chapelman = null;
											}
											if (A.structure.GetComponent<BuildingScript> ().building == 8) {
												DNS.bakeman = null;
											}
											if (A.structure.GetComponent<BuildingScript> ().building == 14) {
												DNS.pigman = null;
											}
											if (A.structure.GetComponent<BuildingScript> ().building == 18) {
												DNS.smeltman = null;
											}
											if (A.structure.GetComponent<BuildingScript> ().building == 20) {
												DNS.healman = null;
											}
											if (A.structure.GetComponent<BuildingScript> ().building == 21) {
												DNS.bathman = null;
											}
											if (A.structure.GetComponent<BuildingScript> ().building == 22) {
												DNS.henman = null;
											}
											// Leaving a fisher house adds 10 wood and 5 stone.
											if (A.structure.tag == "fisherhouse") {
												A.DNS.wood += 10;
												A.DNS.stone += 5;
											}
											// Buildings 14 and 20 stay reserved; for them only the
											// chapel and farming flags are cleared.
											if (A.structure.GetComponent<BuildingScript> ().building != 14 && A.structure.GetComponent<BuildingScript> ().building != 20) {
												A.structure.GetComponent<BuildingScript> ().empty = true;
												A.structure.GetComponent<BuildingScript> ().pressed = false;
                                            } else {
												A.structure.GetComponent<BuildingScript> ().chapel = false;
												A.structure.GetComponent<BuildingScript> ().farming = false;
											}
										}
										if (A.work == 11 || A.work == 12) {
											A.structure.GetComponent<BuildingScript> ().empty = true;
											A.structure.GetComponent<BuildingScript> ().pressed = false;
										}
										A.workprocess = false;
										A.workbool = false;
									}
									// These movement and combat flags are reset whatever task was
									// cancelled.
									A.down = false;
									A.travel = false;
									A.upmine = false;
									A.downer = false;
									A.upper = false;
									A.swim = false;
									A.fight = false;
									A.autowork = false;
									A.stonebool = false;

									if (A.gender == 0) {
										// Random.Range with int bounds excludes the upper one, so
										// i is 1 to 4 and each value plays one of four clips.
										// Stopping the source first keeps two voice lines from
										// overlapping.
										var i = Random.Range (1,5);
										A.thissource.Stop ();
										if (Locale.Language == "Russian" || Locale.Language == "Ukrainian") {
											if (i == 1) {
												A.thissource.PlayOneShot (A.rwclick1);
											}
											if (i == 2) {
												A.thissource.PlayOneShot (A.rwclick2);
											}
											if (i == 3) {
												A.thissource.PlayOneShot (A.rwclick3);
											}
											if (i == 4) {
												A.thissource.PlayOneShot (A.rwclick4);
											}
										} else {
											if (i == 1) {
												A.thissource.PlayOneShot (A.wclick1);
											}
											if (i == 2) {
												A.thissource.PlayOneShot (A.wclick2);
											}
											if (i == 3) {
												A.thissource.PlayOneShot (A.wclick3);
											}
											if (i == 4) {
												A.thissource.PlayOneShot (A.wclick4);
											}
										}
									}
									if (A.gender == 1) {
										var j = Random.Range (1,5);
										A.thissource.Stop ();
										if (Locale.Language == "Russian" || Locale.Language == "Ukrainian") {
											if (j == 1) {
												A.thissource.PlayOneShot (A.rmclick1);
											}
											if (j == 2) {
												A.thissource.PlayOneShot (A.rmclick2);
											}
											if (j == 3) {
												A.thissource.PlayOneShot (A.rmclick3);
											}
											if (j == 4) {
												A.thissource.PlayOneShot (A.rmclick4);
											}
										} else {
											if (j == 1) {
												A.thissource.PlayOneShot (A.mclick1);
											}
											if (j == 2) {
												A.thissource.PlayOneShot (A.mclick2);
											}
											if (j == 3) {
												A.thissource.PlayOneShot (A.mclick3);
											}
											if (j == 4) {
												A.thissource.PlayOneShot (A.mclick4);
											}
										}
									}
									// Deselects the aborigen and hands selection state back to
									// DayNightScript.
									A.chosen = false;
									A.DNS.open4 = true;
									A.DNS.aborchoose = false;
									A.fightoff = false;
									A.sleepbool = false;
									A.plantsbool = false;

									// Moves both markers onto the icon, with the second 4.5 units
									// to its left.
									A.first.transform.position = new Vector2 (transform.position.x, transform.position.y);
									A.second.transform.position = new Vector2 (transform.position.x -4.5f, transform.position.y);

									// Gives a fresh random sleep delay from 500 to 999, and hides
									// the tooltip after the command.
									A.sleepingtimer = Random.Range(500, 1000);
									b = false;
								}
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Leaving the icon restores the default material and hides the tooltip.
	/// </summary>
	void OnMouseExit() {
		SR.material = def;
		b = false;
	}

	/// <summary>
	/// Draws the tooltip box just right of the cursor, 20% by 10% of the short screen side, with
	/// the localized label inset inside it.
	/// </summary>
	void OnGUI() {
		if (b && SR.sprite != null) {
			GUI.skin = main;
			GUI.Box (new Rect (Event.current.mousePosition.x+Perc(1), Event.current.mousePosition.y, Perc (20), Perc (10)), string.Empty);
			GUI.Label (new Rect(Event.current.mousePosition.x+Perc(3), Event.current.mousePosition.y+Perc(2.5f), Perc(20),Perc(29)), L.G("'Wait for commands'"));
		}
	}
}
