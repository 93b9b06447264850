/*
 * Shows short-lived floating numbers, with an optional icon, anywhere in the game through a static
 * list that any code fills with AddEntry. Update ages each entry, moves it on screen and removes
 * it once its lifetime passes. OnGUI draws each entry with its own font size and colour, then
 * restores the skin. Font overrides are read from the static FontSize and FontColor when an entry
 * is built, so callers set them before calling AddEntry.
 */
using UnityEngine;
using System.Collections.Generic;

public class ComboText : MonoBehaviour {
	/// <summary>
	/// Shared by every instance; entries are added statically and removed by Update.
	/// </summary>
	public static List<ComboEntry> Entries = new List<ComboEntry>();
	public static float Offset = 90.0f;
	public static int FontSize = 0;
	public static Color FontColor = Color.clear;
	public float Speed = 10.0f;
	public GUISkin main;
	public Color gr;

	public static void AddEntry ( int Number, Transform Target ) {
		Entries.Add(new ComboEntry(Number,Target));
	}
	
	public static void AddEntry ( int Number, Vector2 Target ) {
		Entries.Add(new ComboEntry(Number,Target));
	}
	
	public static void AddEntry ( Texture2D Thumb, int Number, Transform Target ) {
		Entries.Add(new ComboEntry(Thumb,Number,Target));
	}
	
	public static void AddEntry ( Texture2D Thumb, int Number, Vector2 Target ) {
		Entries.Add(new ComboEntry(Thumb,Number,Target));
	}

	void Start () {
		
	}
	
	void Update () {
		// Expired entries are collected and removed after the loop, because removing from a list
		// during foreach throws.
		List<ComboEntry> Dying = new List<ComboEntry>();
		
		foreach ( ComboEntry C in Entries ) {
			C.Lifetime -= Time.deltaTime;
			if ( C.Target != null ) {
				// A tracked entry's position is recomputed from its Transform each frame, with y
				// flipped into GUI coordinates. It is then moved part of the way toward 12 pixels
				// higher, so it stays near its target.
				Vector2 WorldPos = Camera.main.WorldToScreenPoint(C.Target.position);
				WorldPos = new Vector2(WorldPos.x,Screen.height-WorldPos.y);
				Vector2 EndPos = new Vector2(WorldPos.x,WorldPos.y-12);
				C.ScreenPos = Vector2.Lerp(WorldPos,EndPos,Time.deltaTime*Speed);
			} else {
				// An untracked entry glides from its start toward EndPos, which is 60 units
				// greater in y.
				C.ScreenPos = Vector2.Lerp(C.ScreenPos,C.EndPos,Time.deltaTime*Speed);
			}
			if ( C.Lifetime < 0.0f ) {
				Dying.Add(C);
			}
		}
		
		foreach ( ComboEntry C in Dying ) {
			Entries.Remove(C);
		}
	}

	void OnGUI () {
		GUI.skin = main;
		main.label.normal.textColor = gr;
		// Saves the skin's size and colour, so each entry's overrides are undone before the next
		// entry is drawn.
		int tfs = main.label.fontSize;
		Color cc = main.label.normal.textColor;
		foreach ( ComboEntry C in Entries ) {
			// Zero size and Color.clear mean no override, keeping the skin's values.
			if ( C.FontSize != 0 ) {
				main.label.fontSize = C.FontSize;
			}
			if ( C.FontColor != Color.clear ) {
				main.label.normal.textColor = C.FontColor;
			}
			if ( C.Thumb != null ) {
				GUI.DrawTexture(new Rect(C.ScreenPos.x-35,C.ScreenPos.y,30,30),C.Thumb);
			}
			GUI.Label(new Rect(C.ScreenPos.x,C.ScreenPos.y,200,60),C.Number+"");
			main.label.fontSize = tfs;
			main.label.normal.textColor = cc;
		}
	}
}

/// <summary>
/// Holds one floating number's data; the Vector2 constructors fix a start and an end point, while
/// the Transform constructors follow the target.
/// </summary>
public class ComboEntry {
	public float Lifetime = 1.0f;
	
	public Vector2 ScreenPos = new Vector2(0,0);
	
	public Vector2 EndPos = new Vector2(0,0);
	
	public int Number;
	
	public Texture2D Thumb;
	
	public Transform Target;
	
	public int FontSize;
	
	public Color FontColor = Color.clear;
	
	public ComboEntry ( int _Number, Transform _Target, float _Lifetime = 1.0f ) {
		this.Number = _Number;
		this.Lifetime = _Lifetime;
		this.Target = _Target;
		this.FontSize = ComboText.FontSize;
		this.FontColor = ComboText.FontColor;
	}
	
	public ComboEntry ( int _Number, Vector2 _Target, float _Lifetime = 1.0f ) {
		this.Number = _Number;
		this.Lifetime = _Lifetime;
		this.ScreenPos = _Target;
		this.EndPos = new Vector2(_Target.x,_Target.y+60);
		this.FontSize = ComboText.FontSize;
		this.FontColor = ComboText.FontColor;
	}
	
	public ComboEntry ( Texture2D _Thumb, int _Number, Transform _Target, float _Lifetime = 1.0f ) : this(_Number,_Target,_Lifetime) {
		this.Thumb = _Thumb;
	}
	
	public ComboEntry ( Texture2D _Thumb, int _Number, Vector2 _Target, float _Lifetime = 1.0f ) : this(_Number,_Target,_Lifetime) {
		this.Thumb = _Thumb;
	}
}
