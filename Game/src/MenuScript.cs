/*
 * Runs the main menu scene: an intro movie that counts down or is skipped by a key, then an
 * immediate-mode GUI whose screens are chosen by Section, over a background whose sky, sun, moon,
 * stars and sunset follow a looping day clock. Update advances the clock and timers and handles
 * duplicate Control objects. OnGUI draws whichever screen is active each GUI event. Most settings
 * and the intro state live on the ControlScript of the object tagged "Control", which is looked up
 * by tag in every callback rather than cached. Load and Save keep lang in PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;

public class MenuScript : MonoBehaviour
{
	public GUISkin main, switcher, yesbutton, left, right, delete, menu, backskin;
	public GUISkin korplay, koroptions, korquit, chiplay, chioptions, chiquit, ruplay, ruoptions, ruquit, play, options, quit, uaplay, uaoptions, uaquit;
	public GUISkin tutor, rututor, uatutor, itaplay, itaoptions, itaquit, fraplay, fraquit;
	public Texture2D texture, vk, rope, loading, ruloading, cursor, shield1, shield2, shield3, shield4, playmenu, settingsmenu, deletemenu;
	public MovieTexture piro;
	public AudioClip boom;
	public string logo;
	/// <summary>
	/// True while the delete-save confirmation is open; while set, the save list is hidden and only
	/// the dialog is drawn.
	/// </summary>
	private bool deletecheck;
	/// <summary>
	/// Intro countdown in frame-units: Start sets it to 380 and Update takes 60 per second off it,
	/// so the intro lasts about 6.3 s; once it reaches 0 or below, OnGUI shows the real menus.
	/// </summary>
	public float timer = 500;
	public Color hover, active;
	/// <summary>
	/// Converts a percentage of the shorter screen side to pixels, so layouts scale the same in
	/// portrait and landscape. For example, at 1920x1080 one percent is 10.8, so Perc(4) is 43.2
	/// and the font size from FloorToInt becomes 43.
	/// </summary>
	public static float Perc(float rate)
	{
		float shortest;
		float onepercent;
		if (Screen.height > Screen.width)
		{
			shortest = Screen.width;
		}
		else shortest = Screen.height;
		onepercent = shortest / 100;
		return onepercent * rate;
	}
	public List<GameObject> controllers;
	public Color SkyColor, DaySunsetColor, NightSunsetColor, DayColor, NightColor, DayStarsColor, NightStarsColor;
	public GameObject sunset, stars, SunPivot, MoonPivot, logotip;
	/// <summary>
	/// Active menu screen: 0 main, 1 save slots, 2 settings, 3 loading picture, 4 empty, 5 language
	/// list, 6 tutorial picker; OnGUI tests each value in its own if, so only the current one
	/// draws.
	/// </summary>
	public int Section;
	/// <summary>
	/// Set to 1 once the menus have been shown; the intro branch in OnGUI only runs while it is 0.
	/// </summary>
	public int check;
	public bool demo;
	/// <summary>
	/// Seconds since the last timed ApplyResolution call; reset every half second.
	/// </summary>
	public float monitimer;

	/// <summary>
	/// Blend is 0 for day and 1 for night; Time1 is the day clock in 0..3000; SunsetBlend drives
	/// the sunset sprite and keeps its last value when Blend is 0.5 or below.
	/// </summary>
	public float Blend, Time1, SunsetBlend;

	/// <summary>
	/// Loaded from and saved to PlayerPrefs under "Language"; the main menu only draws while it is
	/// 0.
	/// </summary>
	public int lang;

	void Start()
	{
		// Found before the log so the boom check below can use it; this assumes a Control-tagged
		// object exists, or GetComponent on null will throw.
		GameObject Ctrl = GameObject.FindGameObjectWithTag("Control");
		Debug.Log
		(
		    "System Information:" + System.Environment.NewLine + " Operating System: " + SystemInfo.operatingSystem + System.Environment.NewLine +
			" RAM: " + SystemInfo.systemMemorySize + System.Environment.NewLine + System.Environment.NewLine +

			"CPU Information: " + System.Environment.NewLine +
			" Name: " + SystemInfo.processorType + System.Environment.NewLine +
			" Frequency: " + SystemInfo.processorFrequency + System.Environment.NewLine +
			" Processors: " + SystemInfo.processorCount + System.Environment.NewLine + System.Environment.NewLine +

			"GPU Information:"  + System.Environment.NewLine +
			" Name: " + SystemInfo.graphicsDeviceName  + System.Environment.NewLine +
			" Type: " + SystemInfo.graphicsDeviceType  + System.Environment.NewLine +
			" Vendor: " + SystemInfo.graphicsDeviceVendor  + System.Environment.NewLine +
			" VRAM: " + SystemInfo.graphicsMemorySize
		);
		// Hides the hardware cursor; OnGUI draws its own cursor texture instead, and Update hides
		// it again every frame.
		Cursor.visible = false;
		timer = 380;
		// Time1 = 800 starts the clock at the exact dawn/day edge, where SkyBlend keeps the passed
		// Blend, so the first frame uses Blend's default of 0.
		Time1 = 800;
		SunsetBlend = 0.95f;
		Load();
		check = 0;
		piro.Play();
		// shadecheck is 0 only before the intro has finished (OnGUI sets it to 1 and the save-slot
		// buttons set it to 2), so the boom plays only with the intro.
		if (Ctrl.GetComponent<ControlScript>().shadecheck == 0)
		{
			Ctrl.GetComponent<AudioSource>().PlayOneShot(boom);
		}
		// Restores normal time so the menu's clocks run even if the time scale was changed before
		// this scene started.
		Time.timeScale = 1;
	}

	void Update()
	{
		Monitor.ApplyResolution();
		Cursor.visible = false;
		// At 20 units per second the 3000-unit day loops every 150 seconds.
		Time1 += Time.deltaTime * 20;
		Blend = SkyBlend(Time1, Blend);
		if (Time1 > 3000)
		{
			Time1 = 0;
		}
		// The angle falls from 450 at Time1 0 to 90 at 3000, so the sun makes one full turn per
		// day; at Time1 1500 it sits at 270. The moon uses the same angle plus 180, so it is
		// always opposite the sun.
		SunPivot.transform.localRotation = Quaternion.Euler(0, 0, 360 -(360 * (Time1 / 3000)) + 90);
		MoonPivot.transform.localRotation = Quaternion.Euler(0, 0, 360 -(360 * (Time1 / 3000)) + 270);
		// Only in the darker half of the cycle is SunsetBlend recomputed: Blend 0.75 gives (1 -
		// 0.75) * 2 = 0.5, and Blend 1 gives 0.
		if (Blend > 0.5f)
		{
			SunsetBlend = (1 - Blend)*2;
		}
		// Nonzero values are scaled down by 1.5 before the lerp, so SunsetBlend 0.75 tints at 0.5;
		// zero lerps at 0 and gives DaySunsetColor.
		if (SunsetBlend != 0)
		{
			sunset.GetComponent<SpriteRenderer>().color = Color.Lerp(DaySunsetColor, NightSunsetColor, SunsetBlend/1.5f);
		}
		else
			sunset.GetComponent<SpriteRenderer>().color = Color.Lerp(DaySunsetColor, NightSunsetColor, SunsetBlend);

		// The camera background takes the sky colour directly, so the whole backdrop darkens with
		// Blend.
		SkyColor = Color.Lerp(DayColor, NightColor, Blend);
		Camera.main.GetComponent<Camera>().backgroundColor = SkyColor;

		stars.GetComponent<SpriteRenderer>().color = Color.Lerp(DayStarsColor, NightStarsColor, Blend);

		GameObject Ctrl = GameObject.FindGameObjectWithTag("Control");
		// Rebuilt from scratch each frame so it holds exactly the Control-tagged objects alive
		// now.
		controllers.Clear();
		GameObject[] temparray = GameObject.FindGameObjectsWithTag("Control");
		foreach (GameObject go in temparray) controllers.Add(go);
		// When a second Control object exists and the one returned by FindGameObjectWithTag is
		// still in the intro state (shadecheck 0), that one is destroyed so only one remains.
		if (controllers.Count >= 2 && Ctrl.GetComponent<ControlScript>().shadecheck == 0)
		{
			Destroy(Ctrl);
		}
		timer -= Time.deltaTime * 60;
		Locale.Apply();
		monitimer += Time.deltaTime;
		if (monitimer > 0.5f)
		{
			Monitor.ApplyResolution();
			monitimer = 0;
		}
		if ((GameObject) Ctrl != null)
		{
			// Music volume follows the ControlScript music value every frame, so the settings
			// slider takes effect immediately.
			transform.GetComponent<AudioSource>().volume = Ctrl.GetComponent<ControlScript>().music;
		}
	}

	/// <summary>
	/// The sky's blend at a time of the 3000-long day: 1 by night, 0 by day, with dusk and dawn
	/// between; at the exact edges of those parts the blend given is kept. The game scene's day
	/// clock (DayNightScript.Update) runs the same cycle.
	/// </summary>
	public static float SkyBlend(float Time1, float Blend)
	{
		// Tracing the parts: 575 is in dawn, so 1 - (575 - 350) / 450 = 0.5. 2350 is in dusk, so
		// (2350 - 2000) / 700 = 0.5. 100 and 2800 are night (1), and 1000 is day (0). The values
		// 350, 800, 2000 and 2700 match no test, so the incoming Blend is returned.
		if (Time1 > 350 && Time1 < 800)
		{
			Blend = 1 - ((Time1 - 350)/450);
		}
		if (Time1 > 2000 && Time1 < 2700)
		{
			Blend = (Time1 - 2000)/700;
		}
		if (Time1 < 350 || Time1 > 2700)
		{
			Blend = 1;
		}
		if (Time1 > 800 && Time1 < 2000)
		{
			Blend = 0;
		}
		return Blend;
	}

	/// <summary>
	/// Writes both this script's lang and the ControlScript settings when the application closes.
	/// </summary>
	void OnApplicationQuit()
	{
		GameObject Ctrl = GameObject.FindGameObjectWithTag("Control");
		Save();
		Ctrl.GetComponent<ControlScript>().Save();
	}

	void OnGUI()
	{
		GameObject Ctrl = GameObject.FindGameObjectWithTag("Control");
		GUI.skin = main;
		// Until the countdown ends or is skipped, only the intro branch below draws; after that
		// the menus are drawn every GUI event.
		if (timer <= 0)
		{
			if (!logotip.GetComponent<SpriteRenderer>().enabled)
				logotip.GetComponent<SpriteRenderer>().enabled = true;
			// Chinese text uses 3% of the shorter side instead of 4%, for both menu and main
			// skins.
			if (Locale.Language != "Chinese Simplified")
			{
				menu.label.fontSize = Mathf.FloorToInt(Perc(4));
				menu.button.fontSize = Mathf.FloorToInt(Perc(4));
				main.label.fontSize = Mathf.FloorToInt(Perc(4));
				main.button.fontSize = Mathf.FloorToInt(Perc(4));
			}
			else
			{
				menu.label.fontSize = Mathf.FloorToInt(Perc(3));
				menu.button.fontSize = Mathf.FloorToInt(Perc(3));
				main.label.fontSize = Mathf.FloorToInt(Perc(3));
				main.button.fontSize = Mathf.FloorToInt(Perc(3));
			}
			// Tints all following GUI drawing from white by day to 60% grey at night (Blend 1).
			GUI.color = Color.Lerp(new Color(1, 1, 1, 1), new Color(0.6f, 0.6f, 0.6f, 1), Blend);
			// Marks the intro as done. From now on the intro branch, and the boom in Start, no
			// longer run while this value stays nonzero.
			Ctrl.GetComponent<ControlScript>().shadecheck = 1;
			check = 1;
			if (Section == 0 && lang == 0)
			{
				if (!demo)
				{
					// Each language with its own picture button has a separate skin; any language
					// not listed falls to the first skin, and the final else covers Russian.
					if (Locale.Language != "Russian" && Locale.Language != "Ukrainian" && Locale.Language != "Italian" && Locale.Language != "French" && Locale.Language != "Chinese Simplified" && Locale.Language != "Korean")
						GUI.skin = play;
					else if (Locale.Language == "Ukrainian")
						GUI.skin = uaplay;
					else if (Locale.Language == "Italian")
						GUI.skin = itaplay;
					else if (Locale.Language == "French")
						GUI.skin = fraplay;
					else if (Locale.Language == "Chinese Simplified")
						GUI.skin = chiplay;
					else if (Locale.Language == "Korean")
						GUI.skin = korplay;
					else
						GUI.skin = ruplay;
					// The button text is empty, so the label comes from the skin's images.
					if (GUI.Button(new Rect (Screen.width / 2 - Perc(14.4f), Screen.height / 2 + Perc(6.5f), Perc(28.8f), Perc(7.2f)), L.G(""))) {
						Section = 1;
					}

					if (Locale.Language != "Russian" && Locale.Language != "Ukrainian" && Locale.Language != "Italian" && Locale.Language != "Chinese Simplified" && Locale.Language != "Korean")
						GUI.skin = options;
					else if (Locale.Language == "Ukrainian")
						GUI.skin = uaoptions;
					else if (Locale.Language == "Italian")
						GUI.skin = itaoptions;
					else if (Locale.Language == "Chinese Simplified")
						GUI.skin = chioptions;
					else if (Locale.Language == "Korean")
						GUI.skin = koroptions;
					else
						GUI.skin = ruoptions;
					if (GUI.Button(new Rect (Screen.width / 2 - Perc(14.4f), Screen.height / 2 + Perc(14.75f), Perc(28.8f), Perc(7.2f)), L.G(""))) {
						Section = 2;
					}
					if (Locale.Language != "Russian" && Locale.Language != "Ukrainian" && Locale.Language != "Italian" && Locale.Language != "French" && Locale.Language != "Chinese Simplified" && Locale.Language != "Korean")
						GUI.skin = quit;
					else if (Locale.Language == "Ukrainian")
						GUI.skin = uaquit;
					else if (Locale.Language == "Italian")
						GUI.skin = itaquit;
					else if (Locale.Language == "Chinese Simplified")
						GUI.skin = chiquit;
					else if (Locale.Language == "Korean")
						GUI.skin = korquit;
					else if (Locale.Language == "French")
						GUI.skin = fraquit;
					else
						GUI.skin = ruquit;
					if (GUI.Button(new Rect (Screen.width / 2 - Perc(14.4f), Screen.height / 2 + Perc(23.25f), Perc(28.8f), Perc(7.2f)), L.G("")))
					{
						Application.Quit();
						// Saves the ControlScript settings when Quit is chosen from the main menu.
						Ctrl.GetComponent<ControlScript>().Save();
					}
				}
				else
				{
					// The demo build replaces Play with a tutorial button that opens Section 6.
					if (Locale.Language != "Russian" && Locale.Language != "Ukrainian")
						GUI.skin = tutor;
					else if (Locale.Language == "Ukrainian")
						GUI.skin = uatutor;
					else
						GUI.skin = rututor;
					if (GUI.Button(new Rect (Screen.width / 2 - Perc(15f), Screen.height / 2 + Perc(4.3f), Perc(30), Perc(10)), L.G("")))
					{
						Section = 6;
					}
					if (Locale.Language != "Russian" && Locale.Language != "Ukrainian" && Locale.Language != "Italian" && Locale.Language != "Chinese Simplified")
						GUI.skin = options;
					else if (Locale.Language == "Ukrainian")
						GUI.skin = uaoptions;
					else if (Locale.Language == "Italian")
						GUI.skin = itaoptions;
					else if (Locale.Language == "Chinese Simplified")
						GUI.skin = chioptions;
					else
						GUI.skin = ruoptions;
					if (GUI.Button(new Rect (Screen.width / 2 - Perc(14.4f), Screen.height / 2 + Perc(14.75f), Perc(28.8f), Perc(7.2f)), L.G("")))
					{
						Section = 2;
					}
					if (Locale.Language != "Russian" && Locale.Language != "Ukrainian" && Locale.Language != "Italian" && Locale.Language != "French" && Locale.Language != "Chinese Simplified")
						GUI.skin = quit;
					else if (Locale.Language == "Ukrainian")
						GUI.skin = uaquit;
					else if (Locale.Language == "Italian")
						GUI.skin = itaquit;
					else if (Locale.Language == "French")
						GUI.skin = fraquit;
					else if (Locale.Language == "Chinese Simplified")
						GUI.skin = chiquit;
					else
						GUI.skin = ruquit;
					if (GUI.Button(new Rect (Screen.width / 2 - Perc(14.4f), Screen.height / 2 + Perc(15.3f), Perc(28.8f), Perc(7.2f)), L.G("")))
					{
						Application.Quit();
						Ctrl.GetComponent<ControlScript>().Save();
					}
				}

				// Footer and rope are drawn with the menu skin after the buttons, so the rope
				// image is drawn over them.
				GUI.skin = menu;
				menu.label.alignment = TextAnchor.UpperLeft;
				GUI.Label(new Rect(Perc(6), Screen.height - Perc(10), Perc(150), Perc(6)), L.G("Steam 0.9"));
				GUI.DrawTexture(new Rect(Screen.width / 2 - Perc(12.675f), Screen.height / 2 - Perc(3.7f), Perc(25.35f), Perc(36.75f)), rope);
			}

			if (Section == 1) //Play menu
			{
				if (logotip.GetComponent<SpriteRenderer>().enabled)
					logotip.GetComponent<SpriteRenderer>().enabled = false;
				GUI.skin = main;
				if (!deletecheck)
				{
					main.label.fontSize = Mathf.FloorToInt(42);
					main.button.fontSize = Mathf.FloorToInt(37);
					// This screen uses fixed pixel sizes around the screen centre rather than
					// Perc, so it does not scale with resolution.
					GUI.DrawTexture(new Rect(Screen.width / 2 - 254, Screen.height / 2 - 259, 508, 518), playmenu);
					main.label.alignment = TextAnchor.UpperCenter;
					GUI.Label(new Rect(Screen.width / 2 - 280, Screen.height / 2 - 157, 560, 600), L.G("Choose a game"));
					main.label.alignment = TextAnchor.UpperLeft;
					GUILayout.BeginArea(new Rect(Screen.width / 2 - 249, Screen.height / 2 - 113, 498, 600));
					// Seven save slots, IDs "0" to "6" and shown as Game #1 to #7. An empty slot
					// offers New Game; a filled slot offers load and delete.
					for (int i = 0; i < 7; i++)
					{
						GUI.skin = main;
						main.label.alignment = TextAnchor.UpperRight;
						if (!GPrefs.HasSaves(i.ToString()))
						{
							if (GUILayout.Button(L.G("New Game")))
							{
								// Both paths set the world ID, mark shadecheck 2 and tutor 0, save
								// both preference sets, then load scene 2. Only an existing slot
								// calls LoadData first.
								GPrefs.WorldID = i.ToString();
								Section = 3;
								Ctrl.GetComponent<ControlScript>().shadecheck = 2;
								Ctrl.GetComponent<ControlScript>().tutor = 0;
								check = 1;
								Save();
								Ctrl.GetComponent<ControlScript>().Save();
								UnityEngine.SceneManagement.SceneManager.LoadScene(2);
							}
						}
						else
						{
							main.label.alignment = TextAnchor.UpperCenter;
							GUILayout.BeginHorizontal();
							GUILayout.Space(180);
							if (GUILayout.Button(L.G("Game #") + (i + 1), GUILayout.Width(140)))
							{
								GPrefs.WorldID = i.ToString();
								GPrefs.LoadData(null);
								Section = 3;
								Ctrl.GetComponent<ControlScript>().shadecheck = 2;
								Ctrl.GetComponent<ControlScript>().tutor = 0;
								check = 1;
								Save();
								Ctrl.GetComponent<ControlScript>().Save();
								UnityEngine.SceneManagement.SceneManager.LoadScene(2);
							}
							GUILayout.Space(80);
							GUI.skin = delete;
							if (GUILayout.Button("", GUILayout.Width(40), GUILayout.Height(40)))
							{
								// Only records which slot to delete and opens the confirmation;
								// nothing is removed until Yes is pressed.
								GPrefs.WorldID = i.ToString();
								deletecheck = true;
							}
							GUILayout.EndHorizontal();
						}
						// Spacing differs by slot type, so rows stay apart whether a slot shows
						// one button or a horizontal row.
						if (!GPrefs.HasSaves(i.ToString()))
							GUILayout.Space(8);
						else
							GUILayout.Space(2);
					}
					GUILayout.EndArea();
					GUI.skin = backskin;
					if (GUI.Button(new Rect(Screen.width / 2 + 146.5f, Screen.height / 2 - 239, 40, 56), ""))
					{
						Section = 0;
					}
				}
				if (deletecheck)
				{
					GUI.DrawTexture(new Rect(Screen.width / 2 - 225, Screen.height / 2 - 130, 450, 260), deletemenu);
					main.label.alignment = TextAnchor.UpperCenter;
					main.label.fontSize = Mathf.FloorToInt(35);
					GUI.Label(new Rect(Screen.width / 2 - 200, Screen.height / 2 - 30, 400, 200), L.G("Are you sure you want to delete this save?"));
					GUI.skin = yesbutton;
					yesbutton.button.fontSize = Mathf.FloorToInt(40);
					if (GUI.Button(new Rect(Screen.width / 2 - 150, Screen.height / 2 + 20, 120, 50), L.G("Yes")))
					{
						// Acts on the WorldID set by the delete button that opened this dialog.
						GPrefs.Delete(null);
						deletecheck = false;
					}
					if (GUI.Button(new Rect(Screen.width / 2 + 30, Screen.height / 2 + 20, 120, 50), L.G("No")))
					{
						deletecheck = false;
					}
					GUI.skin = backskin;
					if (GUI.Button(new Rect(Screen.width / 2 + 118, Screen.height / 2 - 110, 40, 56), ""))
					{
						deletecheck = false;
					}
				}
				main.label.alignment = TextAnchor.UpperLeft;
			}

			if (Section == 2) //Settings
			{
				if (logotip.GetComponent<SpriteRenderer>().enabled)
					logotip.GetComponent<SpriteRenderer>().enabled = false;
				GUI.skin = main;
				main.label.alignment = TextAnchor.MiddleCenter;
				main.horizontalSliderThumb.fixedWidth = 12;
				main.horizontalSliderThumb.fixedHeight = 36;
				main.horizontalSliderThumb.alignment = TextAnchor.UpperCenter;
				GUI.DrawTexture(new Rect(Screen.width / 2 - 254, Screen.height / 2 - 259, 508, 518), settingsmenu);
				main.label.fontSize = Mathf.FloorToInt(23);
				GUI.Label(new Rect(Screen.width / 2 - 205, Screen.height / 2 - 165, 300, 60), L.G("Effects"));
				// The sliders write straight into ControlScript: sound and music in 0..1, and
				// scroll speed rounded to a whole number in 10..40.
				Ctrl.GetComponent<ControlScript>().sound = GUI.HorizontalSlider(new Rect(Screen.width / 2 + 50, Screen.height / 2 - 140, 128, 24), Ctrl.GetComponent<ControlScript>().sound, 0, 1);
				GUI.Label(new Rect(Screen.width / 2 - 205, Screen.height / 2 - 104, 300, 60), L.G("Music"));
				Ctrl.GetComponent<ControlScript>().music = GUI.HorizontalSlider(new Rect(Screen.width / 2 + 50, Screen.height / 2 - 80, 128, 24), Ctrl.GetComponent<ControlScript>().music, 0, 1);
				GUI.Label(new Rect(Screen.width / 2 - 230, Screen.height / 2 - 40, 360, 60), L.G("Scroll speed"));
				main.button.fontSize = Mathf.FloorToInt(33);
				Ctrl.GetComponent<ControlScript>().speed = Mathf.RoundToInt(GUI.HorizontalSlider(new Rect(Screen.width / 2 + 50, Screen.height / 2 - 20, 128, 24), Ctrl.GetComponent<ControlScript>().speed, 10, 40));
				GUI.skin = backskin;
				// Back saves the ControlScript values; a language change is stored through
				// PlayerPrefs at the moment it happens.
				if (GUI.Button(new Rect(Screen.width / 2 + 146.5f, Screen.height / 2 - 240, 40, 56), ""))
				{
					Ctrl.GetComponent<ControlScript>().Save();
					Section = 0;
				}

				GUI.Box(new Rect(Screen.width / 2 + 45, Screen.height / 2 + 35, 140, 25), "");

				GUI.skin = main;
				main.label.fontSize = Mathf.FloorToInt(23);
				GUI.Label(new Rect(Screen.width / 2 - 332, Screen.height / 2 + 20, 560, 60), L.G("Language"));
				GUI.skin = left;
				if (GUI.Button(new Rect(Screen.width / 2 + 20, Screen.height / 2 + 35, 22, 28), ""))
				{
					// The modulo wraps the index. With 5 languages, this button takes index 4 to
					// 0, and the other button takes 0 to (0 + 5 - 1) % 5 = 4.
					Locale.checker = (Locale.checker + 1) % Locale.Languages.Length;
					Locale.LoadLanguage(Locale.Languages[Locale.checker]);
					PlayerPrefs.SetString("_Language", Locale.Languages[Locale.checker]);
				}
				GUI.skin = right;
				if (GUI.Button(new Rect(Screen.width / 2 + 190, Screen.height / 2 + 35, 22, 28), ""))
				{
					Locale.checker = (Locale.checker + Locale.Languages.Length - 1) % Locale.Languages.Length;
					Locale.LoadLanguage(Locale.Languages[Locale.checker]);
					PlayerPrefs.SetString("_Language", Locale.Languages[Locale.checker]);
				}

				right.box.fontSize = Mathf.FloorToInt(23);
				// CurrentResolution is used as an index into Screen.resolutions; the arrow buttons
				// below keep it in range.
				GUI.Box(new Rect(Screen.width / 2 + 45, Screen.height / 2 + 95, 140, 25), Monitor.GetResolutionName(Screen.resolutions[Monitor.CurrentResolution]));

				GUI.skin = main;
				main.label.fontSize = Mathf.FloorToInt(23);
				GUI.Label(new Rect(Screen.width / 2 - 330, Screen.height / 2 + 145, 560, 60), L.G(""));
				// The decrement button is disabled at index 0 and the increment button at the last
				// index. GUI.enabled is set back to true after each one so later controls stay
				// usable.
				GUI.enabled = Monitor.CurrentResolution > 0;
				GUI.skin = left;
				if (GUI.Button(new Rect(Screen.width / 2 + 20, Screen.height / 2 + 95, 22, 28), ""))
				{
					Monitor.CurrentResolution--;
				}
				GUI.enabled = true;
				GUI.enabled = Monitor.CurrentResolution < Screen.resolutions.Length - 1;
				GUI.skin = right;
				if (GUI.Button(new Rect(Screen.width / 2 + 190, Screen.height / 2 + 95, 22, 28), ""))
				{
					Monitor.CurrentResolution++;
				}
				GUI.enabled = true;

				// Sets up the switcher skin's toggle and text sizes before the language list is
				// drawn.
				GUI.skin = switcher;
				switcher.toggle.fixedWidth = 40;
				switcher.toggle.fixedHeight = 40;
				switcher.label.alignment = TextAnchor.UpperLeft;
				switcher.label.fontSize = Mathf.FloorToInt(23);
				switcher.button.fontSize = Mathf.FloorToInt(20);

				Locale.DrawLanguageMenu();
			}

			if (Section == 3) //On load anim
			{
				// Russian and Ukrainian get their own loading picture; every other language uses
				// the default one.
				if (Locale.Language != "Russian" && Locale.Language != "Ukrainian"){
					GUI.DrawTexture(new Rect(Screen.width / 2 - 192, Screen.height / 2 - 48, 384, 96), loading);
				} else {
					GUI.DrawTexture(new Rect(Screen.width / 2 - 192, Screen.height / 2 - 48, 384, 96), ruloading);
				}
			}

			if (Section == 4)
			{
				if (logotip.GetComponent<SpriteRenderer>().enabled)
					logotip.GetComponent<SpriteRenderer>().enabled = false;
				GUI.skin = main;
			}

			if (Section == 5)
			{
				if (logotip.GetComponent<SpriteRenderer>().enabled)
					logotip.GetComponent<SpriteRenderer>().enabled = false;
				GUI.skin = main;
				main.label.alignment = TextAnchor.UpperCenter;
				Locale.DrawLanguageMenu();
				main.label.alignment = TextAnchor.UpperLeft;
				if (GUI.Button(new Rect(Screen.width - Perc(25), Screen.height - Perc(10), Perc(20), Perc(6)), L.G("Back")))
				{
					Section = 0;
				}
			}

			if (Section == 6)
			{
				GUI.skin = main;
				main.button.alignment = TextAnchor.UpperLeft;
				GUI.Box(new Rect(Screen.width / 2 - Perc(30), Screen.height / 2 - Perc(30), Perc(60), Perc(60)), "");
				GUI.DrawTexture(new Rect(Screen.width / 2 - Perc(28), Screen.height / 2 - Perc(24), Perc(8), Perc(8)), shield1);
				// Each tutorial button stores its number in ControlScript.tutor (1, 2, 4 or 3) and
				// loads scene 2, the same scene the save slots load.
				if (GUI.Button(new Rect(Screen.width / 2 - Perc(20), Screen.height / 2 - Perc(22.5f), Perc(56), Perc(6)), L.G("Manufacturing and construction")))
				{
					Ctrl.GetComponent<ControlScript>().tutor = 1;
					UnityEngine.SceneManagement.SceneManager.LoadScene(2);
				}
				GUI.DrawTexture(new Rect(Screen.width / 2 - Perc(28), Screen.height / 2 - Perc(10), Perc(8), Perc(8)), shield2);
				if (GUI.Button(new Rect(Screen.width / 2 - Perc(20), Screen.height / 2 - Perc(8.5f), Perc(56), Perc(6)), L.G("Rural economy")))
				{
					Ctrl.GetComponent<ControlScript>().tutor = 2;
					UnityEngine.SceneManagement.SceneManager.LoadScene(2);
				}
				GUI.DrawTexture(new Rect(Screen.width / 2 - Perc(28), Screen.height / 2 + Perc(4), Perc(8), Perc(8)), shield3);
				if (GUI.Button(new Rect(Screen.width / 2 - Perc(20), Screen.height / 2 + Perc(5.5f), Perc(56), Perc(6)), L.G("Religion and magic")))
				{
					Ctrl.GetComponent<ControlScript>().tutor = 4;
					UnityEngine.SceneManagement.SceneManager.LoadScene(2);
				}
				GUI.DrawTexture(new Rect(Screen.width / 2 - Perc(28), Screen.height / 2 + Perc(18), Perc(8), Perc(8)), shield4);
				if (GUI.Button(new Rect(Screen.width / 2 - Perc(20), Screen.height / 2 + Perc(19.5f), Perc(56), Perc(6)), L.G("Battles")))
				{
					Ctrl.GetComponent<ControlScript>().tutor = 3;
					UnityEngine.SceneManagement.SceneManager.LoadScene(2);
				}
				if (GUI.Button(new Rect(Screen.width - Perc(17), Screen.height - Perc(10), Perc(20), Perc(6)), L.G("Back")))
				{
					Section = 0;
				}

				main.button.alignment = TextAnchor.UpperCenter;
			}
			// Drawn last so the custom cursor is above every menu; its size is 3.5% of the shorter
			// screen side.
			GUI.DrawTexture(new Rect(Event.current.mousePosition.x, Event.current.mousePosition.y, Perc(3.5f), Perc(3.5f)), cursor);
		}
		else if (Ctrl.GetComponent<ControlScript>().shadecheck == 0)
		{
			// Intro: any key press ends the countdown and stops the Control object's audio.
			if (check == 0)
			{
				if (Input.anyKeyDown)
				{
					timer = 0;
					GameObject.FindGameObjectWithTag("Control").GetComponent<AudioSource>().Stop();
				}
				if (!demo)
				{
					if (Locale.Language != "Russian" && Locale.Language != "Ukrainian" && Locale.Language != "Italian" && Locale.Language != "French" && Locale.Language != "Chinese Simplified" && Locale.Language != "Korean")
						GUI.skin = play;
					else if (Locale.Language == "Ukrainian")
						GUI.skin = uaplay;
					else if (Locale.Language == "Italian")
						GUI.skin = itaplay;
					else if (Locale.Language == "Chinese Simplified")
						GUI.skin = chiplay;
					else if (Locale.Language == "Korean")
						GUI.skin = korplay;
					else if (Locale.Language == "French")
						GUI.skin = fraplay;
					else
						GUI.skin = ruplay;
					// In the full build these buttons have empty bodies, so the menu shows behind
					// the intro but clicks do nothing.
					if (GUI.Button(new Rect (Screen.width / 2 - Perc(14.4f), Screen.height / 2 + Perc(6.5f), Perc(28.8f), Perc(7.2f)), L.G(""))) {
					}

					if (Locale.Language != "Russian" && Locale.Language != "Ukrainian" && Locale.Language != "Italian" && Locale.Language != "Chinese Simplified" && Locale.Language != "Korean")
						GUI.skin = options;
					else if (Locale.Language == "Ukrainian")
						GUI.skin = uaoptions;
					else if (Locale.Language == "Italian")
						GUI.skin = itaoptions;
					else if (Locale.Language == "Korean")
						GUI.skin = koroptions;
					else if (Locale.Language == "Chinese Simplified")
						GUI.skin = chioptions;
					else
						GUI.skin = ruoptions;
					if (GUI.Button(new Rect (Screen.width / 2 - Perc(14.4f), Screen.height / 2 + Perc(14.75f), Perc(28.8f), Perc(7.2f)), L.G("")))
					{
					}
					if (Locale.Language != "Russian" && Locale.Language != "Ukrainian" && Locale.Language != "Italian" && Locale.Language != "French" && Locale.Language != "Chinese Simplified" && Locale.Language != "Korean")
						GUI.skin = quit;
					else if (Locale.Language == "Ukrainian")
						GUI.skin = uaquit;
					else if (Locale.Language == "Italian")
						GUI.skin = itaquit;
					else if (Locale.Language == "Chinese Simplified")
						GUI.skin = chiquit;
					else if (Locale.Language == "Korean")
						GUI.skin = korquit;
					else if (Locale.Language == "French")
						GUI.skin = fraquit;
					else
						GUI.skin = ruquit;
					if (GUI.Button(new Rect (Screen.width / 2 - Perc(14.4f), Screen.height / 2 + Perc(23.25f), Perc(28.8f), Perc(7.2f)), L.G("")))
					{
					}
				}
				else
				{
					if (Locale.Language != "Russian" && Locale.Language != "Ukrainian")
						GUI.skin = tutor;
					else if (Locale.Language == "Ukrainian")
						GUI.skin = uatutor;
					else
						GUI.skin = rututor;
					if (GUI.Button(new Rect (Screen.width / 2 - Perc(15f), Screen.height / 2 + Perc(7f), Perc(30), Perc(10)), L.G("")))
					{
						Section = 6;
					}
					if (Locale.Language != "Russian" && Locale.Language != "Ukrainian")
						GUI.skin = options;
					else if (Locale.Language == "Ukrainian")
						GUI.skin = uaoptions;
					else
						GUI.skin = ruoptions;
					if (GUI.Button(new Rect (Screen.width / 2 - Perc(14.4f), Screen.height / 2 + Perc(14.75f), Perc(28.8f), Perc(7.2f)), L.G("")))
					{
						Section = 2;
					}
					if (Locale.Language != "Russian" && Locale.Language != "Ukrainian")
						GUI.skin = quit;
					else if (Locale.Language == "Ukrainian")
						GUI.skin = uaquit;
					else
						GUI.skin = ruquit;
					if (GUI.Button(new Rect (Screen.width / 2 - Perc(14.4f), Screen.height / 2 + Perc(21.3f), Perc(28.8f), Perc(7.2f)), L.G("")))
					{
						Application.Quit();
						Ctrl.GetComponent<ControlScript>().Save();
					}
				}
				GUI.DrawTexture(new Rect(Screen.width / 2 - Perc(12.675f), Screen.height / 2 - Perc(3.7f), Perc(25.35f), Perc(36.75f)), rope);
				// In the last 100 units of the countdown, the alpha follows the timer; at timer 50
				// the movie draws at half opacity. The color is set after the rope is drawn, so
				// only the movie fades.
				if (timer < 100)
				{
					GUI.color = new Color(1, 1, 1, timer / 100);
				}
				GUI.skin = main;
				// The movie started in Start is drawn over the whole screen, above the intro menu.
				GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), piro);
				if (Locale.Language != "Chinese Simplified")
				{
					main.label.fontSize = 100;
				}
				else
				{
					main.label.fontSize = 80;
				}
				main.label.normal.textColor = Color.white;
				main.label.alignment = TextAnchor.UpperLeft;
				if (Locale.Language != "Chinese Simplified")
				{
					main.label.fontSize = 50;
				}
				else
				{
					main.label.fontSize = 40;
				}
			}
		}
		else
		{
			// If the intro was already done when the scene started (shadecheck not 0), the
			// countdown is skipped and the menus appear at once.
			timer = 0;
		}
	}

	void Load()
	{
		// Passing lang as the default keeps its current value when no "Language" key has been
		// stored.
		lang = PlayerPrefs.GetInt("Language", lang);
	}

	void Save()
	{
		{
			PlayerPrefs.SetInt("Language", lang);
		}
	}

}
