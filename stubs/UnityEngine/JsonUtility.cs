// Stand-in for the Unity engine (UnityEngine): JSON of an object's public and SerializeField fields,
// written and read through System.Text.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace UnityEngine
{
	public static class JsonUtility
	{
		public static string ToJson(object obj)
		{
			return Write(obj).ToJsonString();
		}

		public static T FromJson<T>(string json)
		{
			return (T)Read(JsonNode.Parse(json), typeof(T));
		}

		static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute))) yield return f;
		}

		static JsonNode Write(object v)
		{
			if (v == null) return null;
			if (v is string || v.GetType().IsPrimitive) return JsonValue.Create(v);
			if (v is Enum) return JsonValue.Create(Convert.ToInt32(v));
			// A list or array handed straight to ToJson is written as a JSON array here; Unity's
			// ToJson does not take one.
			if (v is IList)
			{
				JsonArray a = new JsonArray();
				foreach (object e in (IList)v) a.Add(Write(e));
				return a;
			}
			if (v is ISerializationCallbackReceiver) ((ISerializationCallbackReceiver)v).OnBeforeSerialize();
			JsonObject o = new JsonObject();
			foreach (FieldInfo f in Fields(v.GetType())) o[f.Name] = Write(f.GetValue(v));
			return o;
		}

		static object Read(JsonNode n, Type type)
		{
			if (n == null) return null;
			if (type.IsEnum) return Enum.ToObject(type, n.GetValue<int>());
			if (type == typeof(string) || type.IsPrimitive) return n.Deserialize(type);
			if (type.IsArray || (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)))
			{
				Type e = type.IsArray ? type.GetElementType() : type.GetGenericArguments()[0];
				IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(e));
				foreach (JsonNode item in n.AsArray()) list.Add(Read(item, e));
				if (!type.IsArray) return list;
				Array array = Array.CreateInstance(e, list.Count);
				list.CopyTo(array, 0);
				return array;
			}
			object obj = Activator.CreateInstance(type, true);
			JsonObject o = n.AsObject();
			foreach (FieldInfo f in Fields(type))
				if (o.ContainsKey(f.Name)) f.SetValue(obj, Read(o[f.Name], f.FieldType));
			if (obj is ISerializationCallbackReceiver) ((ISerializationCallbackReceiver)obj).OnAfterDeserialize();
			return obj;
		}
	}
}
