// Stand-in for Unity's textures: a Texture2D is a plain array of pixels.
using System;

namespace UnityEngine
{
    public enum TextureFormat
    {
        RGB24 = 3,
        RGBA32 = 4
    }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        Color[] m_Pixels;

        public TextureFormat format { get; private set; }

        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }

        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width;
            this.height = height;
            format = textureFormat;
            m_Pixels = new Color[width * height];
        }

        /// <summary>
        /// Out-of-range coordinates are always clamped in this stub, while Unity clamps or repeats
        /// them according to the texture's wrapMode.
        /// </summary>
        public Color GetPixel(int x, int y)
        {
            x = Mathf.Clamp(x, 0, width - 1);
            y = Mathf.Clamp(y, 0, height - 1);
            return m_Pixels[y * width + x];
        }

        public void SetPixel(int x, int y, Color color)
        {
            if (x < 0 || y < 0 || x >= width || y >= height) { return; }
            m_Pixels[y * width + x] = Stored(color);
        }

        public void SetPixels(Color[] colors)
        {
            if (colors.Length != m_Pixels.Length) { throw new ArgumentException("Array size must be at least width*height"); }
            for (int i = 0; i < colors.Length; i++) { m_Pixels[i] = Stored(colors[i]); }
        }

        public Color32[] GetPixels32() { return Array.ConvertAll(m_Pixels, c => (Color32)c); }
        public void SetPixels32(Color32[] colors) { SetPixels(Array.ConvertAll(colors, c => (Color)c)); }

        /// <summary>A format without alpha keeps every pixel opaque.</summary>
        Color Stored(Color c)
        {
            if (format == TextureFormat.RGB24) { c.a = 1f; }
            return c;
        }

        /// <summary>
        /// Does nothing in this stub, while Unity's Apply uploads the changed pixels to the GPU.
        /// </summary>
        public void Apply() { }

        /// <summary>Copies the screen pixels inside rect (from the bottom left) to (destX, destY).</summary>
        public void ReadPixels(Rect source, int destX, int destY)
        {
            Color[] screen = Screen.pixels;
            int sx = (int)source.x, sy = (int)source.y;
            for (int y = 0; y < (int)source.height; y++)
            {
                for (int x = 0; x < (int)source.width; x++)
                {
                    int px = sx + x, py = sy + y;
                    if (px < 0 || py < 0 || px >= Screen.width || py >= Screen.height) { continue; }
                    SetPixel(destX + x, destY + y, screen[py * Screen.width + px]);
                }
            }
        }
    }
}
