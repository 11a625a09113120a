// Stand-in for Unity 4's engine: rendering, audio, animation and particles keep their state only.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Rendering, audio, animation and particle types only hold their fields, and nothing is played
	/// or drawn.
	/// </summary>
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Material : Object
	{
		public Color color = Color.white;
		public void SetTextureScale(string propertyName, Vector2 scale) { }
	}
	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material = new Material();
	}
	public enum RenderingPath { VertexLit, Forward }
	public class Camera : Behaviour
	{
		/// <summary>
		/// Finds the camera by object name here, unlike Unity, which looks for the MainCamera tag.
		/// </summary>
		public static Camera main { get { return GameObject.Find("Main Camera")?.GetComponent<Camera>(); } }
		public float fieldOfView = 60;
		public RenderingPath renderingPath = RenderingPath.Forward;
	}
	public class LensFlare : Behaviour { public float brightness = 1; }
	public class ParticleEmitter : Component
	{
		public bool emit;
		public float minEmission, maxEmission;
	}
	public class Cloth : Component
	{
		public bool enabled = true;
		public Vector3 externalAcceleration;
	}
	public class InteractiveCloth : Cloth { }
	public class TextMesh : Component { public string text = ""; }
	public class Terrain : MonoBehaviour { }
	public class QualitySettings : Object { public static int pixelLightCount = 1; }

	public class AnimationState
	{
		public float speed = 1, time, length = 1;
	}
	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		internal string playing;
		public AnimationState this[string name] { get { if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState(); return s; } }
		public bool Play(string animation) { playing = animation; this[animation].time = 0; return true; }
		public void CrossFade(string animation) { playing = animation; }
	}

	public class AudioClip : Object { }
	public class AudioSource : Behaviour
	{
		public float volume = 1, pitch = 1, time, panLevel = 1;
		public AudioClip clip;
		public bool loop, isPlaying;
		internal AudioClip lastShot;
		public void Play() { isPlaying = true; }
		/// <summary>
		/// The delay is ignored, so playback counts as started at once.
		/// </summary>
		public void PlayDelayed(float delay) { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; time = 0; }
		public void PlayOneShot(AudioClip clip) { lastShot = clip; }
	}
	public class AudioListener : Behaviour { public static bool pause; }

	public class PropertyAttribute : Attribute { }
	public class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
	public class ExecuteInEditMode : Attribute { }
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }
}
