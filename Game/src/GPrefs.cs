/*
 * Keeps a static string key-value store for one world and writes it to one file per world under a
 * Saves folder beside the app's data path. Typed setters and getters turn ints, floats, bools and
 * vectors into strings in Data. SaveData joins Data into one delimited string, passes it through
 * Encrypt and writes it. LoadData reads the file back, runs Decrypt and parses the result. WorldID
 * chooses the file, so it must be set before saving, loading, deleting or renaming, and SaveData
 * empties Data after writing.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;


public class GPrefs{

	/// <summary>
	/// Set by Init. SaveData, LoadData, Rename and GetSaves check it and call Init while it is
	/// false.
	/// </summary>
	public static bool Initialized = false;
	/// <summary>
	/// Set true only after SaveData writes without an error; LoadData does not change it.
	/// </summary>
	public static bool Loaded = false;
	/// <summary>
	/// Entries of the current world. Once saved, any ¿ or ¡ inside a key or value comes back as ?
	/// or !.
	/// </summary>
	public static Dictionary<string, string> Data = new Dictionary<string, string>();
    
    public static string AppPath = string.Empty;
    public static string SavesFolder = "Saves";
    /// <summary>
    /// Format pattern whose {0} receives the world id, so "w1" becomes "w1.lifeishard".
    /// </summary>
    public static string FileName = "{0}.lifeishard";

    public static string FilePath = string.Empty;
    public static string SavesDir = string.Empty;
    /// <summary>
    /// Chooses the file that SaveData, LoadData, Delete and Rename act on. Delete resets it to
    /// empty and Rename replaces it.
    /// </summary>
    public static string WorldID = string.Empty;

    public static void Init(){
        // An exception from reading Application.dataPath is swallowed, and the earlier paths are
        // kept.
        try {
            string dp = Application.dataPath;
            InitDataPaths(dp);
        } catch {
        }
        // Creates the Saves folder on first use, so that File.CreateText in SaveFile has a folder
        // to write into.
        if(!Directory.Exists(SavesDir)){
            Directory.CreateDirectory(SavesDir);
        }
        Initialized = true;
	}

    /// <summary>
    /// Joins with a backslash, so the root "Root" gives SavesDir "Root\Saves".
    /// </summary>
    public static void InitDataPaths(string AppRoot){
        AppPath = AppRoot;
        SavesDir = AppPath + "\\" + SavesFolder;
    }

    public static void SaveData(){
		if (!Initialized) {
			Init();
		}
        // Logs both the plain text and the encoded text.
        string d = ComposeData(Data);
        Debug.Log("Save: " + d);
        d = Encrypt(d);
        Debug.Log("Save encrypt: " + d);
        // SaveFile rethrows write errors, so after a failure Loaded is not set and Data is not
        // cleared.
        SaveFile(GetFilePath(WorldID), d);
		Loaded = true;
		// Data is emptied after every save, so callers must run LoadData again before they can
		// read values back.
		Clear();
	}

    public static void LoadData(Action<bool> onDone = null){
		if (!Initialized) {
			Init();
		}
		// Clearing first means that a world without a save file ends with an empty Data and
		// onDone(false).
		Clear();
		if (HasSaves(WorldID)) {
			string d = LoadFile(GetFilePath(WorldID), string.Empty);
            Debug.Log("Load encrypt: " + d);
            // Errors from Decrypt or ParseData are not caught here, so onDone is not called when
            // the file cannot be turned back into entries.
            d = Decrypt(d);
            Debug.Log("Load: " + d);
			Data = ParseData(d);
            if(onDone != null){
                onDone(true);
            }
        } else {
            if(onDone != null){
                onDone(false);
            }
		}
	}

	public static void Clear(){
		Data.Clear();
	}

    public static void Delete(Action<bool> onDone = null){
        // Data is cleared before the delete is tried, so it is empty even when onDone(false)
        // follows.
        Clear();
        string path = GetFilePath(WorldID);
        try {
            // File.Delete does not throw for a missing file, so a world with no save still reports
            // true and has its WorldID reset.
            File.Delete(path);
            WorldID = string.Empty;
            if(onDone != null){
                onDone(true);
            }
        } catch (Exception ex) {
            Debug.Log(ex.ToString());
            if(onDone != null){
                onDone(false);
            }
        }
	}

    public static void Rename(string NewWorldID, Action<bool> onDone = null){
        if (!Initialized) {
            Init();
        }
        string oldPath = GetFilePath(WorldID);
        string newPath = GetFilePath(NewWorldID);
        try {
            // File.Move throws when newPath already exists or oldPath is missing; WorldID then
            // keeps its old value and onDone(false) runs.
            File.Move(oldPath, newPath);
            WorldID = NewWorldID;
            if(onDone != null){
                onDone(true);
            }
        } catch (Exception ex) {
            Debug.Log(ex.ToString());
            if(onDone != null){
                onDone(false);
            }
        }
    }

    /// <summary>
    /// Maps the stem of each file name to its full path, where the stem is the text before the
    /// first dot, so "w1.lifeishard" gives "w1". Names that contain ".meta" are skipped. When two
    /// files share a stem, only the first one in directory order is kept.
    /// </summary>
    public static Dictionary<string, string> GetSaves(){
        if (!Initialized) {
            Init();
        }
        Dictionary<string, string> Result = new Dictionary<string, string>();
        string[] Files = Directory.GetFiles(SavesDir);
        for(int i = 0; i < Files.Length; i++){
            string n = Path.GetFileName(Files[i]);
            if(!n.Contains(".meta")){
                string[] splitted = n.Split('.');
                n = splitted[0];
                if(!Result.ContainsKey(n)){
                    Result.Add(n, Files[i]);
                }
            }
        }
        return Result;
    }

    public static bool HasSaves(string world){
        return File.Exists(GetFilePath(world));
    }
     
    /// <summary>
    /// Reverses ComposeData, so "hp¡10¿lvl¡2¿" gives hp=10 and lvl=2. The empty piece after the
    /// trailing ¿ is dropped. A piece without ¡ makes sp[1] throw, and a repeated key makes Add
    /// throw.
    /// </summary>
    protected static Dictionary<string, string> ParseData(string FileData){
        Dictionary<string, string> D = new Dictionary<string, string>();
        string[] KVs = FileData.Split(new char[]{'¿'}, System.StringSplitOptions.RemoveEmptyEntries);
        foreach(string KV in KVs){
            string[] sp = KV.Split(new char[]{'¡'});
            string k = sp[0];
            string v = sp[1];
            D.Add(k, v);
        }
		return D;
	}

	/// <summary>
	/// Each entry becomes key¡value¿ after any ¿ or ¡ in the key or value is replaced with ? or !,
	/// which keeps the delimiters unambiguous. For example, {"hp":"10"} gives "hp¡10¿", and an
	/// empty dictionary gives an empty string.
	/// </summary>
	protected static string ComposeData(Dictionary<string, string> D){
		string Result = string.Empty;
        foreach(KeyValuePair<string, string> KV in D){
            string k = KV.Key;
            string v = KV.Value;
            k = k.Replace("¿", "?").Replace("¡", "!");
            v = v.Replace("¿", "?").Replace("¡", "!");
            Result += string.Format("{0}¡{1}¿", k, v);
        }
		return Result;
	}

    public static bool HasKay(string key){
        return Data.ContainsKey(key);
    }

    public static void DeleteKey(string key){
        if(HasKay(key)){
            Data.Remove(key);
        }
    }

    /// <summary>
    /// Adds the key or overwrites it. Every typed setter goes through here, so all values are
    /// stored as text.
    /// </summary>
    public static void SetString(string key, string val){
        if(HasKay(key)){
            Data[key] = val;
        } else {
            Data.Add(key, val);
        }
    }

    public static string GetString(string key, string alt = ""){
        if(HasKay(key)){
            return Data[key];
        }
        return alt;
    }

    public static void SetInt(string key, int val){
        SetString(key, val.ToString());
    }

    /// <summary>
    /// A missing key returns alt.ToString(), which parses back to alt. Text that int.Parse rejects
    /// is logged, and alt is returned; GetFloat and GetBool work the same way.
    /// </summary>
    public static int GetInt(string key, int alt = 0){
         int result = alt;
        try {
            result = int.Parse(GetString(key, alt.ToString()));
        } catch (System.Exception ex) {
            Debug.LogError("GPrefs: " + ex.ToString());
        }
        return result;
    }

    public static void SetFloat(string key, float val){
        SetString(key, val.ToString());
    }

    public static float GetFloat(string key, float alt = 0f){
        float result = alt;
        try {
            result = float.Parse(GetString(key, alt.ToString()));
        } catch (System.Exception ex) {
            Debug.LogError("GPrefs: " + ex.ToString());
        }
        return result;
    }

    public static void SetBool(string key, bool val){
        SetString(key, val.ToString());
    }

    public static bool GetBool(string key, bool alt = false){
        bool result = alt;
        try {
            result = bool.Parse(GetString(key, alt.ToString()));
        } catch (System.Exception ex) {
            Debug.LogError("GPrefs: " + ex.ToString());
        }
        return result;
    }

    public static void SetVector3(string key, Vector3 val){
        // Stored as "x|y|z" text, so (1, 2.5, 0) becomes "1|2.5|0".
        SetString(key, string.Format("{0}|{1}|{2}", val.x.ToString(), val.y.ToString(), val.z.ToString()));
    }

    public static Vector3 GetVector3(string key, Vector3 alt){
        Vector3 Result = alt;
        try {
            // A missing key gives an empty string and an empty array, so sp[0] throws, the error
            // is logged and alt is returned. Text with fewer than three parts ends the same way.
            string[] sp = GetString(key, string.Empty).Split(new char[]{'|'}, System.StringSplitOptions.RemoveEmptyEntries);
            Result = new Vector3(float.Parse(sp[0]), float.Parse(sp[1]), float.Parse(sp[2]));
        } catch (System.Exception ex) {
            Debug.LogError("GPrefs: " + ex.ToString());
        }
        return Result;
    }

    public static string StringVector3(Vector3 A){
        return string.Format("({0}, {1}, {2})", A.x.ToString(), A.y.ToString(), A.z.ToString());
    }

    /// <summary>
    /// Takes a Vector3 but formats only x and y, as in "(1, 2)"; nothing in this class calls it.
    /// </summary>
    public static string StringVector2(Vector3 A){
        return string.Format("({0}, {1})", A.x.ToString(), A.y.ToString());
    }

    public static void SetVector2(string key, Vector2 val){
        SetString(key, string.Format("{0}|{1}", val.x.ToString(), val.y.ToString()));
    }

    public static Vector2 GetVector2(string key, Vector2 alt){
        Vector2 Result = alt;
        try {
            string[] sp = GetString(key, string.Empty).Split(new char[]{'|'}, System.StringSplitOptions.RemoveEmptyEntries);
            Result = new Vector2(float.Parse(sp[0]), float.Parse(sp[1]));
        } catch (System.Exception ex) {
            Debug.LogError("GPrefs: " + ex.ToString());
        }
        return Result;
    }

    /// <summary>
    /// Fills AppPath here if Init has not run, then returns AppPath\Saves\&lt;world&gt;.lifeishard.
    /// It builds the path from SavesFolder, not from SavesDir.
    /// </summary>
    public static string GetFilePath(string world){
        if(AppPath == string.Empty){
            AppPath = Application.dataPath;
        }
        string finalFileName = string.Format(FileName, world);
        return string.Format("{0}\\{1}\\{2}", AppPath, SavesFolder, finalFileName);

    }

    /// <summary>
    /// Takes the file name first and the folder second, and returns AppPath\Path\FileName without
    /// checking Init.
    /// </summary>
    public static string GetFilePath(string FileName, string Path){
        return string.Format("{0}\\{1}\\{2}", AppPath, Path, FileName);
    }

    public static void SaveFile(string Path, string Data){
        try{
            // File.CreateText creates the file or overwrites it, so each save replaces the whole
            // file.
            using(StreamWriter sw = File.CreateText(Path)){
                sw.Write(Data);
                sw.Close();
            }
            Debug.Log("Save to: " + Path);
        } catch (System.Exception ex){
            Debug.Log("Save file error: " + ex.ToString());
            // Rethrowing stops SaveData before it sets Loaded and clears Data.
            throw;
        }
    }

    /// <summary>
    /// Returns Alt instead of throwing when the file is missing.
    /// </summary>
    public static string LoadFile(string Path, string Alt = ""){
        Debug.Log("Load from: " + Path);
        if(File.Exists(Path)){
            using(StreamReader reader = File.OpenText(Path)){
                string file = reader.ReadToEnd();
                return file;
            }
        } else {
            return Alt;
        }
    }

	/// <summary>
	/// Writes each UTF-8 byte as a decimal number, reverses their order and joins them with '+'
	/// plus a trailing '+'. It then applies each substitution pair from CryptAssocs to the whole
	/// string in table order. For example, "AB" gives the bytes 65 and 66, which become "66+65+"
	/// before any substitution.
	/// </summary>
	public static string Encrypt(string input){
		byte[] BA = StringToBytes(input);
		string[] Arr = new string[BA.Length];
		for (int i = 0; i < BA.Length; i++) {
			Arr[i] = BA[i].ToString();
		}
		Array.Reverse(Arr);
		string Result = string.Join("+", Arr) + "+";
		string[] Assocs = CryptAssocs();
		StringBuilder sb = new StringBuilder(Result);
		// Each Replace works on the output of the earlier ones, so the order of the table changes
		// the result.
		for (int i = 0; i < Assocs.Length; i += 2) {
			sb.Replace(Assocs[i], Assocs[i + 1]);
		}
		Result = sb.ToString();
		return Result;
	}

	/// <summary>
	/// Walks the same pairs in the same order, replacing the second entry of each pair with the
	/// first. It then splits on '+' and reads the numbers from the back into bytes for UTF-8
	/// decoding. A part that is not a number from 0 to 255 makes byte.Parse throw, and LoadData
	/// does not catch it.
	/// </summary>
	public static string Decrypt(string input){
		string Result = string.Empty;
		string[] Assocs = CryptAssocs();
		StringBuilder sb = new StringBuilder(input);
		for (int i = 0; i < Assocs.Length; i += 2) {
			sb.Replace(Assocs[i+1], Assocs[i]);
		}
		input = sb.ToString();
		string[] Arr = input.Split(new char[]{ '+' }, System.StringSplitOptions.RemoveEmptyEntries);
		byte[] BA = new byte[Arr.Length];
		for (int i = 0; i < Arr.Length; i++) {
			// Reading from the end undoes the Array.Reverse in Encrypt: with 3 parts, BA[0] takes
			// Arr[2].
			BA[i] = byte.Parse(Arr[(Arr.Length - i) - 1]);
		}
		Result = BytesToString(BA);

		return Result;
	}

	protected static byte[] StringToBytes(string str){
		UTF8Encoding encoding = new UTF8Encoding();
		byte[] Words = encoding.GetBytes(str);
		return Words;
	}

	protected static string BytesToString(byte[] bytes){
		UTF8Encoding encoding = new UTF8Encoding();
		string constructedString = encoding.GetString(bytes);  
		return constructedString;
	}

	/// <summary>
	/// A flat table read two entries at a time: the entry at an even index is what Encrypt
	/// replaces, and the next entry is what it becomes. A new array is built on each call.
	/// </summary>
	protected static string[] CryptAssocs(){
		string[] Assocs = new string[]{
			"9+",  "o",
			"8+",  "i",
			"7+",  "u",
			"6+",  "y",
			"5+",  "t",
			"4+",  "r",
			"3+",  "e",
			"1+",  "w",
			"2+",  "q",
			"0+",  "l",
			"+",   "p",
			"99",  "k",
			"97",  "j",
			"95",  "h",
			"93",  "g",
			"89",  "f",
			"87",  "d",
			"85",  "s",
			"79",  "a",
			"77",  "m",
			"75",  "n",
			"73",  "b",
			"69",  "v",
			"63",  "c",
			"59",  "x",
			"57",  "z",
			"55",  "P",
			"49",  "O",
			"47",  "I",
			"45",  "U",
			"43",  "Y",
			"37",  "T",
			"35",  "R",
			"33",  "E",
			"29",  "W",
			"27",  "Q",
			"25",  "L",
			"23",  "K",
			"19",  "J",
			"17",  "H",
			"15",  "G",
			"13",  "F",
			"9",   "D",
			"8",   "S",
			"7",   "A",
			"6",   "M",
			"5",   "N",
			"4",   "B",
			"3",   "V",
			"2",   "C",
			"1",   "X",
			"0",   "Z"
		};
		return Assocs;
	}
}
