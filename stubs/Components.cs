// Stand-in for the Unity engine, which is not rebuilt here: built-in components keep plain state
// (no physics, sound or rendering), and assets are blank placeholders.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }

		public Vector3 size { get; set; }
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }

		/// <summary>
		/// This stub adds the force straight to velocity, whereas Unity's default force mode
		/// changes velocity by the force times the physics step, divided by the mass.
		/// </summary>
		public void AddForce(Vector3 force) => velocity += force;
	}

	public enum WrapMode { Default = 0, Once = 1 }

	public class AnimationState
	{
		public float speed { get; set; } = 1;

		public WrapMode wrapMode { get; set; }
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string name] => states.TryGetValue(name, out var s) ? s : states[name] = new AnimationState();

		public bool Play(string animation)
		{
			playing = animation;
			return true;
		}

		public void CrossFade(string animation) => playing = animation;

		public bool IsPlaying(string name) => playing == name;
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		/// <summary>The clip last given to PlayOneShot.</summary>
		public AudioClip lastPlayed { get; private set; }

		public void PlayOneShot(AudioClip clip) => lastPlayed = clip;
	}

	public class Material : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class Renderer : Component
	{
		public Material material { get; set; }
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
	}

	public class Light : Behaviour
	{
		public Color color { get; set; }
	}

	public class GUIText : Behaviour
	{
		public string text { get; set; }
	}
}
