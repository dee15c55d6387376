using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Static UI helpers for the Lua scripts: objects, textures, screen capture and canvas geometry.
/// </summary>
public static class UIUtils
{
    /// <summary>
    /// A new GameObject under parent, with the given local position and local euler angles.
    /// </summary>
    public static GameObject CreateGameObject(Transform parent, string name = "GameObject", Vector3 position = default(Vector3), Vector3 angle = default(Vector3))
    {
        GameObject go = new GameObject(name ?? "GameObject");
        go.transform.SetParent(parent, false);
        go.transform.localPosition = position;
        go.transform.localEulerAngles = angle;
        return go;
    }

    /// <summary>
    /// Puts go under parent and resets it: filling the parent, or laid out as prefab when given.
    /// </summary>
    public static void AttachAndReset(GameObject go, Transform parent, GameObject prefab = null)
    {
        RectTransform rt = (RectTransform)go.transform;
        rt.SetParent(parent, false);
        rt.localPosition = Vector3.zero;
        rt.localScale = Vector3.one;
        if (prefab == null)
        {
            rt.anchorMin = Vector2.zero;
            rt.anchorMax = Vector2.one;
            rt.sizeDelta = Vector2.zero;
            rt.offsetMin = Vector2.zero;
            rt.offsetMax = Vector2.zero;
            return;
        }
        RectTransform from = (RectTransform)prefab.transform;
        rt.sizeDelta = from.sizeDelta;
        rt.localPosition = from.localPosition;
        rt.offsetMin = from.offsetMin;
        rt.offsetMax = from.offsetMax;
    }

    /// <summary>
    /// A copy of tex scaled by factor, each pixel sampled bilinearly.
    /// </summary>
    public static Texture2D ScaleTextureBilinear(Texture2D tex, float factor)
    {
        return SizeTextureBilinear(tex, new Vector2(tex.width * factor, tex.height * factor));
    }

    /// <summary>
    /// A copy of tex resized to size (rounded up), each pixel sampled bilinearly.
    /// </summary>
    public static Texture2D SizeTextureBilinear(Texture2D tex, Vector2 size)
    {
        int w = Mathf.CeilToInt(size.x), h = Mathf.CeilToInt(size.y);
        Texture2D result = new Texture2D(w, h, tex.format, false);
        Color[] pixels = new Color[w * h];
        float sx = (float)tex.width / w, sy = (float)tex.height / h;
        for (int y = 0; y < h; y++)
        {
            for (int x = 0; x < w; x++)
            {
                // The destination pixel's centre falls at the same relative place in the source.
                pixels[y * w + x] = Bilinear(tex, (x + 0.5f) * sx - 0.5f, (y + 0.5f) * sy - 0.5f);
            }
        }
        result.SetPixels(pixels);
        result.Apply();
        return result;
    }

    /// <summary>
    /// The colour at (x, y) in pixel units, blended from the four nearest pixels; edges are clamped.
    /// </summary>
    static Color Bilinear(Texture2D tex, float x, float y)
    {
        x = Mathf.Clamp(x, 0f, tex.width - 1);
        y = Mathf.Clamp(y, 0f, tex.height - 1);
        int x0 = (int)x, y0 = (int)y;
        float fx = x - x0, fy = y - y0;
        Color bottom = Color.Lerp(tex.GetPixel(x0, y0), tex.GetPixel(x0 + 1, y0), fx);
        Color top = Color.Lerp(tex.GetPixel(x0, y0 + 1), tex.GetPixel(x0 + 1, y0 + 1), fx);
        return Color.Lerp(bottom, top, fy);
    }

    /// <summary>
    /// Makes a RenderTexture of the image's size the camera's target and the image's texture.
    /// </summary>
    public static void GetCameraRawImage(ref RawImage img, Camera cam, int depth = 24, RenderTextureFormat format = RenderTextureFormat.ARGB32)
    {
        Rect rect = img.rectTransform.rect;
        RenderTexture rt = RenderTexture.GetTemporary((int)rect.width, (int)rect.height, depth, format);
        cam.targetTexture = rt;
        img.texture = rt;
    }

    /// <summary>
    /// The element's rect in the canvas's local space: its corners brought into the canvas, so any
    /// scale between the two counts.
    /// </summary>
    public static Rect GetRectInCanvas(Canvas canvas, RectTransform rectTrans)
    {
        Vector2 min = canvas.transform.InverseTransformPoint(rectTrans.TransformPoint(rectTrans.rect.min));
        Vector2 max = canvas.transform.InverseTransformPoint(rectTrans.TransformPoint(rectTrans.rect.max));
        return new Rect(min, max - min);
    }

    /// <summary>
    /// Destroys every child of t (at the end of the frame).
    /// </summary>
    public static void DestroyChildren(Transform t)
    {
        foreach (Transform child in t)
        {
            Object.Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// Shows or hides each child of t.
    /// </summary>
    public static void SetAllChildrenActive(Transform t, bool active)
    {
        foreach (Transform child in t)
        {
            child.gameObject.SetActive(active);
        }
    }

    /// <summary>
    /// Sets the layer of t and of everything under it.
    /// </summary>
    public static void SetAllChildrenLayer(Transform t, int layer)
    {
        t.gameObject.layer = layer;
        foreach (Transform child in t)
        {
            SetAllChildrenLayer(child, layer);
        }
    }

    /// <summary>
    /// A sprite over the whole texture, pivot at its bottom left.
    /// </summary>
    public static Sprite TextureToSprite(Texture tex)
    {
        return Sprite.Create((Texture2D)tex, new Rect(0f, 0f, tex.width, tex.height), Vector2.zero);
    }

    /// <summary>
    /// A same-size copy of tex turned counter-clockwise by degrees about its centre; uncovered pixels are clear.
    /// </summary>
    public static Texture2D RotateTexture(Texture2D tex, float degrees)
    {
        int w = tex.width, h = tex.height;
        Color32[] src = tex.GetPixels32();
        Color32[] dst = new Color32[src.Length];
        float rad = -degrees * Mathf.Deg2Rad, cos = Mathf.Cos(rad), sin = Mathf.Sin(rad);
        float cx = w * 0.5f, cy = h * 0.5f;
        for (int y = 0; y < h; y++)
        {
            for (int x = 0; x < w; x++)
            {
                // Turn the pixel's centre back to find where it came from.
                float px = x + 0.5f - cx, py = y + 0.5f - cy;
                int sx = Mathf.FloorToInt(px * cos - py * sin + cx);
                int sy = Mathf.FloorToInt(px * sin + py * cos + cy);
                if (sx >= 0 && sy >= 0 && sx < w && sy < h)
                {
                    dst[y * w + x] = src[sy * w + sx];
                }
            }
        }
        Texture2D result = new Texture2D(w, h, tex.format, false);
        result.SetPixels32(dst);
        result.Apply();
        return result;
    }

    /// <summary>
    /// The Image on go (added when missing) showing sprite at its native size.
    /// </summary>
    public static Image AddImage(GameObject go, Sprite sprite)
    {
        Image img = go.GetComponent<Image>();
        if (img == null)
        {
            img = go.AddComponent<Image>();
        }
        img.sprite = sprite;
        img.SetNativeSize();
        return img;
    }

    /// <summary>
    /// The unit vector at degrees counter-clockwise from the x axis.
    /// </summary>
    public static Vector2 AngleToVector2D(float degrees)
    {
        float rad = degrees * Mathf.Deg2Rad;
        return new Vector2(Mathf.Cos(rad), Mathf.Sin(rad));
    }

    /// <summary>
    /// The angle from one vector to the other in degrees, negative when to lies counter-clockwise of from.
    /// </summary>
    public static float VectorAngle(Vector2 from, Vector2 to)
    {
        float angle = Vector2.Angle(from, to);
        return from.x * to.y - from.y * to.x > 0f ? -angle : angle;
    }

    /// <summary>
    /// Captures rect (the whole screen when it is the default) at the end of the frame and calls back with it.
    /// </summary>
    public static void PrintScreenNextFrame(MonoBehaviour mono, UnityAction<Texture2D> callback = null, Rect rect = default(Rect), Vector2 dest = default(Vector2))
    {
        mono.StartCoroutine(PrintScreenRoutine(callback, rect, dest));
    }

    static IEnumerator PrintScreenRoutine(UnityAction<Texture2D> callback, Rect rect, Vector2 dest)
    {
        yield return new WaitForEndOfFrame();
        Texture2D tex = PrintScreen(rect, dest);
        if (callback != null)
        {
            callback(tex);
        }
    }

    /// <summary>
    /// Reads rect of the screen (the whole screen when it is the default) into a new texture at dest.
    /// </summary>
    public static Texture2D PrintScreen(Rect rect, Vector2 dest = default(Vector2))
    {
        if (rect == default(Rect))
        {
            rect = new Rect(0f, 0f, Screen.width, Screen.height);
        }
        Texture2D tex = new Texture2D((int)rect.width, (int)rect.height, TextureFormat.RGB24, false);
        tex.ReadPixels(rect, (int)dest.x, (int)dest.y);
        tex.Apply();
        return tex;
    }

    /// <summary>
    /// The screen point in the canvas's local space.
    /// </summary>
    public static Vector2 ScreenPointToLocalPoint(Canvas canvas, Vector3 screenPoint)
    {
        Camera cam = canvas.renderMode == RenderMode.ScreenSpaceOverlay ? null : canvas.worldCamera;
        Vector2 local;
        RectTransformUtility.ScreenPointToLocalPointInRectangle((RectTransform)canvas.transform, screenPoint, cam, out local);
        return local;
    }
}
