// Stand-in for Unity's assets and media components: Sprite, Texture, Material, AudioClip,
// AudioSource, Animator, ParticleSystem, Camera and Physics. Nothing is drawn or heard: a sound
// played is one line through Engine.Log, and the camera maps world units one to one onto screen
// pixels. Not Unity.
namespace UnityEngine
{
	/// <summary>A blank placeholder asset: it has a name and nothing else.</summary>
	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class Material : Object
	{
		public Texture mainTexture { get; set; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (!mute) Engine.Log("sound " + clip.name);
		}

		public void Play() { Engine.Log("music " + (clip == null ? "" : clip.name)); }
	}

	public class Animator : Behaviour
	{
		/// <summary>The state last asked for, and from which normalized time.</summary>
		public string state;
		public float normalizedTime;

		public void Play(string stateName, int layer, float normalizedTime)
		{
			state = stateName;
			this.normalizedTime = normalizedTime;
		}
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public struct Ray
	{
		public Vector3 origin;
		public Ray(Vector3 origin) { this.origin = origin; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
	}

	public struct LayerMask
	{
		public int value;
		public static implicit operator int(LayerMask mask) { return mask.value; }
	}

	public static class Physics
	{
		/// <summary>There are no colliders, so every ray misses.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = default(RaycastHit);
			return false;
		}
	}

	public class Camera : Behaviour
	{
		public Vector3 WorldToScreenPoint(Vector3 position) { return position; }
		public Vector3 WorldToViewportPoint(Vector3 position) { return new Vector3(position.x / Screen.width, position.y / Screen.height, position.z); }
		public Ray ScreenPointToRay(Vector3 pos) { return new Ray(pos); }
	}
}
