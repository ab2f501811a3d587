// Stand-in for Unity's textures and other art assets (engine stand-in; no Unity code): Texture,
// Texture2D, RenderTexture, Sprite as named placeholders with sizes and sampling settings.
using System;

namespace UnityEngine
{
    /// <summary>
    /// Textures here are placeholders that keep only a name, a size and sampling settings; no
    /// pixels are stored or drawn.
    /// </summary>
    public enum FilterMode { Bilinear = 1 }
    public enum TextureWrapMode { Repeat = 0, Clamp = 1 }
    public enum RenderTextureFormat { Default = 7, R8 = 16 }

    public class Texture : Object
    {
        int m_Width = 4;
        int m_Height = 4;
        FilterMode m_FilterMode = FilterMode.Bilinear;
        TextureWrapMode m_WrapMode = TextureWrapMode.Repeat;

        protected Texture() { }

        public virtual int width { get { return m_Width; } set { m_Width = value; } }
        public virtual int height { get { return m_Height; } set { m_Height = value; } }
        public FilterMode filterMode { get { return m_FilterMode; } set { m_FilterMode = value; } }
        public TextureWrapMode wrapMode { get { return m_WrapMode; } set { m_WrapMode = value; } }
    }

    public sealed class Texture2D : Texture
    {
        internal Texture2D() { }
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        // Takes the size from a PNG header; anything else fails and leaves Unity's 8x8 error image.
        public bool LoadImage(byte[] data) { return LoadImage(data, false); }
        public bool LoadImage(byte[] data, bool markNonReadable)
        {
            // Only the PNG signature and IHDR size are read; Unity also decodes the pixels.
            byte[] sig = { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A };
            bool png = data != null && data.Length >= 24;
            for (int i = 0; png && i < sig.Length; i++) png = data[i] == sig[i];
            png = png && data[12] == (byte)'I' && data[13] == (byte)'H' && data[14] == (byte)'D' && data[15] == (byte)'R';
            if (!png)
            {
                width = 8;
                height = 8;
                return false;
            }
            width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
            height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            return true;
        }
    }

    public class RenderTexture : Texture
    {
        int m_AntiAliasing = 1;

        internal RenderTexture() { }
        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
        /// <summary>
        /// Depth and format are dropped, unlike Unity, which keeps them.
        /// </summary>
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width;
            this.height = height;
        }

        public int antiAliasing { get { return m_AntiAliasing; } set { m_AntiAliasing = value; } }
        public void Release() { }
    }

    public sealed class Sprite : Object
    {
        internal Sprite() { }
    }

    public sealed class Graphics
    {
        /// <summary>
        /// Blits do nothing here, while Unity copies source into dest.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest) { }
        public static void Blit(Texture source, RenderTexture dest, Material mat) { }
    }

    public enum FogMode { Linear = 1, ExponentialSquared = 3 }

    public sealed class RenderSettings : Object
    {
        public static bool fog { get; set; }
        public static Color fogColor { get; set; } = new Color(0.5f, 0.5f, 0.5f, 1f);
        public static FogMode fogMode { get; set; } = FogMode.ExponentialSquared;
        public static float fogStartDistance { get; set; }
        public static float fogEndDistance { get; set; } = 300f;
    }
}
