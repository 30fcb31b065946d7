// Stand-in for the Unity engine (UnityEngine): sorting layers, each name with its own id.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct SortingLayer
	{
		static readonly List<string> names = new List<string> { "Default" };

		public static int NameToID(string name)
		{
			if (!names.Contains(name)) names.Add(name);
			return names.IndexOf(name);
		}
	}
}
