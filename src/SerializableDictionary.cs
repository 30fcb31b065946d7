/*
 * Dictionary that Unity can serialize. Before saving, it copies its pairs into two parallel lists;
 * after loading, it rebuilds itself from them.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// IMPORTANT
/// you MUST create child class witch not abstract with IMPLEMENTATION
/// else, unity find no this class !!!
/// </summary>
[System.Serializable]
public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, ISerializationCallbackReceiver
{
    [SerializeField]
    private List<TKey> keys = new List<TKey>();
    
    [SerializeField]
    private List<TValue> values = new List<TValue>();
    
    
    public void OnBeforeSerialize()
    {
        keys.Clear();
        values.Clear();
        
        foreach (var kvp in this)
        {
            keys.Add(kvp.Key);
            values.Add(kvp.Value);
        }
    }
    
    public void OnAfterDeserialize()
    {
        // Clearing first makes the loaded pairs replace the current contents instead of merging
        // with them. Lists of different lengths throw, and a duplicate key makes Add throw too.
        Clear();
        
        if (keys.Count != values.Count)
            throw new System.Exception(string.Format("there are {0} keys and {1} values after deserialization. Make sure that both key and value types are serializable.", keys.Count, values.Count));
        
        for (var i = 0; i < keys.Count; i++)
            Add(keys[i], values[i]);
    }
}
