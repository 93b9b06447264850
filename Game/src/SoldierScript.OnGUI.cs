/*
 * Draws one soldier's immediate-mode GUI and applies the choices made in it. While the soldier is
 * alive and the DNS flags allow it, OnGUI places a health bar over the unit, offers catapult hire
 * and fire buttons, and recomputes whether the unit lies inside the drag-selection box. For a
 * chosen unit it draws a bottom panel with stats, combat-mode buttons and four equipment slots,
 * whose pickers trade items between this soldier and the stock counts on DNS. Each swap refunds
 * the worn item and strips its bonus before the new item's bonus is added. A dead soldier gets
 * revive and abandon buttons instead.
 */
using UnityEngine;

public partial class SoldierScript : MonoBehaviour
{
	/// <summary>
	/// Unity can call OnGUI several times per frame, once for each GUI event such as layout,
	/// repaint and mouse events. Every widget below is therefore rebuilt on each call, and the
	/// state it changes (invent, mode, gear codes, DNS counts) is what carries over between calls.
	/// </summary>
	void OnGUI()
	{
		// The whole living-unit interface, including the selection test and the bottom panel, is
		// skipped while death is set, while DNS.open is false or while DNS.showaut is true. A dead
		// unit only reaches the separate death block at the end.
		if(!death && DNS.open && !DNS.showaut)
		{
			// A lower GUI.depth is drawn above OnGUI scripts with a higher depth, so at -2 these
			// bars and panels sit over GUI drawn at the default depth of 0.
			GUI.depth = -2;
			
			// WorldToScreenPoint gives pixel coordinates with the origin at the bottom left. Both
			// the health bar and the selection test read this cached value later in the call.
			screenPos = Camera.main.WorldToScreenPoint(transform.position);
			
			// GUI space has its origin at the top left, so y is mirrored. Example: with a screen
			// height of 1080, a unit at screen y 300 lands at GUI y 780. The selection rectangle
			// below is built in this same top-down space.
			screenPos.y = Screen.height - screenPos.y ;
			
			// The world-space bar appears only when shown is set, when hp drops under 50, or while
			// the unit is fighting. Otherwise healthy idle units draw no bar.
			if(shown || hp<50 || fight)
			{
				if(!death)
				{
					// When the camera is zoomed in (orthographic size under 4.8), the bar's lift
					// above the unit grows as the size shrinks: Perc(4) times (6.6 minus size).
					// Example: size 4 gives Perc(4)*2.6 = Perc(10.4), and size 4.8 gives
					// Perc(7.2). At 4.8 and above the lift is a fixed Perc(8).
					if(Camera.main.GetComponent<Camera>().orthographicSize < 4.8f)
					{
						// The bar's width is half of HealthBarLength and it starts a fifth of that
						// length left of the unit. Example: a length of 100 spans from 20 pixels
						// left of the unit to 30 pixels right of it.
						GUI.DrawTexture (new Rect(screenPos.x - HealthBarLength/5, screenPos.y - Perc(4f)*(6.6f-Camera.main.GetComponent<Camera>().orthographicSize), HealthBarLength/2, 50), healthbar);
						// The frame uses MaxHealthBarLength with the same proportions and is one
						// pixel higher and two pixels taller than the bar, so it outlines the
						// full-health extent. Because it is drawn after the bar, it layers on top
						// of it.
						GUI.DrawTexture (new Rect(screenPos.x - MaxHealthBarLength/5, screenPos.y - Perc(4f)*(6.6f-Camera.main.GetComponent<Camera>().orthographicSize)-1, MaxHealthBarLength/2, 52), healthframe);
					}
					else
					{
						// This is the same pair as the zoomed-in case, with the fixed Perc(8) lift
						// used for every orthographic size of 4.8 and up.
						GUI.DrawTexture (new Rect(screenPos.x - HealthBarLength/5, screenPos.y - Perc(8f), HealthBarLength/2, 50), healthbar);
						GUI.DrawTexture (new Rect(screenPos.x - MaxHealthBarLength/5, screenPos.y - Perc(8f)-1, MaxHealthBarLength/2, 52), healthframe);
					}
				}
			}		

			// A catapult unit gets a single 50-pixel button 175 pixels above its GUI position.
			// Whether it hires or fires depends on workbool, and both choices need a unit in near.
			if(catapult)
			{
				// The font size is set on the main skin's label style. That style is shared, so
				// the tooltip labels drawn next use this size.
				main.label.fontSize = Mathf.FloorToInt(Perc(3.2f));
				// Without a worker (workbool false), the button uses addskin and, when clicked,
				// hands the job to the nearest unit. It sets that unit's workbool and points its
				// catapulta back at this object.
				if(!workbool)
				{
					GUI.skin = addskin;
					if(near != null)
					{
						// The button's empty string label means only the skin's own background
						// shows, so addskin supplies the whole look.
						if(GUI.Button(new Rect (screenPos.x-25, screenPos.y-175, 50, 50), ""))
						{
							near.GetComponent<SoldierScript>().workbool = true;
							near.GetComponent<SoldierScript>().catapulta = gameObject;
						}
						// The skin is switched back to main before the hover box is drawn, so the
						// tooltip is not drawn with the hire skin.
						GUI.skin = main;
						// The hover test reuses the button's rect. The tooltip box opens just
						// right of the cursor and is drawn after the button, so it covers it.
						if(new Rect (screenPos.x-25, screenPos.y-175, 50, 50).Contains(Event.current.mousePosition))
						{
							GUI.Box(new Rect(Event.current.mousePosition.x + Perc (1f), Event.current.mousePosition.y, Perc (22f), Perc (12f)), "");
							GUI.Label(new Rect(Event.current.mousePosition.x + Perc (3f), Event.current.mousePosition.y + Perc (2f), Perc (20f), Perc (28f)), L.G("Hire your nearest soldier"));
						}
					}

				}
				else
				{
					// With a worker attached, the same spot becomes a fire button in the delete
					// skin. It is still only drawn while near is not null.
					GUI.skin = delete;
					if(near != null)
					{
						if(GUI.Button(new Rect (screenPos.x-25, screenPos.y-175, 50, 50), ""))
						{
							// The worker object held in structure is brought back: it is
							// activated, its SoldierScript, head object, SR renderer and
							// BoxCollider2D are re-enabled, and its workbool and walk are cleared.
							// The object is activated first, so the component calls act on a live
							// object.
							structure.SetActive(true);
							structure.GetComponent<SoldierScript>().enabled = true;
							structure.GetComponent<SoldierScript>().headobj.SetActive(true);
							structure.GetComponent<SoldierScript>().SR.enabled = true;
							structure.GetComponent<SoldierScript>().workbool = false;
							structure.GetComponent<BoxCollider2D>().enabled = true;
							structure.GetComponent<SoldierScript>().walk = false;
							// The reference is dropped only after every dereference above has run,
							// and clearing this catapult's workbool switches the button back to
							// hire on the next call.
							structure = null;
							workbool = false;
						}
						GUI.skin = main;
						if(new Rect (screenPos.x-25, screenPos.y-175, 50, 50).Contains(Event.current.mousePosition))
						{
							GUI.Box(new Rect(Event.current.mousePosition.x + Perc (1f), Event.current.mousePosition.y, Perc (20f), Perc (12f)), "");
							GUI.Label(new Rect(Event.current.mousePosition.x + Perc (3f), Event.current.mousePosition.y + Perc (2f), Perc (25f), Perc (28f)), L.G("Fire the worker"));
						}
					}
				}

			}
			
			// && binds tighter than ||, so this reads as (catapult and has a worker) or not a
			// catapult. An unmanned catapult never has choosed changed here.
			if(catapult && workbool || !catapult)
			{
				// choosed is rewritten on every call from the rectangle between the drag anchor
				// (DNS.mouseclickx/y) and the current mouse, whether or not a drag is in progress.
				// This branch handles a mouse right of the anchor, so x starts at the anchor.
				// Example: anchor x 100 and mouse x 300 give x 100 and width 200.
				if(Input.mousePosition.x> DNS.mouseclickx)
				{
					// Screen.height minus the higher of the anchor and current y is the box's top
					// in GUI coordinates, and the height is their distance, since Input y grows
					// upward while GUI y grows downward.
					if(new Rect(DNS.mouseclickx, Screen.height-Mathf.Max(Input.mousePosition.y, DNS.mouseclicky), Input.mousePosition.x-DNS.mouseclickx, Mathf.Abs(Input.mousePosition.y-DNS.mouseclicky)).Contains(screenPos))
					{
						// Rect.Contains with a Vector3 checks only x and y, so the depth returned
						// by WorldToScreenPoint has no effect on the test.
						choosed = true;
					}
					else
					{
						choosed = false;
					}
				}
				
				// Using <= here and > above means exactly one branch runs on each call. For a
				// mouse left of the anchor, x starts at the mouse. Example: anchor 300 and mouse
				// 100 also give x 100 and width 200. With equal x values the width is 0 and the
				// test can only match on the box's left edge.
				if(Input.mousePosition.x<= DNS.mouseclickx)
				{
					if(new Rect(Input.mousePosition.x, Screen.height-Mathf.Max(Input.mousePosition.y, DNS.mouseclicky), DNS.mouseclickx-Input.mousePosition.x, Mathf.Abs(Input.mousePosition.y-DNS.mouseclicky)).Contains(screenPos))
					{
						choosed = true;
					}
					else
					{
						choosed = false;
					}
				}
			}
			
			
			// The skin and button alignment are reset to main/centre before the panel, since the
			// catapult code above may have left addskin or delete active.
			GUI.skin = main;
			main.button.alignment = TextAnchor.MiddleCenter;
			// The bottom panel draws only for a chosen unit while DNS.paused is false. invent
			// keeps its value while the panel is hidden, so a picker left open reappears with it.
			if(chosen &&  !DNS.paused)
			{
				// With two or more entries in DNS.soldierschosen, only a unit whose masschosen
				// flag is set draws the panel. A single selection, or an empty list, lets any
				// chosen unit draw it.
				if(DNS.soldierschosen.Count < 2 || masschosen)
				{
					// The background is centred horizontally: Perc(79.8) wide starting Perc(39.9)
					// left of centre, covering the bottom Perc(40) of the screen. The slot columns
					// below all fall inside it.
					GUI.DrawTexture(new Rect(Screen.width/2 - Perc (39.9f), Screen.height - Perc (40f), Perc (79.8f), Perc (40f)), fon);
					
					// Catapults get the fixed mant1 portrait with no click handling. Other units
					// pick their portrait by gender, and a press on it starts movement mode.
					if(!catapult)
					{
						if(gender == 1)
						{
							// Gender 1 uses mant. Gender 0 uses womant below. Both are drawn in
							// the same rect.
							GUI.DrawTexture(new Rect(Screen.width/2 - Perc (2.75f), Screen.height - Perc (13f), Perc (10f), Perc (10f)), mant);
							if(new Rect(Screen.width/2 - Perc (5f), Screen.height - Perc (13f), Perc (10f), Perc (10f)).Contains(Event.current.mousePosition))
							{
								// Input.GetMouseButtonDown is true through the frame in which the
								// left button went down. A press over the portrait hands this
								// object to DNS as the one to move, with moveint reset to 0 and
								// both down flags cleared.
								if(Input.GetMouseButtonDown(0))
								{
									DNS.movement = true;
									DNS.moveobj = gameObject;
									DNS.moveint = 0;
									DNS.down = false;
									DNS.trdown = false;
								}
							}
						}
						
						if(gender == 0)
						{
							GUI.DrawTexture(new Rect(Screen.width/2 - Perc (2.75f), Screen.height - Perc (13f), Perc (10f), Perc (10f)), womant);
							
							if(new Rect(Screen.width/2 - Perc (5f), Screen.height - Perc (13f), Perc (10f), Perc (10f)).Contains(Event.current.mousePosition))
							{
								if(Input.GetMouseButtonDown(0))
								{
									// The gender 0 branch also re-selects the unit before entering
									// movement mode. It sets DNS.soldchoose and DNS.soldier to
									// this object, marks it chosen and one_click, and loads delay
									// with 6.
									DNS.soldchoose = true;
									DNS.soldier = gameObject;
									chosen = true;
									one_click = true;
									delay = 6;
									
									DNS.movement = true;
									DNS.moveobj = gameObject;
									DNS.moveint = 0;
									DNS.down = false;
									DNS.trdown = false;
								}
							}
						}
					}
					else GUI.DrawTexture(new Rect(Screen.width/2 - Perc (2.75f), Screen.height - Perc (13f), Perc (10f), Perc (10f)), mant1);
					
					// The label style is set for the name, then switched back to left alignment
					// for the stat labels that follow. This order matters because main is one
					// shared skin.
					main.label.fontSize = Mathf.FloorToInt(Perc(3.2f));
					
					main.label.alignment = TextAnchor.UpperCenter;
					GUI.Label(new Rect(Screen.width/2 - Perc (3.75f), Screen.height - Perc (3.25f), Perc (12f), Perc (10f)), L.G(names));
					
					main.label.alignment = TextAnchor.UpperLeft;
					
					// The bar width scales with hp/maxhp, and its left edge moves with the same
					// ratio. Example: at full health (hp equal to maxhp) the width is Perc(30) and
					// the left edge sits Perc(39.25) left of centre. At hp 0 the width is 0.
					GUI.DrawTexture(new Rect(Screen.width/2 - Perc (23.75f) - Perc (15.5f)*hp/maxhp, Screen.height - Perc (15.05f), hp/maxhp * Perc (30f), Perc (6.5f)), healthinvbar);
					// Defence and damage are printed live, so every equip or unequip below shows
					// here from the next call on.
					GUI.Label(new Rect(Screen.width/2 + Perc (27.5f), Screen.height - Perc (13f), Perc (8f), Perc (3.5f)), ": " + defence);
					GUI.Label(new Rect(Screen.width/2 + Perc (16.5f), Screen.height - Perc (13f), Perc (8f), Perc (3.5f)), ": " + damage);
					// Each mode button sets this unit's mode and copies it to every object in
					// DNS.soldierschosen. An object carrying both SoldierScript and
					// MercenaryScript gets the value on both components.
					if(GUI.Button(new Rect(Screen.width/2 + Perc (11.5f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), patrult))
					{
						mode = 1;
						// Entries without either component are skipped by the null checks, so the
						// list may hold other objects without failing here.
						if(DNS.soldierschosen.Count > 0)
						{
							foreach(GameObject s in DNS.soldierschosen)
							{
								if(s.GetComponent<SoldierScript>() != null)
								{
									s.GetComponent<SoldierScript>().mode = 1;
								}
								if(s.GetComponent<MercenaryScript>() != null)
								{
									s.GetComponent<MercenaryScript>().mode = 1;
								}
							}
						}
					}
					// Mode 2 is pushed to the group the same way as mode 1, with no other field
					// touched.
					if(GUI.Button(new Rect(Screen.width/2 + Perc (19.5f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), defendt))
					{
						mode = 2;
						
						if(DNS.soldierschosen.Count > 0)
						{
							foreach(GameObject s in DNS.soldierschosen)
							{
								if(s.GetComponent<SoldierScript>() != null)
								{
									s.GetComponent<SoldierScript>().mode = 2;
								}
								if(s.GetComponent<MercenaryScript>() != null)
								{
									s.GetComponent<MercenaryScript>().mode = 2;
								}
							}
						}
					}
					// Mode 3 also clears fight and fightwalk on each listed soldier or mercenary,
					// which the other two modes leave untouched.
					if(GUI.Button(new Rect(Screen.width/2 + Perc (27.5f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), defchooset))
					{
						mode = 3;
						
						if(DNS.soldierschosen.Count > 0)
						{
							foreach(GameObject s in DNS.soldierschosen)
							{
								if(s.GetComponent<SoldierScript>() != null)
								{
									s.GetComponent<SoldierScript>().mode = 3;
									s.GetComponent<SoldierScript>().fight = false;
									s.GetComponent<SoldierScript>().fightwalk = false;
								}
								if(s.GetComponent<MercenaryScript>() != null)
								{
									s.GetComponent<MercenaryScript>().mode = 3;
									s.GetComponent<MercenaryScript>().fight = false;
									s.GetComponent<MercenaryScript>().fightwalk = false;
								}
							}
						}
					}
					// The active mode is marked by drawing autotexture over the matching button's
					// rect. The rects are the same three used by the buttons, so a change to one
					// needs the same change in the other.
					if(mode == 1)
					{
						GUI.DrawTexture(new Rect(Screen.width/2 + Perc (11.5f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), autotexture);
					}
					if(mode == 2)
					{
						GUI.DrawTexture(new Rect(Screen.width/2 + Perc (19.5f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), autotexture);
					}
					if(mode == 3)
					{
						GUI.DrawTexture(new Rect(Screen.width/2 + Perc (27.5f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), autotexture);
					}
					
					// The four gear slots sit on the bottom row, left of centre: helmet at
					// Perc(39), armour at Perc(31), weapon or wand at Perc(23), ring at Perc(15).
					// Each slot toggles invent between 0 and its own picker number: 1 helmet, 2
					// weapon, 3 armour, 5 ring. Clicking the slot again closes the picker.
					if(!catapult)
					{
						// The slot texture is chosen by the helmet code. 0 is empty, then 2
						// copper, 3 leather, 4 iron, 5 dwarf, 6 tropic, 7 nord and 8 skeleton. At
						// most one of these buttons matches on a call.
						if(helmint == 0 && GUI.Button(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), helmslot))
						{
							if(invent == 0)
							{
								invent = 1;
							}
							else invent = 0;
						}
						
						// Helmet code 1 has no slot texture. It is set to 0 here, after the
						// empty-slot check has already run, so the empty slot is drawn for it from
						// the next call on.
						if(helmint == 1) helmint = 0;
						
						if(helmint==2 && GUI.Button(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), copperhelmet))
						{
							if(invent == 0)
							{
								invent = 1;
							}
							else invent = 0;
						}
						if(helmint==3 && GUI.Button(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), leatherhelmet))
						{
							if(invent == 0)
							{
								invent = 1;
							}
							else invent = 0;
						}
						if(helmint==4 && GUI.Button(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), helmet))
						{
							if(invent == 0)
							{
								invent = 1;
							}
							else invent = 0;
						}
						if(helmint==5 && GUI.Button(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), dwarfhelmet))
						{
							if(invent == 0)
							{
								invent = 1;
							}
							else invent = 0;
						}
						if(helmint==6 && GUI.Button(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), tropichelmet))
						{
							if(invent == 0)
							{
								invent = 1;
							}
							else invent = 0;
						}
						if(helmint==7 && GUI.Button(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), nordhelmett))
						{
							if(invent == 0)
							{
								invent = 1;
							}
							else invent = 0;
						}
						if(helmint==8 && GUI.Button(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), skeletonhelmett))
						{
							if(invent == 0)
							{
								invent = 1;
							}
							else invent = 0;
						}
						
						// An empty weapon slot is highlighted with autotexture during the
						// tutorial. The highlight shows while DNS.stargui is under 21 with tutor
						// other than 3, or at stargui 8 with tutor 3.
						if(weapon == 0)
						{
							if(GUI.Button(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), swordslot))
							{
								if(invent == 0)
								{
									invent = 2;
								}
								else invent = 0;
							}
							if((DNS.stargui < 21 && DNS.tutor != 3) || (DNS.tutor == 3 && DNS.stargui == 8))
								GUI.DrawTexture(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), autotexture);
						}
						// Weapon codes used by the slot: 1 bat, 2 sword, 3 bow, 4 shotgun, 5
						// battleaxe, 6 disk thrower, 7 key, 8 nord axe.
						if(weapon==2 && GUI.Button(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), sword))
						{
							if(invent == 0)
							{
								invent = 2;
							}
							else invent = 0;
						}
						// With tutor 3 active, the bat slot opens the weapon picker only at
						// stargui 8. At every other step of that tutorial the click is ignored.
						if(weapon==1 && GUI.Button(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), bet))
						{
							if(DNS.tutor != 3 || (DNS.tutor == 3 && DNS.stargui == 8))
							{
								if(invent == 0)
								{
									invent = 2;
								}
								else invent = 0;
							}
						}
						if(weapon==3 && GUI.Button(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), bow))
						{
							if(invent == 0)
							{
								invent = 2;
							}
							else invent = 0;
						}
						if(weapon==4 && GUI.Button(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), shotgun))
						{
							if(invent == 0)
							{
								invent = 2;
							}
							else invent = 0;
						}
						if(weapon==5 && GUI.Button(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), battleaxe))
						{
							if(invent == 0)
							{
								invent = 2;
							}
							else invent = 0;
						}
						if(weapon==7 && GUI.Button(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), keyt))
						{
							if(invent == 0)
							{
								invent = 2;
							}
							else invent = 0;
						}
						if(weapon==8 && GUI.Button(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), nordaxet))
						{
							if(invent == 0)
							{
								invent = 2;
							}
							else invent = 0;
						}
						
						if(weapon==6 && GUI.Button(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), diskgunt))
						{
							if(invent == 0)
							{
								invent = 2;
							}
							else invent = 0;
						}
						
						// Wands share the weapon slot's rect. Equipping a wand sets weapon to 0,
						// so a wand holder gets the empty-slot button and, drawn later at the same
						// place, the wand button. Wand codes: 1 fire, 2 ice, 3 heal, 4 dark.
						if(wand==3 && GUI.Button(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), healwand))
						{
							if(invent == 0)
							{
								invent = 2;
							}
							else invent = 0;
						}
						
						if(wand==2 && GUI.Button(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), icewand))
						{
							if(invent == 0)
							{
								invent = 2;
							}
							else invent = 0;
						}
						
						
						if(wand==1 && GUI.Button(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), firewand))
						{
							if(invent == 0)
							{
								invent = 2;
							}
							else invent = 0;
						}
						
						if(wand==4 && GUI.Button(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), darkwand))
						{
							if(invent == 0)
							{
								invent = 2;
							}
							else invent = 0;
						}
						
						// An empty armour slot opens its picker only outside tutorial 3, or at
						// stargui 9 within it. The autotexture highlight marks that step.
						if(clothint == 0)
						{
							if(GUI.Button(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), armorslot))
							{
								if((DNS.tutor != 3 || (DNS.tutor == 3 && DNS.stargui == 9)))
								{
									if(invent == 0)
									{
										invent = 3;
									}
									else invent = 0;
								}
							}
							if(DNS.tutor == 3 && DNS.stargui == 9)
								GUI.DrawTexture(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), autotexture);
						}
						// Armour code 1 has no slot texture and is set to 0 after the empty check,
						// the same way as helmet code 1.
						if(clothint == 1) clothint = 0;
						
						if(clothint == 2 && GUI.Button(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), armor))
						{
							if(invent == 0)
							{
								invent = 3;
							}
							else invent = 0;
						}
						if(clothint == 3 && GUI.Button(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), copperarmor))
						{
							if(invent == 0)
							{
								invent = 3;
							}
							else invent = 0;
						}
						if(clothint == 4 && GUI.Button(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), dwarfarmor))
						{
							if(invent == 0)
							{
								invent = 3;
							}
							else invent = 0;
						}
						if(clothint == 5 && GUI.Button(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), leatherarmor))
						{
							if(invent == 0)
							{
								invent = 3;
							}
							else invent = 0;
						}
						
						// Ring codes: 0 empty, 1 ruby, 2 sapphire, 3 malachite, 4 topaz. Each
						// opens picker 5.
						if(ring==0 && GUI.Button(new Rect(Screen.width/2 - Perc (15f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), ringslot))
						{
							if(invent == 0)
							{
								invent = 5;
							}
							else invent = 0;
						}
						if(ring==1 && GUI.Button(new Rect(Screen.width/2 - Perc (15f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), ringr))
						{
							if(invent == 0)
							{
								invent = 5;
							}
							else invent = 0;
						}
						if(ring==2 && GUI.Button(new Rect(Screen.width/2 - Perc (15f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), rings))
						{
							if(invent == 0)
							{
								invent = 5;
							}
							else invent = 0;
						}
						if(ring==3 && GUI.Button(new Rect(Screen.width/2 - Perc (15f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), ringm))
						{
							if(invent == 0)
							{
								invent = 5;
							}
							else invent = 0;
						}
						if(ring==4 && GUI.Button(new Rect(Screen.width/2 - Perc (15f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), ringt))
						{
							if(invent == 0)
							{
								invent = 5;
							}
							else invent = 0;
						}
						
						// The helmet picker redraws the slot button so it can close the picker. It
						// then stacks choices upward in the same column. The unequip button sits
						// at Perc(16.5). The helmets sit at leather 24.5, copper 32.5, iron 40.5,
						// tropic 48.5, nord 56.5, skeleton 64.5 and dwarf 72.5.
						if(invent == 1) // универсальнная одежда
						{
							if(helmint==0 && GUI.Button(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), helmslot))
							{
								invent = 0;
							}
							if(helmint==2 && GUI.Button(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), copperhelmet))
							{
								invent = 0;
							}
							if(helmint==3 && GUI.Button(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), leatherhelmet))
							{
								invent = 0;
							}
							if(helmint==4 && GUI.Button(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), helmet))
							{
								invent = 0;
							}
							if(helmint==5 && GUI.Button(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), dwarfhelmet))
							{
								invent = 0;
							}
							if(helmint==6 && GUI.Button(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), tropichelmet))
							{
								invent = 0;
							}
							if(helmint==7 && GUI.Button(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), nordhelmett))
							{
								invent = 0;
							}
							if(helmint==8 && GUI.Button(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), skeletonhelmett))
							{
								invent = 0;
							}
							
							// The blank button above the slot unequips. It returns the worn helmet
							// to its DNS count and subtracts the bonus it granted: iron 10, copper
							// 7, tropic 5, skeleton 5, leather 5, dwarf 15 defence, and nord 10
							// defence plus 5 damage. The tropic and skeleton helmets also clear
							// mask and vampirizm.
							if(GUI.Button(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (16.5f), Perc (8f), Perc (8f)), ""))
							{
								// Code 1 only returns a winter hat and carries no stat change.
								if(helmint==1) DNS.winterhat += 1;
								if(helmint==4)
								{
									DNS.helmet += 1;
									defence -= 10;
								}	
								if(helmint==2)
								{
									DNS.copperhelmet += 1;
									defence -= 7;
								}
								if(helmint==6)
								{
									DNS.tropichelmet += 1;
									mask = false;
									defence -= 5;
								}
								if(helmint==8)
								{
									DNS.skeletonhelmet += 1;
									vampirizm = false;
									defence -= 5;
								}
								if(helmint==7)
								{
									DNS.nordhelmet += 1;
									defence -= 10;
									damage -= 5;
								}
								if(helmint==5)
								{
									DNS.dwarfhelmet += 1;
									defence -= 15;
								}
								if(helmint==3)
								{
									DNS.leatherhelmet += 1;
									defence -= 5;
								}
								helmint=0;
								invent = 0;
							}
							
							// Each helmet button exists only while DNS holds at least one. It
							// repeats the unequip block before equipping, so picking the helmet
							// already worn refunds and retakes it, and its net change is zero.
							if(DNS.helmet>=1)
							{
								if(GUI.Button(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (40.5f), Perc (8f), Perc (8f)), helmet))
								{
									if(helmint==1) DNS.winterhat += 1;
									if(helmint==4)
									{
										DNS.helmet += 1;
										defence -= 10;
									}	
									if(helmint==2)
									{
										DNS.copperhelmet += 1;
										defence -= 7;
									}
									if(helmint==6)
									{
										DNS.tropichelmet += 1;
										mask = false;
										defence -= 5;
									}
									if(helmint==8)
									{
										DNS.skeletonhelmet += 1;
										vampirizm = false;
										defence -= 5;
									}
									if(helmint==7)
									{
										DNS.nordhelmet += 1;
										defence -= 10;
										damage -= 5;
									}
									if(helmint==5)
									{
										DNS.dwarfhelmet += 1;
										defence -= 15;
									}
									if(helmint==3)
									{
										DNS.leatherhelmet += 1;
										defence -= 5;
									}
									// The new helmet is then taken from stock and its bonus
									// added, after the worn one's bonus was removed above.
									// Example: iron (10) over copper (7) gives defence -7 then
									// +10, a net +3.
									DNS.helmet -= 1;
									helmint = 4;
									defence += 10;
									invent = 0;
								}
							}
							else GUI.Button(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (40.5f), Perc (8f), Perc (8f)), locked);
							// Leather sets its code before taking stock. Nothing reads those
							// fields in between, so the order of these lines does not change the
							// result.
							if(DNS.leatherhelmet>=1)
							{
								if(GUI.Button(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (24.5f), Perc (8f), Perc (8f)), leatherhelmet))
								{
									if(helmint==1) DNS.winterhat += 1;
									if(helmint==4)
									{
										DNS.helmet += 1;
										defence -= 10;
									}	
									if(helmint==2)
									{
										DNS.copperhelmet += 1;
										defence -= 7;
									}
									if(helmint==6)
									{
										DNS.tropichelmet += 1;
										mask = false;
										defence -= 5;
									}
									if(helmint==8)
									{
										DNS.skeletonhelmet += 1;
										vampirizm = false;
										defence -= 5;
									}
									if(helmint==7)
									{
										DNS.nordhelmet += 1;
										defence -= 10;
										damage -= 5;
									}
									if(helmint==5)
									{
										DNS.dwarfhelmet += 1;
										defence -= 15;
									}
									if(helmint==3)
									{
										DNS.leatherhelmet += 1;
										defence -= 5;
									}
									helmint = 3;
									DNS.leatherhelmet -= 1;
									defence += 5;
									invent = 0;
								}
							}
							else GUI.Button(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (24.5f), Perc (8f), Perc (8f)), locked);
							// Dwarf helmet swap example: over a worn leather helmet, defence drops
							// 5 and rises 15, a net +10. DNS.leatherhelmet goes up one and
							// DNS.dwarfhelmet down one.
							if(DNS.dwarfhelmet>=1)
							{
								if(GUI.Button(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (72.5f), Perc (8f), Perc (8f)), dwarfhelmet))
								{
									if(helmint==1) DNS.winterhat += 1;
									if(helmint==4)
									{
										DNS.helmet += 1;
										defence -= 10;
									}	
									if(helmint==2)
									{
										DNS.copperhelmet += 1;
										defence -= 7;
									}
									if(helmint==6)
									{
										DNS.tropichelmet += 1;
										mask = false;
										defence -= 5;
									}
									if(helmint==8)
									{
										DNS.skeletonhelmet += 1;
										vampirizm = false;
										defence -= 5;
									}
									if(helmint==7)
									{
										DNS.nordhelmet += 1;
										defence -= 10;
										damage -= 5;
									}
									if(helmint==5)
									{
										DNS.dwarfhelmet += 1;
										defence -= 15;
									}
									if(helmint==3)
									{
										DNS.leatherhelmet += 1;
										defence -= 5;
									}
									DNS.dwarfhelmet -= 1;
									helmint = 5;
									defence += 15;
									invent = 0;
								}
							}
							else GUI.Button(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (72.5f), Perc (8f), Perc (8f)), locked);
							if(DNS.tropichelmet>=1)
							{
								if(GUI.Button(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (48.5f), Perc (8f), Perc (8f)), tropichelmet))
								{
									if(helmint==1) DNS.winterhat += 1;
									if(helmint==4)
									{
										DNS.helmet += 1;
										defence -= 10;
									}	
									if(helmint==2)
									{
										DNS.copperhelmet += 1;
										defence -= 7;
									}
									if(helmint==6)
									{
										DNS.tropichelmet += 1;
										mask = false;
										defence -= 5;
									}
									if(helmint==8)
									{
										DNS.skeletonhelmet += 1;
										vampirizm = false;
										defence -= 5;
									}
									if(helmint==7)
									{
										DNS.nordhelmet += 1;
										defence -= 10;
										damage -= 5;
									}
									if(helmint==5)
									{
										DNS.dwarfhelmet += 1;
										defence -= 15;
									}
									if(helmint==3)
									{
										DNS.leatherhelmet += 1;
										defence -= 5;
									}
									helmint = 6;
									DNS.tropichelmet -= 1;
									defence += 5;
									// mask is set only by wearing the tropic helmet, and every
									// unequip path for code 6 clears it again.
									mask = true;
									invent = 0;
								}
							}
							else GUI.Button(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (48.5f), Perc (8f), Perc (8f)), locked);
							// The nord helmet is the one helmet that also changes damage. Over a
							// dwarf helmet, defence goes -15 then +10 and damage +5.
							if(DNS.nordhelmet>=1)
							{
								if(GUI.Button(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (56.5f), Perc (8f), Perc (8f)), nordhelmett))
								{
									if(helmint==1) DNS.winterhat += 1;
									if(helmint==4)
									{
										DNS.helmet += 1;
										defence -= 10;
									}	
									if(helmint==2)
									{
										DNS.copperhelmet += 1;
										defence -= 7;
									}
									if(helmint==6)
									{
										DNS.tropichelmet += 1;
										mask = false;
										defence -= 5;
									}
									if(helmint==8)
									{
										DNS.skeletonhelmet += 1;
										vampirizm = false;
										defence -= 5;
									}
									if(helmint==7)
									{
										DNS.nordhelmet += 1;
										defence -= 10;
										damage -= 5;
									}
									if(helmint==5)
									{
										DNS.dwarfhelmet += 1;
										defence -= 15;
									}
									if(helmint==3)
									{
										DNS.leatherhelmet += 1;
										defence -= 5;
									}
									DNS.nordhelmet -= 1;
									helmint = 7;
									defence += 10;
									// This 5 damage matches the 5 removed in each code 7 unequip
									// branch, so repeated swaps leave damage where it started.
									damage += 5;
									invent = 0;
								}
							}
							else GUI.Button(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (56.5f), Perc (8f), Perc (8f)), locked);
							// vampirizm follows the skeleton helmet the same way mask follows the
							// tropic one: set on equip and cleared by each code 8 unequip.
							if(DNS.skeletonhelmet>=1)
							{
								if(GUI.Button(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (64.5f), Perc (8f), Perc (8f)), skeletonhelmett))
								{
									if(helmint==1) DNS.winterhat += 1;
									if(helmint==4)
									{
										DNS.helmet += 1;
										defence -= 10;
									}	
									if(helmint==2)
									{
										DNS.copperhelmet += 1;
										defence -= 7;
									}
									if(helmint==6)
									{
										DNS.tropichelmet += 1;
										mask = false;
										defence -= 5;
									}
									if(helmint==8)
									{
										DNS.skeletonhelmet += 1;
										vampirizm = false;
										defence -= 5;
									}
									if(helmint==7)
									{
										DNS.nordhelmet += 1;
										defence -= 10;
										damage -= 5;
									}
									if(helmint==5)
									{
										DNS.dwarfhelmet += 1;
										defence -= 15;
									}
									if(helmint==3)
									{
										DNS.leatherhelmet += 1;
										defence -= 5;
									}
									DNS.skeletonhelmet -= 1;
									helmint = 8;
									defence += 5;
									vampirizm = true;
									invent = 0;
								}
							}
							else GUI.Button(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (64.5f), Perc (8f), Perc (8f)), locked);
							// Copper is the only helmet with a bonus of 7. Over an iron helmet the
							// net change is -10 then +7, or -3 defence.
							if(DNS.copperhelmet>=1)
							{
								if(GUI.Button(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (32.5f), Perc (8f), Perc (8f)), copperhelmet))
								{
									if(helmint==1) DNS.winterhat += 1;
									if(helmint==4)
									{
										DNS.helmet += 1;
										defence -= 10;
									}	
									if(helmint==2)
									{
										DNS.copperhelmet += 1;
										defence -= 7;
									}
									if(helmint==6)
									{
										DNS.tropichelmet += 1;
										mask = false;
										defence -= 5;
									}
									if(helmint==8)
									{
										DNS.skeletonhelmet += 1;
										vampirizm = false;
										defence -= 5;
									}
									if(helmint==7)
									{
										DNS.nordhelmet += 1;
										defence -= 10;
										damage -= 5;
									}
									if(helmint==5)
									{
										DNS.dwarfhelmet += 1;
										defence -= 15;
									}
									if(helmint==3)
									{
										DNS.leatherhelmet += 1;
										defence -= 5;
									}
									DNS.copperhelmet -= 1;
									helmint = 2;
									defence += 7;
									invent = 0;
								}
							}
							else GUI.Button(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (32.5f), Perc (8f), Perc (8f)), locked);
							
							// The hover boxes reuse each picker button's rect, so only the row
							// under the cursor shows one. They are drawn after all the buttons, so
							// they layer on top. The figures printed here equal the bonuses the
							// equip code above applies.
							if(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (40.5f), Perc (8f), Perc (8f)).Contains(Event.current.mousePosition))
							{
								GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc (20f), Perc (28f), Perc (20f)), "");
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (2.5f), Event.current.mousePosition.y - Perc (18f), Perc (24.5f), Perc (20f)), L.G("Iron helmet is a good part of every warrior's outfit"));
								GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc (2f), Event.current.mousePosition.y - Perc (7f),Perc(5),Perc(5)), armort);
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (8f), Event.current.mousePosition.y - Perc (6.5f), Perc(10),Perc(6)), "10");
							}
							if(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (24.5f), Perc (8f), Perc (8f)).Contains(Event.current.mousePosition))
							{
								GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc (22f), Perc (28f), Perc (22f)), "");
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (2.5f), Event.current.mousePosition.y - Perc (20f), Perc (24.5f), Perc (20f)), L.G("Leather helmet is a necessary part of a daily outfit for hunters or those in the militia"));
								GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc (2f), Event.current.mousePosition.y - Perc (7f),Perc(5),Perc(5)), armort);
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (8f), Event.current.mousePosition.y - Perc (6.5f), Perc(10),Perc(6)), "5");
							}
							// The dwarf, nord and skeleton rows sit highest in the column. Their
							// boxes open below the cursor using positive offsets, while the lower
							// rows open above it.
							if(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (72.5f), Perc (8f), Perc (8f)).Contains(Event.current.mousePosition))
							{
								GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y , Perc (28f), Perc (20f)), "");
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (2.5f), Event.current.mousePosition.y + Perc (2f), Perc (23.5f), Perc (20f)), L.G("Dwarven helmets are known worldwide for their quality"));
								GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc (2f), Event.current.mousePosition.y + Perc (13f),Perc(5),Perc(5)), armort);
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (8f), Event.current.mousePosition.y + Perc (13.5f), Perc(10),Perc(6)), "15");
							}
							if(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (48.5f), Perc (8f), Perc (8f)).Contains(Event.current.mousePosition))
							{
								GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc (20f), Perc (28f), Perc (20f)), "");
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (2.5f), Event.current.mousePosition.y - Perc (18f), Perc (24.5f), Perc (20f)), L.G("This mask makes your people attack faster"));
								GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc (2f), Event.current.mousePosition.y - Perc (7f),Perc(5),Perc(5)), armort);
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (8f), Event.current.mousePosition.y - Perc (6.5f), Perc(10),Perc(6)), "5");
							}
							if(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (56.5f), Perc (8f), Perc (8f)).Contains(Event.current.mousePosition))
							{
								GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y, Perc (28f), Perc (25f)), "");
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (2.5f), Event.current.mousePosition.y + Perc (2f), Perc (24f), Perc (23f)), L.G("This helmet makes your people feel mysterious power inside"));
								GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc (2f), Event.current.mousePosition.y + Perc (14f),Perc(5),Perc(5)), damaget);
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (8f), Event.current.mousePosition.y + Perc (14.5f), Perc(10),Perc(6)), "5");
								GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc (2f), Event.current.mousePosition.y + Perc (19f),Perc(5),Perc(5)), armort);
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (8f), Event.current.mousePosition.y + Perc (19.5f), Perc(10),Perc(6)), "10");
							}
							if(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (64.5f), Perc (8f), Perc (8f)).Contains(Event.current.mousePosition))
							{
								GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y, Perc (28f), Perc (20f)), "");
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (2.5f), Event.current.mousePosition.y + Perc (2f), Perc (25f), Perc (20f)), L.G("Skeleton skull allows your soldiers to steal life energy of their enemies"));
								GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc (2f), Event.current.mousePosition.y + Perc (14f),Perc(5),Perc(5)), armort);
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (8f), Event.current.mousePosition.y + Perc (14.5f), Perc(10),Perc(6)), "5");
							}
							if(new Rect(Screen.width/2 - Perc (39f), Screen.height - Perc (32.5f), Perc (8f), Perc (8f)).Contains(Event.current.mousePosition))
							{
								GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc (20f), Perc (28f), Perc (20f)), "");
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (2.5f), Event.current.mousePosition.y - Perc (18f), Perc (25f), Perc (20f)), L.G("Copper helmet is better than leather, but still isn't tough"));
								GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc (2f), Event.current.mousePosition.y - Perc (7f),Perc(5),Perc(5)), armort);
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (8f), Event.current.mousePosition.y - Perc (6.5f), Perc(10),Perc(6)), "7");
							}
						}
						
						// The weapon picker first redraws whichever slot texture matches the
						// weapon code. Clicking it closes the picker and sets wand to 0.
						if(invent == 2) // оружие
						{
							// When weapon is 0, this empty-slot button is the one drawn, including
							// for a wand holder.
							if(weapon==0 && GUI.Button(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), swordslot))
							{
								invent = 0;
								wand = 0;
							}
							if(weapon==2 && GUI.Button(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), sword))
							{
								invent = 0;
								wand = 0;
							}
							if(weapon==1 && GUI.Button(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), bet))
							{
								invent = 0;
								wand = 0;
							}
							if(weapon==3 && GUI.Button(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), bow))
							{
								invent = 0;
								wand = 0;
							}
							if(weapon==4 && GUI.Button(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), shotgun))
							{
								invent = 0;
								wand = 0;
							}
							if(weapon==5 && GUI.Button(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), battleaxe))
							{
								invent = 0;
								wand = 0;
							}
							if(weapon==6 && GUI.Button(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), diskgunt))
							{
								invent = 0;
								wand = 0;
							}
							if(weapon==7 && GUI.Button(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), keyt))
							{
								invent = 0;
								wand = 0;
							}
							if(weapon==8 && GUI.Button(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), nordaxet))
							{
								invent = 0;
								wand = 0;
							}
							
							// The blank unequip button returns both the wand and the weapon to
							// stock, since either may be worn. Bonuses removed: ruby wand 10,
							// sapphire 5, topaz 15, malachite 0; sword 20, bat 5, key 15, bow 10,
							// battleaxe 15, nord axe 20, disk thrower and shotgun 0.
							if(GUI.Button(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (16.5f), Perc (8f), Perc (8f)), ""))
							{
								if(wand == 1)
								{
									DNS.rubywand += 1;
									damage -= 10;
								}
								if(wand == 2)
								{
									DNS.sappherewand += 1;
									damage -= 5;
								}
								if(wand == 4)
								{
									DNS.topazwand += 1;
									damage -= 15;
								}
								if(wand == 3)
								{
									DNS.malachetewand += 1;
								}
								if(weapon == 2)
								{
									DNS.swords += 1;
									damage -= 20;
								}
								if(weapon == 1)
								{
									DNS.betcount += 1;
									damage -= 5;
								}
								if(weapon == 7)
								{
									DNS.keys += 1;
									damage -= 15;
								}
								if(weapon == 6)
								{
									DNS.diskguns += 1;
								}
								if(weapon == 3)
								{
									DNS.bows += 1;
									damage -= 10;
								}
								if(weapon == 5)
								{
									DNS.battleaxes += 1;
									damage -= 15;
								}
								if(weapon == 8)
								{
									DNS.nordaxes += 1;
									damage -= 20;
								}
								if(weapon == 4)
								{
									DNS.shotguns += 1;
								}
								// Both weapon and wand are cleared along with invent, so the empty
								// weapon slot shows from the next call. attackrange keeps its last
								// value.
								weapon = 0;
								wand = 0;
								invent = 0;
							}
							
							// Weapon picker layout: the Perc(23) column holds bat 24.5, sword
							// 32.5, nord axe 40.5 and battleaxe 48.5. The Perc(31) column holds
							// bow 24.5, shotgun 32.5, disk 40.5 and key 48.5. Wands sit in the
							// Perc(15) column. Only one picker is open at a time, so sharing
							// columns with the armour and ring pickers causes no overlap.
							if(DNS.swords>=1)
							{
								if(GUI.Button(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (32.5f), Perc (8f), Perc (8f)), sword))
								{
									if(wand == 1)
									{
										DNS.rubywand += 1;
										damage -= 10;
									}
									if(wand == 2)
									{
										DNS.sappherewand += 1;
										damage -= 5;
									}
									if(wand == 4)
									{
										DNS.topazwand += 1;
										damage -= 15;
									}
									if(wand == 3)
									{
										DNS.malachetewand += 1;
									}
									if(weapon == 1)
									{
										DNS.betcount += 1;
										damage -= 5;
									}
									if(weapon == 7)
									{
										DNS.keys += 1;
										damage -= 15;
									}
									if(weapon == 6)
									{
										DNS.diskguns += 1;
									}
									if(weapon == 3)
									{
										DNS.bows += 1;
										damage -= 10;
									}
									if(weapon == 5)
									{
										DNS.battleaxes += 1;
										damage -= 15;
									}
									if(weapon == 8)
									{
										DNS.nordaxes += 1;
										damage -= 20;
									}
									if(weapon == 4)
									{
										DNS.shotguns += 1;
									}
									// The refund block skips the sword's own code, and this guard
									// skips the equip. So re-picking a worn sword leaves damage
									// and DNS.swords unchanged, unlike helmets, which refund and
									// retake. Example: sword over bow gives damage -10 then +20, a
									// net +10.
									if(weapon!=2)
									{
										weapon = 2;
										// attackrange is set only together with the equip inside
										// the guard. Re-picking the same weapon therefore keeps
										// the range already set.
										attackrange = 0.5f;
										damage += 20;
										DNS.swords -= 1;
									}
									wand = 0;
									invent = 0;
								}
							}
							else GUI.Button(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (32.5f), Perc (8f), Perc (8f)), locked);
							if(DNS.betcount>=1)
							{
								if(GUI.Button(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (24.5f), Perc (8f), Perc (8f)), bet))
								{
									if(wand == 1)
									{
										DNS.rubywand += 1;
										damage -= 10;
									}
									if(wand == 2)
									{
										DNS.sappherewand += 1;
										damage -= 5;
									}
									if(wand == 4)
									{
										DNS.topazwand += 1;
										damage -= 15;
									}
									if(wand == 3)
									{
										DNS.malachetewand += 1;
									}
									if(weapon == 2)
									{
										DNS.swords += 1;
										damage -= 20;
									}
									if(weapon == 7)
									{
										DNS.keys += 1;
										damage -= 15;
									}
									if(weapon == 6)
									{
										DNS.diskguns += 1;
									}
									if(weapon == 3)
									{
										DNS.bows += 1;
										damage -= 10;
									}
									if(weapon == 5)
									{
										DNS.battleaxes += 1;
										damage -= 15;
									}
									if(weapon == 8)
									{
										DNS.nordaxes += 1;
										damage -= 20;
									}
									if(weapon == 4)
									{
										DNS.shotguns += 1;
									}
									// The bat grants 5 damage and melee range 0.5. Its equip also
									// moves the tutorial forward at two points.
									if(weapon!=1)
									{
										weapon = 1;
										attackrange = 0.5f;
										damage += 5;
										DNS.betcount -= 1;
										// At stargui 17 the bat pick advances the step, clears
										// aborchoose, sets open4 and unselects this unit, which
										// hides the panel from the next call.
										if(DNS.stargui == 17)
										{
											DNS.stargui += 1;
											DNS.aborchoose = false;
											DNS.open4 = true;
											chosen = false;
										}
										// In tutorial 3 the bat pick at step 8 moves to step 9,
										// the one step at which the empty armour slot opens its
										// picker. A value of 17 has already become 18 above, so at
										// most one of the two checks can match.
										if(DNS.tutor == 3 && DNS.stargui == 8)
										{
											DNS.stargui += 1;
										}
									}
									wand = 0;
									invent = 0;
								}
							}
							else GUI.Button(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (24.5f), Perc (8f), Perc (8f)), locked);
							if(DNS.bows>=1)
							{
								if(GUI.Button(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (24.5f), Perc (8f), Perc (8f)), bow))
								{
									if(wand == 1)
									{
										DNS.rubywand += 1;
										damage -= 10;
									}
									if(wand == 2)
									{
										DNS.sappherewand += 1;
										damage -= 5;
									}
									if(wand == 4)
									{
										DNS.topazwand += 1;
										damage -= 15;
									}
									if(wand == 3)
									{
										DNS.malachetewand += 1;
									}
									if(weapon == 2)
									{
										DNS.swords += 1;
										damage -= 20;
									}
									if(weapon == 1)
									{
										DNS.betcount += 1;
										damage -= 5;
									}
									if(weapon == 7)
									{
										DNS.keys += 1;
										damage -= 15;
									}
									if(weapon == 6)
									{
										DNS.diskguns += 1;
									}
									if(weapon == 5)
									{
										DNS.battleaxes += 1;
										damage -= 15;
									}
									if(weapon == 8)
									{
										DNS.nordaxes += 1;
										damage -= 20;
									}
									if(weapon == 4)
									{
										DNS.shotguns += 1;
									}
									// The bow grants 10 damage with a range of 3.5.
									if(weapon!=3) 
									{
										weapon = 3;
										damage += 10;
										attackrange = 3.5f;
										DNS.bows -= 1;
									}
									wand = 0;
									invent = 0;
								}
							}
							else GUI.Button(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (24.5f), Perc (8f), Perc (8f)), locked);
							// The shotgun adds no damage, and the refund blocks take none away for
							// code 4.
							if(DNS.shotguns>=1)
							{
								if(GUI.Button(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (32.5f), Perc (8f), Perc (8f)), shotgun))
								{
									if(wand == 1)
									{
										DNS.rubywand += 1;
										damage -= 10;
									}
									if(wand == 2)
									{
										DNS.sappherewand += 1;
										damage -= 5;
									}
									if(wand == 4)
									{
										DNS.topazwand += 1;
										damage -= 15;
									}
									if(wand == 3)
									{
										DNS.malachetewand += 1;
									}
									if(weapon == 2)
									{
										DNS.swords += 1;
										damage -= 20;
									}
									if(weapon == 1)
									{
										DNS.betcount += 1;
										damage -= 5;
									}
									if(weapon == 7)
									{
										DNS.keys += 1;
										damage -= 15;
									}
									if(weapon == 6)
									{
										DNS.diskguns += 1;
									}
									if(weapon == 3)
									{
										DNS.bows += 1;
										damage -= 10;
									}
									if(weapon == 5)
									{
										DNS.battleaxes += 1;
										damage -= 15;
									}
									if(weapon == 8)
									{
										DNS.nordaxes += 1;
										damage -= 20;
									}
									if(weapon!=4) 
									{
										weapon = 4;
										DNS.shotguns -= 1;
									}
									// Unlike the other weapons, the shotgun's range of 5 is set
									// outside the guard, so re-picking a worn shotgun still sets
									// it.
									attackrange = 5f;
									wand = 0;
									invent = 0;
								}
							}
							else GUI.Button(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (32.5f), Perc (8f), Perc (8f)), locked);
							// The battleaxe grants 15 damage with range 1.
							if(DNS.battleaxes>=1)
							{
								if(GUI.Button(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (48.5f), Perc (8f), Perc (8f)), battleaxe))
								{
									if(wand == 1)
									{
										DNS.rubywand += 1;
										damage -= 10;
									}
									if(wand == 2)
									{
										DNS.sappherewand += 1;
										damage -= 5;
									}
									if(wand == 4)
									{
										DNS.topazwand += 1;
										damage -= 15;
									}
									if(wand == 3)
									{
										DNS.malachetewand += 1;
									}
									if(weapon == 2)
									{
										DNS.swords += 1;
										damage -= 20;
									}
									if(weapon == 1)
									{
										DNS.betcount += 1;
										damage -= 5;
									}
									if(weapon == 7)
									{
										DNS.keys += 1;
										damage -= 15;
									}
									if(weapon == 6)
									{
										DNS.diskguns += 1;
									}
									if(weapon == 3)
									{
										DNS.bows += 1;
										damage -= 10;
									}
									if(weapon == 8)
									{
										DNS.nordaxes += 1;
										damage -= 20;
									}
									if(weapon == 4)
									{
										DNS.shotguns += 1;
									}
									if(weapon!=5)
									{
										weapon = 5;
										attackrange = 1f;
										damage += 15;
										DNS.battleaxes -= 1;
									}
									wand = 0;
									invent = 0;
								}
							}
							else GUI.Button(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (48.5f), Perc (8f), Perc (8f)), locked);
							// The disk thrower changes only range (3.5) and stock. No code path
							// changes damage for code 6.
							if(DNS.diskguns>=1)
							{
								if(GUI.Button(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (40.5f), Perc (8f), Perc (8f)), diskgunt))
								{
									if(wand == 1)
									{
										DNS.rubywand += 1;
										damage -= 10;
									}
									if(wand == 2)
									{
										DNS.sappherewand += 1;
										damage -= 5;
									}
									if(wand == 4)
									{
										DNS.topazwand += 1;
										damage -= 15;
									}
									if(wand == 3)
									{
										DNS.malachetewand += 1;
									}
									if(weapon == 2)
									{
										DNS.swords += 1;
										damage -= 20;
									}
									if(weapon == 1)
									{
										DNS.betcount += 1;
										damage -= 5;
									}
									if(weapon == 7)
									{
										DNS.keys += 1;
										damage -= 15;
									}
									if(weapon == 3)
									{
										DNS.bows += 1;
										damage -= 10;
									}
									if(weapon == 5)
									{
										DNS.battleaxes += 1;
										damage -= 15;
									}
									if(weapon == 8)
									{
										DNS.nordaxes += 1;
										damage -= 20;
									}
									if(weapon!=6)
									{
										weapon = 6;
										attackrange = 3.5f;
										DNS.diskguns -= 1;
									}
									wand = 0;
									invent = 0;
								}
							}
							else GUI.Button(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (40.5f), Perc (8f), Perc (8f)), locked);
							// The key grants 15 damage with range 0.8.
							if(DNS.keys>=1)
							{
								if(GUI.Button(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (48.5f), Perc (8f), Perc (8f)), keyt))
								{
									if(wand == 1)
									{
										DNS.rubywand += 1;
										damage -= 10;
									}
									if(wand == 2)
									{
										DNS.sappherewand += 1;
										damage -= 5;
									}
									if(wand == 4)
									{
										DNS.topazwand += 1;
										damage -= 15;
									}
									if(wand == 3)
									{
										DNS.malachetewand += 1;
									}
									if(weapon == 2)
									{
										DNS.swords += 1;
										damage -= 20;
									}
									if(weapon == 1)
									{
										DNS.betcount += 1;
										damage -= 5;
									}
									if(weapon == 6)
									{
										DNS.diskguns += 1;
									}
									if(weapon == 3)
									{
										DNS.bows += 1;
										damage -= 10;
									}
									if(weapon == 5)
									{
										DNS.battleaxes += 1;
										damage -= 15;
									}
									if(weapon == 8)
									{
										DNS.nordaxes += 1;
										damage -= 20;
									}
									if(weapon!=7)
									{
										weapon = 7;
										attackrange = 0.8f;
										damage += 15;
										DNS.keys -= 1;
									}
									wand = 0;
									invent = 0;
								}
							}
							else GUI.Button(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (48.5f), Perc (8f), Perc (8f)), locked);
							
							// The nord axe grants 20 damage with range 1, the same range as the
							// battleaxe.
							if(DNS.nordaxes>=1)
							{
								if(GUI.Button(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (40.5f), Perc (8f), Perc (8f)), nordaxet))
								{
									
									if(wand == 1)
									{
										DNS.rubywand += 1;
										damage -= 10;
									}
									if(wand == 2)
									{
										DNS.sappherewand += 1;
										damage -= 5;
									}
									if(wand == 4)
									{
										DNS.topazwand += 1;
										damage -= 15;
									}
									if(wand == 3)
									{
										DNS.malachetewand += 1;
									}
									if(weapon == 2)
									{
										DNS.swords += 1;
										damage -= 20;
									}
									if(weapon == 1)
									{
										DNS.betcount += 1;
										damage -= 5;
									}
									if(weapon == 7)
									{
										DNS.keys += 1;
										damage -= 15;
									}
									if(weapon == 6)
									{
										DNS.diskguns += 1;
									}
									if(weapon == 3)
									{
										DNS.bows += 1;
										damage -= 10;
									}
									if(weapon == 5)
									{
										DNS.battleaxes += 1;
										damage -= 15;
									}
									if(weapon != 8)
									{
										weapon = 8;
										attackrange = 1f;
										damage += 20;
										DNS.nordaxes -= 1;
									}
									wand = 0;
									invent = 0;
								}
							}
							else GUI.Button(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (40.5f), Perc (8f), Perc (8f)), locked);
							
							// GUI.Button is evaluated before the stock test, so the wand button is
							// always drawn and clicks only count while DNS.rubywand is at least 1.
							// When the count is 0, a locked button is drawn over it afterwards.
							if(GUI.Button(new Rect(Screen.width/2 - Perc (15f), Screen.height - Perc (24.5f), Perc (8f), Perc (8f)), firewand) && DNS.rubywand>=1)
							{
								if(wand == 1)
								{
									DNS.rubywand += 1;
									damage -= 10;
								}
								if(wand == 2)
								{
									DNS.sappherewand++;
									damage -= 5;
								}
								if(wand == 3)
								{
									DNS.malachetewand += 1;
								}
								if(wand == 4)
								{
									DNS.topazwand++;
									damage -= 15;
								}
								// A wand takes the weapon slot over. The old wand is refunded, the
								// new one's bonus is added, and then the worn weapon is refunded
								// and weapon is set to 0. Example: fire wand over a sword gives
								// damage +10 then -20, a net -10, with DNS.swords up one and range
								// 3.
								attackrange = 3f;
								wand = 1;
								damage += 10;
								DNS.rubywand -= 1;
								// This weapon refund runs after the wand bonus is added. The order
								// does not change the final sum, because only additions and
								// subtractions are involved.
								if(weapon == 2)
								{
									DNS.swords += 1;
									damage -= 20;
								}
								if(weapon == 1)
								{
									DNS.betcount += 1;
									damage -= 5;
								}
								if(weapon == 3)
								{
									DNS.bows += 1;
									damage -= 10;
								}
								if(weapon == 7)
								{
									DNS.keys += 1;
									damage -= 15;
								}
								if(weapon == 6)
								{
									DNS.diskguns += 1;
								}
								if(weapon == 5)
								{
									DNS.battleaxes += 1;
									damage -= 15;
								}
								if(weapon == 8)
								{
									damage -= 20;
									DNS.nordaxes += 1;
								}
								// Clearing weapon keeps wand and weapon from being worn together.
								// The weapon slot then shows the empty-slot texture with the wand
								// drawn over it.
								weapon = 0;
								invent = 0;
							}
							
							// The locked overlay is drawn after the real button at the same rect,
							// so it covers the wand icon when the stock is empty.
							if(DNS.rubywand<1) GUI.Button(new Rect(Screen.width/2 - Perc (15f), Screen.height - Perc (24.5f), Perc (8f), Perc (8f)), locked);
							
							// The ice wand follows the fire wand pattern with a 5 damage bonus.
							// Picking it while it is worn refunds one and takes one, so the count
							// and damage end unchanged.
							if(GUI.Button(new Rect(Screen.width/2 - Perc (15f), Screen.height - Perc (32.5f), Perc (8f), Perc (8f)), icewand) && DNS.sappherewand>=1)
							{
								if(wand == 2)
								{
									DNS.sappherewand += 1;
									damage -= 5;
								}
								if(wand == 3)
								{
									DNS.malachetewand += 1;
								}
								if(wand == 1)
								{
									DNS.rubywand += 1;
									damage -= 10;
								}
								if(wand == 4)
								{
									DNS.topazwand += 1;
									damage -= 15;
								}
								attackrange = 3f;
								wand = 2;
								DNS.sappherewand -= 1;
								damage += 5;
								if(weapon == 2)
								{
									DNS.swords += 1;
									damage -= 20;
								}
								if(weapon == 1)
								{
									DNS.betcount += 1;
									damage -= 5;
								}
								if(weapon == 3)
								{
									DNS.bows += 1;
									damage -= 10;
								}
								if(weapon == 7)
								{
									DNS.keys += 1;
									damage -= 15;
								}
								if(weapon == 6)
								{
									DNS.diskguns += 1;
								}
								if(weapon == 5)
								{
									DNS.battleaxes += 1;
									damage -= 15;
								}
								if(weapon == 8)
								{
									damage -= 20;
									DNS.nordaxes += 1;
								}
								weapon = 0;
								invent = 0;
							}
							
							if(DNS.sappherewand<1) GUI.Button(new Rect(Screen.width/2 - Perc (15f), Screen.height - Perc (32.5f), Perc (8f), Perc (8f)), locked);
							
							
							// The healing wand adds no damage. It still refunds any other wand's
							// bonus and any worn weapon before setting range 3.
							if(GUI.Button(new Rect(Screen.width/2 - Perc (15f), Screen.height - Perc (40.5f), Perc (8f), Perc (8f)), healwand) && DNS.malachetewand>=1)
							{
								if(wand == 3)
								{
									DNS.malachetewand += 1;
								}
								if(wand == 1)
								{
									DNS.rubywand += 1;
									damage -= 10;
								}
								if(wand == 2)
								{
									DNS.sappherewand += 1;
									damage -= 5;
								}
								if(wand == 4)
								{
									DNS.topazwand += 1;
									damage -= 15;
								}
								
								attackrange = 3f;
								wand = 3;
								DNS.malachetewand -= 1;
								if(weapon == 2)
								{
									DNS.swords += 1;
									damage -= 20;
								}
								if(weapon == 1)
								{
									DNS.betcount += 1;
									damage -= 5;
								}
								if(weapon == 3)
								{
									DNS.bows += 1;
									damage -= 10;
								}
								if(weapon == 7)
								{
									DNS.keys += 1;
									damage -= 15;
								}
								if(weapon == 6)
								{
									DNS.diskguns += 1;
								}
								if(weapon == 5)
								{
									DNS.battleaxes += 1;
									damage -= 15;
								}
								if(weapon == 8)
								{
									damage -= 20;
									DNS.nordaxes += 1;
								}
								weapon = 0;
								invent = 0;
							}
							
							if(DNS.malachetewand<1) GUI.Button(new Rect(Screen.width/2 - Perc (15f), Screen.height - Perc (40.5f), Perc (8f), Perc (8f)), locked);
							
							// The dark wand has the largest wand bonus, 15, which matches the 15
							// subtracted for code 4 in every refund block.
							if(GUI.Button(new Rect(Screen.width/2 - Perc (15f), Screen.height - Perc (48.5f), Perc (8f), Perc (8f)), darkwand) && DNS.topazwand>=1)
							{
								if(wand == 4)
								{
									DNS.topazwand += 1;
									damage -= 15;
								}
								if(wand == 1)
								{
									DNS.rubywand += 1;
									damage -= 10;
								}
								if(wand == 2)
								{
									DNS.sappherewand += 1;
									damage -= 5;
								}
								if(wand == 3)
								{
									DNS.malachetewand += 1;
								}
								attackrange = 3f;
								damage += 15;
								wand = 4;
								DNS.topazwand -= 1;
								if(weapon == 2)
								{
									DNS.swords += 1;
									damage -= 20;
								}
								if(weapon == 1)
								{
									DNS.betcount += 1;
									damage -= 5;
								}
								if(weapon == 3)
								{
									DNS.bows += 1;
									damage -= 10;
								}
								if(weapon == 7)
								{
									DNS.keys += 1;
									damage -= 15;
								}
								if(weapon == 6)
								{
									DNS.diskguns += 1;
								}
								if(weapon == 5)
								{
									DNS.battleaxes += 1;
									damage -= 15;
								}
								if(weapon == 8)
								{
									damage -= 20;
									DNS.nordaxes += 1;
								}
								weapon = 0;
								invent = 0;
							}
							
							if(DNS.topazwand<1) GUI.Button(new Rect(Screen.width/2 - Perc (15f), Screen.height - Perc (48.5f), Perc (8f), Perc (8f)), locked);
							
							// The wand and weapon hover boxes reuse the picker rects and are drawn
							// last, so they overlay the buttons. Each shows one damage icon with
							// the number printed in its label.
							if(new Rect(Screen.width/2 - Perc (15f), Screen.height - Perc (24.5f), Perc (8f), Perc (8f)).Contains(Event.current.mousePosition))
							{
								GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc (20f), Perc (28f), Perc (20f)), "");
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (2.5f), Event.current.mousePosition.y - Perc (18f), Perc (25f), Perc (20f)), L.G("Fire wand. Allows your people to cast fireballs"));
								GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc (2f), Event.current.mousePosition.y - Perc (7f),Perc(5),Perc(5)), damaget);
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (8f), Event.current.mousePosition.y - Perc (6.5f), Perc(10),Perc(6)), "10");
							}
							if(new Rect(Screen.width/2 - Perc (15f), Screen.height - Perc (32.5f), Perc (8f), Perc (8f)).Contains(Event.current.mousePosition))
							{
								GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc (20f), Perc (28f), Perc (20f)), "");
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (2.5f), Event.current.mousePosition.y - Perc (18f), Perc (25f), Perc (20f)), L.G("Water wand. Allows your people to freeze your enemies"));
								GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc (2f), Event.current.mousePosition.y - Perc (7f),Perc(5),Perc(5)), damaget);
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (8f), Event.current.mousePosition.y - Perc (6.5f), Perc(10),Perc(6)), "5");
							}
							if(new Rect(Screen.width/2 - Perc (15f), Screen.height - Perc (40.5f), Perc (8f), Perc (8f)).Contains(Event.current.mousePosition))
							{
								GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc (20f), Perc (28f), Perc (20f)), "");
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (2.5f), Event.current.mousePosition.y - Perc (18f), Perc (25f), Perc (20f)), L.G("Healing wand. Allows your people to heal others"));
								GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc (2f), Event.current.mousePosition.y - Perc (7f),Perc(5),Perc(5)), damaget);
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (8f), Event.current.mousePosition.y - Perc (6.5f), Perc(10),Perc(6)), "5");
							}
							if(new Rect(Screen.width/2 - Perc (15f), Screen.height - Perc (48.5f), Perc (8f), Perc (8f)).Contains(Event.current.mousePosition))
							{
								GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc (20f), Perc (28f), Perc (20f)), "");
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (2.5f), Event.current.mousePosition.y - Perc (18f), Perc (25f), Perc (20f)), L.G("Darkness wand. Allows your people to control darkness"));
								GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc (2f), Event.current.mousePosition.y - Perc (7f),Perc(5),Perc(5)), damaget);
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (8f), Event.current.mousePosition.y - Perc (6.5f), Perc(10),Perc(6)), "15");
							}
							// The Perc(23) and Perc(31) weapon rows use the same rects as the
							// weapon buttons above, so moving a button means moving its hover rect
							// too.
							if(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (24.5f), Perc (8f), Perc (8f)).Contains(Event.current.mousePosition))
							{
								GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc (24f), Perc (28f), Perc (24f)), "");
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (2.25f), Event.current.mousePosition.y - Perc (22f), Perc (24.5f), Perc (22f)), L.G("Bat is weak, but it's better than nothing"));
								GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc (2f), Event.current.mousePosition.y - Perc (7f),Perc(5),Perc(5)), damaget);
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (8f), Event.current.mousePosition.y - Perc (6.5f), Perc(10),Perc(6)), "5");
							}
							if(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (32.5f), Perc (8f), Perc (8f)).Contains(Event.current.mousePosition))
							{
								GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc (20f), Perc (28f), Perc (20f)), "");
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (2.5f), Event.current.mousePosition.y - Perc (18f), Perc (24.5f), Perc (20f)), L.G("A plain sword can work miracles in hands of a skilled warrior"));
								GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc (2f), Event.current.mousePosition.y - Perc (7f),Perc(5),Perc(5)), damaget);
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (8f), Event.current.mousePosition.y - Perc (6.5f), Perc(10),Perc(6)), "20");
							}
							if(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (24.5f), Perc (8f), Perc (8f)).Contains(Event.current.mousePosition))
							{
								GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc (22f), Perc (28f), Perc (22f)), "");
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (2.5f), Event.current.mousePosition.y - Perc (20f), Perc (24.5f), Perc (20f)), L.G("Bow is a simple and effective weapon"));
								GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc (2f), Event.current.mousePosition.y - Perc (7f),Perc(5),Perc(5)), damaget);
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (8f), Event.current.mousePosition.y - Perc (6.5f), Perc(10),Perc(6)), "10");
							}
							if(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (32.5f), Perc (8f), Perc (8f)).Contains(Event.current.mousePosition))
							{
								GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc (20f), Perc (28f), Perc (20f)), "");
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (2.5f), Event.current.mousePosition.y - Perc (18f), Perc (24.5f), Perc (20f)), L.G("Shotgun is especially effective against armored warriors"));
								GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc (2f), Event.current.mousePosition.y - Perc (7f),Perc(5),Perc(5)), damaget);
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (8f), Event.current.mousePosition.y - Perc (6.5f), Perc(10),Perc(6)), "15");
							}
							if(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (48.5f), Perc (8f), Perc (8f)).Contains(Event.current.mousePosition))
							{
								GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc (20f), Perc (28f), Perc (20f)), "");
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (2.5f), Event.current.mousePosition.y - Perc (18f), Perc (24.5f), Perc (20f)), L.G("The tomahawk is a nice weapon to cut off heads!"));
								GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc (2f), Event.current.mousePosition.y - Perc (7f),Perc(5),Perc(5)), damaget);
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (8f), Event.current.mousePosition.y - Perc (6.5f), Perc(10),Perc(6)), "15");
							}
							if(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (40.5f), Perc (8f), Perc (8f)).Contains(Event.current.mousePosition))
							{
								GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc (22f), Perc (28f), Perc (22f)), "");
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (2.5f), Event.current.mousePosition.y - Perc (20f), Perc (24.5f), Perc (20f)), L.G("Disk thrower is an invention of crazy goblin engineers"));
								GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc (2f), Event.current.mousePosition.y - Perc (7f),Perc(5),Perc(5)), damaget);
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (8f), Event.current.mousePosition.y - Perc (6.5f), Perc(10),Perc(6)), "10");
							}
							if(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (48.5f), Perc (8f), Perc (8f)).Contains(Event.current.mousePosition))
							{
								GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc (20f), Perc (28f), Perc (20f)), "");
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (2.5f), Event.current.mousePosition.y - Perc (18f), Perc (24.5f), Perc (20f)), L.G("Wrench is a classic engineer weapon"));
								GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc (2f), Event.current.mousePosition.y - Perc (7f),Perc(5),Perc(5)), damaget);
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (8f), Event.current.mousePosition.y - Perc (6.5f), Perc(10),Perc(6)), "15");
							}
							if(new Rect(Screen.width/2 - Perc (23f), Screen.height - Perc (40.5f), Perc (8f), Perc (8f)).Contains(Event.current.mousePosition))
							{
								GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc (22f), Perc (28f), Perc (22f)), "");
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (2.5f), Event.current.mousePosition.y - Perc (20f), Perc (24.5f), Perc (20f)), L.G("Those famouse battleaxes can easily tear you apart"));
								GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc (2f), Event.current.mousePosition.y - Perc (7f),Perc(5),Perc(5)), damaget);
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (8f), Event.current.mousePosition.y - Perc (6.5f), Perc(10),Perc(6)), "20");
							}
						}
						
						// The armour picker closes through the redrawn slot button. The unequip
						// button is at Perc(16.5), then leather 24.5, copper 32.5, iron 40.5 and
						// dwarf 48.5 in the Perc(31) column.
						if(invent == 3) // броня
						{
							if(clothint == 0 && GUI.Button(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), armorslot))
							{
								invent = 0;
							}
							if(clothint == 2 && GUI.Button(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), armor))
							{
								invent = 0;
							}
							if(clothint == 3 && GUI.Button(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), copperarmor))
							{
								invent = 0;
							}
							if(clothint == 4 && GUI.Button(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), dwarfarmor))
							{
								invent = 0;
							}
							if(clothint == 5 && GUI.Button(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)), leatherarmor))
							{
								invent = 0;
							}
							
							// Unequipping armour refunds the worn suit and removes its defence:
							// iron 20, copper 15, dwarf 25, leather 10. Code 1 returns winter
							// cloth with no stat change.
							if(GUI.Button(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (16.5f), Perc (8f), Perc (8f)), ""))
							{
								if(clothint == 1)
								{
									DNS.wintercloth += 1;
								}
								if(clothint == 2)
								{
									DNS.armorcloth += 1;
									defence -= 20;
								}
								if(clothint == 3)
								{
									DNS.coppercloth += 1;
									defence -= 15;
								}
								if(clothint == 4)
								{
									DNS.dwarfsuit += 1;
									defence -= 25;
								}
								if(clothint == 5)
								{
									DNS.leathercloth += 1;
									defence -= 10;
								}
								clothint = 0;
								invent = 0;
							}
							
							// As with helmets, re-picking the worn suit refunds and retakes it,
							// for a net change of zero. Example: iron over leather gives -10 then
							// +20, a net +10 defence.
							if(DNS.armorcloth>=1)
							{
								if(GUI.Button(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (40.5f), Perc (8f), Perc (8f)), armor))
								{
									if(clothint == 1)
									{
										DNS.wintercloth += 1;
									}
									if(clothint == 2)
									{
										DNS.armorcloth += 1;
										defence -= 20;
									}
									if(clothint == 3)
									{
										DNS.coppercloth += 1;
										defence -= 15;
									}
									if(clothint == 4)
									{
										DNS.dwarfsuit += 1;
										defence -= 25;
									}
									if(clothint == 5)
									{
										DNS.leathercloth += 1;
										defence -= 10;
									}
									clothint = 2;
									DNS.armorcloth -= 1;
									defence += 20;
									invent = 0;
								}
							}
							else GUI.Button(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (40.5f), Perc (8f), Perc (8f)), locked);
							
							// Leather armour adds 10 defence. Its stock is taken after the
							// tutorial step below.
							if(DNS.leathercloth>=1)
							{
								if(GUI.Button(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (24.5f), Perc (8f), Perc (8f)), leatherarmor))
								{
									if(clothint == 1)
									{
										DNS.wintercloth += 1;
									}
									if(clothint == 2)
									{
										DNS.armorcloth += 1;
										defence -= 20;
									}
									if(clothint == 3)
									{
										DNS.coppercloth += 1;
										defence -= 15;
									}
									if(clothint == 4)
									{
										DNS.dwarfsuit += 1;
										defence -= 25;
									}
									if(clothint == 5)
									{
										DNS.leathercloth += 1;
										defence -= 10;
									}
									defence += 10;
									clothint = 5;
									// In tutorial 3, any leather armour pick advances stargui and
									// unselects the unit. This check does not test which step is
									// current.
									if(DNS.tutor == 3)
									{
										DNS.stargui += 1;
										DNS.aborchoose = false;
										chosen = false;
									}
									DNS.leathercloth -= 1;
									invent = 0;
								}
							}
							else GUI.Button(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (24.5f), Perc (8f), Perc (8f)), locked);
							
							// Dwarf armour gives the largest defence bonus, 25. Over copper the
							// change is -15 then +25, a net +10.
							if(DNS.dwarfsuit>=1)
							{
								if(GUI.Button(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (48.5f), Perc (8f), Perc (8f)), dwarfarmor))
								{
									
									if(clothint == 1)
									{
										DNS.wintercloth += 1;
									}
									if(clothint == 2)
									{
										DNS.armorcloth += 1;
										defence -= 20;
									}
									if(clothint == 3)
									{
										DNS.coppercloth += 1;
										defence -= 15;
									}
									if(clothint == 4)
									{
										DNS.dwarfsuit += 1;
										defence -= 25;
									}
									if(clothint == 5)
									{
										DNS.leathercloth += 1;
										defence -= 10;
									}
									defence += 25;
									clothint = 4;
									DNS.dwarfsuit -= 1;
									invent = 0;
								}
							}
							else GUI.Button(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (48.5f), Perc (8f), Perc (8f)), locked);
							
							// Copper armour adds 15 defence, matching the 15 removed for code 3 in
							// each refund block.
							if(DNS.coppercloth>=1)
							{
								if(GUI.Button(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (32.5f), Perc (8f), Perc (8f)), copperarmor))
								{
									if(clothint == 1)
									{
										DNS.wintercloth += 1;
									}
									if(clothint == 2)
									{
										DNS.armorcloth += 1;
										defence -= 20;
									}
									if(clothint == 3)
									{
										DNS.coppercloth += 1;
										defence -= 15;
									}
									if(clothint == 4)
									{
										DNS.dwarfsuit += 1;
										defence -= 25;
									}
									if(clothint == 5)
									{
										DNS.leathercloth += 1;
										defence -= 10;
									}
									defence += 15;
									clothint = 3;
									DNS.coppercloth -= 1;
									invent = 0;
								}
							}
							else GUI.Button(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (32.5f), Perc (8f), Perc (8f)), locked);
							
							// The armour hover boxes sit above the cursor, and their numbers equal
							// the defence each suit adds above.
							if(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (40.5f), Perc (8f), Perc (8f)).Contains(Event.current.mousePosition))
							{
								GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc (20f), Perc (28f), Perc (20f)), "");
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (2.5f), Event.current.mousePosition.y - Perc (18f), Perc (25f), Perc (20f)), L.G("Iron cuirasses are used by regular infantrymen"));
								GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc (2f), Event.current.mousePosition.y - Perc (7f),Perc(5),Perc(5)), armort);
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (8f), Event.current.mousePosition.y - Perc (6.5f), Perc(10),Perc(6)), "20");
							}
							if(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (24.5f), Perc (8f), Perc (8f)).Contains(Event.current.mousePosition))
							{
								GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc (22f), Perc (28f), Perc (22f)), "");
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (2.5f), Event.current.mousePosition.y - Perc (20f), Perc (25f), Perc (20f)), L.G("Leather armor is widely popular among novice warriors. Despite looking fragile, it's fairly tough"));
								GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc (2f), Event.current.mousePosition.y - Perc (7f),Perc(5),Perc(5)), armort);
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (8f), Event.current.mousePosition.y - Perc (6.5f), Perc(10),Perc(6)), "10");
							}
							if(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (48.5f), Perc (8f), Perc (8f)).Contains(Event.current.mousePosition))
							{
								GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc (20f), Perc (28f), Perc (20f)), "");
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (2.5f), Event.current.mousePosition.y - Perc (18f), Perc (25f), Perc (20f)), L.G("Runic armor is really durable!"));
								GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc (2f), Event.current.mousePosition.y - Perc (7f),Perc(5),Perc(5)), armort);
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (8f), Event.current.mousePosition.y - Perc (6.5f), Perc(10),Perc(6)), "25");
							}
							if(new Rect(Screen.width/2 - Perc (31f), Screen.height - Perc (32.5f), Perc (8f), Perc (8f)).Contains(Event.current.mousePosition))
							{
								GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc (20f), Perc (28f), Perc (20f)), "");
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (2.5f), Event.current.mousePosition.y - Perc (18f), Perc (25f), Perc (20f)), L.G("Copper cuirass defends your people pretty good"));
								GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc (2f), Event.current.mousePosition.y - Perc (7f),Perc(5),Perc(5)), armort);
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (8f), Event.current.mousePosition.y - Perc (6.5f), Perc(10),Perc(6)), "15");
							}
						}
						// The ring picker uses the Perc(15) column: unequip at 16.5, ruby 24.5,
						// sapphire 32.5, malachite 40.5, topaz 48.5. Bonuses: ruby 10 damage,
						// sapphire 10 defence, malachite 5 maxhp, topaz 5 defence and 5 damage.
						if(invent == 5) // ring
						{
							// The unequip button returns the worn ring to stock and reverses its
							// bonus, then sets ring to 0.
							if(GUI.Button(new Rect(Screen.width/2 - Perc (15f), Screen.height - Perc (16.5f), Perc (8f), Perc (8f)), ""))
							{
								if(ring==2)
								{
									DNS.sappherering += 1;
									defence -= 10;
								}
								if(ring==1)
								{
									DNS.rubyring += 1;
									damage -= 10;
								}
								if(ring==3)
								{
									DNS.malachetering += 1;
									maxhp -= 5;
								}
								if(ring==4)
								{
									DNS.topazring += 1;
									defence -= 5;
									damage -= 5;
								}
								ring = 0;
								invent = 0;
							}
							
							// As with wands, the ring button is drawn first and then gated by
							// stock, and a locked overlay covers it when the count is 0.
							// Re-picking the worn ring refunds and retakes it, with a net change
							// of zero.
							if(GUI.Button(new Rect(Screen.width/2 - Perc (15f), Screen.height - Perc (24.5f), Perc (8f), Perc (8f)), ringr) && DNS.rubyring>=1)
							{
								if(ring==2)
								{
									DNS.sappherering += 1;
									defence -= 10;
								}
								if(ring==1)
								{
									DNS.rubyring += 1;
									damage -= 10;
								}
								if(ring==3)
								{
									DNS.malachetering += 1;
									maxhp -= 5;
								}
								if(ring==4)
								{
									DNS.topazring += 1;
									defence -= 5;
									damage -= 5;
								}
								ring = 1;
								damage += 10;
								DNS.rubyring -= 1;
								invent = 0;
							}
							
							// The overlay follows the real button on the same rect so it is drawn
							// on top.
							if(DNS.rubyring<1) GUI.Button(new Rect(Screen.width/2 - Perc (15f), Screen.height - Perc (24.5f), Perc (8f), Perc (8f)), locked);
							if(GUI.Button(new Rect(Screen.width/2 - Perc (15f), Screen.height - Perc (32.5f), Perc (8f), Perc (8f)), rings) && DNS.sappherering>=1)
							{
								if(ring==2)
								{
									DNS.sappherering += 1;
									defence -= 10;
								}
								if(ring==1)
								{
									DNS.rubyring += 1;
									damage -= 10;
								}
								if(ring==3)
								{
									DNS.malachetering += 1;
									maxhp -= 5;
								}
								if(ring==4)
								{
									DNS.topazring += 1;
									defence -= 5;
									damage -= 5;
								}
								ring = 2;
								defence += 10;
								DNS.sappherering -= 1;
								invent = 0;
							}
							
							if(DNS.sappherering<1) GUI.Button(new Rect(Screen.width/2 - Perc (15f), Screen.height - Perc (32.5f), Perc (8f), Perc (8f)), locked);
							
							// The malachite ring changes maxhp, not hp. Example: at 100 of 100,
							// wearing it gives 100 of 105, and the panel's health bar narrows to
							// match.
							if(GUI.Button(new Rect(Screen.width/2 - Perc (15f), Screen.height - Perc (40.5f), Perc (8f), Perc (8f)), ringm) && DNS.malachetering>=1)
							{
								if(ring==2)
								{
									DNS.sappherering += 1;
									defence -= 10;
								}
								if(ring==1)
								{
									DNS.rubyring += 1;
									damage -= 10;
								}
								if(ring==3)
								{
									DNS.malachetering += 1;
									maxhp -= 5;
								}
								if(ring==4)
								{
									DNS.topazring += 1;
									defence -= 5;
									damage -= 5;
								}
								ring = 3;
								// Every malachite refund path subtracts this same 5, so maxhp
								// returns to its value before the ring was worn.
								maxhp += 5;
								DNS.malachetering -= 1;
								invent = 0;
							}
							
							if(DNS.malachetering<1) GUI.Button(new Rect(Screen.width/2 - Perc (15f), Screen.height - Perc (40.5f), Perc (8f), Perc (8f)), locked);
							
							// The topaz ring changes two stats, and every code 4 refund reverses
							// both.
							if(GUI.Button(new Rect(Screen.width/2 - Perc (15f), Screen.height - Perc (48.5f), Perc (8f), Perc (8f)), ringt) && DNS.topazring>=1)
							{
								if(ring==2)
								{
									DNS.sappherering += 1;
									defence -= 10;
								}
								if(ring==1)
								{
									DNS.rubyring += 1;
									damage -= 10;
								}
								if(ring==3)
								{
									DNS.malachetering += 1;
									maxhp -= 5;
								}
								if(ring==4)
								{
									DNS.topazring += 1;
									defence -= 5;
									damage -= 5;
								}
								ring = 4;
								damage += 5;
								defence += 5;
								DNS.topazring -= 1;
								invent = 0;
							}
							
							if(DNS.topazring<1) GUI.Button(new Rect(Screen.width/2 - Perc (15f), Screen.height - Perc (48.5f), Perc (8f), Perc (8f)), locked);
							
							// The ring hover boxes use the picker rects. The topaz box lists
							// armour above damage, using two icons.
							if(new Rect(Screen.width/2 - Perc (15f), Screen.height - Perc (24.5f), Perc (8f), Perc (8f)).Contains(Event.current.mousePosition))
							{
								GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc (20f), Perc (28f), Perc (20f)), "");
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (2.5f), Event.current.mousePosition.y - Perc (18f), Perc (25f), Perc (20f)), L.G("Ruby ring. Gives additional damage"));
								GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc (2f), Event.current.mousePosition.y - Perc (7f),Perc(5),Perc(5)), damaget);
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (8f), Event.current.mousePosition.y - Perc (6.5f), Perc(10),Perc(6)), "10");
							}
							if(new Rect(Screen.width/2 - Perc (15f), Screen.height - Perc (32.5f), Perc (8f), Perc (8f)).Contains(Event.current.mousePosition))
							{
								GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc (20f), Perc (28f), Perc (20f)), "");
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (2.5f), Event.current.mousePosition.y - Perc (18f), Perc (25f), Perc (20f)), L.G("Sapphire ring. Gives additional defence"));
								GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc (2f), Event.current.mousePosition.y - Perc (7f),Perc(5),Perc(5)), armort);
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (8f), Event.current.mousePosition.y - Perc (6.5f), Perc(10),Perc(6)), "10");
							}
							if(new Rect(Screen.width/2 - Perc (15f), Screen.height - Perc (40.5f), Perc (8f), Perc (8f)).Contains(Event.current.mousePosition))
							{
								GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc (20f), Perc (28f), Perc (20f)), "");
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (2.5f), Event.current.mousePosition.y - Perc (18f), Perc (24f), Perc (20f)), L.G("Malachite ring. Gives additional health points"));
								GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc (2f), Event.current.mousePosition.y - Perc (7f),Perc(5),Perc(5)), hpt);
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (8f), Event.current.mousePosition.y - Perc (6.5f), Perc(10),Perc(6)), "5");
							}
							if(new Rect(Screen.width/2 - Perc (15f), Screen.height - Perc (48.5f), Perc (8f), Perc (8f)).Contains(Event.current.mousePosition))
							{
								GUI.Box(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y - Perc (24f), Perc (28f), Perc (24f)), "");
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (2.5f), Event.current.mousePosition.y - Perc (23f), Perc (25f), Perc (20f)), L.G("Topaz ring. Gives additional armor and damage"));
								GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc (2f), Event.current.mousePosition.y - Perc (6f),Perc(5),Perc(5)), armort);
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (8f), Event.current.mousePosition.y - Perc (5.5f), Perc(10),Perc(6)), "5");
								GUI.DrawTexture(new Rect(Event.current.mousePosition.x + Perc (2f), Event.current.mousePosition.y - Perc (11f),Perc(5),Perc(5)), damaget);
								GUI.Label(new Rect(Event.current.mousePosition.x + Perc (8f), Event.current.mousePosition.y - Perc (10.5f), Perc(10),Perc(6)), "5");
							}
						}
					}
					
					// The three mode buttons sit right of centre. Their hover boxes open up and to
					// the left of the cursor through negative x offsets.
					if(new Rect(Screen.width/2 + Perc (11.5f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)).Contains(Event.current.mousePosition))
					{
						GUI.Box(new Rect(Event.current.mousePosition.x - Perc (28f), Event.current.mousePosition.y - Perc (25f), Perc (28f), Perc (25f)), "");
						GUI.Label(new Rect(Event.current.mousePosition.x - Perc (26f), Event.current.mousePosition.y - Perc (23f), Perc (25f), Perc (25f)), L.G("Aggressive mode. Your soldier eagers for blood and glory. After killing one enemy he'll start searching for next one to kill him too"));
					}
					if(new Rect(Screen.width/2 + Perc (19.5f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)).Contains(Event.current.mousePosition))
					{
						GUI.Box(new Rect(Event.current.mousePosition.x - Perc (28f), Event.current.mousePosition.y - Perc (25f), Perc (28f), Perc (25f)), "");
						GUI.Label(new Rect(Event.current.mousePosition.x - Perc (26f), Event.current.mousePosition.y - Perc (23f), Perc (25f), Perc (25f)), L.G("Defensive mode. Your soldier will go towards your enemy when he sees him, but won't chase him or search for other enemies"));
					}
					if(new Rect(Screen.width/2 + Perc (27.5f), Screen.height - Perc (8.5f), Perc (8f), Perc (8f)).Contains(Event.current.mousePosition))
					{
						GUI.Box(new Rect(Event.current.mousePosition.x - Perc (25f), Event.current.mousePosition.y - Perc (20f), Perc (25f), Perc (20f)), "");
						GUI.Label(new Rect(Event.current.mousePosition.x - Perc (23f), Event.current.mousePosition.y - Perc (18f), Perc (22f), Perc (20f)), L.G("Holding ground mode. Your soldier will stand where he is and won't join the battle untill enemies come close"));
					}
				}
			}
		}
		
		// This is tested apart from the alive branch. A unit revived below therefore still draws
		// the abandon button and the tooltips for the rest of this call.
		if(death)
		{
			// Here the screen position keeps WorldToScreenPoint's bottom-up y, so both buttons are
			// placed from that raw y plus Perc(40), not from the mirrored value used by the alive
			// code.
			screenPos = Camera.main.WorldToScreenPoint(transform.position);
			GUI.skin = dead;
			// The revive button is always drawn, because GUI.Button is evaluated first. The click
			// counts only when DNS.faith covers DNS.revivefaith, desertbroken is false, minebuilt
			// is set and DNS.hero exists.
			if(GUI.Button(new Rect (screenPos.x-40, screenPos.y + Perc (40f), 40, 40), "") && DNS.faith >= DNS.revivefaith && !DNS.desertbroken && DNS.minebuilt && DNS.hero != null)
			{
				// The revived unit is put back at a fixed height: y -1.7 when not mining, for
				// either gender, or y -13.2 when mining. Its x is kept.
				if(!mining)
				{
					if(gender == 1) transform.position = new Vector2(transform.position.x, -1.7f);
					if(gender == 0) transform.position = new Vector2(transform.position.x, -1.7f);
				}
				
				if(mining) transform.position = new Vector2(transform.position.x, -13.2f);
				
				// Health is refilled to maxhp, with 100 as the fallback when maxhp is 0 or
				// negative.
				hp = maxhp;
				
				if(hp <=0) hp = 100;
				
				// The tag is set back to "soldier" so code that looks units up by tag sees this
				// one again.
				tag = "soldier";
				
				// The revive cost comes out of shared faith, and magiccount rises by one for each
				// revive. Example: faith 30 with a cost of 20 leaves 10.
				DNS.faith -= DNS.revivefaith;
				DNS.magiccount += 1;
				fight = false;
				animate = false;
				walkpoint = Camera.main.ScreenToWorldPoint(new Vector3(transform.position.x+0.1f, Input.mousePosition.y, 0));
				walk = true;
				// The animator is re-enabled and walk is set before death is cleared. From the
				// next call on, the alive branch draws this unit.
				anim.enabled = true;
				death = false;
			}
			
			GUI.skin = delete;
			
			// Destroy is deferred to the end of the current frame, so the rest of this call still
			// runs on the abandoned object.
			if(GUI.Button(new Rect (screenPos.x+20, screenPos.y + Perc (40f), 40, 40), ""))
			{
				Destroy(gameObject);
			}
			GUI.skin = main;
			// The revive tooltip shows the faith cost only when the world conditions for reviving
			// hold. A faith shortfall still shows the cost, for example ": 12/20".
			if(!DNS.desertbroken && DNS.minebuilt && DNS.hero != null)
			{
				if(new Rect (screenPos.x-40, screenPos.y + Perc (40f), 40, 40).Contains(Event.current.mousePosition))
				{
					GUI.Box(new Rect(Event.current.mousePosition.x - Perc(25f), Event.current.mousePosition.y - Perc (25f), Perc (25f), Perc (25f)), "");
					GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23f), Event.current.mousePosition.y - Perc (23f), Perc (21f), Perc (20f)), L.G("Resurrect your soldier"));
					GUI.DrawTexture(new Rect(Event.current.mousePosition.x - Perc(23f), Event.current.mousePosition.y - Perc (7f), Perc (5), Perc (5)), DNS.faithicon);
					GUI.Label(new Rect(Event.current.mousePosition.x - Perc(18f), Event.current.mousePosition.y - Perc (6f), Perc (22), Perc (5)), ": " + DNS.faith + "/" + DNS.revivefaith);
				}
			}
			else
			{
				// When any world condition fails, hovering the revive button shows a different
				// message and no cost.
				if(new Rect (screenPos.x-40, screenPos.y + Perc (40f), 40, 40).Contains(Event.current.mousePosition))
				{					GUI.Box(new Rect(Event.current.mousePosition.x - Perc(25f), Event.current.mousePosition.y - Perc (25f), Perc (25f), Perc (25f)), "");
					GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23f), Event.current.mousePosition.y - Perc (23f), Perc (21f), Perc (20f)), L.G("You can't revive your minions without the Glove of Life"));
				}
			}
			
			// The abandon tooltip is shown on hover whatever the revive conditions are, and it
			// uses the same rect as the abandon button.
			if(new Rect(screenPos.x+20, screenPos.y + Perc (40f), 40, 40).Contains(Event.current.mousePosition))
			{
				GUI.Box(new Rect(Event.current.mousePosition.x - Perc(25f), Event.current.mousePosition.y - Perc (10f), Perc (25f), Perc (10f)), "");
				GUI.Label(new Rect(Event.current.mousePosition.x - Perc(23f), Event.current.mousePosition.y - Perc (8f), Perc (21f), Perc (20f)), L.G("Abandon the grave"));
			}
		}
	}
}
