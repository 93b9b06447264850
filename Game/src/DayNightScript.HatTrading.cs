/*
 * Draws a modal hat-trading screen with immediate-mode GUI calls. It first freezes game time and
 * clears the other menu and trade flags. While gabedialog is not 1 it shows an intro dialog, and
 * pressing Continue advances gabedialog. At 1 it shows four helmet buttons that each trade a fixed
 * number of one gem type for one helmet, plus hover tooltips and a close button that clears
 * hattrade.
 */
using UnityEngine;

public partial class DayNightScript : MonoBehaviour {

void HatTrading()
{
	// Game time is set to zero on every call, and nothing here sets it back, so closing the screen
	// leaves timeScale at zero.
	Time.timeScale=0;
	if(boom==true)
	{
		boom=false;
	}
	// These flags are reset on every call, so any of these menus opened while trading is closed
	// again on the next call.
	dtrade=false;
	trade=false;
	relations=false;
	buildmenu=false;
	addmenu=false;
	relmenu=false;
	choosemenu=false;
	mapmenu=false;
GUI.skin=boxes;
// Only the value 1 shows the shop, and any other value shows the intro. Starting from 0, one
// Continue click reaches the shop.
if(gabedialog==1)
{
	GUI.DrawTexture(new Rect(Screen.width/2-Perc(20),Screen.height/2-Perc(20),Perc(40),Perc(40)),bigfon);
	if(GUI.Button(new Rect(Screen.width/2-Perc(15),Screen.height/2-Perc(12.5f),Perc(10),Perc(10)),ironhelmet))
	{
	// The trade happens only when the gem count covers the cost, with no message otherwise. For
	// example, with 7 sapphires a click gives one helmet and leaves 2, while with 4 nothing
	// changes.
	if(sapphire>=5)
	{
		helmet+=1;
		sapphire-=5;
	}
	}
	if(GUI.Button(new Rect(Screen.width/2+Perc(5),Screen.height/2-Perc(12.5f),Perc(10),Perc(10)),tribeshelmett))
	{
		if(malachite>=3)
		{
			tropichelmet+=1;
			malachite-=3;
		}
	}
	if(GUI.Button(new Rect(Screen.width/2-Perc(15),Screen.height/2+Perc(5),Perc(10),Perc(10)),dwarfhelmett))
	{
		if(ruby>=7)
		{
			dwarfhelmet+=1;
			ruby-=7;
		}
	}
	if(GUI.Button(new Rect(Screen.width/2+Perc(5),Screen.height/2+Perc(5),Perc(10),Perc(10)),nordhelmett))
	{
		if(topaz>=5)
		{
			nordhelmet+=1;
			topaz-=5;
		}
	}
	// Closing only clears hattrade; gem and helmet counts keep their current values.
	if(GUI.Button(new Rect(Screen.width/2+Perc(15),Screen.height/2-Perc(20),Perc(5),Perc(5)),"x"))
	{
		hattrade=false;
	}
	// Each tooltip check rebuilds its button's rect by hand, so a moved button needs the same
	// change here. The panel opens up and to the left of the cursor and shows the held gems
	// against the cost, for example ": 3/5".
	if(new Rect(Screen.width/2-Perc(15),Screen.height/2-Perc(12.5f),Perc(10),Perc(10)).Contains(Event.current.mousePosition)==true)
	{
		GUI.DrawTexture(new Rect(Event.current.mousePosition.x-Perc(25),Event.current.mousePosition.y-Perc(25),Perc(25),Perc(25)),bigfon);
		GUI.Label(new Rect(Event.current.mousePosition.x-Perc(23),Event.current.mousePosition.y-Perc(24),Perc(22),Perc(24)),L.G("Iron helmet is a good part of every warrior's outfit"));
		GUI.DrawTexture(new Rect(Event.current.mousePosition.x-Perc(23),Event.current.mousePosition.y-Perc(7),Perc(4),Perc(4)),sapphireicon);
		GUI.Label(new Rect(Event.current.mousePosition.x-Perc(18),Event.current.mousePosition.y-Perc(6),Perc(10),Perc(4)),": "+sapphire+"/5");
	}
	if(new Rect(Screen.width/2+Perc(5),Screen.height/2-Perc(12.5f),Perc(10),Perc(10)).Contains(Event.current.mousePosition)==true)
	{
		GUI.DrawTexture(new Rect(Event.current.mousePosition.x-Perc(25),Event.current.mousePosition.y-Perc(25),Perc(25),Perc(25)),bigfon);
		GUI.Label(new Rect(Event.current.mousePosition.x-Perc(23),Event.current.mousePosition.y-Perc(24),Perc(22),Perc(24)),L.G("This mask makes your people attack faster"));
		GUI.DrawTexture(new Rect(Event.current.mousePosition.x-Perc(23),Event.current.mousePosition.y-Perc(7),Perc(4),Perc(4)),malachiteicon);
		GUI.Label(new Rect(Event.current.mousePosition.x-Perc(18),Event.current.mousePosition.y-Perc(6),Perc(10),Perc(4)),": "+malachite+"/3");

	}
	if(new Rect(Screen.width/2-Perc(15),Screen.height/2+Perc(5),Perc(10),Perc(10)).Contains(Event.current.mousePosition)==true)
	{
	GUI.DrawTexture(new Rect(Event.current.mousePosition.x-Perc(25),Event.current.mousePosition.y-Perc(25),Perc(25),Perc(25)),bigfon);
	GUI.Label(new Rect(Event.current.mousePosition.x-Perc(23),Event.current.mousePosition.y-Perc(24),Perc(22),Perc(24)),L.G("Dwarven helmets are known worldwide for their quality"));
		GUI.DrawTexture(new Rect(Event.current.mousePosition.x-Perc(23),Event.current.mousePosition.y-Perc(7),Perc(4),Perc(4)),rubyicon);
		GUI.Label(new Rect(Event.current.mousePosition.x-Perc(18),Event.current.mousePosition.y-Perc(6),Perc(10),Perc(4)),": "+ruby+"/7");
	}
	if(new Rect(Screen.width/2+Perc(5),Screen.height/2+Perc(5),Perc(10),Perc(10)).Contains(Event.current.mousePosition)==true)
	{
	GUI.DrawTexture(new Rect(Event.current.mousePosition.x-Perc(25),Event.current.mousePosition.y-Perc(25),Perc(25),Perc(25)),bigfon);
	GUI.Label(new Rect(Event.current.mousePosition.x-Perc(23),Event.current.mousePosition.y-Perc(24),Perc(22),Perc(24)),L.G("This helmet makes your people feel mysterious power inside"));
		GUI.DrawTexture(new Rect(Event.current.mousePosition.x-Perc(23),Event.current.mousePosition.y-Perc(7),Perc(4),Perc(4)),topazicon);
		GUI.Label(new Rect(Event.current.mousePosition.x-Perc(18),Event.current.mousePosition.y-Perc(6),Perc(10),Perc(4)),":"+topaz+"/5");
	}
	// This changes the shared skin's label colour, so later labels drawn with boxes are also
	// white.
	boxes.label.normal.textColor=Color.white;
}
else
{
GUI.DrawTexture(new Rect(Screen.width/2-Perc(60),Screen.height-Perc(25),Perc(120),Perc(15)),dialogt);
GUI.DrawTexture(new Rect(Screen.width/2-Perc(57),Screen.height-Perc(24.6f),Perc(13),Perc(13)),gabet);
	GUI.Label(new Rect(Screen.width/2-Perc(42),Screen.height-Perc(23),Perc(80),Perc(20)),L.G("Hi there! My name is Gabe Newman and I sell hats"));
// Each click adds 1 to gabedialog.
if(GUI.Button(new Rect(Screen.width/2+Perc(35),Screen.height-Perc(22),Perc(16),Perc(8)),L.G("Continue")))
{
	gabedialog+=1;
}
}
}
}
