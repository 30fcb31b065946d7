// Stand-in for the Unity engine (UnityEngine): animations; a clip played is recorded by name.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour
	{
		/// The names of the clips played and queued, in order.
		public List<string> played = new List<string>();

		public bool Play(string animation)
		{
			played.Add(animation);
			return true;
		}

		public void PlayQueued(string animation)
		{
			played.Add(animation);
		}

		internal override void OnCloned()
		{
			played = new List<string>();
		}
	}
}
