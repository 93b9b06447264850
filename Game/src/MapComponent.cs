/*
 * Plain data record naming a component and listing its MapField entries.
 */
using UnityEngine;

public struct MapComponent
{
	public string Name;
	public MapField[] Fields;
}
