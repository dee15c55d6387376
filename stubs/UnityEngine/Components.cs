// Stand-in for Unity's Camera, SpriteRenderer, AnimationEvent and the inspector attributes.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
        public RenderTexture targetTexture;

        /// <summary>The first enabled camera tagged "MainCamera".</summary>
        public static Camera main
        {
            get
            {
                foreach (GameObject go in Engine.AllGameObjects())
                {
                    Camera c = go.GetComponent<Camera>();
                    if (c != null && go.CompareTag("MainCamera") && c.isActiveAndEnabled) { return c; }
                }
                return null;
            }
        }
    }

    public class SpriteRenderer : Component
    {
        public Color color = Color.white;
    }

    public class AnimationEvent { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        /// <summary>
        /// The tooltip text is dropped in this stub, unlike Unity, which keeps it in the
        /// attribute's tooltip field.
        /// </summary>
        public TooltipAttribute(string tooltip) { }
    }
}
