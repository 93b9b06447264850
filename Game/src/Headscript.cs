/*
 * Each frame this places a head sprite beside its parent object and chooses which sprite it shows.
 * Start caches the SpriteRenderer, the DayNightScript on the main camera, and the parent's
 * Aborigen and SoldierScript components. Update then reads state from whichever of the two parent
 * components is present. For an Aborigen, the position depends on child, sleep, mood, work, fight
 * and facing, and the sprite on the day counter, gender, helmint, illness and type. For a
 * SoldierScript, the head follows only while hp is above zero, and the sprite depends on gender,
 * helmint and type. If both components exist, the soldier block runs second, so its position and
 * sprite writes replace the Aborigen ones in the same frame.
 */
using UnityEngine;

public class Headscript : MonoBehaviour
{
	/// <summary>
	/// Start overwrites this with the transform's parent, so any value set in the Inspector is
	/// replaced.
	/// </summary>
	public GameObject parent;
	public Color IllColor;
	/// <summary>
	/// With helmint 0, s1–s5, s11 and s13 cover types 1–7 for gender 1, and s6–s10, s12 and s14
	/// cover types 1–7 for gender 0; the i-series holds the same layout for an ill Aborigen.
	/// </summary>
	public Sprite s1;
	public Sprite s2;
	public Sprite s3;
	public Sprite s4;
	public Sprite s5;
	public Sprite s6;
	public Sprite s7;
	public Sprite s8;
	public Sprite s9;
	public Sprite s10;
	public Sprite s11;
	public Sprite s12;
	public Sprite s13;
	public Sprite s14;
	public Sprite i1;
	public Sprite i2;
	public Sprite i3;
	public Sprite i4;
	public Sprite i5;
	public Sprite i6;
	public Sprite i7;
	public Sprite i8;
	public Sprite i9;
	public Sprite i10;
	public Sprite i11;
	public Sprite i12;
	public Sprite i13;
	public Sprite i14;
	/// <summary>
	/// With helmint 3, l1–l4 serve types 1–4 and l5 is shared by types 5, 6 and 7 for both genders;
	/// li1 and li2 are ill variants for types 1 and 2 only, and ill types 3–7 reuse l3, l4 and l5.
	/// </summary>
	public Sprite l1;
	public Sprite l2;
	public Sprite l3;
	public Sprite l4;
	public Sprite l5;
	public Sprite li1;
	public Sprite li2;
	/// <summary>
	/// Helmint 4 sprites, chosen only in the soldier block; types 5–7 share ir5 for gender 1.
	/// </summary>
	public Sprite ir;
	public Sprite ir2;
	public Sprite ir3;
	public Sprite ir4;
	public Sprite ir5;
	/// <summary>
	/// Helmint 6 soldier sprites: t1–t5 for gender 1, with t5 shared by types 5–7, and t6–t10 for
	/// gender 0 types 1–5.
	/// </summary>
	public Sprite t1;
	public Sprite t2;
	public Sprite t3;
	public Sprite t4;
	public Sprite t5;
	public Sprite t6;
	public Sprite t7;
	public Sprite t8;
	public Sprite t9;
	public Sprite t10;
	public Sprite ti1;
	public Sprite ti2;
	public Sprite ti3;
	public Sprite ti4;
	public Sprite ti5;
	public Sprite ti6;
	public Sprite ti7;
	public Sprite ti8;
	public Sprite ti9;
	public Sprite ti10;
	/// <summary>
	/// Helmint 1 sprites: w1–w5 for gender 1 and w6–w10 for gender 0, with the wi-series as ill
	/// variants for an Aborigen; dw is shown for helmint 5 whatever the type or gender.
	/// </summary>
	public Sprite w1;
	public Sprite w2;
	public Sprite w3;
	public Sprite w4;
	public Sprite w5;
	public Sprite w6;
	public Sprite w7;
	public Sprite w8;
	public Sprite w9;
	public Sprite w10;
	public Sprite dw;
	public Sprite wi1;
	public Sprite wi2;
	public Sprite wi3;
	public Sprite wi4;
	public Sprite wi5;
	public Sprite wi6;
	public Sprite wi7;
	public Sprite wi8;
	public Sprite wi9;
	public Sprite wi10;
	/// <summary>
	/// Helmint 8 soldier sprites: sk1–sk5 for gender 1 and sk6–sk10 for gender 0.
	/// </summary>
	public Sprite sk1;
	public Sprite sk2;
	public Sprite sk3;
	public Sprite sk4;
	public Sprite sk5;
	public Sprite sk6;
	public Sprite sk7;
	public Sprite sk8;
	public Sprite sk9;
	public Sprite sk10;
	public Sprite ski1;
	public Sprite ski2;
	public Sprite ski3;
	public Sprite ski4;
	public Sprite ski5;
	public Sprite ski6;
	public Sprite ski7;
	public Sprite ski8;
	public Sprite ski9;
	public Sprite ski10;
	/// <summary>
	/// Helmint 7 soldier sprites; gender 1 uses n1–n5, while gender 0 draws only on n3, n5 and n6.
	/// </summary>
	public Sprite n1;
	public Sprite n2;
	public Sprite n3;
	public Sprite n4;
	public Sprite n5;
	public Sprite n6;
	public Sprite n7;
	public Sprite ni1;
	public Sprite ni2;
	public Sprite ni3;
	public Sprite ni4;
	public Sprite ni5;
	public Sprite ni6;
	/// <summary>
	/// While the day counter is exactly 15 or 30, an Aborigen shows these in place of every other
	/// choice.
	/// </summary>
	public Sprite pumpkin;
	public Sprite snow;
	/// <summary>
	/// Helmint 2 soldier sprites, shared by both genders; types 5–7 use c5 for gender 1.
	/// </summary>
	public Sprite c1;
	public Sprite c2;
	public Sprite c3;
	public Sprite c4;
	public Sprite c5;
	/// <summary>
	/// Filled from the parent in Start; either may be null, and Update tests each one separately.
	/// </summary>
	public Aborigen par;
	public SoldierScript sold;
	/// <summary>
	/// Taken from Camera.main in Start. Update reads its days value only inside an enabled
	/// Aborigen's branch, so that path needs the camera and the component to exist.
	/// </summary>
	public DayNightScript DNS;

	private SpriteRenderer SR;

	void Start()
	{
		SR = GetComponent<SpriteRenderer>();
		DNS = Camera.main.GetComponent<DayNightScript>();
		// The parent is dereferenced with no check, so the object must be parented before Start
		// runs.
		parent = gameObject.transform.parent.gameObject;
		par = parent.GetComponent<Aborigen>();
		sold = parent.GetComponent<SoldierScript>();
	}

	void Update()
	{
		// Position is updated here even when the Aborigen component is disabled; only sprite
		// choice waits on enabled further down.
		if (par != null)
		{
			// With child at 0, the head tracks the parent's y. Any other value pins y to a fixed
			// world height chosen by the parent's scale.
			if (par.child == 0)
			{
				// This holds when exactly one of "sleep below 20" and "mood below 30" is true. For
				// example, sleep 10 with mood 50 is true and gives a y offset of 0.06 when idle;
				// sleep 10 with mood 10 is false and gives 0.08.
				if ((par.sleep < 20f && par.mood >= 30f) || (par.mood < 30f && par.sleep >= 20f))
				{
					// Idle places the head one unit below the parent in z, and working or fighting
					// places it one unit above. Only the idle case differs between the two mood
					// branches.
					if (!par.workbool && !par.fight)
					{
						// eulerAngles.y is read in the 0–360 range, so under 90 counts as one
						// facing and anything over 90, such as 180, counts as the flipped one. At
						// exactly 90, neither test passes and the head keeps its last position
						// that frame.
						if (parent.transform.rotation.eulerAngles.y < 90f)
							transform.position = new Vector3(parent.transform.position.x - 0.1f, parent.transform.position.y + 0.06f, parent.transform.position.z - 1);
						if (parent.transform.rotation.eulerAngles.y > 90f)
							transform.position = new Vector3(parent.transform.position.x + 0.1f, parent.transform.position.y + 0.06f, parent.transform.position.z - 1);
					}
					else
					{
						if (parent.transform.rotation.eulerAngles.y < 90f)
							transform.position = new Vector3(parent.transform.position.x - 0.1f, parent.transform.position.y + 0.08f, parent.transform.position.z + 1);
						if (parent.transform.rotation.eulerAngles.y > 90f)
							transform.position = new Vector3(parent.transform.position.x + 0.1f, parent.transform.position.y + 0.08f, parent.transform.position.z + 1);
					}
				}
				else
				{
					if (!par.workbool && !par.fight)
					{
						if (parent.transform.rotation.eulerAngles.y < 90f)
							transform.position = new Vector3(parent.transform.position.x - 0.1f, parent.transform.position.y + 0.08f, parent.transform.position.z - 1);
						if (parent.transform.rotation.eulerAngles.y > 90f)
							transform.position = new Vector3(parent.transform.position.x + 0.1f, parent.transform.position.y + 0.08f, parent.transform.position.z - 1);
					}
					else
					{
						if (parent.transform.rotation.eulerAngles.y < 90f)
							transform.position = new Vector3(parent.transform.position.x - 0.1f, parent.transform.position.y + 0.08f, parent.transform.position.z + 1);
						if (parent.transform.rotation.eulerAngles.y > 90f)
							transform.position = new Vector3(parent.transform.position.x + 0.1f, parent.transform.position.y + 0.08f, parent.transform.position.z + 1);
					}
				}
			}
			else
			{
				// Scales are matched by exact float equality against five listed values. Any other
				// scale, such as 1.3, leaves the head where it was last placed. Scales 1.6 and 1.8
				// produce identical placement.
				if (parent.transform.localScale.x == 1f)
				{
					if (parent.transform.rotation.eulerAngles.y < 90f)
						transform.position = new Vector3(parent.transform.position.x - 0.05f, -1.855f, parent.transform.position.z + 1);
					if (parent.transform.rotation.eulerAngles.y > 90f)
						transform.position = new Vector3(parent.transform.position.x + 0.05f, -1.855f, parent.transform.position.z + 1);
				}
				if (parent.transform.localScale.x == 1.2f)
				{
					if (parent.transform.rotation.eulerAngles.y < 90f)
						transform.position = new Vector3(parent.transform.position.x - 0.06f, -1.828f, parent.transform.position.z + 1);
					if (parent.transform.rotation.eulerAngles.y > 90f)
						transform.position = new Vector3(parent.transform.position.x + 0.06f, -1.828f, parent.transform.position.z + 1);
				}
				if (parent.transform.localScale.x == 1.4f)
				{
					if (parent.transform.rotation.eulerAngles.y < 90f)
						transform.position = new Vector3(parent.transform.position.x - 0.05f, -1.9f, parent.transform.position.z + 1);
					if (parent.transform.rotation.eulerAngles.y > 90f)
						transform.position = new Vector3(parent.transform.position.x + 0.05f, -1.9f, parent.transform.position.z + 1);
				}
				if (parent.transform.localScale.x == 1.6f)
				{
					if (parent.transform.rotation.eulerAngles.y < 90f)
						transform.position = new Vector3(parent.transform.position.x - 0.05f, -1.92f, parent.transform.position.z + 1);
					if (parent.transform.rotation.eulerAngles.y > 90f)
						transform.position = new Vector3(parent.transform.position.x + 0.05f, -1.92f, parent.transform.position.z + 1);
				}
				if (parent.transform.localScale.x == 1.8f)
				{
					if (parent.transform.rotation.eulerAngles.y < 90f)
						transform.position = new Vector3(parent.transform.position.x - 0.05f, -1.92f, parent.transform.position.z + 1);
					if (parent.transform.rotation.eulerAngles.y > 90f)
						transform.position = new Vector3(parent.transform.position.x + 0.05f, -1.92f, parent.transform.position.z + 1);
				}
			}
			// Sprite choice is skipped while the Aborigen component is disabled, so the last
			// sprite set stays visible.
			if (par.enabled == true)
			{
				// Days 15 and 30 take priority over gender, helmint and illness and are handled in
				// the else branch.
				if (DNS.days != 15 && DNS.days != 30)
				{
					// Only gender values 1 and 0 choose a sprite, and within them only helmint 0,
					// 1 and 3. Other values leave the sprite unchanged.
					if (par.gender == 1)
					{
						if (par.helmint == 0)
						{
							if (par.ill == false)
							{
								// The inequality checks here only skip assigning the same sprite
								// again; the unguarded branches below reach the same result. A
								// type outside 1–7 leaves the current sprite in place.
								if (par.type == 1 && SR.sprite != s1)
									SR.sprite = s1;
								if (par.type == 2 && SR.sprite != s2)
									SR.sprite = s2;
								if (par.type == 3 && SR.sprite != s3)
									SR.sprite = s3;
								if (par.type == 4 && SR.sprite != s4)
									SR.sprite = s4;
								if (par.type == 5 && SR.sprite != s5)
									SR.sprite = s5;
								if (par.type == 6 && SR.sprite != s11)
									SR.sprite = s11;
								if (par.type == 7 && SR.sprite != s13)
									SR.sprite = s13;
							}
							else
							{
								if (par.type == 1 && SR.sprite != i1)
									SR.sprite = i1;
								if (par.type == 2 && SR.sprite != i2)
									SR.sprite = i2;
								if (par.type == 3 && SR.sprite != i3)
									SR.sprite = i3;
								if (par.type == 4 && SR.sprite != i4)
									SR.sprite = i4;
								if (par.type == 5 && SR.sprite != i5)
									SR.sprite = i5;
								if (par.type == 6 && SR.sprite != i11)
									SR.sprite = i11;
								if (par.type == 7 && SR.sprite != i13)
									SR.sprite = i13;
							}
						}
						if (par.helmint == 3)
						{
							if (par.ill == false)
							{

								if (par.type == 1)
									SR.sprite = l1;
								if (par.type == 2)
									SR.sprite = l2;
								if (par.type == 3)
									SR.sprite = l3;
								if (par.type == 4)
									SR.sprite = l4;
								if (par.type == 5 || par.type == 6 || par.type == 7)
									SR.sprite = l5;
							}
							else
							{

								// Only types 1 and 2 have ill helmint-3 sprites, so an ill type 3
								// still gets l3, the same as a healthy one.
								if (par.type == 1)
									SR.sprite = li1;
								if (par.type == 2)
									SR.sprite = li2;
								if (par.type == 3)
									SR.sprite = l3;
								if (par.type == 4)
									SR.sprite = l4;
								if (par.type == 5 || par.type == 6 || par.type == 7)
									SR.sprite = l5;
							}
						}
						if (par.helmint == 1)
						{
							if (par.ill == false)
							{

								if (par.type == 1)
									SR.sprite = w1;
								if (par.type == 2)
									SR.sprite = w2;
								if (par.type == 3)
									SR.sprite = w3;
								if (par.type == 4)
									SR.sprite = w4;
								if (par.type == 5 || par.type == 6 || par.type == 7)
									SR.sprite = w5;
							}
							else
							{

								if (par.type == 1)
									SR.sprite = wi1;
								if (par.type == 2)
									SR.sprite = wi2;
								if (par.type == 3)
									SR.sprite = wi3;
								if (par.type == 4)
									SR.sprite = wi4;
								if (par.type == 5 || par.type == 6 || par.type == 7)
									SR.sprite = wi5;
							}
						}
					}
					if (par.gender == 0)
					{
						if (par.helmint == 0)
						{
							if (par.ill == false)
							{
								// Unlike gender 1, gender 0 has a separate helmint-0 sprite for
								// each of types 5, 6 and 7.
								if (par.type == 1)
									SR.sprite = s6;
								if (par.type == 2)
									SR.sprite = s7;
								if (par.type == 3)
									SR.sprite = s8;
								if (par.type == 4)
									SR.sprite = s9;
								if (par.type == 5)
									SR.sprite = s10;
								if (par.type == 6)
									SR.sprite = s12;
								if (par.type == 7)
									SR.sprite = s14;
							}
							else
							{
								if (par.type == 1)
									SR.sprite = i6;
								if (par.type == 2)
									SR.sprite = i7;
								if (par.type == 3)
									SR.sprite = i8;
								if (par.type == 4)
									SR.sprite = i9;
								if (par.type == 5)
									SR.sprite = i10;
								if (par.type == 6 && SR.sprite != i12)
									SR.sprite = i12;
								if (par.type == 7 && SR.sprite != i14)
									SR.sprite = i14;
							}
						}
						if (par.helmint == 3)
						{
							if (par.ill == false)
							{

								if (par.type == 1)
									SR.sprite = l1;
								if (par.type == 2)
									SR.sprite = l2;
								if (par.type == 3)
									SR.sprite = l3;
								if (par.type == 4)
									SR.sprite = l4;
								if (par.type == 5 || par.type == 6 || par.type == 7)
									SR.sprite = l5;
							}
							else
							{

								if (par.type == 1)
									SR.sprite = li1;
								if (par.type == 2)
									SR.sprite = li2;
								if (par.type == 3)
									SR.sprite = l3;
								if (par.type == 4)
									SR.sprite = l4;
								if (par.type == 5 || par.type == 6 || par.type == 7)
									SR.sprite = l5;
							}
						}
						if (par.helmint == 1)
						{
							if (par.ill == false)
							{
								// A healthy gender-0 type 6 or 7 falls back to type 1's w6, but
								// when ill they take wi10, the type-5 sprite, as the branch below
								// shows.
								if (par.type == 1 || par.type == 6 || par.type == 7)
									SR.sprite = w6;
								if (par.type == 2)
									SR.sprite = w7;
								if (par.type == 3)
									SR.sprite = w8;
								if (par.type == 4)
									SR.sprite = w9;
								if (par.type == 5)
									SR.sprite = w10;
							}
							else
							{
								if (par.type == 1)
									SR.sprite = wi6;
								if (par.type == 2)
									SR.sprite = wi7;
								if (par.type == 3)
									SR.sprite = wi8;
								if (par.type == 4)
									SR.sprite = wi9;
								if (par.type == 5 || par.type == 6 || par.type == 7)
									SR.sprite = wi10;
							}
						}
					}
				}
				else
				{
					// Both tests sit inside the branch reached only on day 15 or 30, so exactly
					// one of them applies.
					if (DNS.days == 15 && SR.sprite != pumpkin)
						SR.sprite = pumpkin;
					if (DNS.days == 30 && SR.sprite != snow)
						SR.sprite = snow;
				}
			}
		}
		// The soldier block runs after the Aborigen block, so on an object with both components it
		// has the final say.
		if (sold != null)
		{
			// The head follows the parent only while hp is above zero. It uses the same offsets as
			// an idle Aborigen, 0.1 in x and 0.08 in y, with z one unit below. At zero or below,
			// the head stays at its last position.
			if (sold.hp > 0f)
			{
				if (parent.transform.rotation.eulerAngles.y < 90f)
					transform.position = new Vector3(parent.transform.position.x - 0.1f, parent.transform.position.y + 0.08f, parent.transform.position.z - 1);
				if (parent.transform.rotation.eulerAngles.y > 90f)
					transform.position = new Vector3(parent.transform.position.x + 0.1f, parent.transform.position.y + 0.08f, parent.transform.position.z - 1);

			}
			// Soldiers have no ill variants. Their sprite depends only on gender, helmint and
			// type, and helmint here ranges over 0 to 8.
			if (sold.enabled == true)
			{
				if (sold.gender == 1)
				{
					if (sold.helmint == 0)
					{

						if (sold.type == 1 && SR.sprite != s1)
							SR.sprite = s1;
						if (sold.type == 2 && SR.sprite != s2)
							SR.sprite = s2;
						if (sold.type == 3 && SR.sprite != s3)
							SR.sprite = s3;
						if (sold.type == 4 && SR.sprite != s4)
							SR.sprite = s4;
						if (sold.type == 5 && SR.sprite != s5)
							SR.sprite = s5;
						if (sold.type == 6 && SR.sprite != s11)
							SR.sprite = s11;
						if (sold.type == 7 && SR.sprite != s13)
							SR.sprite = s13;
					}
					if (sold.helmint == 4)
					{
						if (sold.type == 1 && SR.sprite != ir)
							SR.sprite = ir;
						if (sold.type == 2 && SR.sprite != ir2)
							SR.sprite = ir2;
						if (sold.type == 3 && SR.sprite != ir3)
							SR.sprite = ir3;
						if (sold.type == 4 && SR.sprite != ir4)
							SR.sprite = ir4;
						// Gender 1 soldiers share the last sprite of each helmint set across types
						// 5, 6 and 7.
						if ((sold.type == 5 || sold.type == 6 || sold.type == 7) && SR.sprite != ir5)
							SR.sprite = ir5;

					}
					if (sold.helmint == 3)
					{

						if (sold.type == 1)
							SR.sprite = l1;
						if (sold.type == 2)
							SR.sprite = l2;
						if (sold.type == 3)
							SR.sprite = l3;
						if (sold.type == 4)
							SR.sprite = l4;
						if (sold.type == 5 || sold.type == 6 || sold.type == 7)
							SR.sprite = l5;
					}
					// The sprite is set regardless of type, so even a type outside 1–7 changes it.
					if (sold.helmint == 5)
						SR.sprite = dw;
					if (sold.helmint == 1)
					{

						if (sold.type == 1)
							SR.sprite = w1;
						if (sold.type == 2)
							SR.sprite = w2;
						if (sold.type == 3)
							SR.sprite = w3;
						if (sold.type == 4)
							SR.sprite = w4;
						if (sold.type == 5 || sold.type == 6 || sold.type == 7)
							SR.sprite = w5;
					}
					if (sold.helmint == 6)
					{

						if (sold.type == 1)
							SR.sprite = t1;
						if (sold.type == 2)
							SR.sprite = t2;
						if (sold.type == 3)
							SR.sprite = t3;
						if (sold.type == 4)
							SR.sprite = t4;
						if (sold.type == 5 || sold.type == 6 || sold.type == 7)
							SR.sprite = t5;
					}
					if (sold.helmint == 7)
					{

						if (sold.type == 1)
							SR.sprite = n1;
						if (sold.type == 2)
							SR.sprite = n2;
						if (sold.type == 3)
							SR.sprite = n3;
						if (sold.type == 4)
							SR.sprite = n4;
						if (sold.type == 5 || sold.type == 6 || sold.type == 7)
							SR.sprite = n5;
					}
					if (sold.helmint == 8)
					{

						if (sold.type == 1)
							SR.sprite = sk1;
						if (sold.type == 2)
							SR.sprite = sk2;
						if (sold.type == 3)
							SR.sprite = sk3;
						if (sold.type == 4)
							SR.sprite = sk4;
						if (sold.type == 5 || sold.type == 6 || sold.type == 7)
							SR.sprite = sk5;
					}
					if (sold.helmint == 2)
					{
						if (sold.type == 1 && SR.sprite != c1)
							SR.sprite = c1;
						if (sold.type == 2 && SR.sprite != c2)
							SR.sprite = c2;
						if (sold.type == 3 && SR.sprite != c3)
							SR.sprite = c3;
						if (sold.type == 4 && SR.sprite != c4)
							SR.sprite = c4;
						if ((sold.type == 5 || sold.type == 6 || sold.type == 7) && SR.sprite != c5)
							SR.sprite = c5;
					}
				}
				if (sold.gender == 0)
				{
					if (sold.helmint == 0)
					{
						if (sold.type == 1)
							SR.sprite = s6;
						if (sold.type == 2)
							SR.sprite = s7;
						if (sold.type == 3)
							SR.sprite = s8;
						if (sold.type == 4)
							SR.sprite = s9;
						if (sold.type == 5)
							SR.sprite = s10;
						if (sold.type == 6)
							SR.sprite = s12;
						if (sold.type == 7)
							SR.sprite = s14;
					}
					if (sold.helmint == 4)
					{
						// For gender 0, types 6 and 7 usually fall back to type 1's sprite, as
						// they do here and for helmints 1, 2, 7 and 8.
						if ((sold.type == 1 || sold.type == 6 || sold.type == 7) && SR.sprite != ir)
							SR.sprite = ir;
						if (sold.type == 2 && SR.sprite != ir2)
							SR.sprite = ir2;
						if (sold.type == 3 && SR.sprite != ir3)
							SR.sprite = ir3;
						if (sold.type == 4 && SR.sprite != ir4)
							SR.sprite = ir4;
						if (sold.type == 5 && SR.sprite != ir5)
							SR.sprite = ir5;
					}
					if (sold.helmint == 3)
					{

						if (sold.type == 1)
							SR.sprite = l1;
						if (sold.type == 2)
							SR.sprite = l2;
						if (sold.type == 3)
							SR.sprite = l3;
						if (sold.type == 4)
							SR.sprite = l4;
						if (sold.type == 5 || sold.type == 6 || sold.type == 7)
							SR.sprite = l5;
					}
					if (sold.helmint == 5)
						SR.sprite = dw;
					if (sold.helmint == 1)
					{

						if (sold.type == 1 || sold.type == 6 || sold.type == 7)
							SR.sprite = w6;
						if (sold.type == 2)
							SR.sprite = w7;
						if (sold.type == 3)
							SR.sprite = w8;
						if (sold.type == 4)
							SR.sprite = w9;
						if (sold.type == 5)
							SR.sprite = w10;
					}
					// No branch covers gender-0 types 6 and 7 with helmint 6, so those soldiers
					// keep whatever sprite they already had.
					if (sold.helmint == 6)
					{

						if (sold.type == 1)
							SR.sprite = t6;
						if (sold.type == 2)
							SR.sprite = t7;
						if (sold.type == 3)
							SR.sprite = t8;
						if (sold.type == 4)
							SR.sprite = t9;
						if (sold.type == 5)
							SR.sprite = t10;
					}
					if (sold.helmint == 7)
					{

						// The mapping is not one sprite per type. Types 1, 2, 6 and 7 all get n3,
						// types 3 and 5 both get n6, and type 4 gets n5.
						if (sold.type == 1 || sold.type == 6 || sold.type == 7)
							SR.sprite = n3;
						if (sold.type == 2)
							SR.sprite = n3;
						if (sold.type == 3)
							SR.sprite = n6;
						if (sold.type == 4)
							SR.sprite = n5;
						if (sold.type == 5)
							SR.sprite = n6;
					}
					if (sold.helmint == 8)
					{

						if (sold.type == 1 || sold.type == 6 || sold.type == 7)
							SR.sprite = sk6;
						if (sold.type == 2)
							SR.sprite = sk7;
						if (sold.type == 3)
							SR.sprite = sk8;
						if (sold.type == 4)
							SR.sprite = sk9;
						if (sold.type == 5)
							SR.sprite = sk10;
					}
					if (sold.helmint == 2)
					{
						// As with helmint 4, the inequality guards here only skip redundant
						// assignments; types 6 and 7 again take type 1's sprite.
						if ((sold.type == 1 || sold.type == 6 || sold.type == 7) && SR.sprite != c1)
							SR.sprite = c1;
						if (sold.type == 2 && SR.sprite != c2)
							SR.sprite = c2;
						if (sold.type == 3 && SR.sprite != c3)
							SR.sprite = c3;
						if (sold.type == 4 && SR.sprite != c4)
							SR.sprite = c4;
						if (sold.type == 5 && SR.sprite != c5)
							SR.sprite = c5;
					}
				}
			}
		}
	}
}
