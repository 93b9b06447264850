/*
 * Contract for objects that lose health through a single integer damage call.
 */
using UnityEngine;

public interface IDamagable{
	void Damage (int damage);
}
