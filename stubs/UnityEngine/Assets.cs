// Stand-in for the Unity engine (UnityEngine): resources, textures, materials, meshes, cameras,
// lights, sound, particles and immediate drawing. Textures keep their pixels but nothing draws
// into them (drawing calls draw nothing) and loaded images stay blank at the image's size; sound
// plays nothing; Resources.Load reads files under a Resources folder beside the program.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public static class Resources
	{
		/// <summary>The file under Resources/ whose path without extension is the given one, as a TextAsset; null if there is none.</summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? string.Empty);
			if (systemTypeInstance != typeof(TextAsset) || !Directory.Exists(folder))
			{
				return null;
			}
			string file = Array.Find(Directory.GetFiles(folder), f => Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path));
			return file == null ? null : new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
		}

		public static void UnloadUnusedAssets() { }
	}

	public class TextAsset : Object
	{
		public TextAsset(byte[] bytes) { this.bytes = bytes; }
		public byte[] bytes { get; }
		public string text => System.Text.Encoding.UTF8.GetString(bytes);
	}

	public enum TextureFormat { ARGB32 = 5 }

	public class Texture : Object
	{
		private static int lastId;
		private readonly int id = ++lastId;

		public virtual int width { get; protected set; }
		public virtual int height { get; protected set; }

		public int GetNativeTextureID() => id;
	}

	public class Texture2D : Texture
	{
		private Color32[] pixels;

		public Texture2D(int width, int height) { Resize(width, height); }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear) : this(width, height) { }

		private void Resize(int w, int h)
		{
			width = w;
			height = h;
			pixels = new Color32[w * h];
		}

		public Color GetPixel(int x, int y) => pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)];
		public Color GetPixelBilinear(float u, float v) => GetPixel(Mathf.FloorToInt(u * width), Mathf.FloorToInt(v * height));
		public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
		public Color32[] GetPixels32() => (Color32[])pixels.Clone();
		public Color32[] GetPixels32(int miplevel) => GetPixels32();
		public void SetPixels32(Color32[] colors) { Array.Copy(colors, pixels, pixels.Length); }
		public void Apply() { }
		public void Apply(bool updateMipmaps) { }
		public void Apply(bool updateMipmaps, bool makeNoLongerReadable) { }

		/// <summary>Nothing is rendered, so there is nothing to read from the screen.</summary>
		public void ReadPixels(Rect source, int destX, int destY) { }

		/// <summary>Takes a PNG's size; its pixels are not decoded, so the texture stays blank. False for anything else.</summary>
		public bool LoadImage(byte[] data)
		{
			byte[] signature = { 137, 80, 78, 71, 13, 10, 26, 10 };
			if (data == null || data.Length < 24 || !data.AsSpan(0, 8).SequenceEqual(signature))
			{
				return false;
			}
			Resize(System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(16)), System.Buffers.Binary.BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(20)));
			return true;
		}

		/// <summary>The pixels as an 8-bit RGBA PNG, the bottom row last as the engine stores it first.</summary>
		public byte[] EncodeToPNG()
		{
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Optimal, true))
			{
				for (int y = height - 1; y >= 0; y--)
				{
					z.WriteByte(0);
					for (int x = 0; x < width; x++)
					{
						Color32 c = pixels[y * width + x];
						z.Write(new[] { c.r, c.g, c.b, c.a });
					}
				}
			}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
			byte[] header = new byte[13];
			System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(header, width);
			System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(header.AsSpan(4), height);
			header[8] = 8;
			header[9] = 6;
			WriteChunk(png, "IHDR", header);
			WriteChunk(png, "IDAT", raw.ToArray());
			WriteChunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		private static void WriteChunk(Stream png, string type, byte[] data)
		{
			byte[] chunk = new byte[data.Length + 4];
			System.Text.Encoding.ASCII.GetBytes(type, 0, 4, chunk, 0);
			data.CopyTo(chunk, 4);
			uint crc = 0xFFFFFFFF;
			foreach (byte b in chunk)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++)
				{
					crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
				}
			}
			byte[] number = new byte[4];
			System.Buffers.Binary.BinaryPrimitives.WriteInt32BigEndian(number, data.Length);
			png.Write(number);
			png.Write(chunk);
			System.Buffers.Binary.BinaryPrimitives.WriteUInt32BigEndian(number, ~crc);
			png.Write(number);
		}
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
		public static RenderTexture active { get; set; }
	}

	public class Shader : Object
	{
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Material : Object
	{
		private readonly Dictionary<string, object> properties = new Dictionary<string, object>();

		public Material(Shader shader) { this.shader = shader; }

		public Shader shader { get; set; }
		public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
		public Texture mainTexture { get => properties.TryGetValue("_MainTex", out object t) ? (Texture)t : null; set => SetTexture("_MainTex", value); }

		public Color GetColor(string propertyName) => properties.TryGetValue(propertyName, out object c) ? (Color)c : Color.white;
		public void SetColor(string propertyName, Color color) { properties[propertyName] = color; }
		public void SetTexture(string propertyName, Texture texture) { properties[propertyName] = texture; }

		/// <summary>Nothing draws, so every pass is ready.</summary>
		public bool SetPass(int pass) => true;
	}

	public sealed class Mesh : Object
	{
		public Vector3[] vertices = new Vector3[0];
		public Vector2[] uv = new Vector2[0];
		public int[] triangles = new int[0];
		public Color[] colors = new Color[0];

		/// <summary>The box around the vertices.</summary>
		public Bounds bounds
		{
			get
			{
				if (vertices.Length == 0)
				{
					return new Bounds(Vector3.zero, Vector3.zero);
				}
				Vector3 min = vertices[0], max = vertices[0];
				foreach (Vector3 v in vertices)
				{
					min = new Vector3(Math.Min(min.x, v.x), Math.Min(min.y, v.y), Math.Min(min.z, v.z));
					max = new Vector3(Math.Max(max.x, v.x), Math.Max(max.y, v.y), Math.Max(max.z, v.z));
				}
				return new Bounds((min + max) / 2f, max - min);
			}
		}

		public void Clear()
		{
			vertices = new Vector3[0];
			uv = new Vector2[0];
			triangles = new int[0];
			colors = new Color[0];
		}
	}

	public sealed class MeshFilter : Component
	{
		public Mesh mesh = new Mesh();
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public sealed class MeshRenderer : Renderer { }

	public sealed class SkinnedMeshRenderer : Renderer { }

	/// <summary>A camera at its transform, looking along its z axis. Rendering draws nothing.</summary>
	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
		public bool orthographic;
		public float orthographicSize = 5f;
		public int cullingMask = -1;
		public RenderTexture targetTexture;

		/// <summary>The first enabled camera of an active game object tagged MainCamera.</summary>
		public static Camera main => Enabled().Find(c => c.gameObject.tag == "MainCamera");

		internal static List<Camera> Enabled()
		{
			List<Camera> cameras = new List<Camera>();
			foreach (GameObject go in GameObject.live.ToArray())
			{
				Camera c = go.active ? go.GetComponent<Camera>() : null;
				if (c != null && c.enabled)
				{
					cameras.Add(c);
				}
			}
			return cameras;
		}

		public Rect pixelRect => targetTexture != null ? new Rect(0f, 0f, targetTexture.width, targetTexture.height) : new Rect(0f, 0f, Screen.width, Screen.height);
		private float aspect => pixelRect.width / pixelRect.height;

		public Matrix4x4 projectionMatrix => orthographic
			? Matrix4x4.Ortho(-orthographicSize * aspect, orthographicSize * aspect, -orthographicSize, orthographicSize, nearClipPlane, farClipPlane)
			: Matrix4x4.Perspective(fieldOfView, aspect, nearClipPlane, farClipPlane);

		public void Render() { }

		/// <summary>Half the height that the view spans at the given distance in front of the camera.</summary>
		private float HalfHeight(float distance) => orthographic ? orthographicSize : distance * Mathf.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f);

		/// <summary>Pixels from the bottom left; z is the distance in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			float half = HalfHeight(local.z);
			Rect r = pixelRect;
			return new Vector3(r.x + (local.x / (half * aspect) + 1f) * 0.5f * r.width, r.y + (local.y / half + 1f) * 0.5f * r.height, local.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			float half = HalfHeight(position.z);
			Rect r = pixelRect;
			Vector3 local = new Vector3(((position.x - r.x) / r.width * 2f - 1f) * half * aspect, ((position.y - r.y) / r.height * 2f - 1f) * half, position.z);
			return transform.position + transform.rotation * local;
		}
	}

	public sealed class Light : Behaviour
	{
		public Color color = Color.white;
		public float shadowStrength = 1f;
	}

	public static class RenderSettings
	{
		public static Color ambientLight { get; set; } = new Color(0.2f, 0.2f, 0.2f, 1f);
	}

	/// <summary>Immediate drawing: nothing is drawn.</summary>
	public static class GL
	{
		public const int QUADS = 7;
		public static void Begin(int mode) { }
		public static void End() { }
		public static void Vertex(Vector3 v) { }
		public static void Vertex3(float x, float y, float z) { }
		public static void TexCoord(Vector3 v) { }
		public static void TexCoord2(float x, float y) { }
		public static void Color(Color c) { }
		public static void PushMatrix() { }
		public static void PopMatrix() { }
		public static void LoadOrtho() { }
		public static void LoadPixelMatrix() { }
		public static void LoadPixelMatrix(float left, float right, float bottom, float top) { }
	}

	public static class Graphics
	{
		public static void DrawMeshNow(Mesh mesh, Matrix4x4 matrix) { }
		public static void DrawMeshNow(Mesh mesh, Vector3 position, Quaternion rotation) { }
	}

	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawIcon(Vector3 center, string name) { }
	}

	public sealed class AudioClip : Object { }

	/// <summary>Plays nothing: a clip counts as playing from Play until Pause or Stop.</summary>
	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop;
		public float time;
		public bool isPlaying { get; private set; }

		public void Play() { isPlaying = clip != null; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; time = 0f; }
		public void PlayOneShot(AudioClip clip) { }
		public void PlayOneShot(AudioClip clip, float volumeScale) { }
	}

	/// <summary>A model's animations by name; nothing is animated, their speeds are kept.</summary>
	public sealed class Animation : Behaviour
	{
		private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState state))
				{
					states[name] = state = new AnimationState();
				}
				return state;
			}
		}
	}

	public sealed class AnimationState
	{
		public float speed = 1f;
		public float normalizedSpeed = 1f;
	}

	public sealed class ParticleSystem : Component
	{
		public struct Particle
		{
			public Vector3 position;
			public float lifetime;
			public Color32 color;
			public float size;
			public float rotation;
		}

		private Particle[] particles = new Particle[0];

		/// <summary>Replaces the live particles with the first size of the given ones.</summary>
		public void SetParticles(Particle[] source, int size) { particles = source[..size]; }
	}

	/// <summary>The engine's side of JNI: a Java string is a numbered local reference to the .NET string until it is deleted.</summary>
	public static class AndroidJNI
	{
		private static readonly Dictionary<IntPtr, string> strings = new Dictionary<IntPtr, string>();
		private static long lastRef;

		public static IntPtr NewStringUTF(string bytes)
		{
			IntPtr handle = new IntPtr(++lastRef);
			strings[handle] = bytes;
			return handle;
		}

		public static void DeleteLocalRef(IntPtr obj) { strings.Remove(obj); }
	}
}
