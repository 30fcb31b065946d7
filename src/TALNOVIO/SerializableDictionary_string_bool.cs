/*
 * Concrete string-to-bool dictionary that Unity can serialize.
 */
using UnityEngine;

namespace TALNOVIO
{
    [System.Serializable]
    public class SerializableDictionary_string_bool : SerializableDictionary<string, bool>
    {
    }
}
