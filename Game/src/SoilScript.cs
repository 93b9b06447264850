/*
 * Sets this tile's sprite from the day count in the camera's DayNightScript: default before day
 * 13, autumn from 13, winter from 19 and spring from 31, with the wind script off in winter. The
 * kek and necr values pick variants, and necrdead decides both the alternate look and removal.
 */
using UnityEngine;

public class SoilScript : MonoBehaviour
{
	public Sprite autumnsprite;
	public Sprite wintersprite;
	public Sprite springsprite;
	public Sprite defaultsprite;
	public Sprite halloween;
	public Sprite christmas;
	public DayNightScript DNS;
	
	public SpriteRenderer SR;
	public GrassWindScript Grass;
	public Animator anim;
	public int kek;
	public int necr;
	
	
    void Start()
    {
		SR = GetComponent<SpriteRenderer>();
		Grass = GetComponent<GrassWindScript>();
		anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
		if(DNS==null)
		{
			DNS = Camera.main.GetComponent<DayNightScript>();
		}
		// The normal seasonal look applies for necr 0 or below, for necr 3, or once necrdead is
		// set. Tiles with necr 1, 2 or above 3 show the alternate look until then.
		if(necr<1 || necr == 3 || DNS.necrdead)
		{
			if(kek != 228)
			{
				if(DNS.days < 13 && SR.sprite!=defaultsprite)
				{
					if(Grass!=null)
						if(!Grass.enabled)
							Grass.enabled = true;
					SR.sprite = defaultsprite;
				}
				
				if(DNS.days >= 13 && DNS.days<19)
				{
					if(SR.sprite != autumnsprite && kek != -1)
					{
						SR.sprite = autumnsprite;
					}
					// kek -1 tiles show the halloween sprite only on day 15, and the christmas
					// sprite on day 30 in winter.
					if(kek == -1)
					{
						if(DNS.days!=15)
						{
							if(SR.sprite != autumnsprite)
							{
								SR.sprite = autumnsprite;
							}
						}
						else
						{
							if(SR.sprite != halloween)
							{
								SR.sprite = halloween;
							}
						}
					}
				}
				if(DNS.days>=19 && DNS.days<31)
				{
					if(SR.sprite != wintersprite)
					{
						if(Grass!=null)
							if (Grass.enabled)
								Grass.enabled = false;
						if(kek != -1)
						{
							SR.sprite = wintersprite;
						}
					}
					if(kek == -1)
					{
						if(DNS.days!=30)
						{
							if(SR.sprite != wintersprite)
							{
								SR.sprite = wintersprite;
							}
						}
						else
						{
							if(SR.sprite != christmas)
							{
								SR.sprite = christmas;
							}
						}
					}
				}
				if(DNS.days>=31)
				{
					if(SR.sprite != springsprite)
					{
						if(Grass!=null)
							if(!Grass.enabled)
								Grass.enabled = true;
						SR.sprite = springsprite;
					}
				}
			}
			else
			{
				// kek 228 tiles take the winter sprite with animation stopped. Outside winter they
				// only have their Animator turned back on.
				if(DNS.days>=19 && DNS.days<31)
				{
					if(SR.sprite != wintersprite)
					{
						if(anim!=null)
							if (anim.enabled)
								anim.enabled = false;
						SR.sprite = wintersprite;
					}
				}
				else
				{
					if(anim!=null)
						if(!anim.enabled)
							anim.enabled = true;
				}
			}
		}
		else
		{
			if(kek != -1)
			{
				if(SR.sprite!=halloween)
				{
					if(Grass!=null)
						if (Grass.enabled)
							Grass.enabled = false;
					SR.sprite = halloween;
				}
			}
			else
			{
				// kek -1 tiles are left with no sprite here.
				if(SR.sprite!=null)
				{
						SR.sprite = null;
				}
			}
		}
		// Tiles with necr 2 or 3 are removed once necrdead is set.
		if(necr == 2 || necr == 3)
		{
			if(DNS.necrdead)
			{
				Destroy(this.gameObject);
			}
		}
    }
}
