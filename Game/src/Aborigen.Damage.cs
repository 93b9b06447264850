/*
 * Handles an Aborigen being hit and talking. Damage lowers hp, shows the amount as floating text
 * and sets the damaged flag and its timer, while Speaking plays one of six talking clips chosen by
 * gender and clothing and avoids repeating the previous pick.
 */
using UnityEngine;

public partial class Aborigen : MonoBehaviour{
	
	public void Damage(int damage){
		hp-=damage;
		//text
		ComboText.FontSize=Mathf.FloorToInt(Perc(3.7f));
		ComboText.FontColor= DNS.damagecolor;
		// The y value is flipped by subtracting it from Screen.height, then offset by Perc(22).
		ComboText.AddEntry(damage,new Vector2(screenPos.x,Screen.height-screenPos.y-Perc(22)));
		damaged= true;
		damagetimer=10f;
	}

	public void AttackspeedSwitcher(){
		attackspeed = 0f;
	}

	public void Speaking(){
		// Integer Random.Range excludes its upper bound, so i is 1 to 6.
		int i= Random.Range(1,7);
		// Bumping a repeat of the last pick and wrapping 7 to 1 stops two calls in a row from
		// choosing the same index; for example Ran=6 and i=6 gives 7, then 1.
		if (i==Ran){
			i= i+1;
		}
		if(i>6){
			i=1;
		}
		
		// Any gender other than 1 takes the woman branch, and clothint values other than 0, 1 or 5
		// play nothing.
		if (gender == 1)
		{
		if (clothint==0){
			if (i==1){anim.Play("ManTalking1");}
			if (i==2){anim.Play("ManTalking2");}
			if (i==3){anim.Play("ManTalking3");}
			if (i==4){anim.Play("ManTalking4");}
			if (i==5){anim.Play("ManTalking5");}
			if (i==6){anim.Play("ManTalking6");}
		}
		if (clothint==1){
			if (i==1){anim.Play("ManTalkingWarm1");}
			if (i==2){anim.Play("ManTalkingWarm2");}
			if (i==3){anim.Play("ManTalkingWarm3");}
			if (i==4){anim.Play("ManTalkingWarm4");}
			if (i==5){anim.Play("ManTalkingWarm5");}
			if (i==6){anim.Play("ManTalkingWarm6");}
		}
		if (clothint==5){
			if (i==1){anim.Play("ManTalkingLeather1");}
			if (i==2){anim.Play("ManTalkingLeather2");}
			if (i==3){anim.Play("ManTalkingLeather3");}
			if (i==4){anim.Play("ManTalkingLeather4");}
			if (i==5){anim.Play("ManTalkingLeather5");}
			if (i==6){anim.Play("ManTalkingLeather6");}
		}
		}
		else{
		if (clothint==0){
			if (i==1){anim.Play("WomanTalking1");}
			if (i==2){anim.Play("WomanTalking2");}
			if (i==3){anim.Play("WomanTalking3");}
			if (i==4){anim.Play("WomanTalking4");}
			if (i==5){anim.Play("WomanTalking5");}
			if (i==6){anim.Play("WomanTalking5");}
		}
		if (clothint==1){
			if (i==1){anim.Play("WomanTalkingWarm1");}
			if (i==2){anim.Play("WomanTalkingWarm2");}
			if (i==3){anim.Play("WomanTalkingWarm3");}
			if (i==4){anim.Play("WomanTalkingWarm4");}
			if (i==5){anim.Play("WomanTalkingWarm5");}
			if (i==6){anim.Play("WomanTalkingWarm6");}
		}
		if (clothint==5){
			if (i==1){anim.Play("WomanTalkingLeather1");}
			if (i==2){anim.Play("WomanTalkingLeather2");}
			if (i==3){anim.Play("WomanTalkingLeather3");}
			if (i==4){anim.Play("WomanTalkingLeather4");}
			if (i==5){anim.Play("WomanTalkingLeather5");}
			if (i==6){anim.Play("WomanTalkingLeather5");}
		}
		}
		// Ran is stored even when no clip was played.
		Ran=i;
	}
}
