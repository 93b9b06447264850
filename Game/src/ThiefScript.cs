/*
 * Drives one moving character or cart whose behaviour is chosen by the integer specialization,
 * which Start, Update and OnGUI all branch on. Start copies pending trade amounts out of the
 * shared DayNightScript into this object's cargo fields and zeroes them there, so a caravan
 * carries a snapshot that Update adds to the stock when it reaches the town hall. Mode -1 stands
 * near the town hall, keeps an idle villager in near, and lets the player fill up to four worker
 * slots through OnGUI. Its go button switches the same object to mode 0, which travels away and
 * returns with the wagon cargo. The other modes walk toward a tagged target and either deposit
 * goods on arrival or destroy themselves past a distance, and mode 9 turns into mode 4 partway
 * through its trip.
 */
using UnityEngine;
using System.Collections.Generic;
public class ThiefScript : MonoBehaviour {
	public GameObject ratusha;
	public GameObject home;
	public GameObject near;
	/// <summary>
	/// Selects the branch that runs in Start, Update and OnGUI. It changes at runtime in two
	/// places: the go button turns -1 into 0, and mode 9 becomes 4 when it reaches its portal.
	/// </summary>
	public int specialization;
	/// <summary>
	/// Number of recruited workers, kept in step with workers.Count. The empty-slot button refuses
	/// to recruit once it reaches 4.
	/// </summary>
	public int count;
	//For 0
	public int wood;
	public int meatget;
	public int iron;
	public int flax;
	public int sword;
	public int armor;
	public int gun;
	/// <summary>
	/// Filled only by mode 7 in Start and added to DNS.beer when mode 7 arrives.
	/// </summary>
	private int beer;
	//--------
	public GUISkin main;
	public GUISkin boxes;
	public GUISkin go;
	public Vector3 screenPos;
	/// <summary>
	/// Villagers recruited by the mode -1 slots. OnGUI shows only the first four, and mode 0 waits
	/// for this list to empty before turning back.
	/// </summary>
	public List<GameObject> workers;
	/// <summary>
	/// Rebuilt from scratch every frame in mode -1 and holds the candidates that near may be chosen
	/// from.
	/// </summary>
	public List<GameObject> people;
	public DayNightScript DNS;
	/// <summary>
	/// Static, so it is shared by every instance. Update overwrites it each frame from
	/// ControlScript.percent, which means the last instance to update sets the scale for all of
	/// them.
	/// </summary>
	public static float PercentScale = 100;
	/// <summary>
	/// Converts a percentage of the shorter screen side into pixels, scaled by PercentScale. On a
	/// 1920x1080 screen at PercentScale 100, rateByScreen is 10.8, so Perc(25) returns 270.
	/// </summary>
	public static float Perc(float rate){//- проценты от ширины\высоты, в зависимости от того что больше
		float rateByScreen=((Screen.height>Screen.width)?Screen.width:Screen.height)/100f;
		return rateByScreen*rate*(PercentScale/100f);
	}
	public Animator anim;
	public SpriteRenderer SR;
	public Sprite def;
	// Use this for initialization
	void Start () {
		// Every branch below reads DNS, so it must be assigned before the snapshots run.
		DNS=Camera.main.GetComponent<DayNightScript>();
		// Mode 9 takes the pending gathered amounts and zeroes them in DNS so they are counted
		// once. This trip carries stone in flax, leather in sword and seeds in armor, which mode 4
		// unpacks later.
		if(specialization==9){
			wood=DNS.woodget;
			meatget=DNS.meatget;
			flax=DNS.stoneget;
			sword=DNS.leatherget;
			armor=DNS.seedsget;
			iron=DNS.ironget;
			DNS.woodget=0;
			DNS.meatget=0;
			DNS.stoneget=0;
			DNS.seedsget=0;
			DNS.leatherget=0;
			DNS.ironget=0;
		}
		// The mode 5 caravan snapshots beer into armor and seeds into gun, and mode 5's arrival
		// branch adds them back to the matching DNS stocks.
		if(specialization==5){
			wood=DNS.woodget;
			meatget=DNS.meatget;
			flax=DNS.stoneget;
			sword=DNS.leatherget;
			armor=DNS.beerget;
			gun=DNS.seedsget;
			iron=DNS.ironget;
			DNS.beerget=0;
			DNS.woodget=0;
			DNS.meatget=0;
			DNS.stoneget=0;
			DNS.seedsget=0;
			DNS.leatherget=0;
			DNS.ironget=0;
			// The bonus applies only when nordpay is set and days is a multiple of 3. Integer
			// Random.Range excludes its upper bound, so this adds 10 to 19 swords and 6 to 11
			// iron.
			if(DNS.nordpay&&DNS.days%3==0){
				sword+=Random.Range(10,20);
				iron+=Random.Range(6,12);
			}

		}
		// Mode 7 also takes vegetables into sword and beer into the private beer field.
		if(specialization==7){
			wood=DNS.woodget;
			meatget=DNS.meatget;
			flax=DNS.stoneget;
			sword=DNS.vegsget;
			armor=DNS.leatherget;
			gun=DNS.seedsget;
			beer=DNS.beerget;
			iron=DNS.ironget;
			DNS.beerget=0;
			DNS.woodget=0;
			DNS.meatget=0;
			DNS.stoneget=0;
			DNS.seedsget=0;
			DNS.vegsget=0;
			DNS.leatherget=0;
			DNS.ironget=0;
		}
		// Mode -1 later switches anim on and off and swaps sprites through these two components.
		anim=GetComponent<Animator>();
		SR=GetComponent<SpriteRenderer>();
	}

	void Update () {
		// Recovers the DayNightScript reference if it is missing when Update runs, so the code
		// below can read it.
		if(DNS==null){
			DNS=Camera.main.GetComponent<DayNightScript>();}
		PercentScale = DNS.controller.GetComponent<ControlScript>().percent;
		// Reports the current position to Haze every frame in every mode.
		Haze.AddVisited((Vector2)transform.position);
		Haze.AddConrolled((Vector2)transform.position);
		//RATSHA!
		if(specialization==-1){
			// Mode -1 recruiting post. home is looked up by the ratusha tag once and reused after
			// that.
			if(home==null)
			{home=GameObject.FindGameObjectWithTag("ratusha");}
				// While no wagon is returning, the post walks to 5 units left of the town hall and
				// stops animating once it is within 0.1 there.
				if(!DNS.wagonback){
					// Rotating 180 degrees around Y mirrors the sprite so it faces its direction
					// of travel. When the x difference is exactly zero, the previous facing is
					// kept.
					if(transform.position.x-home.transform.position.x-5<0){
						transform.eulerAngles=new Vector3(0,180,0);
					}
					if(transform.position.x-home.transform.position.x-5>0){
						transform.eulerAngles=new Vector3(0,0,0);
					}
					transform.position=Vector3.MoveTowards(transform.position,new Vector3(home.transform.position.x-5,transform.position.y,2),0.8f*Time.deltaTime);
					if(Vector2.Distance(transform.position,new Vector3(home.transform.position.x-5,transform.position.y,2))<0.1f)
					{
						// When parked, the animator is paused and the default sprite is restored
						// so the figure stands still.
						anim.enabled=false;
						if(SR.sprite!=def){
							SR.sprite=def;
					
						}
					
						}
						else
					{anim.enabled=true;}
				}
				else{
					// Once the wagon is returning, the post walks into the town hall itself. On
					// arrival it clears both wagon flags and removes itself.
					anim.enabled=true;
					if(transform.position.x-home.transform.position.x<0){
						transform.eulerAngles=new Vector3(0,0,0);
					}
					if(transform.position.x-home.transform.position.x>0){
						transform.eulerAngles=new Vector3(0,180,0);
					}
					transform.position=Vector3.MoveTowards(transform.position,new Vector3(home.transform.position.x,transform.position.y,2),0.8f*Time.deltaTime);
					if(Vector2.Distance(transform.position,new Vector3(home.transform.position.x,transform.position.y,2))<0.1f){
						DNS.wagonback=false;
						DNS.wagonsent=false;
						Destroy(this.gameObject);
					}
				}
				// Candidates are gathered again each frame so that villagers who became busy or
				// died drop out.
				people.Clear();
				GameObject[] mans = GameObject.FindGameObjectsWithTag("man");
				if(mans!=null){
					foreach(GameObject man in mans){
						if(man!=null){
							// A villager qualifies only if building is true and every listed
							// activity flag is false.
							if(!man.GetComponent<Aborigen>().mining&&!man.GetComponent<Aborigen>().workbool
								&&!man.GetComponent<Aborigen>().hunting&&!man.GetComponent<Aborigen>().deplantbool
								&&man.GetComponent<Aborigen>().building&&!man.GetComponent<Aborigen>().drinking&&
								!man.GetComponent<Aborigen>().dungeon&&!man.GetComponent<Aborigen>().plantprocess&&
								!man.GetComponent<Aborigen>().deplantbool&&!man.GetComponent<Aborigen>().plantsbool
								&&!man.GetComponent<Aborigen>().fightoff&&!man.GetComponent<Aborigen>().sleepbool
								&&!man.GetComponent<Aborigen>().drinking&&!man.GetComponent<Aborigen>().sex
								&&!man.GetComponent<Aborigen>().death&&!man.GetComponent<Aborigen>().bushbool
								&&!man.GetComponent<Aborigen>().workbool&&!man.GetComponent<Aborigen>().fight
								&&!man.GetComponent<Aborigen>().hunting&&!man.GetComponent<Aborigen>().down
								&&!man.GetComponent<Aborigen>().downer&&!man.GetComponent<Aborigen>().up
								&&!man.GetComponent<Aborigen>().upper&&!man.GetComponent<Aborigen>().workbool
								&&!man.GetComponent<Aborigen>().carrying&&!man.GetComponent<Aborigen>().learning
								&&!man.GetComponent<Aborigen>().reproprocess&&!man.GetComponent<Aborigen>().sleepbool
								&&!man.GetComponent<Aborigen>().hunting&&!man.GetComponent<Aborigen>().fight)
							{people.Add(man);}
						}
					}
				}
				GameObject[] womans = GameObject.FindGameObjectsWithTag("woman");
				if(womans!=null){
					foreach(GameObject woman in womans){
						if(woman!=null){
							if(!woman.GetComponent<Aborigen>().mining&&!woman.GetComponent<Aborigen>().workbool
								&&!woman.GetComponent<Aborigen>().hunting&&!woman.GetComponent<Aborigen>().deplantbool
								&&woman.GetComponent<Aborigen>().building&&!woman.GetComponent<Aborigen>().drinking&&
								!woman.GetComponent<Aborigen>().dungeon&&!woman.GetComponent<Aborigen>().plantprocess&&!woman.GetComponent<Aborigen>().deplantbool
								&&!woman.GetComponent<Aborigen>().plantsbool
								&&!woman.GetComponent<Aborigen>().fightoff&&!woman.GetComponent<Aborigen>().sleepbool
								&&!woman.GetComponent<Aborigen>().drinking&&!woman.GetComponent<Aborigen>().sex
								&&!woman.GetComponent<Aborigen>().death&&!woman.GetComponent<Aborigen>().bushbool
								&&!woman.GetComponent<Aborigen>().workbool&&!woman.GetComponent<Aborigen>().fight
								&&!woman.GetComponent<Aborigen>().hunting&&!woman.GetComponent<Aborigen>().down
								&&!woman.GetComponent<Aborigen>().downer&&!woman.GetComponent<Aborigen>().up
								&&!woman.GetComponent<Aborigen>().upper&&!woman.GetComponent<Aborigen>().workbool
								&&!woman.GetComponent<Aborigen>().carrying&&!woman.GetComponent<Aborigen>().learning
								&&!woman.GetComponent<Aborigen>().reproprocess&&!woman.GetComponent<Aborigen>().sleepbool
								&&!woman.GetComponent<Aborigen>().hunting&&!woman.GetComponent<Aborigen>().fight)
							{people.Add(woman);}
						}
					}
				}
			// Keeps near only while it is still free. A villager who stopped building, has mood or
			// sleep at zero or below, or has any busy flag set is dropped. One exception is kept:
			// work 12 on this very object, which is not by itself a reason to drop.
			if(near!=null){
				Aborigen p = near.GetComponent<Aborigen>();
				if(!p.building){near=null;}
				if(p.dungeon||p.mood<=0||p.sleep<=0||(p.workbool&&p.work<12)||(p.workbool&&p.work==12&&p.structure!=this.gameObject)||
					p.sex||p.deplantbool||p.plantsbool||p.reproprocess||p.death||p.bushbool||p.workbool||p.plantsbool||p.plantprocess||p.fight||p.hunting||
					p.down||p.downer||p.up||p.upper||p.workbool||p.carrying||p.learning||p.reproprocess||p.sleepbool||p.hunting||p.fight)
				{
					near=null;
				}
			}

			// Switches near to any free candidate that is closer along x. Heights are flattened to
			// this object's y, so only horizontal distance counts.
			foreach(GameObject one in people){
				if(near!=null){
					if(Vector2.Distance(transform.position,new Vector2(one.transform.position.x,transform.position.y))<
						Vector2.Distance(transform.position,new Vector2(near.transform.position.x,transform.position.y))
					   &&!one.GetComponent<Aborigen>().dungeon
						&&!one.GetComponent<Aborigen>().workbool&&!one.GetComponent<Aborigen>().down
						&&!one.GetComponent<Aborigen>().downer&&!one.GetComponent<Aborigen>().up
						&&!one.GetComponent<Aborigen>().upper&&!one.GetComponent<Aborigen>().workbool
						&&!one.GetComponent<Aborigen>().carrying&&!one.GetComponent<Aborigen>().death
						&&!one.GetComponent<Aborigen>().learning
						&&!one.GetComponent<Aborigen>().reproprocess&&!one.GetComponent<Aborigen>().sleepbool
						&&!one.GetComponent<Aborigen>().hunting&&!one.GetComponent<Aborigen>().fight)
					{near=one;}}
			}
			// When nothing is held, a random entry from people is taken as the starting choice.
			if(near==null&&people.Count!=0&&people!=null)
			{near=people[Random.Range(0,people.Count-1)];}
			}
		//------------
		//WAGON
		if(specialization==0){
			// The wagon copies the DNS wagon amounts every frame, so anything added to them during
			// the trip is carried home.
			if(wood!=DNS.wagonwood){wood=DNS.wagonwood;}
			if(flax!=DNS.wagonleather){flax=DNS.wagonleather;}
			if(iron!=DNS.wagoniron){iron=DNS.wagoniron;}
			if(sword!=DNS.wagonswords){sword=DNS.wagonswords;}
			if(armor!=DNS.wagonmeat){armor=DNS.wagonmeat;}
			if(gun!=DNS.wagonstone){gun=DNS.wagonstone;}
			if(home==null)
			{home=GameObject.FindGameObjectWithTag("ratusha");}
			// Outbound, the wagon heads to 70 units left of the town hall.
			if(!DNS.wagonback){
				if(transform.position.x-(home.transform.position.x-70)<0){
					transform.eulerAngles=new Vector3(0,0,0);
				}
				if(transform.position.x-(home.transform.position.x-70)>0){
					transform.eulerAngles=new Vector3(0,180,0);
				}
				transform.position=Vector3.MoveTowards(transform.position,new Vector3(home.transform.position.x-70,transform.position.y,3),0.8f*Time.deltaTime);
				// Beyond 50 units from the hall the wagon fades. With the hall at x 0 the target
				// is -70, so at x -35 alpha is 1-(-35/-70)=0.5 and at -70 it reaches 0.
				if(Vector2.Distance(transform.position,new Vector2(home.transform.position.x,transform.position.y))>50){
					SR.color=new Color(SR.color.r,SR.color.g,SR.color.b,1-(transform.position.x/(home.transform.position.x-70)));
				}
				// The return leg starts only after workers has been emptied.
				if(workers.Count==0)
				{DNS.wagonback=true;}
			}
			else{
				if(transform.position.x-(home.transform.position.x)<0){
					transform.eulerAngles=new Vector3(0,0,0);
				}
				if(transform.position.x-(home.transform.position.x)>0){
					transform.eulerAngles=new Vector3(0,180,0);
				}
				transform.position=Vector3.MoveTowards(transform.position,new Vector3(home.transform.position.x,transform.position.y,3),0.8f*Time.deltaTime);
				// Arrival within 0.2 units banks the cargo, resets every wagon counter and flag,
				// releases the workers and destroys the wagon.
				if(Vector2.Distance(transform.position,new Vector2(home.transform.position.x,transform.position.y))<=0.2f){
					DNS.wood+=wood;
					DNS.flax+=flax;
					DNS.iron+=iron;
					DNS.swords+=sword;
					DNS.armorcloth+=armor;
					DNS.stone+=gun;
					DNS.wagonback=false;
					DNS.wagonsent=false;
					DNS.wagonwood=0;
					DNS.wagonleather=0;
					DNS.wagoniron=0;
					DNS.wagonswords=0;
					DNS.wagonmeat=0;
					DNS.wagonstone=0;
					
					// Indices go from 3 down to 0 so that RemoveAt never shifts an element that
					// has not been visited yet.
					for(int i=3;i>=0;i--){
						if(i<workers.Count){
							workers[i].gameObject.GetComponent<Aborigen>().workbool=false;
							workers.RemoveAt(i);
							}
						}
					DNS.wagonsent=false;
					Destroy(this.gameObject);
					}
				}
		//--------------
		}

		//THIEF VILLAGE
		if(specialization==1){
			if(home==null)
			{home=GameObject.FindGameObjectWithTag("ratusha");}
			// thiefint picks the target town hall. Odd values 1, 3 and 5 use the northern tag, and
			// even values use the desert tag.
			if(DNS.thiefint==1){
				ratusha=GameObject.FindGameObjectWithTag("nordratucha");
			}
			if(DNS.thiefint==2){
				ratusha=GameObject.FindGameObjectWithTag("desertratusha");}
			if(DNS.thiefint==3){
				ratusha=GameObject.FindGameObjectWithTag("nordratucha");
			}if(DNS.thiefint==4){
				ratusha=GameObject.FindGameObjectWithTag("desertratusha");}
			if(DNS.thiefint==5){
				ratusha=GameObject.FindGameObjectWithTag("nordratucha");
			}
			if(transform.position.x-ratusha.transform.position.x<0){
				transform.eulerAngles=new Vector3(0,0,0);
			}
			if(transform.position.x-ratusha.transform.position.x>0){
				transform.eulerAngles=new Vector3(0,180,0);
			}
			transform.position=Vector3.MoveTowards(transform.position,new Vector3(ratusha.transform.position.x,transform.position.y,5),1.2f*Time.deltaTime);
			// The thief disappears once it is more than 30 units horizontally from home. Any other
			// thiefint leaves ratusha unset.
			if(Vector2.Distance(transform.position,new Vector2(home.transform.position.x,transform.position.y))>30){
				Destroy(this.gameObject);}
		
		}
		//THIEF HOME
		if(specialization==2){
			if(home==null)
			{home=GameObject.FindGameObjectWithTag("ratusha");}
			// The returning thief walks to the town hall and is rewarded when it gets within 2
			// units.
			transform.position=Vector3.MoveTowards(transform.position,new Vector3(home.transform.position.x,transform.position.y,5),1.2f*Time.deltaTime);
			if(transform.position.x-home.transform.position.x<0){
				transform.eulerAngles=new Vector3(0,0,0);
			}
			if(transform.position.x-home.transform.position.x>0){
				transform.eulerAngles=new Vector3(0,180,0);
			}
			if(Vector2.Distance(transform.position,new Vector2(home.transform.position.x,transform.position.y))<2)
			{
				// The reward is added once, and the object is then destroyed.
				DNS.thiefsuccess = true;
				// Each thiefint gives a different resource and range. The upper bound is
				// exclusive, so thiefint 1 adds 5 to 9 wood and thiefint 5 adds 2 to 4 iron.
				if(DNS.thiefint==1){
					DNS.wood+=Random.Range(5, 10);
				}
				if(DNS.thiefint==2){
					DNS.stone+=Random.Range(5, 10);
				}
				if(DNS.thiefint==3){
					DNS.stone+=Random.Range(5, 15);
				}
				if(DNS.thiefint==4){
					DNS.stone+=Random.Range(3, 10);
				}
				if(DNS.thiefint==5){
					DNS.iron+=Random.Range(2, 5);}
				Destroy(this.gameObject);

			}
		
		}
		//DESERT THIEF STARTPOINT
		if(specialization==3){
			// Mode 3 heads toward the desert town hall and is destroyed after travelling more than
			// 60 units from home.
			if(home==null)
			{home=GameObject.FindGameObjectWithTag("ratusha");}
			if(ratusha==null)
			{ratusha=GameObject.FindGameObjectWithTag("desertratusha");}
			if(transform.position.x-ratusha.transform.position.x<0){
				transform.eulerAngles=new Vector3(0,0,0);
			}
			if(transform.position.x-ratusha.transform.position.x>0){
				transform.eulerAngles=new Vector3(0,180,0);
			}
			transform.position=Vector3.MoveTowards(transform.position,new Vector3(ratusha.transform.position.x,transform.position.y,5),1.2f*Time.deltaTime);
			if(Vector2.Distance(transform.position,new Vector2(home.transform.position.x,transform.position.y))>60){
				Destroy(this.gameObject);}
		}
		// Mode 4 brings a desert cargo to the town hall and adds it to stock within 1 unit. Its
		// fields are usually filled by mode 9 before the switch.
		if(specialization==4){
			if(home==null)
			{home=GameObject.FindGameObjectWithTag("desertportal");}
			if(ratusha==null)
			{ratusha=GameObject.FindGameObjectWithTag("ratusha");}
			if(transform.position.x-ratusha.transform.position.x<0){
				transform.eulerAngles=new Vector3(0,0,0);
			}
			if(transform.position.x-ratusha.transform.position.x>0){
				transform.eulerAngles=new Vector3(0,180,0);
			}
			transform.position=Vector3.MoveTowards(transform.position,new Vector3(ratusha.transform.position.x,transform.position.y,5),1f*Time.deltaTime);
			if(Vector2.Distance(transform.position,new Vector2(ratusha.transform.position.x,transform.position.y))<1){
				DNS.wood+=wood;
				DNS.stone+=flax;
				DNS.leather+=sword;
				DNS.seeds+=armor;
				DNS.meat+=meatget;
				DNS.iron+=iron;
				Destroy(this.gameObject);}

		}
		///CARAVAN FROM NORE
		if(specialization==5){
			// The mode 5 northern caravan delivers its Start snapshot, including any bonus swords
			// and iron, when it gets within 1 unit of the town hall.
			if(home==null)
			{home=GameObject.FindGameObjectWithTag("nordratusha");}
			if(ratusha==null)
			{ratusha=GameObject.FindGameObjectWithTag("ratusha");}
			if(transform.position.x-ratusha.transform.position.x<0){
				transform.eulerAngles=new Vector3(0,0,0);
			}
			if(transform.position.x-ratusha.transform.position.x>0){
				transform.eulerAngles=new Vector3(0,180,0);
			}
			transform.position=Vector3.MoveTowards(transform.position,new Vector3(ratusha.transform.position.x,transform.position.y,5),1.2f*Time.deltaTime);
			if(Vector2.Distance(transform.position,new Vector2(ratusha.transform.position.x,transform.position.y))<1){
				DNS.wood+=wood;
					DNS.stone+=flax;
					DNS.leather+=sword;
					DNS.beer+=armor;
					DNS.seeds+=gun;
					DNS.iron+=iron;
				DNS.meat+=meatget;
				Destroy(this.gameObject);}
		}
		//TO NORD
		if(specialization==6){
			// Mode 6 walks toward the northern town hall and is destroyed once it is more than 60
			// units from home.
			if(home==null)
			{home=GameObject.FindGameObjectWithTag("ratusha");}
			if(ratusha==null)
			{ratusha=GameObject.FindGameObjectWithTag("nordratusha");}
			if(transform.position.x-ratusha.transform.position.x<0){
				transform.eulerAngles=new Vector3(0,0,0);
			}
			if(transform.position.x-ratusha.transform.position.x>0){
				transform.eulerAngles=new Vector3(0,180,0);
			}
			transform.position=Vector3.MoveTowards(transform.position,new Vector3(ratusha.transform.position.x,transform.position.y,5),1.2f*Time.deltaTime);
			if(Vector2.Distance(transform.position,new Vector2(home.transform.position.x,transform.position.y))>60){
				Destroy(this.gameObject);}
		}
		//TROPIC CARAVAN
		if(specialization==7){
			// The mode 7 tropical caravan moves at 0.8 and delivers within 1 unit of the town
			// hall.
			if(home==null)
			{home=GameObject.FindGameObjectWithTag("trportal");}
			if(ratusha==null)
			{ratusha=GameObject.FindGameObjectWithTag("ratusha");}
			if(transform.position.x-ratusha.transform.position.x<0){
				transform.eulerAngles=new Vector3(0,0,0);
			}
			if(transform.position.x-ratusha.transform.position.x>0){
				transform.eulerAngles=new Vector3(0,180,0);
			}
			transform.position=Vector3.MoveTowards(transform.position,new Vector3(ratusha.transform.position.x,transform.position.y,5),0.8f*Time.deltaTime);
			if(Vector2.Distance(transform.position,new Vector2(ratusha.transform.position.x,transform.position.y))<1){
				DNS.wood+=wood;
				DNS.stone+=flax;
				DNS.meat+=meatget;
				DNS.vegs+=sword;
				// Bread gains the vegetables and meat together. With sword 4 and meatget 6, vegs
				// gets +4, meat gets +6 and bread gets +10.
				DNS.bread+=sword+meatget;
				DNS.iron+=iron;
				DNS.leather+=armor;
				DNS.seeds+=gun;
				DNS.beer+=beer;
				Destroy(this.gameObject);
				}
		}
		// Mode 8 walks to the tropical portal and is destroyed within 0.15 of it, without adding
		// any goods.
		if(specialization==8){
			if(home==null)
			{home=GameObject.FindGameObjectWithTag("ratusha");}
			if(ratusha==null)
			{ratusha=GameObject.FindGameObjectWithTag("trportal");}
			if(transform.position.x-ratusha.transform.position.x<0){
				transform.eulerAngles=new Vector3(0,0,0);
			}
			if(transform.position.x-ratusha.transform.position.x>0){
				transform.eulerAngles=new Vector3(0,180,0);
			}
			transform.position=Vector3.MoveTowards(transform.position,new Vector3(ratusha.transform.position.x,transform.position.y,5),1.2f*Time.deltaTime);
			if(Vector2.Distance(transform.position,new Vector2(ratusha.transform.position.x,transform.position.y))<(0.15f))
			{Destroy(this.gameObject);}
		}
		// Mode 9 carries its Start snapshot to the desert portal. If no portal with that tag
		// exists, it is destroyed.
		if(specialization==9){
			if(home==null)
			{home=GameObject.FindGameObjectWithTag("desertratusha");}
			if(ratusha==null)
			{ratusha=GameObject.FindGameObjectWithTag("desertportalback");}
			if(ratusha!=null){
				if(transform.position.x-ratusha.transform.position.x<0){
					transform.eulerAngles=new Vector3(0,0,0);
				}
				if(transform.position.x-ratusha.transform.position.x>0){
					transform.eulerAngles=new Vector3(0,180,0);
				}
				transform.position=Vector3.MoveTowards(transform.position,new Vector3(ratusha.transform.position.x,transform.position.y,5),1f*Time.deltaTime);
				if(Vector2.Distance(transform.position,new Vector2(ratusha.transform.position.x,transform.position.y))<1){
					// On reaching the portal, the object keeps its cargo, becomes mode 4, jumps to
					// a fixed x and retargets the town hall. From the next frame the mode 4 branch
					// delivers the goods.
					specialization=4;
					transform.position=new Vector3(-256.5f,transform.position.y,transform.position.z);
					ratusha=GameObject.FindGameObjectWithTag("ratusha");
				}
			}
			else
			{Destroy(this.gameObject);}
		}
	}

	/// <summary>
	/// Draws the recruiting interface only for mode -1, placing it relative to this object's screen
	/// position.
	/// </summary>
	void OnGUI () {
		if(specialization==-1){
			GUI.skin=main;
			screenPos=Camera.main.WorldToScreenPoint(transform.position);
			// The go button appears only with at least one worker. It turns this object into the
			// wagon, marks the wagon as sent and retags every worker as dead.
			if(workers.Count>0){
				GUI.skin=go;
				// GUI y runs downward while WorldToScreenPoint y runs upward, hence Screen.height
				// minus screenPos.y.
				if(GUI.Button(new Rect(screenPos.x,Screen.height-screenPos.y-260,50,50),string.Empty)){
					specialization=0;
					DNS.wagonsent=true;
					anim.enabled=true;
					foreach(GameObject worker in workers){
						worker.tag="dead";
					}
				}
			}
			// Four 50-pixel slots are laid out left to right starting 75 pixels left of the
			// object. Filled slots show a portrait, and clicking one releases that worker.
			for(int i=0;i<4;i++){
				if(i<workers.Count){
					GUI.skin=main;
					if(GUI.Button(new Rect(screenPos.x-75+i*50,Screen.height-screenPos.y-200,50,50),workers[i].GetComponent<Aborigen>().portrait))
					{
						workers[i].gameObject.GetComponent<Aborigen>().workbool=false;
						workers.RemoveAt(i);
						count--;}
				}
				else
				{
					GUI.skin=boxes;
					if(GUI.Button(new Rect(screenPos.x-75+i*50,Screen.height-screenPos.y-200,50,50),string.Empty))
					{
						// Recruiting needs a free slot, a held candidate, and at least two
						// villagers more than the current workers. With 3 people and 1 worker, 3>2
						// allows it; with 2 workers, 3>3 blocks it.
						if(count<4&&near!=null&&DNS.people.Count>workers.Count+1){
							near.GetComponent<Aborigen>().workbool=true;
							near.GetComponent<Aborigen>().work=8;
							// Plays a voice clip chosen by gender and by whether Locale.Language
							// is Russian.
							if(near.GetComponent<Aborigen>().gender==0)
							{
							int v = Random.Range(1, 4);
							if(Locale.Language=="Russian"){
							if(v==1){
									near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick1);
								}
								if(v==2){
									near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick2);
								}
								if(v==3){
									near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick3);
								}
								if(v==4){
									near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rwclick4);
								}
							}
							else
							{if(v==1){
									near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick1);
								}
								if(v==2){
									near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick2);
								}
								if(v==3){
									near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick3);
								}
								if(v==4){
									near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().wclick4);
								}}
							}
							if(near.GetComponent<Aborigen>().gender==1)
							{
								int v = Random.Range(1, 4);
							if(Locale.Language=="Russian"){
							if(v==1){
									near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick1);
								}
								if(v==2){
									near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick2);
								}
								if(v==3){
									near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick3);
								}
								if(v==4){
									near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().rmclick4);
								}
							}
							else
							{
							if(v==1){
									near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick1);
								}
								if(v==2){
									near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick2);
								}
								if(v==3){
									near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick3);
								}
								if(v==4){
									near.GetComponent<AudioSource>().PlayOneShot(near.GetComponent<Aborigen>().mclick4);
								}
				}
							}

							// The recruit is bound to this object through structure. That is why
							// near handling in Update tolerates work 12 only for this object, and
							// why near is cleared after the worker is added.
							near.GetComponent<Aborigen>().fightoff=false;
							near.GetComponent<Aborigen>().structure=this.gameObject;
							workers.Add(near);
							near=null;
							count++;}	
					}
				}
			}
			// Hover tooltips for the slots. Filled slots offer firing, empty ones offer adding
			// while villagers are spare, and otherwise a warning is shown.
			for(int i=0;i<4;i++){
				if(i<workers.Count){
					if(new Rect(screenPos.x-75+i*50,Screen.height-screenPos.y-200,50,50).Contains(Event.current.mousePosition)){
						GUI.Box(new Rect(Event.current.mousePosition.x+Perc(1),Event.current.mousePosition.y,Perc(25),Perc(10)),string.Empty);
						GUI.Label(new Rect(Event.current.mousePosition.x+Perc(3),Event.current.mousePosition.y+Perc(2),Perc(23),Perc(29)),L.G("Fire expedition member"));
					}
				}
				else if(DNS.people.Count>workers.Count+1){
					if(new Rect(screenPos.x-75+i*50,Screen.height-screenPos.y-200,50,50).Contains(Event.current.mousePosition)){
						GUI.Box(new Rect(Event.current.mousePosition.x+Perc(1),Event.current.mousePosition.y,Perc(25),Perc(10)),string.Empty);
						GUI.Label(new Rect(Event.current.mousePosition.x+Perc(3),Event.current.mousePosition.y+Perc(2),Perc(23),Perc(29)),L.G("Add expedition member"));
					}
				}else if(new Rect(screenPos.x-75+i*50,Screen.height-screenPos.y-200,50,50).Contains(Event.current.mousePosition)){
					GUI.Box(new Rect(Event.current.mousePosition.x+Perc(1),Event.current.mousePosition.y,Perc(28),Perc(10)),string.Empty);
					GUI.Label(new Rect(Event.current.mousePosition.x+Perc(3),Event.current.mousePosition.y+Perc(2),Perc(26),Perc(29)),L.G("You can't leave the village unprotected!"));
				}
			}
				// Tooltip for the go button area while at least one worker is recruited.
				if(workers.Count>0){
				if(new Rect(screenPos.x,Screen.height-screenPos.y-150,50,50).Contains(Event.current.mousePosition)){
					GUI.Box(new Rect(Event.current.mousePosition.x,Event.current.mousePosition.y,Perc(25),Perc(10)),string.Empty);
					GUI.Label(new Rect(Event.current.mousePosition.x+Perc(2),Event.current.mousePosition.y+Perc(2),Perc(23),Perc(29)),L.G("Go ahead!"));
				}
			}
		}
	}
}
