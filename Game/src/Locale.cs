/*
 * Holds one static phrase table used to translate UI text. Apply runs only after the language
 * changes. It ensures the Languages folder exists, loads the saved language when none is set, and
 * refreshes the list of available languages. LoadLanguage reads "<dataPath>/Languages/<lang>.txt"
 * and parses it into Phrases, and Get looks a phrase up, falling back to the phrase itself. The
 * default language has no file, so its phrases are their own keys.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class Locale {

	public static GUISkin main;

	public static string _language = string.Empty;

	/// <summary>
	/// Starts true so the first Apply call performs initialization.
	/// </summary>
	static public bool isLanguageChange = true;

	static public string DefaultLanguage = "English";

	static public int Number = 5,checker = 1;
	static public string[] Languages = new string[]{ };

	static public Dictionary<string, string> Phrases = new Dictionary<string, string>();
	static public string AppPath = Application.dataPath;
	static public string LangsFolder = "Languages";
	/// <summary>
	/// Format for a language file name; "French" becomes "French.txt".
	/// </summary>
	static public string FileName = "{0}.txt";
	static public string FilePath = string.Empty;

	static public string Language {
		get { return _language; }
		// Every assignment flags a change, even the same value, so the next Apply rescans
		// languages.
		set { _language = value;
			isLanguageChange = true;  }
	}

	public static float Perc(float rate)
	{
		float result;
		float a;

		if (Screen.height > Screen.width) { a = Screen.width; }
		else { a = Screen.height; }
		var b = a/ 100; 
		result = (b*rate);
		return result;
	}

	/// <summary>
	/// Wraps checker into the language list, e.g. with 3 languages 3 becomes 0 and -1 becomes 2. It
	/// then snaps checker to the current language's index when that language is listed. Positions
	/// here are fixed pixel offsets, not Perc-scaled.
	/// </summary>
	static public void DrawLanguageMenu(){

		string[] temp_Languages = GetLanguages();

		if (checker > temp_Languages.Length - 1) {
			checker = 0;
		}
		if (checker < 0) {
			checker = temp_Languages.Length - 1;
		}

		for (int i = 0; i < temp_Languages.Length; i++) {
			if (temp_Languages [i] == Language) {
				if (checker != i) {
					checker = i;
				}
			}
		}


		GUI.Button (new Rect (Screen.width / 2 - 165, Screen.height / 2 + 15.5f, 560, 60), temp_Languages [checker]);
		GUI.Label(new Rect(Screen.width/2 - 85, Screen.height/2 + 100, 560, 60), L.G("Resolution"));
		Monitor.Fullscreen = GUI.Toggle(new Rect(Screen.width/2 + 100, Screen.height/2 + 150, 60, 60), Monitor.Fullscreen, string.Empty);
	}

	/// <summary>
	/// Literal "\n" sequences become newlines in both the lookup key and the stored text. With
	/// original true, or on a miss, phr is returned unchanged, without that conversion.
	/// </summary>
	static public string Get(string phr, bool original = false) {

		var key = phr.Replace("\\n", "\n");

		if (Phrases.ContainsKey(key) && !original) {
			var result = Phrases[key];
			result = result.Replace("\\n", "\n");
			return result;
		} else {
			return phr;
		}
	}

	/// <summary>
	/// A duplicate key overwrites the earlier translation, so a later entry in a file wins.
	/// </summary>
	static public void Set(string phr, string trans) {

		var key = phr.Replace("\\n", "\n");
		trans = trans.Replace("\\n", "\n");

		if (Phrases.ContainsKey(key)) {
			Phrases[key] = trans;
		} else {
			Phrases.Add(key, trans);
		}
	}

	public static void Init() {
		var langs_path = AppPath + "/" + LangsFolder;

		if (!Directory.Exists(langs_path)) {
			Directory.CreateDirectory(langs_path);
		}
	}

	public static void Apply() {
		if (isLanguageChange) {
			Init();
			// The saved preference is consulted only while no language has been set yet.
			if (Language == string.Empty)
				LoadLanguage(PlayerPrefs.GetString("_Language", DefaultLanguage));
			Languages = GetLanguages();
			isLanguageChange = false;
		}
	}

	public static void LoadLanguage(string lang) {
		Language = lang;
		Phrases.Clear();
		// Picking the default language leaves Phrases empty, so Get returns every phrase as given.
		if (lang != DefaultLanguage) {
			try {
				var data = LoadFile(GetFilePath(lang), string.Empty);
				ParseData(data);
			} catch (System.Exception ex) {
				Debug.LogError(ex.ToString());
			}
		}
	}

	/// <summary>
	/// The default language always comes first. Every other name is the file name up to its first
	/// dot, so "French.txt" and "French.txt.meta" both give "French", and the second is dropped as
	/// a duplicate.
	/// </summary>
	protected static string[] GetLanguages() {
		var folder = string.Format("{0}/{1}", AppPath, LangsFolder);
		List<string>lays = new List<string> ();
		lays.Add (DefaultLanguage);
		if (Directory.Exists (folder)) {
			DirectoryInfo dir = new DirectoryInfo (folder);
			FileInfo[] info = dir.GetFiles ();
			foreach (FileInfo f in info) {
				string[] langs = f.Name.Split (new char[]{ '.' }, System.StringSplitOptions.RemoveEmptyEntries);
				string lang = langs [0];
				if (!lays.Contains (lang)) {
					lays.Add (lang);
				}
			}
		}
		return lays.ToArray ();
	}

	protected static string GetFilePath(string lang) {
		var file_name = string.Format(FileName, lang.ToString());
		return string.Format("{0}/{1}/{2}", AppPath, LangsFolder, file_name);
	}

	protected static void SaveFile(string Path, string Data = "") {
		Debug.Log("Save to: " + Path);
		using (StreamWriter outfile = File.CreateText(Path)) {
			outfile.Write(Data);
			outfile.Close();
		}
	}

	/// <summary>
	/// A missing file yields Alt, which LoadLanguage passes as an empty string, so parsing adds
	/// nothing.
	/// </summary>
	protected static string LoadFile(string Path, string Alt = "") {
		Debug.Log("Load from: " + Path);
		if (File.Exists(Path)) {
			string data = File.OpenText(Path).ReadToEnd();
			return data;
		} else {
			return Alt;
		}
	}

	/// <summary>
	/// Entries end with ';' and split into fields on '|'. Each field's text is what lies between
	/// its first two double quotes; e.g. "Hello"|"Bonjour"; maps Hello to Bonjour. A field without
	/// a quote stays empty, and fields after the second are ignored.
	/// </summary>
	protected static void ParseData(string Data) {
		Phrases.Clear();

		string[] lines = Data.Split(new char[] { ';' }, System.StringSplitOptions.RemoveEmptyEntries);

		foreach (var line in lines) {

			string[] pair = line.Split(new char[] { '|' });

			string key = string.Empty;
			string str = string.Empty;

			for (int i = 0; i < pair.Length; i++) {
				string[] parts = pair[i].Split(new char[] { '"' });
				if (parts.Length > 1) {
					if (i == 0)
						key = parts[1];
					if (i == 1)
						str = parts[1];
				}
			}

			// Exceptions from Set are swallowed so one bad entry does not stop the rest from
			// loading.
			try {
				Set(key, str);
			} catch(System.Exception) {
			}
		}
	}
}
