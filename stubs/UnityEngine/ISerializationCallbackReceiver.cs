// Stand-in for the Unity engine (UnityEngine): called by JsonUtility before writing and after reading.
namespace UnityEngine
{
	public interface ISerializationCallbackReceiver
	{
		void OnBeforeSerialize();
		void OnAfterDeserialize();
	}
}
