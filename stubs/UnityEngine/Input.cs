// Stand-in for the Unity engine (UnityEngine): input state, which the player sets through Engine.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Input
	{
		internal static List<Touch> touchList = new List<Touch>();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

		public static Touch[] touches { get { return touchList.ToArray(); } }
		public static Vector3 mousePosition { get { return Vector3.zero; } }

		/// No mouse here: touches stand for it.
		public static bool GetMouseButton(int button) { return false; }

		public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }
	}
}
