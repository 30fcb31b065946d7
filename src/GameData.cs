/*
 * Writes objects as JSON files under Application.persistentDataPath, one file a name, and reads
 * them back.
 */
using System.IO;
using UnityEngine;

public static class GameData {

	public static void SaveDataObject(string name, object obj){
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(Path.Combine(Application.persistentDataPath, name), JsonUtility.ToJson(obj));
	}

	/// <summary>
	/// Returns null when nothing is saved under the name.
	/// </summary>
	public static T GetDataObject<T>(string name) where T : class {
		string path = Path.Combine(Application.persistentDataPath, name);
		if (!File.Exists(path))
			return null;
		return JsonUtility.FromJson<T>(File.ReadAllText(path));
	}
}
