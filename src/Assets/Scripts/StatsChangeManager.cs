/*
 * Scene singleton for stat-change data. Instance finds the manager in the scene on first use and
 * caches it. QueryStatChange returns the configured stay colour for any stat and record.
 * SaveStatChanges writes a list of changes as JSON to StatChange.txt under the streaming assets
 * path, and GetAllStatChanges reads that file back through DataManager and passes the list to a
 * callback.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using SampleClassLibrary;

public class StatsChangeManager : MonoBehaviour {
	[SerializeField] Color _increaseColor;
	[SerializeField] Color _stayColor;
	[SerializeField] Color _decreaseColor;

	private static StatsChangeManager _instance;
	public static StatsChangeManager Instance {
		get {
			if(_instance == null) {
				// While no StatsChangeManager exists, the scene search repeats on every access and
				// returns null.
				_instance = FindObjectOfType(typeof(StatsChangeManager)) as StatsChangeManager;
			}
			return _instance;
		}
		private set{
			_instance = value;
		}
	}

	/// <summary>
	/// The Stat list built here is local, so it is discarded when Start returns.
	/// </summary>
	void Start() {
		List<Stat> stats = new List<Stat>();
		stats.Add(new Stat("userexperience", DataType.User, ChangeFrequency.Monthly));
		stats.Add(new Stat("usermanagerialrating", DataType.User, ChangeFrequency.Monthly));
		stats.Add(new Stat("managermorale", DataType.User, ChangeFrequency.Monthly));
		stats.Add(new Stat("managertactics", DataType.User, ChangeFrequency.Monthly));
		stats.Add(new Stat("managerloyalty", DataType.User, ChangeFrequency.Monthly));
		stats.Add(new Stat("manageroverallrating", DataType.User, ChangeFrequency.Monthly));
		stats.Add(new Stat("managermanmanagement", DataType.User, ChangeFrequency.Monthly));
		stats.Add(new Stat("managermotivation", DataType.User, ChangeFrequency.Monthly));
	}

	public Color QueryStatChange(string statId, string recordId) {
		return _stayColor;
	}

	public void SaveStatChanges(List<StatChange> statChanges) {
		try {
			JsonSerializerSettings jsonSerializerSettings = new JsonSerializerSettings();
			// Type names are written for every object, and reference loops are skipped instead of
			// throwing.
			jsonSerializerSettings.TypeNameHandling = TypeNameHandling.All;
			jsonSerializerSettings.ReferenceLoopHandling = ReferenceLoopHandling.Ignore;
			string jsonData = JsonConvert.SerializeObject(statChanges, Formatting.None, jsonSerializerSettings);

			StreamWriter writer = new StreamWriter(Application.streamingAssetsPath +"/StatChange.txt");
			writer.Write(jsonData);
			writer.Close ();
		}
		catch(Exception) {
			Debug.LogError("An error occurred saving the stat change");
		}
	}
		
	public static void GetAllStatChanges(Action<List<StatChange>> callback) {
		// The callback runs synchronously, before this method returns.
		callback(JsonConvert.DeserializeObject<List<StatChange>>(DataManager.Instance.ReadTextFile("StatChange.txt")));
	}
}
