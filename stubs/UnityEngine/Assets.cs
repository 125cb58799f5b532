// Stand-in for Unity 4's WWW, textures, materials, shaders and trail renderer: not the engine.
// WWW is a real HTTP GET (error set when it fails); there is no renderer, so textures, materials
// and trails only hold the values set on them (a texture keeps its PNG bytes and reads its size
// from the PNG header).
using System;
using System.IO;
using System.IO.Compression;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task task;
		readonly string url;
		byte[] _bytes = new byte[0];
		string _error;

		public WWW(string url)
		{
			this.url = url;
			task = Fetch();
		}

		async Task Fetch()
		{
			try
			{
				using (var response = await client.GetAsync(url).ConfigureAwait(false))
				{
					if (!response.IsSuccessStatusCode) _error = (int)response.StatusCode + " " + response.ReasonPhrase;
					else _bytes = await response.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
				}
			}
			catch (Exception ex) { _error = ex.Message; }
		}

		// A yield on the request waits for it within the frame, so frame counts repeat from run to run.
		internal void Wait() { try { task.Wait(); } catch (AggregateException) { } }

		public bool isDone { get { return task.IsCompleted; } }
		public string error { get { return isDone ? _error : null; } }
		public byte[] bytes { get { return isDone ? _bytes : new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }

		public Texture2D texture
		{
			get
			{
				// A failed request has no picture: the callers' null check is their error path.
				if (error != null) return null;
				var t = new Texture2D(2, 2);
				t.LoadImage(bytes);
				return t;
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
		byte[] png;

		public Texture2D(int width, int height) { this.width = width; this.height = height; }

		// Keeps the bytes of a PNG image and reads its size from the header; false for other data.
		public bool LoadImage(byte[] data)
		{
			if (data == null || data.Length < 24 || data[0] != 0x89 || data[1] != 'P' || data[2] != 'N' || data[3] != 'G') return false;
			png = (byte[])data.Clone();
			width = BigEndian(data, 16);
			height = BigEndian(data, 20);
			return true;
		}

		static int BigEndian(byte[] d, int i) { return d[i] << 24 | d[i + 1] << 16 | d[i + 2] << 8 | d[i + 3]; }

		// The loaded PNG, or a blank (transparent) image of the texture's size.
		public byte[] EncodeToPNG()
		{
			if (png != null) return (byte[])png.Clone();
			var raw = new MemoryStream();
			for (int y = 0; y < height; y++) raw.Write(new byte[1 + width * 4], 0, 1 + width * 4);
			var idat = new MemoryStream();
			using (var z = new ZLibStream(idat, CompressionLevel.Optimal, true)) raw.WriteTo(z);
			var header = new byte[13];
			Put(header, 0, width); Put(header, 4, height);
			header[8] = 8; header[9] = 6;
			var file = new MemoryStream();
			file.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 }, 0, 8);
			Chunk(file, "IHDR", header);
			Chunk(file, "IDAT", idat.ToArray());
			Chunk(file, "IEND", new byte[0]);
			return file.ToArray();
		}

		static void Put(byte[] d, int i, int v) { d[i] = (byte)(v >> 24); d[i + 1] = (byte)(v >> 16); d[i + 2] = (byte)(v >> 8); d[i + 3] = (byte)v; }

		static void Chunk(Stream s, string type, byte[] data)
		{
			var b = new byte[12 + data.Length];
			Put(b, 0, data.Length);
			Encoding.ASCII.GetBytes(type).CopyTo(b, 4);
			data.CopyTo(b, 8);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + data.Length; i++)
			{
				crc ^= b[i];
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			Put(b, 8 + data.Length, (int)~crc);
			s.Write(b, 0, b.Length);
		}
	}

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Material(Shader shader) { this.shader = shader; name = shader == null ? "" : shader.name; }
		public Shader shader { get; set; }
		public Texture mainTexture { get; set; }
	}

	public class TrailRenderer : Component
	{
		public float startWidth;
		public float endWidth;
	}
}
