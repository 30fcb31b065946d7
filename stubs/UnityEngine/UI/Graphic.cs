// Stand-in for the Unity engine (UnityEngine): a UI element with a colour; nothing is drawn.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}
}
