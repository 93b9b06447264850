/*
 * Connects a ParallaxCamera to this object's ParallaxLayer children. Start subscribes Move to the
 * camera's translate event and then collects the layers, so that each camera delta is passed on to
 * every collected layer.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class ParallaxBackground : MonoBehaviour {

	public ParallaxCamera parallaxCamera;
	public List<ParallaxLayer> parallaxLayers = new List<ParallaxLayer>();	
	
	void Start () {
		if (parallaxCamera == null)
			parallaxCamera = Camera.main.GetComponent<ParallaxCamera>();
		
		if (parallaxCamera != null)
			parallaxCamera.onCameraTranslate += Move;
		
		SetLayers();
	}
	
	void SetLayers()
	{
		parallaxLayers.Clear();
		
		for (int i = 0; i < transform.childCount; i++)
		{
			ParallaxLayer layer = transform.GetChild(i).GetComponent<ParallaxLayer>();
			
			if (layer != null)
			{
				// The suffix is the child index, so children without a layer leave gaps in the
				// numbering, for example Layer-0 and Layer-2.
				layer.name = "Layer-" + i;
				parallaxLayers.Add(layer);
			}
		}
	}
	
	void Move (float delta)
	{
		foreach (ParallaxLayer layer in parallaxLayers)
		{
			layer.Move(delta);
		}
	}
}
