// Stand-in for the Unity engine's assets and scene components (textures, materials, sound,
// animation, cameras, colliders, terrain, GUI skins, and the standard ImageEffectBase): only the
// members that the game's scripts call. Nothing is drawn or played; what a player would see or
// hear is printed. Not Unity's code.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	public class RenderTexture : Texture
	{
	}

	public class AudioClip : Object
	{
	}

	public class AnimationClip : Object
	{
	}

	public class GUIStyle
	{
		public string name = string.Empty;
		public int fontSize;
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles = new GUIStyle[0];
		public GUIStyle button = new GUIStyle();
	}

	public class Material : Object
	{
		internal readonly SortedDictionary<string, object> values = new SortedDictionary<string, object>();

		public void SetTexture(string property, Texture texture)
		{
			values[property] = texture;
		}

		public void SetFloat(string property, float value)
		{
			values[property] = value;
		}

		public override string ToString()
		{
			return string.Join(", ", values.Select(v => v.Key + "=" + (v.Value is float f ? f.ToString("0.####", CultureInfo.InvariantCulture) : v.Value)));
		}
	}

	public static class Graphics
	{
		public static void Blit(RenderTexture source, RenderTexture dest, Material material)
		{
		}
	}

	// The standard assets' base of image effects: gives the effect its material.
	public class ImageEffectBase : MonoBehaviour
	{
		Material effectMaterial;

		protected Material material { get { return effectMaterial ??= new Material { name = GetType().Name }; } }

		internal Material lastMaterial { get { return effectMaterial; } }
	}

	public class Camera : Behaviour
	{
	}

	public class AudioListener
	{
		public static float volume = 1;
	}

	public class AudioSource : Behaviour
	{
		public void PlayOneShot(AudioClip clip)
		{
			PlayOneShot(clip, 1);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (AudioListener.volume > 0 && enabled)
				Console.WriteLine("sound: " + clip.name);
		}
	}

	public class Animation : Behaviour
	{
		internal string playing;

		public void Play(string animation)
		{
			playing = animation;
		}
	}

	// A sphere around the object's position; overlapping ones get the trigger messages.
	public class Collider : Component
	{
		public float radius = 1;
	}

	public class Terrain : Behaviour
	{
		public static Terrain activeTerrain
		{
			get { return Player.objects.Where(o => o.active).Select(o => o.GetComponent<Terrain>()).FirstOrDefault(t => t != null && t.enabled); }
		}

		// The terrain is flat, at its own height.
		public float SampleHeight(Vector3 worldPosition)
		{
			return transform.position.y;
		}
	}
}
