/*
 * Draws the game's story, season and tutorial overlays with Unity's immediate-mode GUI, one scene
 * at a time, chosen by the integer showautint, with showtimeraut driving fade-in and fade-out.
 * Scenes 0-3, 18 and 41 put a centred caption on a full-screen black card. Scenes 4-16 and 30 draw
 * hint captions over a gold banner. Most other scenes draw a dialogue box at the bottom with a
 * portrait, text and tutorialskin buttons. Pressing a button moves the story on by changing
 * showautint, closing the overlay with showaut = false, or setting quest text and story flags held
 * in fields of the class. The blocks are tested one after another in a single call, so a jump to a
 * scene whose block comes later is drawn in the same pass, while a jump to an earlier block waits
 * for the next call.
 */
using System.Xml.Serialization;
using UnityEngine;

public partial class DayNightScript : MonoBehaviour {
	/// <summary>
	/// Renders the scene that showautint selects in one immediate-mode pass. It sets up the shared
	/// label style, draws the full-screen and banner captions, resets colour and alignment, draws
	/// the dialogue boxes, and finally resets the label style. GUI.Button returns true only on the
	/// pass in which the click arrives, so every state change sits inside a button test and takes
	/// effect from that point in the call onward. The skins main and tutorialskin are changed in
	/// place, so fonts, alignment and skin that a block changes must be put back, or they affect
	/// everything drawn after it.
	/// </summary>
	void  ShowAutDraw (){
		// The move flag survives a call only while scene 28 is selected. Scenes 26 and 48 set move
		// = true. The next call of this method with any other scene clears it again. While move
		// stays true under scene 28, that scene's dialogue at the showautint == 28 block is not
		// drawn.
		if (move && showautint != 28) {
			move = false;
		}
		// Selecting main at the start of every call also undoes the tutorialskin left selected by
		// blocks that end without switching back, such as scenes 9 and 29.
		GUI.skin = main;
		// GUI.depth orders drawing between separate OnGUI scripts, and lower values are drawn on
		// top, so 0 places these overlays above scripts that use positive depths.
		GUI.depth = 0;
		if (Input.anyKeyDown && showautint < 4) {
			showtimeraut = 0;
		}
		// Base caption size for the centred scenes. Individual blocks shrink it for longer text,
		// and the last line of the method sets it back to 3.3.
		main.label.fontSize = Mathf.FloorToInt (Perc (6));
		// Black-card scenes fade with the timer: alpha = showtimeraut / 550. A timer of 550 gives
		// a fully opaque card, and 0 makes it invisible. The texture black is stretched over the
		// whole screen, and the caption is forced white so it reads on it. Scene 41's block draws
		// the same card again later with the same alpha.
		if (showautint < 4 || showautint == 18 || showautint==41) {
			GUI.color = new Color(1, 1, 1, showtimeraut/550);
			main.label.normal.textColor = Color.white;
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), black);	
		}else if (showautint == 8 || showautint == 9 || showautint==16){
			main.label.normal.textColor = Color.white;
		}else{
			// All other scenes take their caption colour from Blend, using a strict threshold. A
			// Blend of 0.61 gives white text, while exactly 0.6 or less gives black.
			if (Blend>0.6f){
				main.label.normal.textColor = Color.white;
			}else{
				main.label.normal.textColor = Color.black;
			}
		}
		if (showautint >= 4) {
			if (showautint < 18 || showautint == 30) {
					if (showtimeraut <= 120) {
						GUI.color = new Color (1, 1, 1, showtimeraut / 120);
					}
					if (showtimeraut >= 500) {
						GUI.color = new Color (1, 1, 1, 1 - ((showtimeraut - 500) / 50));
					}
			}
		}
		// The gold banner sits behind the hint captions for scenes 4-16 and 30, but not for the
		// dialogue scenes 8 and 9. Scene 17 falls inside the fade ramp above but gets no banner,
		// because this test stops at 16.
		if ((showautint>=4) && (showautint!=8 && showautint!=9)) {
			if (showautint <17 || showautint == 30) {
				GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (28.0f), Screen.height / 2 - Perc (20.0f), Perc (56.0f), Perc (15.6f)), gold);
			}
		} 
		// Captions from here down to the colour reset are centred inside their rectangles. The
		// dialogue boxes later switch back to top-left.
		main.label.alignment = TextAnchor.UpperCenter;
		// Season captions all share one rectangle: 60 Perc units wide, centred horizontally,
		// straddling the vertical middle of the screen by 4 units each way. Only the text changes
		// between scenes 0-3.
		if (showautint==0) {
			GUI.Label (new Rect (Screen.width / 2 - Perc (30.0f), Screen.height / 2 - Perc (4.0f), Perc (60.0f), Perc (8.0f)), L.G ("Some time later..."));	
		}
		if (showautint==1) {
			GUI.Label (new Rect (Screen.width / 2 - Perc (30.0f), Screen.height / 2 - Perc (4.0f), Perc (60.0f), Perc (8.0f)), L.G ("Here comes autumn..."));	
		}
		if (showautint==2) {
			GUI.Label (new Rect (Screen.width / 2 - Perc (30.0f), Screen.height / 2 - Perc (4.0f), Perc (60.0f), Perc (8.0f)), L.G ("And with the snow comes winter"));
		}
		if (showautint==3) {
			GUI.Label (new Rect (Screen.width / 2 - Perc (30.0f), Screen.height / 2 - Perc (4.0f), Perc (60.0f), Perc (8.0f)), L.G ("Winter is followed by spring"));
		}
		if (showautint==4) {
			GUI.Label (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height / 2 - Perc (25.0f), Perc (120.0f), Perc (8.0f)), L.G ("Milord, our people can't eat wheat! Build a mill"));
		}
		if (showautint==5) {
			GUI.Label (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height / 2 - Perc (25.0f), Perc (120.0f), Perc (8.0f)), L.G ("You can open new buildings by upgrading the townhall"));
		}
		if (showautint==6) {
			GUI.Label (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height / 2 - Perc (25.0f), Perc (120.0f), Perc (8.0f)), L.G ("Iron ore can be picked only on the island"));
		}
		if (showautint==10) {
			GUI.Label (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height / 2 - Perc (25.0f), Perc (120.0f), Perc (8.0f)), L.G ("Upgrade the townhall to unlock new buildings"));
		}
		if (showautint==11) {
			GUI.Label (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height / 2 - Perc (25.0f), Perc (120.0f), Perc (8.0f)), L.G ("Eastern trader has come to our village to offer goods"));
		}
		if (showautint==13) {
			GUI.Label (new Rect (Screen.width / 2 - Perc (65.0f), Screen.height / 2 - Perc (25.0f), Perc (130.0f), Perc (8.0f)), L.G ("Now build a bakery to bake bread there"));
		}
		if (showautint==14) {
			GUI.Label (new Rect (Screen.width / 2 - Perc (65.0f), Screen.height / 2 - Perc (25.0f), Perc (130.0f), Perc (8.0f)), L.G ("Build a house to establish a settlement"));
		}
		// The longest hints (scenes 15 and 12) also drop the font to 5 units so they fit the same
		// 8-unit-tall rectangle.
		if (showautint==15) {
			main.label.fontSize = Mathf.FloorToInt (Perc (5));
			GUI.Label (new Rect (Screen.width / 2 - Perc (70.0f), Screen.height / 2 - Perc (25.0f), Perc (140.0f), Perc (8.0f)), L.G ("You should have two free minions of different genders nearby to spawn new workers"));
		}
		if (showautint==16) {
			if (Blend>0.6f){
				main.label.normal.textColor = Color.white;
			}else{
				main.label.normal.textColor = Color.black;
			}
			GUI.Label (new Rect (Screen.width / 2 - Perc (75.0f), Screen.height / 2 - Perc (25.0f), Perc (150.0f), Perc (8.0f)), L.G ("Cut all the trees in the area first"));
		}
		if (showautint==12) {
			main.label.fontSize = Mathf.FloorToInt (Perc (5));
			GUI.Label (new Rect (Screen.width / 2 - Perc (65.0f), Screen.height / 2 - Perc (25.0f), Perc (130.0f), Perc (8.0f)), L.G ("Hire the worker first. You should have at least one free minion nearby to do it"));
		}
		if (showautint == 18) {
			main.label.alignment = TextAnchor.UpperCenter;
			main.label.fontSize = Mathf.FloorToInt (Perc (6));
			GUI.Label (new Rect (Screen.width / 2 - Perc (65.0f), Screen.height / 2 - Perc (25.0f), Perc (130.0f), Perc (8.0f)), L.G ("Time flows, soil is being purified"));	
			main.label.fontSize = Mathf.FloorToInt (Perc (4));
		}
		if (showautint == 41) {
			GUI.skin = main;
			main.label.alignment = TextAnchor.UpperCenter;
			main.label.fontSize = Mathf.FloorToInt (Perc (5));
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), black);	
			GUI.Label (new Rect (Screen.width / 2 - Perc (70.0f), Screen.height / 2 - Perc (25.0f), Perc (140.0f), Perc (8.0f)), L.G ("The Great Eastern Kingdom is glad to accept your ambassadors"));	
		}
		GUI.color = new Color (1, 1, 1, 1);
		main.label.alignment = TextAnchor.UpperLeft;
		main.label.normal.textColor = Color.white;
		// Standard dialogue layout, repeated by most blocks below. The box dialogt is 120 units
		// wide and 15 tall, starting 25 units above the bottom edge. The portrait is drawn 27
		// units above the bottom, so it overhangs the box's top edge by 2 units. The text starts
		// 42 units left of centre, and the Continue button sits on the right, 36 units past
		// centre.
		if (showautint == 19) {
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), guidet);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("My lord, they say there lives a necromancer to the west from here. He doesn't like intruders, so let's be careful. We should protect our village"));
			// GUI.Button takes its style from the current GUI.skin, so the skin switches to
			// tutorialskin just for the button. Main is restored afterwards for any labels drawn
			// later.
			GUI.skin = tutorialskin;
			// Continue only closes the overlay. showautint keeps its value, so the same scene
			// would show again if showaut were set true without picking a new scene.
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				showaut = false;
			}
			// Puts the tutorialskin button font back to 3.3 units. Several blocks lower it to 3.0
			// just before drawing their own button, and this reset keeps that smaller size from
			// leaking into other buttons.
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint == 20) {
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), guidet);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("My lord, it's New Year's eve. I highly recommend you to finish all important business today to devote all your attention to the fest tomorrow"));
			GUI.skin = tutorialskin;
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				showaut = false;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint == 21) {
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), guidet);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("My lord, the scouts report that the New Year fair is heading to our village. They'll bring presents and decorations for our fir-tree!"));
			GUI.skin = tutorialskin;
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				showaut = false;
				// Closing scene 21 also replaces the current quest title and description, which
				// are held in questname and quest.
				questname = "Become aware of the New Year fair";
				quest = "Decorate the firtree to appease the spirits";
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		// Scene 22 only appears once stargui is above 26. Until then nothing at all is drawn for
		// this scene, even though showautint already selects it.
		if (showautint == 22 && stargui>26) {
			main.label.fontSize = Mathf.FloorToInt (Perc (3.0f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), guidet);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("My lord, the workers have found a strange item - silver glove - during construction of the mine. One of them told me a legend about ancient powerful artifact that was lost centuries ago. And it looked exactly like this glove. They say, with it's power you can ressurect people from the dead! Can you believe it?"));
			GUI.skin = tutorialskin;
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				// Scene 55's block lies further down, so the hero's reply appears in this same
				// pass. Its own Continue button is drawn in the same spot.
				showautint=55;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint == 23) {
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			// The mercenary portrait is slightly smaller (14 units) and lower (26.2 units above
			// the bottom) than the guide's, so it lines up inside the box.
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (26.2f), Perc (14.0f), Perc (14.0f)), mercenaryface);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("We were glad to work with you, milord."));
			GUI.skin = tutorialskin;
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				showaut=false;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint == 24) {
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (26.2f), Perc (14.0f), Perc (14.0f)), mercenaryface);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("We are free people. If you want us to fight for you - pay us."));
			GUI.skin = tutorialskin;
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				showaut=false;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint == 25) {
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			// The reaper portrait is larger (16 units) and raised to 27.8 units above the bottom,
			// overhanging the box more than the guide's portrait does.
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.8f), Perc (16.0f), Perc (16.0f)), reaperface);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("Mortal, you have an item that belongs to us. Give us the Glove of Life!"));
			GUI.skin = tutorialskin;
			// This block drops the button font to 3.0 before drawing its button and restores 3.3
			// right after, so the longer reply text fits the 20-unit-wide button.
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.0f));
			// The reply moves straight to scene 26, whose block comes next, so the reaper's answer
			// is drawn in the same pass as this click.
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("You get nothing!"))) {
				showautint=26;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint == 26) {
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.8f), Perc (16.0f), Perc (16.0f)), reaperface);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("So be it then."));
			GUI.skin = tutorialskin;
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.0f));
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				showaut = false;
				move = true;
				movetimer = 0;
				down = false;
				trdown = false;
				myTransform.position = new Vector3 (-125.0f, 0.65f, myTransform.position.z);
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint == 27) {
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), guidet);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("My lord, people feel unwell. Herbs and drugs don't help. Looks like dark magic is involved in it. We need the Church's help."));
			GUI.skin = tutorialskin;
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.0f));
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				// Scene 27 hands over to the caption scene 30 with the timer at 550 and keeps the
				// overlay open. Scene 30's block comes later, so its caption is drawn in this same
				// pass. On the next call the banner's alpha is 1 - (550 - 500)/50 = 0, and it
				// reaches full opacity as the timer nears 500.
				showtimeraut=550;
				showautint=30;
				questname = "His glory on us";
				quest = "Build a chapel and hire a monk to cure the plague";
				showaut=true;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint == 28 && !move) {
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), guidet);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("My lord, the plague spread is stopped thanks to the Church's help. It's a miracle! The monk will continue to serve you, convincing your people to come to believe and expelling restless souls of your minions."));
			GUI.skin = tutorialskin;
			tutorialskin.button.fontSize = Mathf.FloorToInt (Perc (3.0f));
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				// Continue cures everyone in people. Each entry must carry an Aborigen component,
				// since GetComponent's result is used directly. Only entries whose ill flag is set
				// are changed.
				foreach (GameObject g in people) {
					Aborigen aborescr = g.GetComponent<Aborigen> ();
					if (aborescr.ill) {
						aborescr.ill=false;
					}
				}
				showaut = false;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint == 29) {
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), nekrface);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("Have you survived the plague still? Give me the Glove of Life. You don't know what to do with such powerful item, do you? You'll die anyway. I'll show you, how weak mortals are before the wrath of the Dead God!"));
			GUI.skin = tutorialskin;
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.0f));
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				// The necromancer's speech leads to the guide's advice in scene 31, which is drawn
				// in the same pass because its block comes later.
				showautint=31;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
		}
		if (showautint == 30) {
			GUI.skin = main;
			main.label.alignment = TextAnchor.UpperCenter;
			main.label.fontSize = Mathf.FloorToInt (Perc (6));
			GUI.Label (new Rect (Screen.width / 2 - Perc (65.0f), Screen.height / 2 - Perc (25.0f), Perc (130.0f), Perc (8.0f)), L.G ("Build a chapel and hire a monk"));
		}
		if (showautint == 31) {
			GUI.skin = main;
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), guidet);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("My lord, we should solve this problem once and forever. Consider sending your soldiers to his domain. But be careful - the necromancer is very powerful!"));
			GUI.skin = tutorialskin;
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.0f));
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				questname = "Kill the killer";
				quest = "Deal with the necromancer";
				showaut=false;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint == 32) {
			GUI.skin = main;
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), guidet);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("My lord, looks like the environment is pretty dangerous here. Your champion may not cope with all the enemies alone. You'd better hire mercenaries to protect us."));
			GUI.skin = tutorialskin;
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.0f));
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				// Continue hands control to the mercenary sequence. It finds the object tagged
				// mercenary (Unity returns null when none exists), turns on movement with moveint
				// restarted at 0, and sets the orthographic size of the Camera on this same object
				// to 4.2. It also clears down and trdown before closing.
				moveobj = GameObject.FindGameObjectWithTag("mercenary");
				movement=true;
				moveint=0;
				GetComponent<Camera>().orthographicSize=4.2f;
				down = false;
				trdown = false;
				showaut=false;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint == 33) {
			GUI.skin = main;
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), guidet);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("It's finally done. The necromancer won't defile these lands anymore. Your soldiers have found old ruins in his domain that look like portals. I believe it's possible to repair one of them. I wonder where it leads."));
			GUI.skin = tutorialskin;
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.0f));
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				// Closing scene 33 sets the portal quest. No story flag is changed here.
				questname = "Where does it lead?";
				quest = "Repair the portal";
				showaut=false;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint == 34) {
			GUI.skin = main;
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), tropicfacet);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("I'm glad to hear it. We are ready to offer you our goods. There's one more thing that we need to discuss..."));
			// The smaller second label carries a game-rule note. Its rectangle starts half a unit
			// higher than the main text, and the four leading newlines at size 2.3 push the note
			// below the speech. Both strings fit inside the same dialogue box this way.
			main.label.fontSize = Mathf.FloorToInt (Perc (2.3f));
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.5f), Perc (70.0f), Perc (20.0f)), "\n\n\n\n"+L.G ("You can trade with the islanders through the diplomacy window. Click on the townhall to open it. The nords disembark their soldiers on the island from time to time. The islanders will pay you with iron if you help them to defend."));
			GUI.skin = tutorialskin;
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			// Scene 34 skips scene 35 and jumps to 36, which is drawn in the same pass. Scene 35
			// is a second way into the same wizard dialogue chain.
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				showautint = 36;
			}
			GUI.skin = main;
		}
		if (showautint == 35) {
			GUI.skin = main;
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), tropicfacet);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("I'm very sorry to hear it. Be ready to mourn your dead soldiers."));
			GUI.skin = tutorialskin;
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				showautint = 36;
			}
			GUI.skin = main;
		}
		// The wizard's story runs 36 → 37 → 38. Each block lies below the previous one, so every
		// Continue shows the next page within the same pass.
		if (showautint == 36) {
			GUI.skin = main;
			main.label.fontSize = Mathf.FloorToInt (Perc (3.0f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), magefacet);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("Gods save you, my lord. I'm the last member of the Wizard Collegium. It's an ancient order that used to keep peace in these lands until our last leader, Tenebris, who took an interest in dark magic, went mad. He desecrated graves of our ancestors and made their bodies serve him."));
			GUI.skin = tutorialskin;
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				showautint = 37;
			}
			GUI.skin = main;
		}
		if (showautint == 37) {
			GUI.skin = main;
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), magefacet);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("Tenebris ordered his new army to kill everyone, who didn't want to serve the Dead God. However, I managed to escape to the island through the portal. Using my skills, I destroyed the portal after going through it, so there was no way back. Luckily, Ksanzigo let me stay with the tribe."));
			GUI.skin = tutorialskin;
			// Scene 37 does not set the button font itself. It uses the 3.3 left either by the
			// reset at the end of scene 36 in the same pass or by an earlier block's reset.
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				showautint = 38;
			}
			GUI.skin = main;
		}
		if (showautint == 38) {
			GUI.skin = main;
			main.label.fontSize = Mathf.FloorToInt (Perc (2.8f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), magefacet);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("It looks like you've found the Glove of Life, because even Tenebris, the most powerful wizard in our Order, couldn't open the portal without it. Since Tenebris is dead by now, and the portal is open again, I'd like to return to my birthplace with you. Let me serve you as a wizard, my lord."));
			// The unlock note is placed the same way as in scene 34: a smaller font with four
			// leading newlines so it sits under the main speech.
			main.label.fontSize = Mathf.FloorToInt (Perc (2.5f));
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.5f), Perc (70.0f), Perc (20.0f)), "\n\n\n\n"+L.G ("Wizard tower is unlocked."));
			GUI.skin = tutorialskin;
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				showaut = false;
				// wizardfound is set only on this final page of the wizard chain, not when the
				// chain starts.
				wizardfound = true;
			}
			GUI.skin = main;
		}
		if (showautint == 39) {
			GUI.skin = main;
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), guidet);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("Mill is used to grind flour. The amount of produced depends on your choice. Flour can be used to produce bread in bakery."));
			GUI.skin = tutorialskin;
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.0f));
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				showaut=false;
				// Closing the mill explanation sets open4. Scene 55 sets the same flag when it
				// closes.
				open4=true;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint == 40) {
			GUI.skin = main;
			main.label.fontSize = Mathf.FloorToInt (Perc (2.8f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), traderfacet);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("Greetings! I am the ambassador of the Great Eastern Kingdom. We were isolated on the island for so long! A few days ago our wizards caught strange power outburst, that could mean only one thing - Tenebris was finally dead. We had to destroy the portal many years ago to avoid his wrath... Anyway, I'm here to establish relations between our people."));
			GUI.skin = tutorialskin;
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.0f));
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				showautint = 41;
				showtimeraut=550;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint == 42) {
			GUI.skin = main;
			main.label.fontSize = Mathf.FloorToInt (Perc (3.0f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), traderfacet);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("Greetings! Our sultan ordered us to make preparations for the big feast in honor of the victory over Tenebris. Would you be so kind to provide us 100 bags of grain? Our cooks will do their best to please your fearless warriors."));
			GUI.skin = tutorialskin;
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.0f));
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				showaut = false;
				// Accepting the feast request starts the grain quest and restarts counter at 0 for
				// it.
				grainquest=true;
				questname = "Let them take grains, see what remains";
				quest = "Send 100 bags of grain to the Eastern Kingdom";
				counter=0;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint == 43) {
			GUI.skin = main;
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), traderfacet);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("Bring your best warriors to the feast today in the evening to celebrate your victory. The sultan himself will make a speech for you!"));
			GUI.skin = tutorialskin;
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.0f));
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				showaut = false;
				questname = "Feast in the east";
				quest = "Bring your hero and best warriors to the nomad town";
				// The crowd instance is kept in crowdo so that scene 47 can remove it. It is
				// placed at a fixed world point (-515, -1.72, 4) with this object's rotation.
				crowdo=Instantiate(crowd, new Vector3(-515.0f, -1.72f,4), transform.rotation) as GameObject;
				desertfeast=true;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint==44) {
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), guidet);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("My lord, these bears on the river scare away your minions, distracting them from work! We should deal with it somehow."));
			GUI.skin = tutorialskin;
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				showaut = false;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint == 45) {
			GUI.skin = main;
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), sheikhfacet);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("Greetings and welcome to the feast, glorious warriors! We've come together today to celebrate the reunion of our nation with the outer world. This is the due of our new friends, which ought to be rendered to them by our people. Eat, drink and be merry, you deserve it!"));
			GUI.skin = tutorialskin;
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.0f));
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				// Scenes 45 → 46 → 47 each advance with ++. Every next block lies below the
				// current one, so each page appears in the same pass as the click.
				showautint++;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint == 46) {
			GUI.skin = main;
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), madfacet);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("Sheikh is a fool,\nOld god will rise,\nYour death will be cruel,\nYou'll agonise!"));
			GUI.skin = tutorialskin;
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.0f));
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				showautint++;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint == 47) {
			GUI.skin = main;
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), sheikhfacet);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("What are you talking about, old man? Get out of my sight before I order to put you to death!"));
			GUI.skin = tutorialskin;
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.0f));
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				// Ending the feast scene moves on one day and jumps this object's transform to x =
				// -635. It resets Timer, swaps in the attack quest, destroys the crowd created in
				// scene 43, stops the feast music flag, enables wolfsource and plays seasound once
				// on it, and turns on seaspawn. showaut is left as it was, and showautint becomes
				// 0 with the timer at 550, so the next call draws scene 0's black card at full
				// opacity.
				days=days+1;
				showautint=0;
				myTransform.position = new Vector3(-635.0f,myTransform.position.y,myTransform.position.z);
				down = false;
				trdown = false;
				showtimeraut=550;
				Timer=0;
				questname = "Friday fish fry";
				quest = "Survive the attack";
				Destroy(crowdo);
				feastmusic=false;
				wolfsource.enabled=true;
				wolfsource.PlayOneShot(seasound);
				seaspawn=true;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint == 48) {
			GUI.skin = main;
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), dwarfacet);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("What the... Who are you? To arms!"));
			GUI.skin = tutorialskin;
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.0f));
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				showautint++;
				move=true;
				movetimer=0;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint == 49) {
			GUI.skin = main;
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (61.0f), Screen.height - Perc (35.5f), Perc (22.7f), Perc (23.5f)), nagaface);
			GUI.Label (new Rect (Screen.width / 2 - Perc (37.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("Fools-s-s! Behold the rebirth-s-s of our empire! With-s-s the Glove of Life our Father will come to life again and lead us to former glory!"));
			GUI.skin = tutorialskin;
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.0f));
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				// Scene 49 leads to 50 in the same pass and sets the timer to 500 while keeping
				// the overlay open. Scene 50 is outside both fade rules, so the timer does not
				// alter how it is drawn here.
				showautint++;
				showtimeraut=500;
				showaut=true;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint == 50) {
			GUI.skin = main;
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), madfacet);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("I told you, but nobody believed me back then! It's happening! The End Times!"));
			GUI.skin = tutorialskin;
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.0f));
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				showautint++;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint == 51) {
			GUI.skin = main;
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), guidet);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("My lord, we must defend the nomadic town, otherwise the seaborn will get access to the portal, that means they'll be able to send reinforcements right to the heart of our lands! Don't forget to fortify our own coasts too."));
			GUI.skin = tutorialskin;
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.0f));
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				// The guide's warning closes the sea-invasion dialogue chain and installs the
				// invasion quest.
				showaut=false;
				questname = "The seaborn";
				quest = "Prevent the invasion";
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint == 52) {
			GUI.skin = main;
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), magefacet);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("My lord, it's obvious now that we won't be able to defend the island. Me and my brothers could perform a ritual to close the portal. We just need some time for that. Make sure no one distracts us from the ritual."));
			GUI.skin = tutorialskin;
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				showaut = false;
				questname="Closing the portal";
				// Scene 52 starts the ritual. ritual is set, counter restarts at 1 rather than 0,
				// and the quest text "Survive for " is stored as shown.
				quest="Survive for ";
				counter=1;
				ritual=true;
			}
			GUI.skin = main;
		}
		if (showautint == 53) {
			GUI.skin = main;
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), magefacet);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("The portal is closed. The seaborn won't be able to send troops using it anymore. However, they still have the Glove. We must prepare for the worst."));
			GUI.skin = tutorialskin;
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				showaut = false;
				// Scene 53 only closes the overlay and sets desertbroken.
				desertbroken=true;
			}
			GUI.skin = main;
		}
		if (showautint == 54) {
			GUI.skin = main;
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (61.0f), Screen.height - Perc (35.5f), Perc (22.7f), Perc (23.5f)), nagaface);
			GUI.Label (new Rect (Screen.width / 2 - Perc (37.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("Finally! The Glove is ours-s-s! Rise, Father, rise and lead us-s-s to victory!"));
			GUI.skin = tutorialskin;
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.0f));
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				// Scene 52's block lies above this one, so the mage's ritual offer appears on the
				// next call rather than in this pass.
				showautint=52;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint == 55) {
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			// The hero's portrait layout depends on whitegod. When true, a wide portrait (23.57 ×
			// 15 units) sits on the box, with text starting 35 units left of centre and 68 wide.
			// When false, a taller portrait (19.28 × 21.4) starts 33.5 units above the bottom,
			// with text at 37 left and 70 wide. The spoken line comes from herophrase.
			if (whitegod){
				GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (23.57f), Perc (15.0f)), heroportrait);
				GUI.Label (new Rect (Screen.width / 2 - Perc (35.0f), Screen.height - Perc (23.0f), Perc (68.0f), Perc (20.0f)), L.G(herophrase));
			}else{
				GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (33.5f), Perc (19.28f), Perc (21.4f)), heroportrait);
				GUI.Label (new Rect (Screen.width / 2 - Perc (37.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G(herophrase));
			}
			GUI.skin = tutorialskin;
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				showaut = false;
				// Scene 55 sets the same open4 flag as scene 39.
				open4 = true;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint == 56) {
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			// Scene 56 uses the same two portrait layouts as scene 55, but with a fixed line of
			// speech.
			if (whitegod){
				GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (23.57f), Perc (15.0f)), heroportrait);
				GUI.Label (new Rect (Screen.width / 2 - Perc (35.0f), Screen.height - Perc (23.0f), Perc (68.0f), Perc (20.0f)), L.G ("The legends were true! With the power of the Glove we're able to ressurect dead now!"));
			}else{
				GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (33.5f), Perc (19.28f), Perc (21.4f)), heroportrait);
				GUI.Label (new Rect (Screen.width / 2 - Perc (37.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("The legends were true! With the power of the Glove we're able to ressurect dead now!"));
			}
			GUI.skin = tutorialskin;
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				showaut = false;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint == 57) {
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), guidet);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("We have to fight them off! Raise an army!"));
			GUI.skin = tutorialskin;
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				// Closing scene 57 sets the quest to destroy the northern town. No flag is
				// changed.
				questname = "Qui gladio ferit...";
				quest = "Destroy the northern town";
				showaut = false;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint == 58) {
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), posolt);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (60.0f), Perc (20.0f)), L.G ("The jarl sees how much your power increased. We are unable to fight you and fling ourselves upon yor mercy."));
			GUI.skin = tutorialskin;
			// Scene 58 offers two choices side by side, each 16 × 8 units: Spare at 20 units right
			// of centre leads to 68, and Destroy at 40 leads to 67. Both blocks come later in the
			// method, so the chosen outcome is drawn in the same pass.
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (20.0f), Screen.height - Perc (21.0f), Perc (16.0f), Perc (8.0f)), L.G ("Spare"))) {
				showautint=68;
			}
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (40.0f), Screen.height - Perc (21.0f), Perc (16.0f), Perc (8.0f)), L.G ("Destroy"))) {
				showautint=67;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint==59) {
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.8f), Perc (16.0f), Perc (16.0f)), reaperface);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("You behaved badly this year! Take your punishment."));
			GUI.skin = tutorialskin;
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.0f));
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				showaut = false;
				// Scene 59 closes the overlay and clears down and trdown, as scenes 26 and 32 also
				// do.
				down = false;
				trdown = false;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint==60) {
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), guidet);
			// Two strings are joined with a newline so the yellow notice follows the guide's
			// advice inside the same label rectangle.
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("My lord, although nords don't trust us now, I believe they could become useful allies them one day. It's up to you either to try to please them somehow or to fight them off.")+"\n"+L.G("<color=yellow>Quests to improve relations with nords are available in diplomacy menu now</color>"));
			GUI.skin = tutorialskin;
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				showaut = false;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint==61) {
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), posolt);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (60.0f), Perc (20.0f)), L.G ("Weak ally is always a burden, that's why our jarl declared: raise an army to confront our common enemies.\nObjective: train 5 soldiers."));
			GUI.skin = tutorialskin;
			// Only Accept starts the army quest, setting nordquest and restarting counter at 0.
			// Refuse just closes the overlay and leaves every quest field as it was.
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (20.0f), Screen.height - Perc (21.0f), Perc (16.0f), Perc (8.0f)), L.G ("Accept"))) {
				questname="Raising an army";
				quest="Build barracks and train";
				nordquest=true;
				counter=0;
				showaut = false;
			}
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (40.0f), Screen.height - Perc (21.0f), Perc (16.0f), Perc (8.0f)), L.G ("Refuse"))) {
				showaut=false;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint==62) {
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), posolt);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("Freestone is a rare material in the north. We would be really grateful if you shared some of your supplies with us.\nObjective: Send 100 stone to the Northern Kingdom."));
			GUI.skin = tutorialskin;
			// Scene 62 starts the stone quest with nordquest set and counter restarted at 0,
			// without changing nordquestint.
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				showaut=false;
				questname="Construction material";
				quest="Send 100 stone to the Northern Kingdom";
				nordquest=true;
				counter=0;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint==63) {
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), posolt);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("We've heard about necromancer who lives on the west. To defeat him, you need strong and well-equipped soldiers. That's why the time has come to craft armor for your soldiers.\nObjective: Craft 5 copper plates."));
			GUI.skin = tutorialskin;
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				showaut=false;
				questname="Preparing for the battle";
				quest="Craft 5 copper plates";
				// Scene 63 is the one quest page that itself advances nordquestint, on top of
				// setting nordquest and restarting counter at 0.
				nordquestint++;
				nordquest=true;
				counter=0;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint==64) {
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), posolt);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("Very well. Keep listening to jarl's wise advices and we will cancel tributes for you.\n\n<color=yellow>Relations with the Northern Kingdom are improved.</color>"));
			GUI.skin = tutorialskin;
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				// Completing a northern quest raises nordtrust and nordquestint by one each, then
				// returns to the stone quest. Scene 62's block is earlier, so that page appears on
				// the next call.
				nordtrust++;
				nordquestint++;
				showautint=62;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint==65) {
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), posolt);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("Rejoice! Our jarl decided to cancel tributes for you. Keep on and we will make good allies.\n\n<color=yellow>Relations with the Northern Kingdom are improved.</color>"));
			GUI.skin = tutorialskin;
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				// nordtrust always rises by 1 here, and by another 1 when necrdead is set. For
				// example, trust 1 becomes 3 with necrdead set and 2 without it. With necrdead the
				// alliance page (66) follows in the same pass. Otherwise the armour quest (63)
				// comes on the next call, because its block is earlier.
				nordtrust++;
				nordquestint++;
				if (necrdead){
					nordtrust++;
					showaut=true;
					showautint=66;
				}else{
					showautint=63;
				}
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint==66) {
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), posolt);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("The jarl finds our relations good enough to form an alliance with you. Let's fight together against our common enemies now and always.")+"\n"+L.G("<color=yellow>The Northern Kingdom is your ally now!</color>"));
			GUI.skin = tutorialskin;
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				// Forming the alliance resets nordquestint to 0. nordtrust keeps whatever value
				// scene 65 gave it.
				nordquestint=0;
				showaut = false;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint ==67) {
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), posolt);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("Your turned out to be much stronger than we thought... *coughs* It was an honor for me to fight with you."));
			GUI.skin = tutorialskin;
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				showaut = false;
				questname = "";
				quest = "";
				norddestr = true;
			}
			GUI.skin = main;
		}
		if (showautint==68) {
			GUI.skin = main;
			main.label.fontSize = Mathf.FloorToInt (Perc (3.1f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			// travelhelp decides who speaks after sparing the nords: the stranger (portrait 14.22
			// × 15, raised to 26.61) or the jarl (standard 15-unit portrait). Both versions end
			// with the same yellow notice about convoys.
			if (travelhelp) {
				GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (26.61f), Perc (14.22f), Perc (15.0f)), strangerfacet);
				GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("My lord, you helped us one day by covering us from the jarl's wrath. Now we've finally returned to our homeland to free it - you helped us again, and old jarl is defeated. In gratitude for all what you've done take this present...")+"\n"+L.G("<color=yellow>New jarl will send you convoys with fur and iron once in a while</color>"));
			} else {
				GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), jarlt);
				GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("It's very noble of you to spare our lifes after all the things that old jarl has done to your people. Nords have always appreciated strength and bravery, and you showed us both. I humbly ask you to make the Northern Kingdom your tributary.")+"\n"+L.G("<color=yellow>New jarl will send you convoys with fur and iron once in a while</color>"));
		
			}
			GUI.skin = tutorialskin;
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				showaut = false;
				questname = "";
				quest = "";
				// Sparing the north sets nordpay and fixes nordtrust at exactly 2, whatever it was
				// before. It restores the BuildingScript hp on nordratusha to 100 and spawns five
				// nordhouseinactive copies at fixed x positions on y = 0.96, z = 5, with this
				// object's rotation.
				nordpay=true;
				nordtrust=2;
				nordratusha.GetComponent<BuildingScript>().hp=100;
				Instantiate(nordhouseinactive, new Vector3(242.43f,0.96f,5.0f), myTransform.rotation);
				Instantiate(nordhouseinactive, new Vector3(203.62f,0.96f,5.0f), myTransform.rotation);
				Instantiate(nordhouseinactive, new Vector3(211.30f,0.96f,5.0f), myTransform.rotation);
				Instantiate(nordhouseinactive, new Vector3(196.28f,0.96f,5.0f), myTransform.rotation);
				Instantiate(nordhouseinactive, new Vector3(236.03f,0.96f,5.0f), myTransform.rotation);
			}
			GUI.skin = main;
		}
		if (showautint==17) {
			main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), guidet);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("Sir, it's me again! God's wrath is upon us! I beg you to build a chapel and sacrifice something valuable, otherwise the consequences will be terrible"));
			GUI.skin = tutorialskin;
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (36.0f), Screen.height - Perc (21.0f), Perc (20.0f), Perc (6.0f)), L.G ("Continue"))) {
				showaut = false;	
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		// Tutorial page 8 stacks two narrower buttons on the right: Continue at 22.5 units above
		// the bottom and Skip at 17.5. Continue moves to 9, whose block comes later, so page 9
		// appears in the same pass. Skip closes the tutorial.
		if (showautint==8) {
			main.label.fontSize = Mathf.FloorToInt (Perc (2.8f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), guidet);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("Sir, it's me again! I forgot to tell you about diplomacy. As you may have noticed, we're not alone in this world, and we can communicate with other nations. For example, the Ambassador of the Kingdom of East complained of acute shortage of wood and offered military aid in exchange for such trade, while the Nords immediately threatened us, and even promised to come for the tribute by threatening war."));
			GUI.skin = tutorialskin;
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (35.0f), Screen.height - Perc (22.5f), Perc (22.0f), Perc (5.0f)), L.G ("Continue"))) {
				showautint++;
			}
			// Only the Skip button uses the smaller 2.8-unit font. The following reset brings it
			// back to 3.3 for the rest of the pass.
			tutorialskin.button.fontSize = Mathf.FloorToInt(Perc(2.8f));
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (35.0f), Screen.height - Perc (17.5f), Perc (22.0f), Perc (5.0f)), L.G ("Skip the tutorial"))) {
				showaut=false;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
			GUI.skin = main;
		}
		if (showautint==9) {
			main.label.fontSize = Mathf.FloorToInt (Perc (3.3f));
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (60.0f), Screen.height - Perc (25.0f), Perc (120.0f), Perc (15.0f)), dialogt);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (58.0f), Screen.height - Perc (27.0f), Perc (15.0f), Perc (15.0f)), guidet);
			GUI.Label (new Rect (Screen.width / 2 - Perc (42.0f), Screen.height - Perc (23.0f), Perc (70.0f), Perc (20.0f)), L.G ("You can respond them with agression or make concessions like a wise diplomat by floating a pen, not a sword. I've also heard that on the island far from here there is precious and durable ore, from which we can make the best equipment."));
			GUI.skin = tutorialskin;
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (35.0f), Screen.height - Perc (22.5f), Perc (22.0f), Perc (5.0f)), L.G ("Continue"))) {
				showaut=false;
			}
			tutorialskin.button.fontSize = Mathf.FloorToInt(Perc(2.8f));
			if (GUI.Button (new Rect (Screen.width / 2 + Perc (35.0f), Screen.height - Perc (17.5f), Perc (22.0f), Perc (5.0f)), L.G ("Skip the tutorial"))) {
				showaut=false;
			}
			tutorialskin.button.fontSize =	Mathf.FloorToInt (Perc (3.3f));
		}
		// Final reset of the shared main label style to top-left alignment and size 3.3, so that
		// GUI code run after this method starts from those values.
		main.label.alignment = TextAnchor.UpperLeft;
		main.label.fontSize = Mathf.FloorToInt (Perc (3.3f));
		
	}
}
