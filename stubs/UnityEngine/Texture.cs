// Stand-in for Unity's engine API (Texture, Texture2D). Not Unity: a texture keeps its size and the encoded image it was
// loaded from; LoadImage reads the size from the PNG or JPEG header, EncodeToPNG writes a real PNG.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        byte[] png; // the PNG this texture was loaded from, if any

        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        public bool LoadImage(byte[] data)
        {
            if (data == null || !ReadSize(data, out var w, out var h)) { width = height = 8; png = null; return false; }
            width = w; height = h;
            png = data[0] == 0x89 ? data : null;
            return true;
        }

        static bool ReadSize(byte[] d, out int w, out int h)
        {
            w = h = 0;
            if (d.Length >= 24 && d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
            {
                w = BigEndian(d, 16); h = BigEndian(d, 20);
                return true;
            }
            if (d.Length < 4 || d[0] != 0xFF || d[1] != 0xD8) return false;
            for (int i = 2; i + 9 < d.Length;) // JPEG: walk the segments up to a start-of-frame marker
            {
                if (d[i] != 0xFF) return false;
                int marker = d[i + 1], len = (d[i + 2] << 8) | d[i + 3];
                if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                {
                    h = (d[i + 5] << 8) | d[i + 6]; w = (d[i + 7] << 8) | d[i + 8];
                    return true;
                }
                i += 2 + len;
            }
            return false;
        }
        static int BigEndian(byte[] d, int i) => (d[i] << 24) | (d[i + 1] << 16) | (d[i + 2] << 8) | d[i + 3];

        /// <summary>The loaded PNG, else a transparent PNG of this size.</summary>
        public byte[] EncodeToPNG()
        {
            if (png != null) return (byte[])png.Clone();
            var raw = new MemoryStream();
            using (var z = new ZLibStream(raw, CompressionLevel.Fastest, true))
            {
                var row = new byte[1 + width * 4]; // filter byte 0, then RGBA zeros
                for (int y = 0; y < height; y++) z.Write(row, 0, row.Length);
            }
            var ms = new MemoryStream();
            ms.Write(new byte[] { 0x89, (byte)'P', (byte)'N', (byte)'G', 13, 10, 26, 10 });
            var ihdr = new byte[13];
            Put(ihdr, 0, width); Put(ihdr, 4, height);
            ihdr[8] = 8; ihdr[9] = 6; // 8 bits per sample, RGBA
            Chunk(ms, "IHDR", ihdr);
            Chunk(ms, "IDAT", raw.ToArray());
            Chunk(ms, "IEND", new byte[0]);
            return ms.ToArray();
        }

        static void Put(byte[] b, int i, int v) { b[i] = (byte)(v >> 24); b[i + 1] = (byte)(v >> 16); b[i + 2] = (byte)(v >> 8); b[i + 3] = (byte)v; }

        static void Chunk(Stream s, string type, byte[] data)
        {
            var head = new byte[8];
            Put(head, 0, data.Length);
            Encoding.ASCII.GetBytes(type, 0, 4, head, 4);
            s.Write(head);
            s.Write(data);
            uint crc = 0xFFFFFFFF;
            foreach (var b in head.AsSpan(4).ToArray().Concat(data))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            var tail = new byte[4];
            Put(tail, 0, (int)~crc);
            s.Write(tail);
        }
    }
}
