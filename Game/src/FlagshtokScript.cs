/*
 * Drives a flag pole sprite from DNS state. While DNS.flagchoose is set, it shows one of six flag
 * sprites picked by DNS.flagchooseint; on day 30 it shows a fir tree instead, which players can
 * decorate through an on-screen button. Decorating costs 10 DNS.pops and spawns five candles. If
 * day 31 arrives with the tree undecorated, a reaper is spawned and the DNS notice fields are set.
 * The decorated flag is set in OnGUI, then read and reset in Update.
 */
using UnityEngine;

public class FlagshtokScript : MonoBehaviour {

	public Sprite flag1;
	public Sprite flag2;
	public Sprite flag3;
	public Sprite flag4;
	public Sprite flag5;
	public Sprite flag6;
	public Sprite fir;

	public Texture2D pops;
	public Vector3 screenPos;

	public GameObject reaper;
	public GameObject candle;
	public GUISkin main;

	public int flagint = 1;

	bool decorated = false;

	public DayNightScript DNS;

	public SpriteRenderer SR;
	public Animator anim;

	/// <summary>
	/// Scales rate as a percentage of the smaller screen side, so GUI sizes keep their proportions;
	/// on 1920x1080, Perc(25) is 10.8 * 25 = 270 pixels.
	/// </summary>
	public static float Perc(float rate) {
		float mpin = Screen.height > Screen.width ? Screen.width : Screen.height;
		float mpin100 = mpin / 100;
		return mpin100 * rate;
	}

	// Use this for initialization
	void Start () {
		SR = GetComponent<SpriteRenderer> ();
		DNS = Camera.main.GetComponent<DayNightScript>();
		anim = GetComponent<Animator> ();
	}
	
	void Update () {

		if (flagint != DNS.flagchooseint) {
			flagint = DNS.flagchooseint;
		}

		if (DNS.flagchoose == true) {
			if (DNS.days != 30) {
				if (DNS.days == 31) {
					if (decorated == false) {
						// With flagint 1 to 6, the switch below replaces the fir sprite in this
						// same frame, so this check lets the reaper spawn only on the first day-31
						// frame.
						if (SR.sprite == fir) {
							Instantiate(reaper,new Vector3(transform.position.x,-1.59f,5),transform.rotation);
							DNS.showautint = 59;
							DNS.showtimeraut = 550;
							DNS.showaut = true;
						}
					} else {
						decorated = false;
					}
				}
				// Outside day 30 the animator stays off and the sprite is set directly; on day 30
				// a decorated tree turns it back on.
				if (anim.enabled == true) {
					anim.enabled = false;
				}
				switch (flagint) {
				case 1:
					if (SR.sprite != flag1)SR.sprite = flag1;
					break;
				case 2:
					if (SR.sprite != flag2)SR.sprite = flag2;
					break;
				case 3:
					if (SR.sprite != flag3)SR.sprite = flag3;
					break;
				case 4:
					if (SR.sprite != flag4)SR.sprite = flag4;
					break;
				case 5:
					if (SR.sprite != flag5)SR.sprite = flag5;
					break;
				case 6:
					if (SR.sprite != flag6)SR.sprite = flag6;
					break;
				}
			} else {
				if (decorated == false) {
					if (SR.sprite != fir) {
						SR.sprite = fir;
					}
				} else {
					if (anim.enabled == false) {
						anim.enabled = true;
					}
				}
			}
		} else {
			SR.sprite = null;
		}
	}
	
	void OnGUI () {

		if (DNS.days == 30 && DNS.open == true) {
			screenPos = Camera.main.WorldToScreenPoint (transform.position);
			GUI.skin = main;
			if (decorated == false) {
				// GUI space has y growing downward, so the screen y is flipped with Screen.height.
				// The 50x50 button sits 250 pixels above the object, and the hover test below must
				// use the same Rect.
				if (GUI.Button (new Rect (screenPos.x - 25, Screen.height - screenPos.y - 250, 50, 50), string.Empty)) {
					if (DNS.pops >= 10) {
						DNS.pops -= 10;
						DNS.quest = string.Empty;
						Instantiate (candle, new Vector3 (-84.642f, -0.505f, -3), transform.rotation);
						Instantiate (candle, new Vector3 (-84.898f, -0.958f, -3), transform.rotation);
						Instantiate (candle, new Vector3 (-85.863f, -0.885f, -3), transform.rotation);
						Instantiate (candle, new Vector3 (-86.265f, 0.256f, -3), transform.rotation);
						Instantiate (candle, new Vector3 (-85.38f, 1.134f, -3), transform.rotation);
						decorated = true;
					}
				}
				if (new Rect (screenPos.x - 25, Screen.height - screenPos.y - 250, 50, 50).Contains (Event.current.mousePosition)) {
					GUI.Box (new Rect (Event.current.mousePosition.x + Perc (1.0f), Event.current.mousePosition.y, Perc (25.0f), Perc (18.0f)), string.Empty);
					GUI.Label (new Rect (Event.current.mousePosition.x + Perc (3.0f), Event.current.mousePosition.y + Perc (2.0f), Perc (22.0f), Perc (16.0f)), L.G("Decorate the fir-tree to appease the New Year spirit!"));
					GUI.DrawTexture (new Rect (Event.current.mousePosition.x + Perc (2.75f), Event.current.mousePosition.y + Perc (11.5f), Perc (5.0f), Perc (5.0f)), pops);
					GUI.Label (new Rect (Event.current.mousePosition.x + Perc (8.0f), Event.current.mousePosition.y + Perc (12.5f), Perc (22.0f), Perc (5.0f)), ": " + DNS.pops + "/10");
				}
			}
		}
	}
}
