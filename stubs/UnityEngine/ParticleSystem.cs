// Stand-in for Unity's ParticleSystem: its main module's start colour only.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        MinMaxGradient m_StartColor = Color.white;

        /// <summary>A handle on the system's settings: setting through it writes to the system, as in Unity.</summary>
        public MainModule main { get { return new MainModule(this); } }

        public struct MainModule
        {
            readonly ParticleSystem m_System;
            internal MainModule(ParticleSystem system) { m_System = system; }
            public MinMaxGradient startColor { get { return m_System.m_StartColor; } set { m_System.m_StartColor = value; } }
        }

        public struct MinMaxGradient
        {
            public Color color;
            public MinMaxGradient(Color color) { this.color = color; }
            public static implicit operator MinMaxGradient(Color color) { return new MinMaxGradient(color); }
        }
    }
}
