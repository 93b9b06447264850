/*
 * Destroys its object on the first Update if check, raised by one in Start, ends up above one.
 */
using UnityEngine;
public class DestroyFirstSecond : MonoBehaviour
{
	public int check;
    void Start()
    {
        check++;
    }

    void Update()
    {
		if(check > 1)
		{
			Destroy(this.gameObject);
		}
    }
}
