/*
 * Declares two callback delegate types: one takes no arguments and one receives a TinyPngThread.
 */
using UnityEngine;

namespace BrainBit.TinyPNG
{
    public delegate void TinyPNGCallback();
    public delegate void TinyPNGThreadCallback(TinyPngThread thread);
}
