/*
 * Plain data record pairing a tag string with an array of MapComponent descriptions.
 */
using UnityEngine;

public struct GameObjectMap
{
	public string Tag;
	public MapComponent[] Components;
}
