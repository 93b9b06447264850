/*
 * Plays one of two death clips by gender, marks the soldier dead, and applies damage by lowering
 * hp and showing the amount as floating text; Damage also starts a ten-count damagetimer.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public partial class SoldierScript : MonoBehaviour {

	//death sound
	public void DeathSound() {
		if(gender == 0) {
			// Stop first so that any clip already playing is cut off and the death clip is heard
			// alone.
			thissource.Stop();
			thissource.PlayOneShot(wdeath);
		}
		else {
			thissource.Stop();
			thissource.PlayOneShot(mdeath);
		}		
	}
	//dies this
	public void Death() {
		tag = "dead";
		SR.material = defaultone;
		death = true;
	}
	//this damages soldier
	public void Damage(int damage) {
		hp -= damage;
		ComboText.FontSize = Mathf.FloorToInt(Perc(3.7f));
		ComboText.FontColor = DNS.damagecolor;
		// The number appears above the soldier's screen position, offset by 22 through Perc.
		ComboText.AddEntry(damage, new Vector2(screenPos.x, screenPos.y - Perc(22)));
		damaged = true;
		damagetimer = 10;
	}

	public void AttackspeedSwitcher() {
		attackspeed = 0f;
	}

}
