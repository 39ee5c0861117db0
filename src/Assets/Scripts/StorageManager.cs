/*
 * Keeps int and string key/value arrays in a DataContainer, serialized with Json.NET to one
 * PlayerPrefs string. Awake loads it and makes sure the four int keys exist, Update adds the
 * seconds played, and quitting saves. Lookups scan the arrays in order, and a missing int reads as
 * 0. The Merge overloads combine a local and a cloud array.
 */
using UnityEngine;
using System.Linq;
using Newtonsoft.Json;

// The int/string store of settings and counters, kept locally in PlayerPrefs and synced by GoogleCloudSaveScript.
public class StorageManager : MonoBehaviour {

	[System.Serializable]
	public class XmlStringIntDictionary
	{
		public string key;
		public int value;
	}

	[System.Serializable]
	public class XmlStringStringDictionary
	{
		public string key;
		public string value;
	}

	[System.Serializable]
	public class DataContainer
	{
		public XmlStringIntDictionary[] saveStringIntDictionary = new XmlStringIntDictionary[0];
		public XmlStringStringDictionary[] saveStringStringDictionary = new XmlStringStringDictionary[0];
	}

	public static StorageManager instance;

	public DataContainer dataCointainer = new DataContainer();

	private const string PREFS_KEY = "StorageManager";
	/// <summary>
	/// FillMissing adds any of these keys that are absent, with value 0.
	/// </summary>
	private static readonly string[] intKeys = { "CloudSaveEnabled", "AdsSeen", "GameRated", "ElapsedTime" };
	private float secondsNotCounted;

	void Awake()
	{
		instance = this;
		Load();
	}

	// "ElapsedTime": whole seconds played, which decide save conflicts
	void Update()
	{
		secondsNotCounted += Time.deltaTime;
		if (secondsNotCounted >= 1f)
		{
			AddToINTDictValue("ElapsedTime", (int)secondsNotCounted);
			// Only whole seconds are added and the fraction is kept; for example, 1.3 adds 1 and
			// leaves 0.3.
			secondsNotCounted -= (int)secondsNotCounted;
		}
	}

	void OnApplicationQuit()
	{
		Save();
	}

	public int GetINTDictValue(string key)
	{
		XmlStringIntDictionary entry = dataCointainer.saveStringIntDictionary.FirstOrDefault(x => x.key == key);
		return entry == null ? 0 : entry.value;
	}

	public void SetINTDictValue(string key, int value)
	{
		XmlStringIntDictionary entry = dataCointainer.saveStringIntDictionary.FirstOrDefault(x => x.key == key);
		if (entry == null)
		{
			entry = new XmlStringIntDictionary { key = key };
			// Appending builds a new array that holds the same entry object, so setting the value
			// afterwards still lands in the stored array.
			dataCointainer.saveStringIntDictionary = dataCointainer.saveStringIntDictionary.Concat(new[] { entry }).ToArray();
		}
		entry.value = value;
	}

	public void AddToINTDictValue(string key, int amount)
	{
		SetINTDictValue(key, GetINTDictValue(key) + amount);
	}

	public void Save()
	{
		PlayerPrefs.SetString(PREFS_KEY, ToString());
	}

	public void PreLoad()
	{
		dataCointainer = new DataContainer();
		// If parsing gives null or throws a JsonException, the fresh empty container stays.
		DataContainerFromJsonString(PlayerPrefs.GetString(PREFS_KEY));
	}

	public void Load()
	{
		PreLoad();
		FillMissing();
	}

	public void FillMissing()
	{
		foreach (string key in intKeys)
		{
			// Writing back the value read adds a missing key as 0 and leaves existing values
			// unchanged.
			SetINTDictValue(key, GetINTDictValue(key));
		}
	}

	public override string ToString()
	{
		return JsonConvert.SerializeObject(dataCointainer);
	}

	public static DataContainer ConvertJsonStringToDataContainer(string json)
	{
		try
		{
			return JsonConvert.DeserializeObject<DataContainer>(json);
		}
		catch (JsonException)
		{
			return null;
		}
	}

	public void DataContainerFromJsonString(string json)
	{
		DataContainer data = ConvertJsonStringToDataContainer(json);
		if (data != null)
		{
			dataCointainer = data;
		}
	}

	// ints are counters and flags: each key keeps the larger value
	public XmlStringIntDictionary[] Merge(XmlStringIntDictionary[] local, XmlStringIntDictionary[] cloud)
	{
		// Duplicate keys collapse to one entry; for example, AdsSeen 3 locally and 5 in the cloud
		// gives 5.
		return local.Concat(cloud).GroupBy(x => x.key)
			.Select(g => new XmlStringIntDictionary { key = g.Key, value = g.Max(x => x.value) }).ToArray();
	}

	// strings: the cloud's value wins, local keys the cloud lacks stay
	public XmlStringStringDictionary[] Merge(XmlStringStringDictionary[] local, XmlStringStringDictionary[] cloud)
	{
		// The cloud entries come first, so First picks the cloud's entry for every key the cloud
		// has.
		return cloud.Concat(local).GroupBy(x => x.key).Select(g => g.First()).ToArray();
	}
}
