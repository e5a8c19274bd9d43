using UnityEngine;

/// <summary>
/// The game's sounds: clips from Resources/Sound, played on one source that outlives the scenes.
/// </summary>
public class NManagerAudio : NManagerBase
{
	private AudioSource _source;

	public static NManagerAudio Instance
	{
		get
		{
			NManagerAudio nManagerAudio = NManagerBase.GetManagerByType(EManagerType.EMT_Audio) as NManagerAudio;
			if (nManagerAudio == null)
			{
				nManagerAudio = new NManagerAudio();
				NManagerBase.SetManagerByType(EManagerType.EMT_Audio, nManagerAudio);
			}
			return nManagerAudio;
		}
	}
	private NManagerAudio() { }

	private AudioSource Source
	{
		get
		{
			if (!_source)
			{
				GameObject obj = new GameObject("NManagerAudio");
				GameObject.DontDestroyOnLoad(obj);
				_source = obj.AddComponent<AudioSource>();
			}
			return _source;
		}
	}

	/// <summary>
	/// Plays a sound effect once, over whatever is playing.
	/// </summary>
	public static void EasyPlay(string soundName)
	{
		AudioClip clip = Resources.Load("Sound/" + soundName) as AudioClip;
		if (!clip)
		{
			Log.Warning("Sound {0} not found!", soundName);
			return;
		}
		Instance.Source.PlayOneShot(clip);
	}

	public void StopAudio()
	{
		if (_source)
		{
			_source.Stop();
		}
	}
}
