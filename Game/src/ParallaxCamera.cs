/*
 * Compares the camera's x position with the last one each frame and sends the change to
 * subscribers. It skips frames while the map menu is open or while Haze.isVisible is false for the
 * position.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ParallaxCamera : MonoBehaviour {

	public delegate void ParallaxCameraDelegate(float deltaMovement);
	public ParallaxCameraDelegate onCameraTranslate;

	public float oldPosition;

	// Use this for initialization
	void Start () {
		oldPosition = transform.position.x;
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.position.x != oldPosition)
		{
			if (!GetComponent<DayNightScript>().mapmenu)
			{
				if (Haze.isVisible(transform.position))
				{
					if (onCameraTranslate != null)
					{
						// Delta is old minus new, so moving right gives a negative value. Only
						// deltas below 10 are sent, yet the stored position still updates, so a
						// larger jump is dropped.
						float delta = oldPosition - transform.position.x;
						if (delta < 10)
						{
							onCameraTranslate(delta);
						}
					}
			
					oldPosition = transform.position.x;
				}
			}
		}
	}
}
