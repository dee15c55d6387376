// Stand-in for Unity's RenderTexture: a texture a camera renders into (no rendering here).
namespace UnityEngine
{
    public enum RenderTextureFormat
    {
        ARGB32 = 0
    }

    public class RenderTexture : Texture
    {
        public int depth { get; set; }

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format)
        {
            return new RenderTexture { width = width, height = height, depth = depthBuffer };
        }
    }
}
