/*
 * Serializable store for run count, review prompts, sound and ads settings, the current level and
 * opened levels. The whole object is written and read through GameData under one file name.
 */
using UnityEngine;
using System;

[Serializable]
public class GD
{
    private static GD instance = null;
    public int num_running_of_game = 0;
    public bool review_hidden_forever = false;//позбыл отзывов навсегда
    public int review_hidden_for_running_number = -1;//ждем до след. запуска
        
#region setting fields
    public bool sound_on = true;
    public bool ads_on = true;
#endregion

    public string id_current_level = "level_1";
	
	public TALNOVIO.SerializableDictionary_string_bool levelsOpened=new TALNOVIO.SerializableDictionary_string_bool();
	
	string nameFileData = "GDB";

    public void Save()
    {
        GameData.SaveDataObject(nameFileData, this);
    }

    /// <summary>
    /// A stored object replaces the static instance; a missing one leaves it unchanged.
    /// </summary>
    public void Load ()
    {
        GD dataObj = GameData.GetDataObject<GD>(nameFileData);
        if (dataObj != null)
            instance = dataObj;
    }

    /// <summary>
    /// Created lazily: a default object is built, then Load swaps in saved data if there is any, so
    /// unsaved fields keep their defaults.
    /// </summary>
    public static GD Instance()
    {
        if (instance == null)
        {
            instance = new GD();
            instance.Load();
        }
        return instance;
    }
}
