/*
 * Hides its MeshRenderer while Fog reports its position as unlit in the current frame, and writes
 * enabled only when the state changes.
 */
using UnityEngine;

public class FogHider : MonoBehaviour 
{

    private MeshRenderer controlRenderer;

	void Start() {
		controlRenderer = GetComponent<MeshRenderer> ();
		controlRenderer.enabled = true;
	}

    //Hide yourself, if the position is invisible.
	void Update () {
		if (Fog.IsVisible (transform.position)) {
			if (!controlRenderer.enabled) {
				controlRenderer.enabled = true;
			}
		} else {
			if (controlRenderer.enabled) {
				controlRenderer.enabled = false;
			}
		}
	}
}
