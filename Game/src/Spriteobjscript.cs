/*
 * Each GUI pass tints GUI.color from white toward 0.6 grey as the camera's DayNightScript Blend
 * rises.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Spriteobjscript : MonoBehaviour {
	public DayNightScript DNS;


	// Use this for initialization
	void Start () {
		DNS = Camera.main.GetComponent<DayNightScript>();
	}
	
	void OnGUI () {
		GUI.color = Color.Lerp(new Color(1,1,1,1), new Color(0.6f,0.6f,0.6f,1), DNS.Blend);
	}
}
