// Stand-in for Unity's math (engine stand-in; no Unity code): LayerMask (a 32-bit layer bit mask).
namespace UnityEngine
{
    public struct LayerMask
    {
        int m_Mask;

        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
    }
}
