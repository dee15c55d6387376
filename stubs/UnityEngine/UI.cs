// Stand-in for Unity's UI graphics: Graphic, Image, mesh effects, CanvasRenderer, Sprite and Selectable.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }

    /// <summary>A sprite: a rect of a texture, in pixels.</summary>
    public sealed class Sprite : Object
    {
        public Texture2D texture { get; internal set; }
        public Rect rect { get; internal set; }
        /// <summary>The pivot in pixels from the rect's lower left corner.</summary>
        public Vector2 pivot { get; internal set; }

        /// <summary>A sprite over rect of texture; pivot is a fraction of the rect.</summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, pivot = Vector2.Scale(pivot, rect.size) };
        }
    }

    /// <summary>
    /// Draws a graphic's mesh. The renderer is not rebuilt: it keeps the last mesh set, as a vertex
    /// list and a triangle index list, where tests read it.
    /// </summary>
    public sealed class CanvasRenderer : Component
    {
        public List<UIVertex> vertices { get; private set; } = new List<UIVertex>();
        public List<int> indices { get; private set; } = new List<int>();

        public void SetMesh(Mesh mesh)
        {
            vertices = new List<UIVertex>(mesh.m_Vertices);
            indices = new List<int>(mesh.m_Indices);
        }
    }
}

namespace UnityEngine.Sprites
{
    public static class DataUtility
    {
        /// <summary>The sprite's rect in its texture as UVs: (xMin, yMin, xMax, yMax).</summary>
        public static Vector4 GetOuterUV(Sprite sprite)
        {
            Rect r = sprite.rect;
            float w = sprite.texture.width, h = sprite.texture.height;
            return new Vector4(r.xMin / w, r.yMin / h, r.xMax / w, r.yMax / h);
        }
    }
}

namespace UnityEngine.UI
{
    public interface IMeshModifier
    {
        void ModifyMesh(VertexHelper verts);
    }

    /// <summary>
    /// Base of the drawn UI elements. A graphic whose vertices are dirty is rebuilt when the frame
    /// renders: OnPopulateMesh into a VertexHelper, then each IMeshModifier on its GameObject, then
    /// the mesh goes to its CanvasRenderer. No Canvas is needed here.
    /// </summary>
    public abstract class Graphic : UIBehaviour
    {
        static readonly List<Graphic> s_Dirty = new List<Graphic>();

        static Graphic()
        {
            Engine.OnRender += RebuildDirty;
            Engine.OnReset += s_Dirty.Clear;
        }

        [SerializeField] Color m_Color = Color.white;

        public virtual Color color
        {
            get { return m_Color; }
            set
            {
                if (m_Color == value) { return; }
                m_Color = value;
                SetVerticesDirty();
            }
        }

        /// <summary>The RectTransform, which replaces a plain Transform as Unity's required component does.</summary>
        public RectTransform rectTransform
        {
            get { return transform as RectTransform ?? gameObject.AddComponent<RectTransform>(); }
        }

        public CanvasRenderer canvasRenderer
        {
            get { return GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>(); }
        }

        public virtual void SetVerticesDirty()
        {
            if (IsActive() && !s_Dirty.Contains(this)) { s_Dirty.Add(this); }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            SetVerticesDirty();
        }

        static void RebuildDirty()
        {
            Graphic[] dirty = s_Dirty.ToArray();
            s_Dirty.Clear();
            foreach (Graphic g in dirty)
            {
                if (g && g.IsActive()) { g.UpdateGeometry(); }
            }
        }

        void UpdateGeometry()
        {
            var vh = new VertexHelper();
            Rect r = rectTransform.rect;
            if (r.width >= 0f && r.height >= 0f) { OnPopulateMesh(vh); }
            foreach (IMeshModifier m in GetComponents<IMeshModifier>()) { m.ModifyMesh(vh); }
            var mesh = new Mesh();
            vh.FillMesh(mesh);
            canvasRenderer.SetMesh(mesh);
        }

        /// <summary>A quad over the rect in the graphic's colour.</summary>
        protected virtual void OnPopulateMesh(VertexHelper vh) { PopulateQuad(vh, new Vector4(0f, 0f, 1f, 1f)); }

        /// <summary>A quad over the rect with the given UVs (xMin, yMin, xMax, yMax).</summary>
        internal void PopulateQuad(VertexHelper vh, Vector4 uv)
        {
            Rect r = rectTransform.rect;
            vh.Clear();
            vh.AddVert(Vert(r.xMin, r.yMin, uv.x, uv.y));
            vh.AddVert(Vert(r.xMin, r.yMax, uv.x, uv.w));
            vh.AddVert(Vert(r.xMax, r.yMax, uv.z, uv.w));
            vh.AddVert(Vert(r.xMax, r.yMin, uv.z, uv.y));
            vh.AddTriangle(0, 1, 2);
            vh.AddTriangle(2, 3, 0);
        }

        UIVertex Vert(float x, float y, float u, float v)
        {
            return new UIVertex { position = new Vector3(x, y, 0f), color = color, uv0 = new Vector2(u, v) };
        }
    }

    public abstract class MaskableGraphic : Graphic { }

    /// <summary>Draws its sprite over the rect (simple type); without a sprite, a plain quad.</summary>
    public class Image : MaskableGraphic
    {
        [SerializeField] Sprite m_Sprite;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set
            {
                if (ReferenceEquals(m_Sprite, value)) { return; }
                m_Sprite = value;
                SetVerticesDirty();
            }
        }

        /// <summary>The sprite drawn: no override is ever set here, so sprite.</summary>
        public Sprite overrideSprite
        {
            get { return m_Sprite; }
        }

        /// <summary>Sizes the rect to the sprite's pixels (100 pixels per unit on a reference canvas).</summary>
        public void SetNativeSize()
        {
            if (overrideSprite == null) { return; }
            rectTransform.anchorMax = rectTransform.anchorMin;
            rectTransform.sizeDelta = overrideSprite.rect.size;
            SetVerticesDirty();
        }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            if (overrideSprite == null) { base.OnPopulateMesh(vh); return; }
            PopulateQuad(vh, Sprites.DataUtility.GetOuterUV(overrideSprite));
        }
    }

    /// <summary>Base of mesh effects: changes the mesh of the graphic on the same GameObject.</summary>
    public abstract class BaseMeshEffect : UIBehaviour, IMeshModifier
    {
        protected Graphic graphic { get { return GetComponent<Graphic>(); } }

        protected override void OnEnable()
        {
            if (graphic != null) { graphic.SetVerticesDirty(); }
        }

        protected override void OnDisable()
        {
            if (graphic != null) { graphic.SetVerticesDirty(); }
        }

        public virtual void ModifyMesh(Mesh mesh)
        {
            using (var vh = new VertexHelper(mesh))
            {
                ModifyMesh(vh);
                vh.FillMesh(mesh);
            }
        }

        public abstract void ModifyMesh(VertexHelper vh);
    }

    /// <summary>Base of the interactive UI controls.</summary>
    public class Selectable : UIBehaviour { }
}
