// Stand-in for the Unity engine (the host, not rebuilt here): application, time, assets and sound.
// There are no asset files and no speaker: a loaded asset is named by its path, and playing a clip prints a line.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		/// <summary>A folder of this program's under the system's temp folder, made if missing.</summary>
		public static string temporaryCachePath
		{
			get
			{
				string path = Path.Combine(Path.GetTempPath(), "UnityCache", AppDomain.CurrentDomain.FriendlyName);
				Directory.CreateDirectory(path);
				return path;
			}
		}

		/// <summary>A folder of this program's under the user's data folder, kept between runs, made if missing.</summary>
		public static string persistentDataPath
		{
			get
			{
				string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "unity3d", AppDomain.CurrentDomain.FriendlyName);
				Directory.CreateDirectory(path);
				return path;
			}
		}

		public static string loadedLevelName = "";

		public static void LoadLevel(string name)
		{
			loadedLevelName = name;
		}
	}

	/// <summary>The host sets deltaTime for each frame.</summary>
	public static class Time
	{
		public static float deltaTime;
	}

	public static class Resources
	{
		public static T Load<T>(string path) where T : Object, new()
		{
			T asset = new T();
			asset.name = path;
			return asset;
		}
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool isPlaying;

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("  (sound) play " + clip.name + (loop ? " looped" : ""));
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			Console.WriteLine("  (sound) one shot " + clip.name + " at volume " + volumeScale);
		}
	}
}

namespace UnityEngine.UI
{
}
