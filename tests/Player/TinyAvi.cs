/*
 * Builds a complete RIFF AVI in memory and writes it to the given path, which it returns. The file
 * holds one header list with a single video stream, then a movi list with one chunk per frame, and
 * no index.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;

namespace Tests.Player
{
	/// <summary>
	/// Writes a small uncompressed AVI (24-bit frames, one colour each) for the player tests.
	/// </summary>
	static class TinyAvi
	{
		public static string Write(string path, int width, int height, int fps, Color[] frames)
		{
			// Each DIB row is padded to a multiple of four bytes: width 5 gives 15 bytes, and (15
			// + 3) & ~3 = 16.
			int stride = (width * 3 + 3) & ~3;
			// Main header fields: microseconds per frame (100000 at 10 fps), total frames, one
			// stream, a buffer size of one frame, then width and height.
			byte[] avih = Ints(1000000 / fps, 0, 0, 0, frames.Length, 0, 1, stride * height, width, height, 0, 0, 0, 0);
			byte[] strh = Concat(Encoding.ASCII.GetBytes("vidsDIB "), Ints(0, 0, 0, 1, fps, 0, frames.Length, stride * height, -1, 0, 0, 0));
			byte[] strf = Concat(Ints(40, width, height), new byte[] { 1, 0, 24, 0 }, Ints(0, stride * height, 0, 0, 0, 0));
			byte[][] movi = frames.Select(c => Chunk("00db", Frame(c, width, height, stride))).ToArray();
			byte[] riff = Concat(Encoding.ASCII.GetBytes("AVI "),
				List("hdrl", Chunk("avih", avih), List("strl", Chunk("strh", strh), Chunk("strf", strf))),
				List("movi", movi));
			File.WriteAllBytes(path, Chunk("RIFF", riff));
			return path;
		}

		static byte[] Frame(Color c, int width, int height, int stride)
		{
			byte[] data = new byte[stride * height];
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					// DIB pixels are stored blue, green, red, and the padding bytes at the end of
					// each row stay zero.
					data[y * stride + x * 3] = c.B;
					data[y * stride + x * 3 + 1] = c.G;
					data[y * stride + x * 3 + 2] = c.R;
				}
			return data;
		}

		static byte[] Ints(params int[] values)
		{
			return values.SelectMany(BitConverter.GetBytes).ToArray();
		}

		static byte[] Concat(params byte[][] parts)
		{
			return parts.SelectMany(p => p).ToArray();
		}

		static byte[] Chunk(string id, byte[] data)
		{
			// The size field holds the unpadded length. An odd-length body gets one zero byte
			// after it, because RIFF chunks start on even offsets.
			return Concat(Encoding.ASCII.GetBytes(id), Ints(data.Length), data, new byte[data.Length & 1]);
		}

		static byte[] List(string type, params byte[][] children)
		{
			return Chunk("LIST", Concat(Encoding.ASCII.GetBytes(type), Concat(children)));
		}
	}
}
