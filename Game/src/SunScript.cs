/*
 * Colors the sun sprite each frame by lerping toward SunColor: in gameplay scenes by
 * DayNightScript Blend, and in build index 0 by the camera's MenuScript Blend. Type 1 starts from
 * EarlyColor, or RedColor on days 7 and 8, and other types start from white.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SunScript : MonoBehaviour {
	public Color SunColor;
	public Color EarlyColor;
	public Color SwampColor;
	public Color RedColor;
	public SpriteRenderer SR;
	public int type;
	public DayNightScript DNS;
	// Use this for initialization
	void Start () {
		DNS = Camera.main.GetComponent<DayNightScript>();
		SR = GetComponent<SpriteRenderer>();
	}
	
	// Update is called once per frame
	void Update () {
		if(SceneManager.GetActiveScene().buildIndex != 0) {
			// DNS is fetched again here if Start found none.
			if(DNS == null)
				DNS = Camera.main.GetComponent<DayNightScript>();
			// With the camera x from -318 to -196 and necrdead false, a fixed SwampColor replaces
			// the blend.
			if (!(Camera.main.transform.position.x < -318 || Camera.main.transform.position.x > -196 || DNS.necrdead)) {
				SR.color = SwampColor;
			} else {
				if(type != 1) {
					
					SR.color = Color.Lerp(new Color(1,1,1,1), SunColor, DNS.Blend);
				}
				else if(DNS.days != 7 && DNS.days != 8)
					SR.color = Color.Lerp(EarlyColor, SunColor, DNS.Blend);
				else
					SR.color = Color.Lerp(RedColor, SunColor, DNS.Blend);
				// Rain hides the sun only before day 19; from day 19 the renderer keeps whatever
				// state it had.
				if(DNS.rain && DNS.days < 19) {
					SR.enabled = false;
				}
				if(!DNS.rain)
					SR.enabled = true;
			}
		}
		else {
			if(type != 1) {
				SR.color = Color.Lerp(new Color(1,1,1,1), SunColor, Camera.main.GetComponent<MenuScript>().Blend);
			}
			else
				SR.color = Color.Lerp(EarlyColor, SunColor, Camera.main.GetComponent<MenuScript>().Blend);
		}
	}
}
