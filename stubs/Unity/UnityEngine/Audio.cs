// Stand-in for UnityEngine: AudioClip and AudioSource, silent (there is no sound device).
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip) { }
		public void Stop() { }
	}
}
