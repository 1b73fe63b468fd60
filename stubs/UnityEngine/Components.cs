// Stand-in for Unity's built-in components: colliders, Rigidbody, CharacterController, Camera, and the
// renderer, audio, animation, particle, light and text parts, which keep the values the scripts set
// (which clip plays, at what volume, which animation) and draw and sound nothing.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
	/// <summary>
	/// Overlaps settles every contact by treating each collider as a sphere or an axis-aligned box,
	/// and both Move and the engine's physics step use it. A CharacterController counts as a box of
	/// radius by half its height, not as Unity's capsule.
	/// </summary>
	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;

		/// The world-space box or sphere the collider takes up (boxes are axis-aligned).
		internal virtual void Bounds(out Vector3 center, out Vector3 half, out float radius) { center = transform.position; half = Vector3.zero; radius = 0; }

		internal bool Overlaps(Collider other)
		{
			Vector3 c1, h1, c2, h2;
			float r1, r2;
			Bounds(out c1, out h1, out r1);
			other.Bounds(out c2, out h2, out r2);
			if (r1 > 0 && r2 > 0) return Vector3.Distance(c1, c2) <= r1 + r2;
			if (r1 > 0) return Touches(c2, h2, c1, r1);
			if (r2 > 0) return Touches(c1, h1, c2, r2);
			return Math.Abs(c1.x - c2.x) <= h1.x + h2.x && Math.Abs(c1.y - c2.y) <= h1.y + h2.y && Math.Abs(c1.z - c2.z) <= h1.z + h2.z;
		}

		static bool Touches(Vector3 box, Vector3 half, Vector3 sphere, float radius)
		{
			Vector3 nearest = new Vector3(Clamp(sphere.x, box.x - half.x, box.x + half.x), Clamp(sphere.y, box.y - half.y, box.y + half.y), Clamp(sphere.z, box.z - half.z, box.z + half.z));
			return Vector3.Distance(nearest, sphere) <= radius;
		}

		static float Clamp(float v, float min, float max) { return v < min ? min : v > max ? max : v; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
		internal override void Bounds(out Vector3 c, out Vector3 half, out float radius) { c = transform.TransformPoint(center); half = transform.Scaled(size * 0.5f); radius = 0; }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal override void Bounds(out Vector3 c, out Vector3 half, out float r)
		{
			c = transform.TransformPoint(center);
			half = Vector3.zero;
			Vector3 s = transform.Scaled(new Vector3(1, 1, 1));
			r = radius * Math.Max(s.x, Math.Max(s.y, s.z));
		}
	}

	/// A collider that moves by Move, not by physics.
	public class CharacterController : Collider
	{
		public float radius = 0.5f;
		public float height = 2;
		internal Vector3 moved;

		public Vector3 velocity { get { return Time.deltaTime > 0 ? moved / Time.deltaTime : Vector3.zero; } }

		internal override void Bounds(out Vector3 c, out Vector3 half, out float r) { c = transform.position; half = new Vector3(radius, height / 2, radius); r = 0; }

		/// Moves the object, and tells it of each collider that is not a trigger it runs into.
		public void Move(Vector3 motion)
		{
			// Unlike Unity's Move, which is stopped by colliders and returns collision flags, this
			// always applies the full motion and returns nothing; each overlapping solid collider
			// is only reported.
			transform.position = transform.position + motion;
			moved = motion;
			foreach (GameObject go in Engine.objects.ToArray())
				if (go != gameObject && !go.destroyed && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is Collider && !((Collider)c).isTrigger && ((Collider)c).enabled && Overlaps((Collider)c))
							gameObject.SendMessage("OnControllerColliderHit", new ControllerColliderHit(go), SendMessageOptions.DontRequireReceiver);
		}
	}

	public class ControllerColliderHit
	{
		GameObject hit;
		public ControllerColliderHit(GameObject hit) { this.hit = hit; }
		public GameObject gameObject { get { return hit; } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public bool useGravity = true;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				foreach (GameObject go in GameObject.FindGameObjectsWithTag("MainCamera"))
					if (go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
				return null;
			}
		}

		public Vector3 WorldToViewportPoint(Vector3 position)
		{
			Vector3 p = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float half = (float)Math.Tan(fieldOfView * Math.PI / 360) * p.z;
			if (half == 0) half = 1e-6f;
			return new Vector3(0.5f + p.x / (2 * half * Screen.width / Screen.height), 0.5f + p.y / (2 * half), p.z);
		}
	}

	public class Renderer : Component
	{
		Material shared;
		public bool enabled = true;
		public Material material { get { if (shared == null) shared = new Material(name); return shared; } set { shared = value; } }
	}

	public class Material : Object
	{
		Dictionary<string, object> values = new Dictionary<string, object>();
		public Material(string name) { this.name = name; }
		public void SetColor(string property, Color color) { values[property] = color; }
		public void SetFloat(string property, float value) { values[property] = value; }
		public void SetTexture(string property, Texture texture) { values[property] = texture; }
		public void SetTextureOffset(string property, Vector2 offset) { values[property + " offset"] = offset; }
		public void SetTextureScale(string property, Vector2 scale) { values[property + " scale"] = scale; }

		public override string ToString()
		{
			string text = name;
			foreach (KeyValuePair<string, object> v in values) text += ", " + v.Key + " " + Convert.ToString(v.Value, CultureInfo.InvariantCulture);
			return text;
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
		public float minEmission;
		public float maxEmission;
	}

	public class Light : Behaviour
	{
		public float intensity = 1;
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying;
		/// The clip last played with PlayOneShot.
		public AudioClip oneShot;
		/// <summary>
		/// Once set, isPlaying stays true here; in Unity it turns false when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void PlayOneShot(AudioClip clip) { oneShot = clip; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationClip : Object
	{
	}

	public class AnimationState
	{
		public string name;
		public float speed = 1;
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour
	{
		Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public WrapMode wrapMode;
		/// The clip now playing, or null once stopped.
		public string playing;

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState state = new AnimationState();
			state.name = newName;
			states[newName] = state;
		}

		public AnimationState this[string name] { get { AnimationState s; return states.TryGetValue(name, out s) ? s : null; } }
		public void Stop() { playing = null; }
		public bool Play(string animation) { if (this[animation] == null) return false; playing = animation; return true; }
		/// <summary>
		/// No blending happens, unlike Unity: the state switches at once and fadeLength is ignored.
		/// </summary>
		public void CrossFade(string animation, float fadeLength) { Play(animation); }
	}

	public class Texture : Object
	{
		public int width;
		public int height;
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class Cubemap : Texture
	{
	}
}
