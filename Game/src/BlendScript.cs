/*
 * Recolours a sprite every 0.2 seconds by lerping between its woit, gray and rain colours, driven
 * by the DayNightScript on the main camera, or by MenuScript.Blend when that script is absent. For
 * untagged or soil objects without a SackScript, it also hides the renderer when the object is
 * farther than range on x from the camera. For stars, range is reused as a blend factor computed
 * from DNS.Timer.
 */
using UnityEngine;

public class BlendScript : MonoBehaviour {

	public Color woit;
	public Color gray;
	public Color rain;
	public float range;
	public int type;
	public bool stars;
	public DayNightScript DNS;
	public Transform myTransform;
	private SpriteRenderer SR;
	public float Timer;


	// Use this for initialization
	void Start() {
		Timer = 0;
		SR = GetComponent<SpriteRenderer>();
		// A type below 1 gives 60 and any other type gives 120, then 228 and 15 override with 240
		// and 600. Stars later reset range to 0, since for them it is a blend factor.
		if(type < 1) {range = 60;}
		else{range = 120;}
		if(type == 228){
			range = 240;
		}
		if(type == 15){
			range = 600;
		}
		myTransform = transform;
		DNS = Camera.main.GetComponent<DayNightScript>();
		if(DNS != null){
			SR.color = Color.Lerp(rain, gray, DNS.Blend);
		}
		if(stars) range = 0;


	}
	
	// Update is called once per frame
	void Update() {
		// Timer starts at 0, so the first frame updates at once and later updates come at most
		// every 0.2 seconds.
		Timer -= Time.deltaTime;
		if(Timer <= 0){
			if(DNS != null){
				if(!stars){
					// Type 2 becomes 1 here, so the fence animation is started only once. Types 1
					// and 2 are never shown or hidden by distance.
					if(type == 2 && DNS.rlevel > 0){
						if(!GetComponent<Animator>().enabled)GetComponent<Animator>().enabled = true;
						GetComponent<Animator>().Play("FenceAnim");
						type = 1;
					}
					if(tag == "Untagged" || tag == "soil"){
						if(GetComponent<SackScript>() == null){
							// The && binds before ||, so the object is also visible while paused,
							// whatever showaut is. The x distance uses the object's own y.
							if(Vector2.Distance(myTransform.position, new Vector2(Camera.main.transform.position.x ,myTransform.position.y)) < range || ((DNS.showautint == 0 || DNS.showautint == 48) && DNS.showaut || DNS.pause)){
								if(!SR.enabled && type != 1 && type != 2)SR.enabled = true;
							} else {

								if(SR.enabled && type != 1 && type != 2)SR.enabled = false;
							}
						}
						if(myTransform.position.y > -7){
							// Days 19 to 30 keep the dry tint even in rain, and objects below y -7
							// always take it.
							if(!DNS.rain || (DNS.days > 18 && DNS.days < 31)){
								SR.color = Color.Lerp(woit, gray, DNS.Blend);
							} else {
								SR.color = Color.Lerp(rain, gray, DNS.Blend);
							}
						} else {
							SR.color = Color.Lerp(woit, gray, DNS.Blend);
						}
					} else {
						if(myTransform.position.y > -7){
							if(!DNS.rain || (DNS.days > 18 && DNS.days < 31)){
								SR.color = Color.Lerp(woit, gray, DNS.Blend);
							} else {
								SR.color = Color.Lerp(rain, gray, DNS.Blend);
							}
						} else {
							SR.color = Color.Lerp(woit, gray, DNS.Blend);
						}
						// Tropic trees and stones below y -10 run their ObjectScript only once
						// colonized is set.
						if(myTransform.position.y < -10 && GetComponent<ObjectScript>() != null){
							if(tag=="tropictree" || tag == "tropicstone"){
								if(DNS.colonized) {
									GetComponent<ObjectScript>().enabled = true;
								} else {
									GetComponent<ObjectScript>().enabled = false;
								}
							}
						}
					}
				} else {
					if(!DNS.rain){
						// Stars fade out across Timer 250 to 400 and in across 2550 to 2700. For
						// example, 325 gives 1 - 75/150 = 0.5. Between 2000 and 2550 range keeps
						// its last value.
						if(DNS.Timer > 250 && DNS.Timer < 400){
							range = 1 - (DNS.Timer - 250)/150;
						}
						if(DNS.Timer > 2550 && DNS.Timer < 2700){
							range = (DNS.Timer - 2550)/150;
						}
						if(DNS.Timer < 250 || DNS.Timer > 2700)range = 1;
						if(DNS.Timer > 400 && DNS.Timer < 2000)range = 0;
						SR.color = Color.Lerp(woit, gray, range);
					} else {
						range = 1;
						// In rain the colour is pure rain until 2900, then fades to gray over 100,
						// so 2950 gives 0.5.
						if(DNS.Timer < 2900){
							SR.color = Color.Lerp(woit, rain, 1f);
						} else {
							SR.color = Color.Lerp(rain, gray, (DNS.Timer - 2900)/100f);
						}
					}
				}
			} else {
				SR.color = Color.Lerp(woit, gray, Camera.main.GetComponent<MenuScript>().Blend);
			}
			Timer = 0.2f;
		}
	}
}
