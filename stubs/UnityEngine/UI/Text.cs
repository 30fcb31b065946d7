// Stand-in for the Unity engine (UnityEngine): a UI label.
namespace UnityEngine.UI
{
	public class Text : Graphic
	{
		public string text = "";
	}
}
