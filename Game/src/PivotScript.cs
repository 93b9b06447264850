/*
 * After a random delay, sways the object back and forth around z between two small random angles,
 * but only while State is 0.
 */
using UnityEngine;

public class PivotScript : MonoBehaviour {

	public int State;
	private Quaternion First;
	private Quaternion Second;
	private float StartTimer;
	public float LayTimer;
	float Timer;
	// Use this for initialization
	void Start () {
		transform.position = new Vector3(transform.position.x, transform.position.y, 5);
		First =  Quaternion.Euler(0, 0, Random.Range(0.7f,1.3f));
		Second = Quaternion.Euler(0, 0, Random.Range(-1.3f,-0.7f));
		// With int arguments Random.Range excludes the maximum, so the delay is 0 or 1 second.
		StartTimer = Random.Range(0, 2);
	}
	
	// Update is called once per frame
	void Update () {		
		StartTimer -= Time.deltaTime;
		if (State == 0 && StartTimer <= 0)
		{
			Timer += Time.deltaTime * 0.3f;
			// Timer rises from 0 to 2 over about 6.7 seconds. Lerping with Timer and then with
			// 2-Timer swings the object to Second and back before Timer wraps to 0.
			if (Timer < 1)
				transform.rotation = Quaternion.Lerp(First, Second, Timer);
			else
				transform.rotation = Quaternion.Lerp(First, Second, 2-Timer);
			if (Timer > 2)
				Timer = 0;
		}
	}
}
