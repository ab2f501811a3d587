// Stand-in for the BrainBit TinyPNG client, written from ScriptingExample's calls. The TinyPNG web
// service cannot be reached from here, so its work is done locally and losslessly: the PNG's image
// data is inflated and deflated again at the smallest setting .NET's compression offers, and the
// chunks are written back with their CRCs.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;
using UnityEngine;

namespace BrainBit.TinyPNG
{
    /// <summary>
    /// Compress does the service's work; the next Update raises ProcessData and then Finish on the
    /// main thread, with ResultBytes holding the smaller of the recompressed PNG and the file (empty
    /// when the file cannot be read or is not a PNG).
    /// </summary>
    public class TinyPngThread : MonoBehaviour
    {
        public string Name;
        public bool Logging;

        public event TinyPNGThreadCallback ProcessData;
        public event TinyPNGThreadCallback Finish;

        [NonSerialized]
        private byte[] mResultBytes = new byte[0];
        [NonSerialized]
        private bool mDone;

        static readonly byte[] Signature = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };

        public byte[] ResultBytes
        {
            get { return mResultBytes; }
        }

        public void Compress(string apiKey, string path)
        {
            try
            {
                byte[] source = File.ReadAllBytes(path);
                byte[] packed = Recompress(source);
                mResultBytes = packed.Length < source.Length ? packed : source;
                if (Logging)
                {
                    Debug.Log(string.Format("{0}: compressed {1} from {2} to {3} bytes", Name, path, source.Length, mResultBytes.Length));
                }
            }
            catch (Exception e)
            {
                mResultBytes = new byte[0];
                Debug.LogError(string.Format("{0}: cannot compress {1}: {2}", Name, path, e.Message));
            }
            mDone = true;
        }

        // The IDAT chunks' zlib stream, inflated and deflated again into one IDAT where the first
        // was; every other chunk is kept as it is.
        static byte[] Recompress(byte[] png)
        {
            if (png.Length < Signature.Length || !png.AsSpan(0, Signature.Length).SequenceEqual(Signature))
            {
                throw new InvalidDataException("not a PNG");
            }
            List<KeyValuePair<string, byte[]>> chunks = new List<KeyValuePair<string, byte[]>>();
            MemoryStream idat = new MemoryStream();
            int idatAt = -1;
            for (int pos = Signature.Length; pos < png.Length; )
            {
                int length = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(pos));
                string type = Encoding.ASCII.GetString(png, pos + 4, 4);
                byte[] data = png.AsSpan(pos + 8, length).ToArray();
                pos += 12 + length;
                if (type != "IDAT")
                {
                    chunks.Add(new KeyValuePair<string, byte[]>(type, data));
                    continue;
                }
                if (idatAt < 0)
                {
                    idatAt = chunks.Count;
                    chunks.Add(default(KeyValuePair<string, byte[]>));
                }
                idat.Write(data, 0, data.Length);
            }
            if (idatAt < 0)
            {
                throw new InvalidDataException("no image data");
            }

            idat.Position = 0;
            MemoryStream image = new MemoryStream();
            using (ZLibStream inflate = new ZLibStream(idat, CompressionMode.Decompress))
            {
                inflate.CopyTo(image);
            }
            MemoryStream packed = new MemoryStream();
            using (ZLibStream deflate = new ZLibStream(packed, CompressionLevel.SmallestSize, true))
            {
                image.WriteTo(deflate);
            }
            chunks[idatAt] = new KeyValuePair<string, byte[]>("IDAT", packed.ToArray());

            MemoryStream result = new MemoryStream();
            result.Write(Signature, 0, Signature.Length);
            foreach (KeyValuePair<string, byte[]> chunk in chunks)
            {
                byte[] bytes = new byte[12 + chunk.Value.Length];
                BinaryPrimitives.WriteInt32BigEndian(bytes, chunk.Value.Length);
                Encoding.ASCII.GetBytes(chunk.Key, 0, 4, bytes, 4);
                chunk.Value.CopyTo(bytes, 8);
                BinaryPrimitives.WriteUInt32BigEndian(bytes.AsSpan(8 + chunk.Value.Length), Crc(bytes, 4, 4 + chunk.Value.Length));
                result.Write(bytes, 0, bytes.Length);
            }
            return result.ToArray();
        }

        // The CRC-32 that PNG chunks carry (over the chunk's type and data).
        static uint Crc(byte[] bytes, int offset, int count)
        {
            uint c = 0xFFFFFFFF;
            for (int i = offset; i < offset + count; i++)
            {
                c ^= bytes[i];
                for (int k = 0; k < 8; k++)
                {
                    c = (c & 1) != 0 ? 0xEDB88320 ^ (c >> 1) : c >> 1;
                }
            }
            return ~c;
        }

        void Update()
        {
            if (!mDone)
            {
                return;
            }
            mDone = false;
            if (ProcessData != null)
            {
                ProcessData(this);
            }
            if (Finish != null)
            {
                Finish(this);
            }
        }
    }
}
