// Stand-in for the Unity engine (UnityEngine): a part of a GameObject.
namespace UnityEngine
{
	public class Component : Object
	{
		internal bool awoken;
		internal bool started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() where T : class { return gameObject.GetComponentInChildren<T>(); }

		/// Called on the copy that Instantiate makes, to drop the state that the original holds alone.
		internal virtual void OnCloned() { }

		/// Called when the component is destroyed, to let go of what it holds in the engine.
		internal virtual void OnDestroyed() { }
	}
}
