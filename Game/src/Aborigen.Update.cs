/*
 * Runs one villager's per-frame chores: napping, tree work, stone work and weeding, plus mouse
 * clicks that heal or select the villager. Update checks flags set elsewhere and calls Sleep,
 * Working, Mining or Deplanting, and more than one of them can run in the same frame. Tree and
 * stone work only end when worktimer reaches zero, and only the animation events AxeSound,
 * PickSound and SickleSound lower it, so the work animations must play for the work to finish.
 * Each finished job resets its own timer and flags for the next cycle.
 */
using UnityEngine;

public partial class Aborigen : MonoBehaviour {
	// A villager's frame: the nap it was sent to, and the tree or stone work (codes as in Start)
	// or the weeding it was given; the clips' events (AxeSound, PickSound) run the work timer down.
	void Update () {
		if (sleepbool) Sleep();
		if (workbool && (work == 1 || work == 3) && tree != null) Working();
		if (workbool && (work == 2 || work == 4 || work == 5) && stone != null) Mining();
		if (plantsbool && plants.Count > 0) Deplanting();
	}
	void Sleep(){
		// The nap counts down only while the villager has no other activity; any busy flag cancels
		// it and refills sleep to 100 at once.
		if (!fight && !post && !swim && !tropic && !drinking && !carrying && !bushbool && !workbool && !stonebool && !sex && !hunting) {
			animate = false;
			// Timers count in sixtieths of a second, so the reset range of 500–999 below gives a
			// nap of about 8 to 17 seconds.
			sleepingtimer -= Time.deltaTime*60;
			if(sleepingtimer <= 0){
				// A nap started by automatic work resumes that work: -1 sends the villager to the
				// bushes, -2 gives 15 extra hp (capped at maxhp) and starts hunting instead, and
				// any other value resumes workbool.
				if(autosleepwork){
					if(hygienework != -1){
						workbool = true;
						if(hygienework==-2){
							hp += 15;
							if(hp > maxhp){
								hp = maxhp;
							}
							hunting = true;
							workbool = false;
						}
						autowork = true;
					}else{
						bushbool = true;
						hygienework = 0;
						autowork = true;
					}
					autosleepwork = false;
				}
				animate = true;
				hp += 15;
				sleepbool = false;
				sleep += Random.Range(20, maxsleep);
				// Mood is topped up only when it has fallen to zero or below, by 15–24 points,
				// capped at 100.
				if(mood <= 0) {
					mood += Random.Range(15, 25);
					if(mood > 100){
						mood = 100;
					}
				}
				sleepingtimer = Random.Range(500, 1000);
			}
		} else {
			sleep = 100;
			sleepbool = false;
		}
	}
	void AxeSound () {
		// The integer Random.Range excludes its upper bound, so this picks 1–5, one of five chop
		// clips.
		var randomsound = Random.Range(1, 6);
		if(randomsound == 6){
			randomsound = 5;
		}
		if(randomsound == 1){
			thissource.PlayOneShot(axesound);
		}
		if(randomsound == 2){
			thissource.PlayOneShot(axesound1);
		}
		if(randomsound == 3){
			thissource.PlayOneShot(axesound2);
		}
		if(randomsound == 4){
			thissource.PlayOneShot(axesound3);
		}
		if(randomsound == 5){
			thissource.PlayOneShot(axesound4);
		}if(DNS.tutor != 1 || (DNS.tutor == 1 && DNS.stargui > 7)){
			if(workbool){
				// A bigger cut finishes sooner: with worktimer at 300, perk 5 needs 5 chops, the
				// default needs 6 and perk 4 needs 8.
				if(perk == 5){
					worktimer -= 60;
				}else if(perk == 4){
					worktimer -= 40;
				}else{
					worktimer -= 50;
				}
			}
		}
	}
	void PickSound() {
		var randomsound = Random.Range(1, 6);
		if(randomsound == 6){
			randomsound = 5;
		}
		if(randomsound == 1){
			thissource.PlayOneShot(stonesound);
		}
		if(randomsound == 2){
			thissource.PlayOneShot(stonesound1);
		}
		if(randomsound == 3){
			thissource.PlayOneShot(stonesound2);
		}
		if(randomsound == 4){
			thissource.PlayOneShot(stonesound3);
		}
		if(randomsound == 5){
			thissource.PlayOneShot(stonesound4);
		}if(workbool){
			if(perk == 5){
				worktimer -= 60;
			}else if(perk == 4){
				worktimer -= 40;
			}else{
				worktimer -= 50;
			}
		}
	}
	void SickleSound() {
		// While working the bushes the sickle only advances the timer, with no sound, and only
		// outside tutorial step 12. Otherwise it only plays a clip and leaves the timer alone.
		if (bushbool) {
			if(DNS.stargui != 12){
				if(perk == 5){
					worktimer -= 50;
				}else if(perk == 6){
					worktimer -= 30;
				}else{
					worktimer -= 40;
				}
			}
		}else{
			var randomsound = Random.Range(1, 6);
			if(randomsound == 6){
				randomsound = 5;
			}
			if(randomsound == 1){
				thissource.PlayOneShot(deplantsound);
			}
			if(randomsound == 2){
				thissource.PlayOneShot(deplantsound1);
			}
			if(randomsound == 3){
				thissource.PlayOneShot(deplantsound2);
			}
			if(randomsound == 4){
				thissource.PlayOneShot(deplantsound3);
			}
			if(randomsound == 5){
				thissource.PlayOneShot(deplantsound4);
			}
		}
	}
	void Working () {
		// birdb allows one flight of birds per work cycle; it is cleared when the job finishes.
		// Birds rise only in dry weather with days outside 19–30, and then in half the cases (1 or
		// 2).
		if(birdb == false){
			if(tree != null){
				if(DNS.rain == false){
					if(DNS.days < 19 || 30 < DNS.days){
						if (Random.Range(1, 3) == 1) {
							var thisbird = Instantiate(birdy, tree.transform.position, transform.rotation) as GameObject;
							if (Random.Range(1, 2) == 1) {
								thisbird = Instantiate(birdy, new Vector3 (tree.transform.position.x, tree.transform.position.y-0.2f, tree.transform.position.z), transform.rotation) as GameObject;
							}
						}
						birdb = true;
					}
				}
			}
		}
		// Work keeps the villager awake: low sleep is nudged up by 5 and any pending nap is
		// cancelled.
		if (sleep <= minsleep) {
			sleep += 5;
			sleepbool = false;
		}if (worktimer > 0.0f) {
			// Animation is picked by gender and clothint 0–5; any other clothint leaves the
			// current animation playing.
			if (gender == 1) {
				if (clothint == 0) {
					anim.Play ("Work");
				}
				if (clothint == 1) {
					anim.Play ("WorkWarm");
				}
				if (clothint == 2) {
					anim.Play ("WorkIron");
				}
				if (clothint == 3) {
					anim.Play ("WorkBronze");
				}
				if (clothint == 4) {
					anim.Play ("WorkDwarf");
				}
				if (clothint == 5) {
					anim.Play ("WorkLeather");
				}
			} else {
				if (clothint == 0) {
					anim.Play ("WorkWoman");
				}
				if (clothint == 1) {
					anim.Play ("WorkWarmWoman");
				}
				if (clothint == 2) {
					anim.Play ("WorkIronWoman");
				}
				if (clothint == 3) {
					anim.Play ("WorkBronzeWoman");
				}
				if (clothint == 4) {
					anim.Play ("WorkDwarfWoman");
				}
				if (clothint == 5) {
					anim.Play ("WorkLeatherWoman");
				}
			}
		}if(worktimer > 0 && tree != null){
			tree.GetComponent<ObjectScript>().empty = false;
		}if (worktimer <= 0.0f) {
			thissource.Stop();
			workprocess = false;
			// Each finished job takes one hp from the tree and sends the villager off carrying
			// wood (carry 1).
			tree.gameObject.tag = "Untagged";
			carrying = true;
			carry = 1;
			tree.GetComponent<ObjectScript>().hp--;
			// A tree at zero hp is set harvesting and released so it won't be worked again.
			if(tree.GetComponent<ObjectScript>().hp <= 0){
				tree.GetComponent<ObjectScript>().harvesting = true;
				tree.GetComponent<AudioSource>().PlayOneShot(fall);
				tree = null;
				TreeID = string.Empty;
			}
			// Without autowork the tree is given back after each job; with autowork the villager
			// keeps it for the next cycle.
			if(!autowork && tree != null){
				tree.GetComponent<ObjectScript>().empty = true;
				TreeID = string.Empty;
				tree = null;
			}
			SSSR.sprite = null;
			// treecount, capped at 5, shortens later jobs: with maxtimer 400 and treecount 5 the
			// next timer is drawn below 375.
			if (treecount < 5) {
				treecount += 1;
			}
			birdb = false;
			worktimer = Random.Range(mintimer, maxtimer-treecount*5);
			workperiod = Random.Range(500f, 1000f);
			workbool = false;
		}
	}
	void Mining () {
		if (sleep <= minsleep) {
			sleep += 5;
			sleepbool = false;
		}if (worktimer > 0.0f) {
			if (gender == 1) {
				if (clothint == 0) {
					anim.Play ("StoneWork");
				}
				if (clothint == 1) {
					anim.Play ("StoneWorkWarm");
				}
				if (clothint == 2) {
					anim.Play ("StoneWorkIron");
				}
				if (clothint == 3) {
					anim.Play ("StoneWorkBronze");
				}
				if (clothint == 4) {
					anim.Play ("StoneWorkDwarf");
				}
				if (clothint == 5) {
					anim.Play ("StoneWorkLeather");
				}
			} else {
				if (clothint == 0) {
					anim.Play ("StoneWorkWoman");
				}
				if (clothint == 1) {
					anim.Play ("StoneWorkWarmWoman");
				}
				if (clothint == 2) {
					anim.Play ("StoneWorkIronWoman");
				}
				if (clothint == 3) {
					anim.Play ("StoneWorkBronzeWoman");
				}
				if (clothint == 4) {
					anim.Play ("StoneWorkDwarfWoman");
				}
				if (clothint == 5) {
					anim.Play ("StoneWorkLeatherWoman");
				}
			}
		}stone.GetComponent<ObjectScript>().empty = false;
		if (worktimer <= 0.0f) {
			thissource.Stop();
			workprocess = false;
			workbool = false;
			// A stone whose hp is already 0 is destroyed on this finish; otherwise it loses one
			// hp. A stone at hp 1 reaches 0 here and is only destroyed on a later finish.
			if(stone.GetComponent<ObjectScript>().hp == 0){
				if(stone != null){
					Destroy(stone);
					StoneID = string.Empty;
				}
			}else{
				stone.GetComponent<ObjectScript>().hp--;
			}if (DNS.stargui < 9) {
				DNS.stargui++;
			}if(stone.tag != "meteorit")
			{
				carry = 2;
			}
			else
			{
				carry = 5;
			}if(work == 4 && stone.GetComponent<ObjectScript>().hp == 0){
				stone = null;
				StoneID = string.Empty;
			}if(work == 5 && stone.GetComponent<ObjectScript>().hp == 0){
				stone = null;
				StoneID = string.Empty;
			}
			if(!autowork && stone != null) {
				stone.GetComponent<ObjectScript>().empty = true;
				StoneID = string.Empty;
				stone = null;
			}
			if (stonecount < 5) {
				stonecount += 1;
			}
			// Mining while DNS.nature is set raises faith and godmood, with godmood capped at 100.
			if(DNS.nature){
				if(DNS.godmood < 100){
					DNS.godmood++;
				}
				DNS.faith++;
			}
			workperiod = Random.Range(500f, 1000f);
			SSSR.sprite = null;
			thissource.Stop();
			carrying = true;
			// With the animator off the villager shows its idle sprite for gender and clothing
			// while carrying.
			anim.enabled = false;
			if (gender == 1) {
				if(clothint == 0){
					SR.sprite = man;
				}
				if(clothint == 1){
					SR.sprite = warmman;
				}
				if(clothint == 2){
					SR.sprite = ironman;
				}
				if(clothint == 3){
					SR.sprite = copperman;
				}
				if(clothint == 4){
					SR.sprite = dwarfman;
				}
				if(clothint == 5){
					SR.sprite = leatherman;
				}
			}
			if(gender == 0) {
				if(clothint == 0){
					SR.sprite = woman;
				}
				if(clothint == 1){
					SR.sprite = warmwoman;
				}
				if(clothint == 2){
					SR.sprite = ironwoman;
				}
				if(clothint == 3){
					SR.sprite = copperwoman;
				}
				if(clothint == 4){
					SR.sprite = dwarfwoman;
				}
				if(clothint == 5){
					SR.sprite = leatherwoman;
				}
			}
			// Mining's next timer ignores stonecount and is drawn from 300 up to maxtimer.
			worktimer = Random.Range(300, maxtimer);
		}
	}
	void Deplanting () {
		// The clip starts again every frame while weeding.
		thissource.PlayOneShot(deplantsound);
		anim.Play ("Work");
		deplanttimer -= Time.deltaTime*60;
		// Each weeding removes the first plant in the list, adds 1–4 seeds and places the markers
		// first and second at the villager and 4.5 units to its left.
		if (deplanttimer <= 0.0f) {
			DNS.seeds += Random.Range(1, 5);
			thissource.Stop();
			deplantprocess = false;
			Destroy(plants[0].gameObject);
			plants.RemoveAt(0);
			first.transform.position = new Vector2 (transform.position.x, transform.position.y - 0f);
			second.transform.position = new Vector2 (transform.position.x - Random.Range(4.5f, 4.5f), transform.position.y + 0f);
			SSSR.sprite = null;
			plantsbool = false;
			// With autowork set, weeding leads straight into planting.
			if(autowork){
				plantprocess = true;
			}
			deplanttimer = Random.Range(50, 200);
		}
	}
	void OnMouseOver(){
		// Clicks are ignored while the game is paused, in the confirm dialog or saving. shown
		// stays true until OnMouseExit.
		if (DNS.paused == false && DNS.sure == false && DNS.saveint == false) {
			shown = true;
			// Healing mode: one click restores full hp, costs 10 faith and then turns healing mode
			// off, so each heal needs the mode to be chosen again.
			if (DNS.healing == true && GetComponent<Aborigen>().enabled) {
				if (Input.GetMouseButtonDown(0) && !death) {
					ComboText.FontSize = Mathf.FloorToInt(Perc(4f));
					ComboText.FontColor = DNS.healcolor;
					// The floating number is the hp restored, for example 40 for a villager at 60
					// of 100.
					ComboText.AddEntry(Mathf.FloorToInt(maxhp - hp), new Vector2(screenPos.x, Screen.height - screenPos.y - Perc(22f)));
					hp = maxhp;
					// A villager who woke meaning to hunt goes hunting at once once healed.
					if(autosleepwork && hygienework == -2){
						hunting = true;
						work = 1;
						workbool = false;
					}
					DNS.faith -= 10;
					// The check below 97 keeps a +3 step from pushing godmood past 99.
					if(DNS.whitegod && DNS.godmood < 97){
						DNS.godmood += 3;
					}
					DNS.magiccount++;
					if(believer == 0){
						believer = 1;
					}
					Instantiate (healing, transform.position, transform.rotation);
					thissource.PlayOneShot(healsound);
					if (DNS.stargui == 20 || DNS.tutor == 4) {
						DNS.stargui++;
						DNS.relmenu = false;
					}
					DNS.healing = false;
				}
			} else {
				if (Input.GetMouseButtonDown(0)) {
					// Only adults can be selected, and only when not mating, not doing work 8, not
					// dead, and not while building or killing mode is on.
					if (child == 0 && sex == false) {
						if(!workbool || work != 8){
							if (DNS.building == false && DNS.killing == false && !death) {
								// Outside the tutorial (stargui above 26), selection is open to
								// all. At step 18 only DNS.people[0] can be chosen, and in tutor 3
								// step 8 only men.
								if (DNS.stargui > 26 || (DNS.stargui == 18 && DNS.people[0] == gameObject || (DNS.tutor == 3 && DNS.stargui == 8 && gender == 1))) {
									// Clearing chosen and the highlight material on every adult
									// and on a living hero keeps a single selection.
									var humansType = GameObject.FindGameObjectsWithTag("man");
									var humansType1 = GameObject.FindGameObjectsWithTag("woman");
									foreach(GameObject humanType1 in humansType1)
									{
										if(humanType1.GetComponent<Aborigen>().child == 0)
										{
											humanType1.GetComponent<Aborigen>().chosen = false;
											humanType1.GetComponent<SpriteRenderer>().material = defaultone;
										}
									}if (humansType != null)
									{
										foreach(GameObject humanType in humansType)
										{
											if (humanType != null && humanType.GetComponent<Aborigen>().child == 0)
											{
												humanType.GetComponent<Aborigen>().chosen = false;
												humanType.GetComponent<SpriteRenderer>().material = defaultone;
											}
										}
									}
									if (DNS.hero != null && DNS.hero.GetComponent<HeroScript>().hp > 0) {
										DNS.heros.chosen = false;
										DNS.hero.GetComponent<SpriteRenderer>().material = DNS.heros.def;
									}
									// Selecting closes every open menu and mode so the villager's
									// own panel is the only one showing.
									DNS.buildmenu = false;
									DNS.addmenu = false;
									DNS.mapmenu = false;
									DNS.wagons = false;
									DNS.settlegrade = false;
									DNS.choosemenu = false;
									DNS.relmenu = false;
									DNS.building = false;
									DNS.planting = false;
									DNS.paused = false;
									DNS.open4 = false;
									chosen = true;
									SR.material = chosenone;
									// defchoose is cleared on every villager in DNS.people.
									foreach(GameObject person in DNS.people) {
										Aborigen defchoosed = person.GetComponent<Aborigen> ();
										defchoosed.defchoose = false;
									}
									if(gender == 0){
										// One of four voice lines is played for the villager's
										// gender, from the Russian set when the locale is Russian
										// or Ukrainian.
										int randomchoose = Random.Range(1, 5);
										thissource.Stop();
										if (Locale.Language == "Russian" || Locale.Language == "Ukrainian") {
											if (randomchoose == 1) {
												thissource.PlayOneShot(rws1);
											}
											if (randomchoose == 2) {
												thissource.PlayOneShot(rws2);
											}
											if (randomchoose == 3) {
												thissource.PlayOneShot(rws3);
											}
											if (randomchoose == 4) {
												thissource.PlayOneShot(rws4);
											}
										} else {
											if (randomchoose == 1) {
												thissource.PlayOneShot(ws1);
											}
											if (randomchoose == 2) {
												thissource.PlayOneShot(ws2);
											}
											if (randomchoose == 3) {
												thissource.PlayOneShot(ws3);
											}
											if (randomchoose == 4) {
												thissource.PlayOneShot(ws4);
											}
										}
									}if(gender == 1){
										int randomchoose1 = Random.Range(1, 5);
										thissource.Stop();
										if (Locale.Language == "Russian" || Locale.Language == "Ukrainian") {
											if (randomchoose1 == 1) {
												thissource.PlayOneShot(rms1);
											}
											if (randomchoose1 == 2) {
												thissource.PlayOneShot(rms2);
											}
											if (randomchoose1 == 3) {
												thissource.PlayOneShot(rms3);
											}
											if (randomchoose1 == 4) {
												thissource.PlayOneShot(rms4);
											}
										} else {
											if (randomchoose1 == 1) {
												thissource.PlayOneShot(ms1);
											}
											if (randomchoose1 == 2) {
												thissource.PlayOneShot(ms2);
											}
											if (randomchoose1 == 3) {
												thissource.PlayOneShot(ms3);
											}
											if (randomchoose1 == 4) {
												thissource.PlayOneShot(ms4);
											}
										}
									}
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
	}
}
