/*
 * Builds the sample on a fresh GameObject and presses its Start GUI button through
 * GuiLog.PendingClick. The worker's ProcessData result is captured. ImageData parses both the
 * shipped PNG and the result, so the test can require a smaller file with identical decompressed
 * image data.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Text;
using BrainBit.TinyPNG;
using UnityEngine;
using UnityEngine.Host;
using Xunit;

// The TinyPNG sample as its scene holds it: on a quad (a MeshRenderer), its ApiKey set in the
// Inspector; its Start button compresses the shipped placeholder image and shows the result.
[Collection("Engine")]
public class TinyPngTests
{
    // The joined image data of a PNG, after checking its signature, chunk CRCs, IHDR first and IEND last.
    static byte[] ImageData(byte[] png)
    {
        // The eight-byte PNG signature.
        Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, png[..8]);
        MemoryStream idat = new MemoryStream();
        string type = null;
        // Each chunk is a 4-byte big-endian length, a 4-byte type, the data and a 4-byte CRC, so
        // the next chunk starts 12 + length bytes on.
        for (int pos = 8; pos < png.Length; )
        {
            int length = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(pos));
            type = Encoding.ASCII.GetString(png, pos + 4, 4);
            // The chunk at offset 8 must be IHDR.
            Assert.True(pos > 8 || type == "IHDR");
            // Bitwise CRC-32 over type and data, as PNG defines it: reflected polynomial, all-ones
            // start, complemented at the end.
            uint crc = 0xFFFFFFFF;
            for (int i = pos + 4; i < pos + 8 + length; i++)
            {
                crc ^= png[i];
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            Assert.Equal(~crc, BinaryPrimitives.ReadUInt32BigEndian(png.AsSpan(pos + 8 + length)));
            // IDAT data is joined in file order, since one zlib stream may span several chunks.
            if (type == "IDAT") idat.Write(png, pos + 8, length);
            pos += 12 + length;
        }
        // type holds the last chunk read.
        Assert.Equal("IEND", type);
        idat.Position = 0;
        MemoryStream image = new MemoryStream();
        // Equal inflated data means identical filtered scanlines, which is stricter than equal
        // pixels.
        using (ZLibStream inflate = new ZLibStream(idat, CompressionMode.Decompress)) inflate.CopyTo(image);
        return image.ToArray();
    }

    [Fact]
    public void StartWithAnApiKeyShowsTheLosslesslyRecompressedImageAndWithoutOneDoesNothing()
    {
        BootedGame.Start();
        GameObject go = new GameObject("ScriptingExample");
        MeshRenderer quad = go.AddComponent<MeshRenderer>();
        ScriptingExample example = go.AddComponent<ScriptingExample>();
        // The worker child is already present right after AddComponent.
        TinyPngThread thread = go.transform.Find("New Thread").GetComponent<TinyPngThread>();
        byte[] result = null;
        thread.ProcessData += t => result = t.ResultBytes;
        // _texture is private, so it is read by reflection after the run.
        FieldInfo texture = typeof(ScriptingExample).GetField("_texture", BindingFlags.NonPublic | BindingFlags.Instance);
        try
        {
            GuiLog.PendingClick = "Start";
            BootedGame.Frames(3);
            // Without an ApiKey a Start click produces no result.
            Assert.Null(result);

            example.ApiKey = "inspector-key";
            GuiLog.PendingClick = "Start";
            BootedGame.Frames(3);
            byte[] file = File.ReadAllBytes(Application.dataPath + "/unitytinypng/Example/Img/BrainBitStudios.png");
            Assert.NotNull(result);
            Assert.True(result.Length < file.Length);
            Assert.Equal(ImageData(file), ImageData(result));
            Texture2D shown = (Texture2D)texture.GetValue(example);
            Assert.Equal(32, shown.width);
            Assert.False(thread);  // the sample's clean-up destroys the worker
        }
        finally
        {
            UnityEngine.Object.Destroy(go);
            // One frame lets the destroy take effect before the next test in the collection.
            BootedGame.Frames(1);
        }
    }
}
