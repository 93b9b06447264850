/*
 * Shows the loading screen while "Gamescene" loads asynchronously. Start picks a random background
 * style and tip, then starts the load. Update turns SceneLoader.Progress into a rounded percent,
 * and OnGUI draws the background, the bar sized by that percent, and the tip. OnGUI changes the
 * shared skin's label style for the tip and sets it back at the end.
 */
using UnityEngine;

public class LoadingScene : MonoBehaviour {

	/// <summary>
	/// type is drawn from 1 to 10 and rand from 1 to 14, since int Random.Range excludes its upper
	/// bound.
	/// </summary>
	public int type,rand;
	/// <summary>
	/// Load progress as a whole percent, 0 to 100.
	/// </summary>
	public float p;

	public Texture2D fon,fon1,fon2,fon3,fon4,fon5,fon6,fon7,fon8,fon9,black;
	public Texture2D loadbar,loadt,loadfon,loadgray;
	public Texture2D loadbar1,loadfon1;
	public Texture2D loadbar2,loadfon2;
	public GUISkin main;

	/// <summary>
	/// Sizes everything from 1% of the shorter screen side; e.g. on 1920x1080, Perc(12) = 129.6 px.
	/// </summary>
	public static float Perc(float rate)
	{
		float result;
		float a;

		if (Screen.height > Screen.width) { a = Screen.width; }
		else { a = Screen.height; }
		var b = a/ 100; 
		result = (b*rate);
		return result;
	}
	
	void Start () {
		type = Random.Range (1, 11);
		rand = Random.Range (1, 15);
		// Starts loading immediately, so the bar tracks progress from the first frame.
		StartLevel ();
	}

	void StartLevel () {
		SceneLoader.LoadAsync ("Gamescene");
	}

	void Update () {
		// Progress is a 0-to-1 fraction; e.g. 0.456 becomes 45.6 and rounds to 46.
		var r = SceneLoader.Progress * 100;
		p = Mathf.RoundToInt (r);
	}
		
	void OnGUI () {
		GUI.skin = main;

		// type selects which full-screen background is drawn.
		if (type == 1) {GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), fon);}
		if (type == 2) {GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), fon1);}
		if (type == 3) {GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), fon2);}
		if (type == 4) {GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), fon3);}
		if (type == 5) {GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), fon4);}
		if (type == 6) {GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), fon5);}
		if (type == 7) {GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), fon6);}
		if (type == 8) {GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), fon7);}
		if (type == 9) {GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), fon8);}
		if (type == 10 || type == 11) {GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), fon9);}

		// A gray strip sits behind the bar so the unfilled part stays visible.
		GUI.DrawTexture (new Rect (Screen.width/2 - Perc(44), Screen.height - Perc(16), Perc(94), Perc(11.5f)),loadgray);
		// Bar styles follow the background: types 3, 6, 7 and 8 use set 2, types 4, 9 and 10 use
		// set 1, and types 1, 2 and 5 use the default set.
		if (type == 3 || (type > 5 && type < 9)) {
			// Fill width is p percent of 96% of the short side; e.g. at 1080 px and p = 50, 10.368
			// * 50 = 518.4 px. The frame is drawn after the fill so it overlays the bar's edges.
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (42), Screen.height - Perc (15), (Perc (96) / 100) * p, Perc (9.6f)), loadbar2);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (45), Screen.height - Perc (16), Perc(96), Perc (12)), loadfon2);
		} else if (type == 4 || type > 8) {
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (42), Screen.height - Perc (15), (Perc (96) / 100) * p, Perc (9.6f)), loadbar1);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (45), Screen.height - Perc (16), Perc (96), Perc (12)), loadfon1);
		} else {
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (42), Screen.height - Perc (15), (Perc (96) / 100) * p, Perc (9.6f)), loadbar);
			GUI.DrawTexture (new Rect (Screen.width / 2 - Perc (45), Screen.height - Perc (16), Perc(96), Perc (12)), loadfon);
		}

		main.label.normal.textColor = Color.white;
		// Chinese Simplified gets a smaller font, 5.4% instead of 6.2% of the short side.
		if (Locale.Language != "Chinese Simplified") {
			main.label.fontSize = Mathf.FloorToInt (Perc (6.2f));
		} else {
			main.label.fontSize = Mathf.FloorToInt (Perc (5.4f));
		}
		main.label.alignment = TextAnchor.UpperCenter;
		// A black strip behind the tip keeps the white text readable on any background.
		GUI.DrawTexture (new Rect (Screen.width/2 - Perc(72), Screen.height - Perc(24), Perc(144), Perc(8)),black);
		// rand picks one tip. Longer tips get wider rects, 140 or 150 instead of 120, shifted left
		// to stay centred. The yellow "Tip:" prefix is localized separately and concatenated.
		if (rand == 1) {
			GUI.Label (new Rect (Screen.width/2 - Perc(60), Screen.height - Perc(23), Perc(120) , Perc(9)),  L.G("<color=yellow> Tip:  </color>")  + L.G("Winter is near. Don't forget to craft warm clothes!"));
		}
		if (rand == 2) {
			GUI.Label (new Rect (Screen.width/2 - Perc(60), Screen.height - Perc(23), Perc(120) , Perc(9)),  L.G("<color=yellow> Tip:  </color>")  + L.G("Different rations give different bonuses"));
		}
		if (rand == 3) {
			GUI.Label (new Rect (Screen.width/2 - Perc(75), Screen.height - Perc(23), Perc(150) , Perc(9)),  L.G("<color=yellow> Tip:  </color>")  + L.G("Build baths to keep your minions clean and healthy"));
		}
		if (rand == 4) {
			GUI.Label (new Rect (Screen.width/2 - Perc(70), Screen.height - Perc(23), Perc(140) , Perc(9)),  L.G("<color=yellow> Tip:  </color>")  + L.G("Brew beer to increase the mood of your people"));
		}
		if (rand == 5) {
			GUI.Label (new Rect (Screen.width/2 - Perc(60), Screen.height - Perc(23), Perc(120) , Perc(9)),  L.G("Life is hard. So is this game"));
		}
		if (rand == 6) {
			GUI.Label (new Rect (Screen.width/2 - Perc(60), Screen.height - Perc(23), Perc(120) , Perc(9)),  L.G("<color=yellow> Tip:  </color>")  + L.G("Menus can be closed by pressing RMB"));
		}
		if (rand == 7) {
			GUI.Label (new Rect (Screen.width/2 - Perc(70), Screen.height - Perc(23), Perc(140) , Perc(9)),  L.G("If the God doesn't exist, who plants the trees then?"));
		}
		if (rand == 8) {
			GUI.Label (new Rect (Screen.width/2 - Perc(70), Screen.height - Perc(23), Perc(140) , Perc(9)),  L.G("<color=yellow> Tip:  </color>")  + L.G("You can leave bug reports on our Steam forums"));
		}
		if (rand == 9) {
			GUI.Label (new Rect (Screen.width/2 - Perc(70), Screen.height - Perc(23), Perc(140) , Perc(9)),  L.G("<color=yellow> Tip:  </color>")  + L.G("Like this game? Leave a review on Steam!"));
		}
		if (rand == 10) {
			GUI.Label (new Rect (Screen.width/2 - Perc(70), Screen.height - Perc(23), Perc(140) , Perc(9)),  L.G("<color=yellow> Tip:  </color>")  + L.G("Don't forget to spend your faith points on spells!"));
		}
		if (rand == 11) {
			GUI.Label (new Rect (Screen.width/2 - Perc(70), Screen.height - Perc(23), Perc(140) , Perc(9)),  L.G("<color=yellow> Tip:  </color>")  + L.G("Skeletons attack at night"));
		}
		if (rand == 12) {
			GUI.Label (new Rect (Screen.width/2 - Perc(70), Screen.height - Perc(23), Perc(140) , Perc(9)),  L.G("<color=yellow> Tip:  </color>")  + L.G("Try to stock up food before winter comes"));
		}
		if (rand == 13) {
			GUI.Label (new Rect (Screen.width/2 - Perc(70), Screen.height - Perc(23), Perc(140) , Perc(9)),  L.G("<color=yellow> Tip:  </color>")  + L.G("You can't plant and harvest crops in winter"));
		}
		if (rand == 14) {
			GUI.Label (new Rect (Screen.width/2 - Perc(70), Screen.height - Perc(23), Perc(140) , Perc(9)),  L.G("<color=yellow> Tip:  </color>")  + L.G("Skeletons don't spawn in autumn"));
		}
		if (rand == 15) {
			GUI.Label (new Rect (Screen.width/2 - Perc(70), Screen.height - Perc(23), Perc(140) , Perc(9)),  L.G("<color=yellow> Tip:  </color>")  + L.G("Try to stock up food before winter comes"));
		}

		// Restores the smaller, left-aligned label style so later GUI drawn with this skin is not
		// left centred and enlarged.
		main.label.fontSize = Mathf.FloorToInt (Perc (3.2f));
		main.label.alignment = TextAnchor.UpperLeft;
	}
}
