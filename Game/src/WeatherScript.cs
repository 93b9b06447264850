/*
 * Keeps an ambient audio source's volume matched to the ControlScript sound setting, using a
 * multiplier chosen by type and by whether DayNightScript reports down or dungeon. Missing
 * references are looked up again each frame until found. Type 1 plays at a quarter outside and
 * full inside, type 2 at three quarters outside and muted inside, type 3 at 70% outside and full
 * inside, and type 4 muted outside and full inside.
 */
using UnityEngine;

public class WeatherScript : MonoBehaviour {
	public GameObject controller;
	public DayNightScript DNS;
	public AudioSource thisa;
	public int type;
	void Start () {
	
	}
	
	void Update () {
		if(controller == null){
			controller = GameObject.FindGameObjectWithTag("Control");
		}
		if(thisa == null){
			thisa = GetComponent<AudioSource>();
		}
		if(DNS == null){
			DNS = Camera.main.GetComponent<DayNightScript>();
		}
		if(controller != null){
			// Types 3 and 4 also pass this test, so they are set to full volume first and then
			// overwritten below in the same frame; other types stay at full.
			if(type != 1 && type != 2){
				if(thisa.volume != controller.GetComponent<ControlScript>().sound){
				thisa.volume = controller.GetComponent<ControlScript>().sound;
				}
			}
			if(type == 1){
				if(!DNS.down && !DNS.dungeon){
					if(thisa.volume != controller.GetComponent<ControlScript>().sound * 0.25f){
					thisa.volume = controller.GetComponent<ControlScript>().sound * 0.25f;
					}
				}else{
					if(thisa.volume != controller.GetComponent<ControlScript>().sound){
					thisa.volume = controller.GetComponent<ControlScript>().sound;
					}
				}
			}
			if(type == 2){
				if(!DNS.down && !DNS.dungeon){
					if(thisa.volume != controller.GetComponent<ControlScript>().sound * 0.7f){
					thisa.volume = controller.GetComponent<ControlScript>().sound * 0.75f;
					}
				}else{
					if(thisa.volume != 0){
					thisa.volume = 0;
					}
				}
			}
			if(type == 3){
				if(!DNS.down && !DNS.dungeon){
					if(thisa.volume != controller.GetComponent<ControlScript>().sound * 0.7f){
					thisa.volume = controller.GetComponent<ControlScript>().sound * 0.7f;
					}
				}else{
					if(thisa.volume != controller.GetComponent<ControlScript>().sound){
					thisa.volume = controller.GetComponent<ControlScript>().sound;
					}
				}
			}
			if(type == 4){
				if(!DNS.down && !DNS.dungeon){
					if(thisa.volume != 0){
					thisa.volume = 0;
					}
				}else{
					if(thisa.volume != controller.GetComponent<ControlScript>().sound){
					thisa.volume = controller.GetComponent<ControlScript>().sound;
					}
				}
			}
		}
	}
}
