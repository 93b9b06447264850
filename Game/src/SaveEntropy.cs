/*
 * Saves and restores every active object that shares a tag with one of the pattern objects. Saving
 * snapshots those objects into Prints on the main thread, then a background worker groups them by
 * tag, serializes each group to JSON through MagicSave and writes it to GPrefs under "MagicSave_"
 * plus the tag. Loading reads GPrefs, destroys and reloads the tagged objects of each stored tag,
 * and removes its key. Saved and SavingProgress are set by the worker's events and read through
 * isSaved and isSaving.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using System;
using System.ComponentModel;


public class SaveEntropy : MonoBehaviour {
	/***********************************************************/
	public bool Saved;
	/// <summary>
	/// Can run from 0 to 1 up to three times per save, once for each worker pass.
	/// </summary>
	public float SavingProgress;
	/***********************************************************/
	public GameObject[] Patterns=new GameObject[0];
	public string[] AllowedComponents=new string[0];
	/***********************************************************/
	public System.Action OnSave;
	/***********************************************************/
	public BackgroundWorker SavingWorker=new BackgroundWorker();
	/***********************************************************/
	List<GameObjectPrint> Prints=new List<GameObjectPrint>();
	/***********************************************************/
	public void OnGUI(){
	}
	/***********************************************************/
	public bool isSaving(){
		return SavingWorker.IsBusy;
	}
	/***********************************************************/
	public bool isSaved(){
		return Saved;
	}
	/***********************************************************/
	public void Save(){
		StartCoroutine ("SavePatterns");
	}
	/***********************************************************/
	public void Load(){
		StartCoroutine ("LoadPatterns");
	}
	/***********************************************************/
	public IEnumerator SavePatterns(){
		// A save requested while the worker is busy starts nothing new.
		if (!SavingWorker.IsBusy) {
			Saved = false;

			List<string> TagsIndex = new List<string> ();
			Prints.Clear ();
			foreach (GameObject Patt in Patterns) {
				// Each tag is gathered once, even if several patterns share it.
				if (!TagsIndex.Contains (Patt.tag)) {
					GameObject[] GOs = GameObject.FindGameObjectsWithTag (Patt.tag);
					foreach (GameObject GO in GOs) {
						Prints.Add (new GameObjectPrint () {
							GO = GO, 
							Tag = GO.tag, 
							Name = GO.name, 
							Position = GO.transform.position, 
							Components = GO.GetComponents (typeof(UnityEngine.Component))
						});
					}
					TagsIndex.Add (Patt.tag);
				}
			}
			// Read here on the main thread and handed to the worker, which sets GPrefs from these
			// copies before saving.
			string AppPath = Application.dataPath;
			string WorldID = GPrefs.WorldID;
			SavingWorker = null;
			SavingWorker = new BackgroundWorker ();
			SavingWorker.WorkerReportsProgress = true;
			SavingWorker.DoWork += (object sender, DoWorkEventArgs e) => {
					GPrefs.WorldID = WorldID;
					GPrefs.InitDataPaths (AppPath);
					SavePatternsInThread (((BackgroundWorker)sender));
				};
			SavingWorker.RunWorkerCompleted += (object sender, RunWorkerCompletedEventArgs e) => {
					// A failed save only logs, so Saved stays false and OnSave is skipped.
					if (e.Error != null) {
						Debug.LogException (e.Error);
						return;
					}
					Saved = true;
					if (OnSave != null) {
						OnSave ();
					}
				};
			
			SavingWorker.ProgressChanged += (object sender, ProgressChangedEventArgs e) => {
				SavingProgress = ((e.ProgressPercentage)) / 100f;
			};
			
			SavingWorker.RunWorkerAsync ();
		}
		/*****************************************************/
		yield return null;
		Debug.Log (Prints.Count);
	}
	/***********************************************************/
	public void SavePatternsInThread(BackgroundWorker Worker){
		Dictionary<string,List<GameObjectPrint>> Data=new Dictionary<string, List<GameObjectPrint>>();
		Dictionary<string,GameObjectMap> Mapping=new Dictionary<string, GameObjectMap>();
		Dictionary<string,string> SaveData=new Dictionary<string, string>();
		
		int Count = Prints.Count;
		int I = 0;
		foreach (GameObjectPrint GO in Prints) {
			if (!Data.ContainsKey (GO.Tag)) {
				Data.Add (GO.Tag, new List<GameObjectPrint> ());
			}
			
			if (!Mapping.ContainsKey (GO.Tag)) {
				// The map comes from the first print of each tag and is reused for the rest of
				// that tag.
				Mapping.Add (GO.Tag, MagicSave.GetGameObjectMap (GO, AllowedComponents));
			}
			
			Data [GO.Tag].Add (GO);
			
			I++;
			// Percent of this pass, e.g. 3 of 4 items gives 75; an empty pass never divides.
			int Progress = ((int)((((float)(I)) / ((float)(Count))) * 100));
			Worker.ReportProgress (Progress);
		}
		
		
		
		Count = Data.Count;
		I = 0;
		foreach (KeyValuePair<string, List<GameObjectPrint>> KV in Data) {
			// LoadPatterns looks up the same key format, so both must match.
			string PrefKey = "MagicSave_"+KV.Key;
			GameObjectMap Map=Mapping[KV.Key];
			string Json = MagicSave.SaveGameObjects(KV.Value.ToArray(),Map);
			SaveData.Add(PrefKey,Json);
			
			I++;
			int Progress = ((int)((((float)(I)) / ((float)(Count))) * 100));
			Worker.ReportProgress (Progress);
		}
		
		
		
		Count = SaveData.Count;
		I = 0;
		foreach (KeyValuePair<string, string> KV in SaveData) {
			GPrefs.SetString(KV.Key,KV.Value);
			I++;
			int Progress = ((int)((((float)(I)) / ((float)(Count))) * 100));
			Worker.ReportProgress (Progress);
		}
		// All values are persisted together, only after every key is set.
		GPrefs.SaveData ();
		GC.Collect ();
	}
	/***********************************************************/
	public IEnumerator LoadPatterns(){
		GPrefs.LoadData (null);
		/*****************/
		foreach (GameObject Patt in Patterns) {
			string PrefKey="MagicSave_"+Patt.tag;
			// Tags with no stored entry keep their current objects.
			if(GPrefs.HasKay(PrefKey)){
				GameObject[] GOs = GameObject.FindGameObjectsWithTag (Patt.tag);
				foreach(GameObject G in GOs){
					Destroy(G);
				}
				MagicSave.LoadGameObjects(PrefKey,Patt);
				// The key is removed after use, so a second load without a new save leaves these
				// objects alone.
				GPrefs.DeleteKey(PrefKey);
			}
		}
		/*****************/
		yield return null;
		GC.Collect ();
	}
	/***********************************************************/
}
