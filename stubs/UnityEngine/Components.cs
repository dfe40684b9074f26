// Stand-in for the engine's components (UnityEngine): rendering, lights, physics, animation,
// sound and particles hold the values that the scripts write and a host reads. Nothing is drawn,
// no body moves and no sound is heard; animations and sounds only count their time.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Shader : Object
	{
		public static Shader Find(string name)
		{
			Shader shader = new Shader();
			shader.name = name;
			return shader;
		}
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public int renderQueue;
		public Shader shader;
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
	}

	public class Renderer : Component
	{
		/// <summary>
		/// Renderer.materials is the stored array itself, so element writes stick, unlike Unity,
		/// whose materials property gives a copy.
		/// </summary>
		public Material[] materials = { new Material() };
		public bool enabled = true;

		public Material material
		{
			get { return materials[0]; }
			set { materials[0] = value; }
		}

		/// <summary>
		/// Bounds are a box sized by the scale around the position, unlike Unity, which takes them
		/// from the mesh or the collider's shape.
		/// </summary>
		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}

	public class MeshRenderer : Renderer { }

	public enum LightShadows { None, Hard, Soft }

	public class Light : Behaviour
	{
		public Color color = Color.white;
		public float intensity = 1;
		public LightShadows shadows = LightShadows.Soft;
	}

	public static class RenderSettings
	{
		public static Color ambientLight;
		public static Color fogColor;
		public static bool fog;
	}

	public static class QualitySettings
	{
		public static int antiAliasing = 2;
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		public Bounds bounds { get { return new Bounds(transform.position, transform.lossyScale); } }
	}

	public class Rigidbody : Component
	{
		/// <summary>
		/// A new body starts kinematic in this stub, unlike Unity, where it does not.
		/// </summary>
		public bool isKinematic = true;
		public Vector3 angularVelocity;

		/// <summary>
		/// Does nothing in this stub.
		/// </summary>
		public void WakeUp() { }
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		static List<Collider> Colliders()
		{
			List<Collider> colliders = new List<Collider>();
			foreach (GameObject gameObject in Engine.objects)
				if (gameObject.activeInHierarchy)
					foreach (Component collider in gameObject.GetComponents(typeof(Collider)))
						if (((Collider)collider).enabled)
							colliders.Add((Collider)collider);
			return colliders;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Colliders().FindAll(c =>
			{
				Vector3 min = c.bounds.min, max = c.bounds.max;
				Vector3 nearest = new Vector3(Mathf.Clamp(position.x, min.x, max.x), Mathf.Clamp(position.y, min.y, max.y), Mathf.Clamp(position.z, min.z, max.z));
				return Vector3.Distance(nearest, position) <= radius;
			}).ToArray();
		}

		// The nearest collider whose bounds the ray meets; one that holds the origin is not met.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = default(RaycastHit);
			float nearest = float.MaxValue;
			foreach (Collider collider in Colliders())
			{
				float near = 0, far = float.MaxValue;
				float[] from = { origin.x, origin.y, origin.z }, way = { direction.x, direction.y, direction.z };
				float[] min = { collider.bounds.min.x, collider.bounds.min.y, collider.bounds.min.z }, max = { collider.bounds.max.x, collider.bounds.max.y, collider.bounds.max.z };
				bool inside = true;
				for (int i = 0; i < 3; i++)
				{
					inside &= from[i] >= min[i] && from[i] <= max[i];
					if (way[i] == 0)
					{
						if (from[i] < min[i] || from[i] > max[i])
							far = -1;
						continue;
					}
					float t1 = (min[i] - from[i]) / way[i], t2 = (max[i] - from[i]) / way[i];
					near = System.Math.Max(near, System.Math.Min(t1, t2));
					far = System.Math.Min(far, System.Math.Max(t1, t2));
				}
				if (!inside && near <= far && near < nearest)
				{
					nearest = near;
					hitInfo.transform = collider.transform;
				}
			}
			return hitInfo.transform != null;
		}
	}

	public class AnimationClip : Object
	{
		public float length;
	}

	public class AnimationState
	{
		public string name;
		public float time;
		public float speed = 1;
		internal bool playing;

		public float length { get; internal set; }
	}

	public class Animation : Behaviour, IEnumerable
	{
		List<AnimationState> states = new List<AnimationState>();
		// The clip that Play() plays.
		public AnimationClip clip;

		public void AddClip(AnimationClip clip, string newName)
		{
			AnimationState state = new AnimationState();
			state.name = newName;
			state.length = clip.length;
			states.Add(state);
		}

		public AnimationState this[string name] { get { return states.Find(s => s.name == name); } }

		public bool isPlaying { get { return states.Exists(s => s.playing); } }

		public IEnumerator GetEnumerator() { return states.GetEnumerator(); }

		public void Play()
		{
			if (clip != null)
				Play(clip.name);
		}

		public void Play(string animation)
		{
			foreach (AnimationState state in states)
				state.playing = state.name == animation;
		}

		/// <summary>
		/// Switches at once and ignores fadeLength, unlike Unity, which blends the clips over that
		/// time.
		/// </summary>
		public void CrossFade(string animation, float fadeLength = 0.3f)
		{
			Play(animation);
		}

		// Stopping rewinds, as in the engine.
		public void Stop()
		{
			foreach (AnimationState state in states)
			{
				state.playing = false;
				state.time = 0;
			}
		}

		public void Rewind()
		{
			foreach (AnimationState state in states)
				state.time = 0;
		}

		internal override void Advance(float deltaTime)
		{
			foreach (AnimationState state in states)
			{
				if (!state.playing)
					continue;
				state.time += deltaTime * state.speed;
				if (state.time >= state.length)
				{
					state.playing = false;
					state.time = 0;
				}
			}
		}

		internal override Component Clone()
		{
			Animation clone = (Animation)base.Clone();
			clone.states = new List<AnimationState>();
			foreach (AnimationState state in states)
				clone.AddClip(new AnimationClip { length = state.length }, state.name);
			return clone;
		}
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool isPlaying { get; private set; }
		float time;

		public void Play()
		{
			isPlaying = true;
			time = 0;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		internal override void Advance(float deltaTime)
		{
			time += deltaTime;
			if (isPlaying && !loop && clip != null && time >= clip.length)
				isPlaying = false;
		}
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class ParticleAnimator : Component
	{
		public Color[] colorAnimation;
	}
}
