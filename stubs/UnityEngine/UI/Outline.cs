// Stand-in for the Unity engine (UnityEngine): an outline effect on a UI element.
namespace UnityEngine.UI
{
	public class Outline : Behaviour
	{
		public Color effectColor = Color.black;
	}
}
