// Plain stand-ins for the game engine's physics, rendering, sound and animation parts: they hold
// what the scripts set and read. The rigidbody takes a plain step each frame; there is no collision
// detection (the host sends the trigger and collision messages), no drawing and no sound.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Components that only store what scripts set; Rigidbody.Step applies the force gathered by
	/// AddForce and AddRelativeForce, then clears it.
	/// </summary>
	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public Vector3 centerOfMass;
		public Vector3 inertiaTensor = new Vector3(1, 1, 1);
		public Quaternion inertiaTensorRotation = Quaternion.identity;
		Vector3 force;

		public void AddForce(Vector3 f) { force += f; }

		public void AddRelativeForce(float x, float y, float z) { force += transform.rotation * new Vector3(x, y, z); }

		/// <summary>
		/// No gravity or drag is applied, while the engine's rigidbody uses gravity by default.
		/// </summary>
		internal void Step(float dt)
		{
			velocity += force / mass * dt;
			force = Vector3.zero;
			transform.position += velocity * dt;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class CapsuleCollider : Collider
	{
		public float height = 2;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material material;
	}

	public class Material : Object
	{
		public Material() { }

		public Material(Material source) { name = source.name; }
	}

	public class Texture : Object { }

	public class AudioClip : Object { }

	public class AnimationClip : Object { }

	public class GUIStyle { }

	public class GUIText : Behaviour
	{
		public string text;
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public Rect rect = new Rect(0, 0, 1, 1);
		public float orthographicSize = 5;

		/// <summary>
		/// Returns the world position unchanged, where the engine converts it to screen pixels and
		/// depth.
		/// </summary>
		public Vector3 WorldToScreenPoint(Vector3 position) { return position; }

		public static Camera main
		{
			get
			{
				foreach (Camera c in Engine.LiveComponents(typeof(Camera))) if (c.CompareTag("MainCamera") && c.enabled) return c;
				return null;
			}
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public float pitch = 1;
		public bool loop;
		public bool isPlaying;

		public void Play() { isPlaying = true; }

		public void PlayOneShot(AudioClip oneShot) { }
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState state)) states[name] = state = new AnimationState();
				return state;
			}
		}

		public void Play(string name) { this[name].enabled = true; }

		public void Play(string name, PlayMode mode)
		{
			foreach (AnimationState state in states.Values) state.enabled = false;
			Play(name);
		}
	}

	public class AnimationState
	{
		public WrapMode wrapMode;
		public float time;
		public float speed = 1;
		public float length = 1;
		public bool enabled;
	}

	public class Animator : Behaviour
	{
		readonly Dictionary<string, bool> flags = new Dictionary<string, bool>();

		public void SetBool(string name, bool value) { flags[name] = value; }

		/// <summary>HOST: reads a flag back.</summary>
		public bool GetBool(string name) { return flags.TryGetValue(name, out bool value) && value; }
	}

	public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }
	public enum PlayMode { StopSameLayer, StopAll }
	public enum Space { World, Self }
	public enum KeyCode { None, Escape }
	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight }

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName) { }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}

	[AttributeUsage(AttributeTargets.Class)]
	public sealed class ExecuteInEditMode : Attribute { }
}

namespace UnityEngine.SocialPlatforms
{
	// Named in a using line only.
	internal static class Namespace { }
}
