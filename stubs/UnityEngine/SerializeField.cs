// Stand-in for the Unity engine (UnityEngine): marks a private field as saved by JsonUtility.
namespace UnityEngine
{
	[System.AttributeUsage(System.AttributeTargets.Field)]
	public class SerializeField : System.Attribute
	{
	}
}
