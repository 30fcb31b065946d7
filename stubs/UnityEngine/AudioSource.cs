// Stand-in for the Unity engine (UnityEngine): a sound source; a sound played prints its name.
namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public float volume = 1;

		public void PlayOneShot(AudioClip clip)
		{
			System.Console.WriteLine("sound: " + clip.name);
		}
	}
}
