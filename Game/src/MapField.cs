/*
 * Plain data record pairing a field name with a type name, both stored as strings.
 */
using UnityEngine;

public struct MapField
{
	public string Name;
	public string Type;
}
