// Stand-in for the Unity engine: Camera, Renderer, Material, textures (real pixels and PNG), audio, legacy Animation and WWW.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Only Texture2D holds real data, a pixel array that PNG encoding and decoding read and fill;
	/// the camera, audio, animation and WWW types keep flags or read local files without rendering,
	/// playing or downloading anything.
	/// </summary>
	public enum TextureFormat { RGB24 = 3, ARGB32 = 5, RGB565 = 7 }
	public enum FilterMode { Bilinear, Trilinear }

	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60f, aspect = 1.5f;
		public RenderTexture targetTexture;

		/// <summary>The first enabled camera tagged MainCamera.</summary>
		public static Camera main
		{
			get { return GameObject.FindGameObjectsWithTag("MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
		}
	}

	public class Renderer : Component
	{
		Material m_Material;
		bool m_Instanced;
		public Material sharedMaterial { get { return m_Material; } set { m_Material = value; m_Instanced = false; } }
		/// Like Unity, the first read makes this renderer its own copy of the shared material.
		public Material material
		{
			get
			{
				if (!m_Instanced) { m_Material = m_Material == null ? new Material() : new Material(m_Material) { name = m_Material.name + " (Instance)" }; m_Instanced = true; }
				return m_Material;
			}
			set { m_Material = value; m_Instanced = true; }
		}
	}

	public class Material : Object
	{
		Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();
		public Material() { }
		public Material(Material source) { name = source.name; m_Textures = new Dictionary<string, Texture>(source.m_Textures); }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public void SetTexture(string propertyName, Texture texture) { m_Textures[propertyName] = texture; }
		public Texture GetTexture(string propertyName) { Texture t; return m_Textures.TryGetValue(propertyName, out t) ? t : null; }
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public FilterMode filterMode = FilterMode.Bilinear;
		public int anisoLevel = 1;
	}

	public sealed class RenderTexture : Texture
	{
		public int depth;
		public static RenderTexture active;
		public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; this.depth = depth; }
	}

	/// <summary>A real pixel buffer (bottom row first, as Unity); EncodeToPNG writes it as a PNG and LoadImage reads such PNGs back.</summary>
	public sealed class Texture2D : Texture
	{
		Color[] m_Pixels;
		public TextureFormat format { get; private set; }

		public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, true) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height, format, mipmap, false) { }
		/// <summary>
		/// The mipmap and linear arguments are ignored, so no mip levels or colour-space choice
		/// exist in this stub.
		/// </summary>
		public Texture2D(int width, int height, TextureFormat format, bool mipmap, bool linear) { this.format = format; Resize(width, height); }

		public override int width { get { return base.width; } set { } }
		public override int height { get { return base.height; } set { } }

		public bool Resize(int w, int h) { base.width = Math.Max(w, 0); base.height = Math.Max(h, 0); m_Pixels = new Color[base.width * base.height]; return true; }
		public Color[] GetPixels() { return (Color[])m_Pixels.Clone(); }
		public void SetPixels(Color[] colors) { if (colors.Length != m_Pixels.Length) throw new ArgumentException("SetPixels: wrong number of pixels"); colors.CopyTo(m_Pixels, 0); }
		public void Apply() { }
		/// The stand-in renders nothing, so nothing is copied; the size stays.
		public void ReadPixels(Rect source, int destX, int destY) { }

		public byte[] EncodeToPNG()
		{
			bool alpha = format != TextureFormat.RGB24 && format != TextureFormat.RGB565;
			int bpp = alpha ? 4 : 3;
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Fastest, true))
			{
				byte[] row = new byte[1 + width * bpp];
				for (int y = height - 1; y >= 0; y--)
				{
					for (int x = 0; x < width; x++)
					{
						Color c = m_Pixels[y * width + x];
						int o = 1 + x * bpp;
						row[o] = Byte(c.r); row[o + 1] = Byte(c.g); row[o + 2] = Byte(c.b);
						if (alpha) row[o + 3] = Byte(c.a);
					}
					z.Write(row, 0, row.Length);
				}
			}
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] ihdr = new byte[13];
			BigEndian(ihdr, 0, width); BigEndian(ihdr, 4, height);
			ihdr[8] = 8; ihdr[9] = (byte)(alpha ? 6 : 2);
			Chunk(png, "IHDR", ihdr);
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		/// Reads 8-bit RGB or RGBA PNGs (all five row filters); false for anything else.
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 8 || data[0] != 137 || data[1] != 80) return false;
			int w = 0, h = 0, type = 0, pos = 8;
			MemoryStream idat = new MemoryStream();
			while (pos + 8 <= data.Length)
			{
				int len = (data[pos] << 24) | (data[pos + 1] << 16) | (data[pos + 2] << 8) | data[pos + 3];
				string name = System.Text.Encoding.ASCII.GetString(data, pos + 4, 4);
				if (name == "IHDR")
				{
					w = ReadBigEndian(data, pos + 8); h = ReadBigEndian(data, pos + 12);
					if (data[pos + 16] != 8 || data[pos + 20] != 0) return false;
					type = data[pos + 17];
				}
				else if (name == "IDAT") idat.Write(data, pos + 8, len);
				pos += 12 + len;
			}
			int bpp = type == 6 ? 4 : type == 2 ? 3 : 0;
			if (bpp == 0 || w <= 0 || h <= 0) return false;
			byte[] pixels = new byte[h * w * bpp];
			idat.Position = 0;
			using (ZLibStream z = new ZLibStream(idat, CompressionMode.Decompress))
			{
				byte[] prev = new byte[w * bpp], cur = new byte[w * bpp];
				for (int y = 0; y < h; y++)
				{
					int filter = z.ReadByte();
					z.ReadExactly(cur, 0, cur.Length);
					for (int i = 0; i < cur.Length; i++)
					{
						int a = i >= bpp ? cur[i - bpp] : 0, b = prev[i], c = i >= bpp ? prev[i - bpp] : 0;
						int p = a + b - c, pa = Math.Abs(p - a), pb = Math.Abs(p - b), pc = Math.Abs(p - c);
						int add = filter == 1 ? a : filter == 2 ? b : filter == 3 ? (a + b) / 2 : filter == 4 ? (pa <= pb && pa <= pc ? a : pb <= pc ? b : c) : 0;
						cur[i] = (byte)(cur[i] + add);
					}
					Array.Copy(cur, 0, pixels, y * cur.Length, cur.Length);
					byte[] t = prev; prev = cur; cur = t;
				}
			}
			// The texture keeps its earlier format; Unity's LoadImage switches a PNG-loaded
			// texture to ARGB32 and also reads JPG, which fails here.
			Resize(w, h);
			for (int y = 0; y < h; y++)
				for (int x = 0; x < w; x++)
				{
					int o = (y * w + x) * bpp;
					m_Pixels[(h - 1 - y) * w + x] = new Color(pixels[o] / 255f, pixels[o + 1] / 255f, pixels[o + 2] / 255f, bpp == 4 ? pixels[o + 3] / 255f : 1f);
				}
			return true;
		}

		static byte Byte(float f) { return (byte)Mathf.RoundToInt(Mathf.Clamp01(f) * 255f); }
		static void BigEndian(byte[] b, int o, int v) { b[o] = (byte)(v >> 24); b[o + 1] = (byte)(v >> 16); b[o + 2] = (byte)(v >> 8); b[o + 3] = (byte)v; }
		static int ReadBigEndian(byte[] b, int o) { return (b[o] << 24) | (b[o + 1] << 16) | (b[o + 2] << 8) | b[o + 3]; }

		static uint[] s_Crc;
		static void Chunk(Stream s, string name, byte[] body)
		{
			if (s_Crc == null)
			{
				s_Crc = new uint[256];
				for (uint n = 0; n < 256; n++) { uint c = n; for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1; s_Crc[n] = c; }
			}
			byte[] head = new byte[8];
			BigEndian(head, 0, body.Length);
			System.Text.Encoding.ASCII.GetBytes(name, 0, 4, head, 4);
			uint crc = 0xFFFFFFFFu;
			for (int i = 4; i < 8; i++) crc = s_Crc[(crc ^ head[i]) & 0xFF] ^ (crc >> 8);
			foreach (byte b in body) crc = s_Crc[(crc ^ b) & 0xFF] ^ (crc >> 8);
			byte[] tail = new byte[4];
			BigEndian(tail, 0, (int)(crc ^ 0xFFFFFFFFu));
			s.Write(head, 0, 8); s.Write(body, 0, body.Length); s.Write(tail, 0, 4);
		}
	}

	public sealed class AudioClip : Object { }

	public sealed class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		bool m_Playing;
		/// <summary>
		/// isPlaying stays true after Play until Stop is called, whereas Unity clears it when the
		/// clip ends; PlayOneShot leaves it unchanged.
		/// </summary>
		public bool isPlaying { get { return m_Playing; } }
		public void Play() { m_Playing = true; }
		public void Stop() { m_Playing = false; }
		public void PlayOneShot(AudioClip clip) { }
	}

	public sealed class AnimationState
	{
		public float speed = 1f;
	}

	/// <summary>Plays nothing: no clip is ever set on it, so it has no states.</summary>
	public sealed class Animation : Behaviour, IEnumerable
	{
		public bool Play() { return false; }
		public void CrossFade(string animation) { }
		public void Stop() { }
		public IEnumerator GetEnumerator() { return new AnimationState[0].GetEnumerator(); }
	}

	/// <summary>file:// addresses read the file; any other address ends with an error.</summary>
	public sealed class WWW : IDisposable
	{
		byte[] m_Bytes = new byte[0];
		public string error { get; private set; }
		/// <summary>
		/// The constructor finishes all work before returning, so isDone is true at once; Unity
		/// loads in the background.
		/// </summary>
		public bool isDone { get { return true; } }

		public WWW(string url)
		{
			if (url != null && url.StartsWith("file://"))
			{
				string path = Uri.UnescapeDataString(url.Substring(7));
				try { m_Bytes = File.ReadAllBytes(path); }
				catch (Exception e) { error = "Couldn't open file " + path + ": " + e.Message; }
			}
			else error = "Couldn't resolve host name (the stand-in has no network): " + url;
		}

		public string text { get { return System.Text.Encoding.UTF8.GetString(m_Bytes); } }
		public Texture2D texture { get { Texture2D t = new Texture2D(2, 2); t.LoadImage(m_Bytes); return t; } }
		public void Dispose() { }
	}
}
