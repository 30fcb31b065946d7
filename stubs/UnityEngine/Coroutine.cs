// Stand-in for the Unity engine (UnityEngine): a running coroutine, resumed each frame or when its WaitForSeconds ends.
using System.Collections;

namespace UnityEngine
{
	public class Coroutine
	{
		internal MonoBehaviour owner;
		IEnumerator routine;
		float waitUntil;
		int frame;
		internal bool done;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal bool Due { get { return frame < Engine.frameCount && Time.time >= waitUntil; } }

		internal void Step()
		{
			frame = Engine.frameCount;
			if (!Engine.Call(() => done = !routine.MoveNext())) done = true;
			if (done) return;
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			waitUntil = wait != null ? Time.time + wait.seconds : 0;
		}
	}
}
