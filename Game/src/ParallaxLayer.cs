/*
 * Shifts a layer by a fraction of camera movement while the camera's x lies between x2 and x1. It
 * snaps the layer back to its starting x, x0, once the camera leaves that range.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ParallaxLayer : MonoBehaviour {

	public float x0;
	public float x1;
	public float x2;
	public float x3;
	public float x4;
	public float necrx3;
	public float xmain;
	public int type;
	public float parallaxFactor;
	public DayNightScript DNS;
	
	void Start () {
		x0 = transform.position.x;
		DNS = Camera.main.GetComponent<DayNightScript>();
	}

	public void Move (float delta)
	{
		if (Camera.main.transform.position.x <= x1)
		{
			if (Camera.main.transform.position.x >= x2)
			{
				// No movement while DayNightScript reports down or dungeon.
				if (!Camera.main.GetComponent<DayNightScript>().down && !Camera.main.GetComponent<DayNightScript>().dungeon)
				{
					Vector3 newPos = transform.localPosition;
					// For example, delta -2 with parallaxFactor 0.5 moves the layer +1 in local x.
					newPos.x -= delta * parallaxFactor;
					transform.localPosition = newPos;
				}
			}
		}
	}
	// Update is called once per frame
	void Update () {
		// For type 1, the lower bound xmain switches between x3 and necrx3 according to necrdead.
		// The layer also resets when its x leaves the range from xmain to x4.
		if (type == 1)
		{
			if (DNS.necrdead)
			{
				xmain = x3;
			}
			else
			{
				xmain = necrx3;
			}
		}
		if (Camera.main.transform.position.x > x1 || Camera.main.transform.position.x < x2 || (type == 1 && (transform.position.x < xmain || transform.position.x > x4)))
		{
			if (transform.position.x != x0)
				transform.position = new Vector3(x0, transform.position.y, transform.position.z);
		}
	}
}
