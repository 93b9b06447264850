/*
 * Each frame, tints this object's particle material between two colours, using the Blend value
 * from the main camera's DayNightScript as the lerp factor.
 */
using UnityEngine;

public class ParticleBlend : MonoBehaviour {
	public Color woit;
	public Color gray;
	void Start () {
		
	}
	
	void Update () {
		DayNightScript DNS = Camera.main.GetComponent<DayNightScript>();
		transform.GetComponent<ParticleSystemRenderer>().material.SetColor("_Tint", Color.Lerp(woit, gray, DNS.Blend));
	}
}
