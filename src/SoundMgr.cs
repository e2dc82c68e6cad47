/*
 * Plays background music and effects through one AudioSource: Instance builds the manager on first
 * use, with an AudioSource on its object for each method's GetComponent to find. PlayBGM loads
 * Sound/id and loops it; PlayFX plays a clip once at a volume, leaving the looping clip in place.
 */
using UnityEngine;

/// <summary>
/// 사운드 매니저. BGM과 효과음 재생.
/// </summary>
public class SoundMgr : MonoBehaviour
{
	static SoundMgr _instance;

	public static SoundMgr Instance
	{
		get
		{
			if (_instance == null) {
				GameObject obj = new GameObject ("SoundMgr");
				obj.AddComponent<AudioSource> ();
				_instance = obj.AddComponent<SoundMgr> ();
			}
			return _instance;
		}
	}

	public void PlayBGM(int id)
	{
		AudioSource source = GetComponent<AudioSource> ();
		source.clip = Resources.Load<AudioClip> ("Sound/" + id);
		source.loop = true;
		source.Play ();
	}

	public void StopBGM()
	{
		GetComponent<AudioSource> ().Stop ();
	}

	public void PlayFX(int id, float volume)
	{
		GetComponent<AudioSource> ().PlayOneShot (Resources.Load<AudioClip> ("Sound/" + id), volume);
	}
}
