// Stand-in for Unity's built-in components the game touches: AudioSource, Camera, Canvas, CanvasGroup, Renderer, Animator, Animation.
using System;

namespace UnityEngine
{
	/// <summary>No sound device: plays are recorded (isPlaying, clip) and logged nowhere.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1f;
		public float pitch { get; set; } = 1f;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; } = true;
		public bool isPlaying { get; private set; }
		public float time { get; set; }

		public void Play() { isPlaying = clip != null; }
		public void Play(ulong delay) { Play(); }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void UnPause() { isPlaying = clip != null; }
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				foreach (GameObject g in GameObject.FindGameObjectsWithTag("MainCamera"))
				{
					Camera c = g.GetComponent<Camera>();
					if (c != null && c.enabled) return c;
				}
				return null;
			}
		}

		public float depth { get; set; }
		public int cullingMask { get; set; } = -1;
		public bool orthographic { get; set; }
		public float orthographicSize { get; set; } = 5f;
		public float fieldOfView { get; set; } = 60f;
		public Color backgroundColor { get; set; }
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		public int pixelWidth { get { return Screen.width; } }
		public int pixelHeight { get { return Screen.height; } }

		/// <summary>
		/// Returns the point unchanged in this stub, while Unity projects it through the camera's
		/// view and projection.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
		public Vector3 ScreenToWorldPoint(Vector3 position) { return position; }
		public Vector3 WorldToViewportPoint(Vector3 position) { return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z); }
		public Vector3 ViewportToWorldPoint(Vector3 position) { return new Vector3(position.x * Screen.width, position.y * Screen.height, position.z); }
	}

	public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

	public sealed class Canvas : Behaviour
	{
		public RenderMode renderMode { get; set; }
		public bool overrideSorting { get; set; }
		public int sortingOrder { get; set; }
		public int sortingLayerID { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public float scaleFactor { get; set; } = 1f;
		public Camera worldCamera { get; set; }
		public bool isRootCanvas { get { return transform.parent == null || transform.parent.GetComponentInParent<Canvas>() == null; } }
		public Canvas rootCanvas
		{
			get
			{
				Canvas top = this;
				for (Transform t = transform.parent; t != null; t = t.parent)
				{
					Canvas c = t.GetComponent<Canvas>();
					if (c != null) top = c;
				}
				return top;
			}
		}

		public static void ForceUpdateCanvases() { }
	}

	public sealed class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
		public bool interactable { get; set; } = true;
		public bool blocksRaycasts { get; set; } = true;
		public bool ignoreParentGroups { get; set; }
	}

	public class Material : Object
	{
		public Material() { }
		public Material(Material source) { if (source != null) { name = source.name; color = source.color; } }
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
		public void SetFloat(string name, float value) { }
		public void SetColor(string name, Color value) { }
		public void SetTexture(string name, Texture value) { }
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		public int sortingOrder { get; set; }
		public int sortingLayerID { get; set; }
		public string sortingLayerName { get; set; } = "Default";
		public Material material { get; set; }
		/// <summary>
		/// Here sharedMaterial and material are the same object, while Unity's material getter
		/// gives the renderer its own copy of the shared material on first access.
		/// </summary>
		public Material sharedMaterial { get { return material; } set { material = value; } }
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
	}

	/// <summary>Keeps the last state played; there is no animation data to run.</summary>
	public class Animator : Behaviour
	{
		public float speed { get; set; } = 1f;
		public string StandInCurrentState { get; private set; }
		public void Play(string stateName) { StandInCurrentState = stateName; }
		public void Play(string stateName, int layer) { Play(stateName); }
		public void Play(string stateName, int layer, float normalizedTime) { Play(stateName); }
		public void SetTrigger(string name) { }
		public void ResetTrigger(string name) { }
		public void SetBool(string name, bool value) { }
		public void SetInteger(string name, int value) { }
		public void SetFloat(string name, float value) { }
	}

	public class Animation : Behaviour
	{
		public WrapMode wrapMode { get; set; }
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Play leaves isPlaying false and reports success, so code waiting on isPlaying goes on at
		/// once, while Unity plays the clip and reports it playing.
		/// </summary>
		public bool Play() { isPlaying = false; return true; }
		public bool Play(string animation) { return Play(); }
		public void Stop() { isPlaying = false; }
	}
}
