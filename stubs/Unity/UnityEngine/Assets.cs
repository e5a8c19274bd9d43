// Stand-in for UnityEngine: the assets (TextAsset, Texture, Texture2D, Material) and the art components (Collider, BoxCollider, Animation, ParticleSystem), holding state without drawing.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] mBytes;

		internal TextAsset(byte[] bytes) { mBytes = bytes; }

		public byte[] bytes { get { return mBytes; } }

		public string text
		{
			get
			{
				bool bom = mBytes.Length >= 3 && mBytes[0] == 0xEF && mBytes[1] == 0xBB && mBytes[2] == 0xBF;
				return bom ? Encoding.UTF8.GetString(mBytes, 3, mBytes.Length - 3) : Encoding.UTF8.GetString(mBytes);
			}
		}
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
	}

	public class Texture2D : Texture
	{
		byte[] mLoaded;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		// Keeps the image bytes; a PNG's size is read from its header.
		public bool LoadImage(byte[] data)
		{
			mLoaded = data;
			if (data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
			{
				width = BigEndian(data, 16);
				height = BigEndian(data, 20);
			}
			// Unity decodes the image and returns false for data it can't read; this returns true
			// for any bytes, and only a PNG sets the size.
			return true;
		}

		// The loaded bytes, or a blank (transparent) PNG of the texture's size.
		public byte[] EncodeToPNG()
		{
			if (mLoaded != null)
			{
				// Unity re-encodes the texture's pixels; here the loaded bytes come back
				// unchanged, PNG or not.
				return mLoaded;
			}
			int w = Math.Max(width, 1), h = Math.Max(height, 1);
			MemoryStream png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			byte[] header = new byte[13];
			PutBigEndian(header, 0, w);
			PutBigEndian(header, 4, h);
			header[8] = 8;  // bit depth
			header[9] = 6;  // RGBA
			Chunk(png, "IHDR", header);
			MemoryStream raw = new MemoryStream();
			using (ZLibStream z = new ZLibStream(raw, CompressionLevel.Optimal, true))
			{
				z.Write(new byte[(w * 4 + 1) * h], 0, (w * 4 + 1) * h);
			}
			Chunk(png, "IDAT", raw.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] buf = new byte[data.Length + 12];
			PutBigEndian(buf, 0, data.Length);
			Encoding.ASCII.GetBytes(type, 0, 4, buf, 4);
			Array.Copy(data, 0, buf, 8, data.Length);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < data.Length + 8; i++)
			{
				crc ^= buf[i];
				for (int k = 0; k < 8; k++)
				{
					crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
				}
			}
			PutBigEndian(buf, data.Length + 8, (int)~crc);
			s.Write(buf, 0, buf.Length);
		}

		static int BigEndian(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }

		static void PutBigEndian(byte[] b, int at, int v)
		{
			b[at] = (byte)(v >> 24);
			b[at + 1] = (byte)(v >> 16);
			b[at + 2] = (byte)(v >> 8);
			b[at + 3] = (byte)v;
		}
	}

	public class Material : Object
	{
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = Vector3.one;
		public Vector3 center { get; set; }
	}

	public sealed class AnimationState
	{
		public string name;
		public float speed = 1f;
	}

	// No clips are played: Play records the clip's name.
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> mStates = new Dictionary<string, AnimationState>();
		string mPlaying;

		public AnimationState this[string name]
		{
			get
			{
				AnimationState s;
				// Unity returns null for an unknown clip name; this stub makes a state for any
				// name.
				if (!mStates.TryGetValue(name, out s))
				{
					s = new AnimationState { name = name };
					mStates[name] = s;
				}
				return s;
			}
		}

		public bool Play(string animation)
		{
			mPlaying = animation;
			return true;
		}

		/// <summary>
		/// Stays true once Play is called, unlike Unity.
		/// </summary>
		public bool isPlaying { get { return mPlaying != null; } }
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
	}
}
