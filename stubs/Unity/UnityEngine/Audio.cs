// Stand-in for UnityEngine: AudioClip and AudioSource, silent (there is no sound device); a source only holds its clip.
namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }

		public void Play() { }
		public void PlayOneShot(AudioClip clip) { }
		public void Stop() { }
	}
}
