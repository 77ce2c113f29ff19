// Stand-in for the Unity engine: time, saved settings, input, screen, scenes, camera, animation,
// audio, assets, UI and events. What a player would hear or see and no field keeps (a sound, a
// scene load) is written as one line on standard output.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time => (float)Host.now;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	/// <summary>Kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> saved = new Dictionary<string, object> ();
		public static int GetInt (string key, int defaultValue = 0) => saved.TryGetValue (key, out object v) ? (int)v : defaultValue;
		public static void SetInt (string key, int value) => saved[key] = value;
		public static float GetFloat (string key, float defaultValue = 0f) => saved.TryGetValue (key, out object v) ? (float)v : defaultValue;
		public static void SetFloat (string key, float value) => saved[key] = value;
		public static void DeleteAll () => saved.Clear ();
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>The device: the host sets the mouse position, and a button press or touches for one frame.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static int pressedButton = -1;
		public static bool GetMouseButtonDown (int button) => button == pressedButton;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720, sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class RenderSettings
	{
		public static Color ambientLight, fogColor;
		public static bool fog;
		public static Material skybox;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	public class AsyncOperation
	{
		internal int sceneIndex;
		public float progress { get; internal set; }
		public bool isDone { get; internal set; }
	}

	public static class Application
	{
		public static int loadedLevel => Host.sceneIndex;
		public static void LoadLevel (int index) => Host.LoadScene (index, SceneManager.PathOf (index));

		public static AsyncOperation LoadLevelAsync (int index)
		{
			AsyncOperation op = new AsyncOperation { sceneIndex = index };
			Host.loading.Add (op);
			return op;
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main => Host.objects.Where (g => g.tag == "MainCamera" && g.activeInHierarchy)
			.Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c != null && c.enabled);

		/// <summary>A ray from the camera through a pixel, with a 60 degree vertical field of view.</summary>
		public Ray ScreenPointToRay (Vector3 pixel)
		{
			float tan = (float)Math.Tan (Math.PI / 6);
			Vector3 local = new Vector3 ((pixel.x / Screen.width * 2f - 1f) * tan * Screen.width / Screen.height, (pixel.y / Screen.height * 2f - 1f) * tan, 1f);
			return new Ray (transform.position, transform.rotation * local);
		}
	}

	public class Animator : Behaviour
	{
		[NonSerialized] readonly Dictionary<string, bool> values = new Dictionary<string, bool> ();
		public void SetBool (string name, bool value) => values[name] = value;
		public bool GetBool (string name) => values.TryGetValue (name, out bool v) && v;
		public void SetTrigger (string name) => values[name] = true;
	}

	public class AnimationState
	{
		public float speed = 1f;
	}

	public class Animation : Behaviour
	{
		[NonSerialized] readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState> ();
		[NonSerialized] string playing;
		public AnimationState this[string name] => states.TryGetValue (name, out AnimationState s) ? s : states[name] = new AnimationState ();
		public bool Play (string name) { playing = name; return true; }
		public void CrossFade (string name) => playing = name;
		public bool IsPlaying (string name) => playing == name;
	}

	public class AudioClip : Object { }
	public class Sprite : Object { }
	public class Shader : Object { }
	public class Material : Object
	{
		public Shader shader;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot (AudioClip clip) => Console.WriteLine ("Sound: " + clip);
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string path;
	}

	public static class SceneManager
	{
		internal static string PathOf (int index) => "Assets/Scene" + index + ".unity";

		public static void LoadScene (string path) =>
			Host.LoadScene (int.TryParse (path.Replace ("Assets/Scene", "").Replace (".unity", ""), out int index) ? index : -1, path);

		public static Scene GetSceneAt (int index) => new Scene { path = Host.scenePath };
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public float fillAmount = 1f;
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { }

	public interface IPointerClickHandler
	{
		void OnPointerClick (PointerEventData eventData);
	}
}
