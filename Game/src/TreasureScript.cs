/*
 * Acts as a loot chest that can be clicked only once no objects tagged "cobold" remain. Update
 * refreshes that list every frame, and OnGUI draws a button above the chest's screen position.
 * Clicking adds random amounts of resources and gear to the main camera's DayNightScript, then
 * destroys the chest.
 */
using UnityEngine;
using System.Collections.Generic;

public class TreasureScript : MonoBehaviour {
	public List<GameObject> cobolds;
	public Vector3 screenPos;
	public GUISkin main;
	
	void Start () {
	
	}
	
	void Update () {
		cobolds.Clear ();
		cobolds.AddRange (GameObject.FindGameObjectsWithTag("cobold"));	
	}
		void OnGUI(){
		if(cobolds.Count <= 0){
			screenPos = Camera.main.WorldToScreenPoint(transform.position);
		GUI.skin = main;
			// Screen y is flipped for GUI space, and the 50x50 button is centred horizontally and
			// raised 100 pixels above the object.
			if(GUI.Button(new Rect(screenPos.x - 25, Screen.height - screenPos.y - 100, 50,50), string.Empty)){
			// With integer bounds the upper limit is exclusive: Range(5,20) adds 5 to 19, and
			// Range(1,5) adds 1 to 4.
			Camera.main.GetComponent<DayNightScript>().iron +=  UnityEngine.Random.Range(5,20)  ;
			Camera.main.GetComponent<DayNightScript>().wood +=  UnityEngine.Random.Range(5,20)  ;
			Camera.main.GetComponent<DayNightScript>().stone +=  UnityEngine.Random.Range(5,20)  ;
			Camera.main.GetComponent<DayNightScript>().armorcloth +=   UnityEngine.Random.Range(1,5) ;
			Camera.main.GetComponent<DayNightScript>().helmet += UnityEngine.Random.Range(1,5)  ;
			Camera.main.GetComponent<DayNightScript>().swords +=  UnityEngine.Random.Range(1,5)  ;
			Camera.main.GetComponent<DayNightScript>().bows +=  UnityEngine.Random.Range(1,5)  ;
			Destroy(this.gameObject);
		}
		}
	}
}
