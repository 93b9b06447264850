/*
 * Plain data record holding a scene object with its tag, name, position and components.
 */
using UnityEngine;

public struct GameObjectPrint
{
	public GameObject GO;
	public string Tag;
	public string Name;
	public Vector3 Position;
	public Component[] Components;
}
