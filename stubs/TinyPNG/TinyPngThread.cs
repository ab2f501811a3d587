// Stand-in for the BrainBit TinyPNG client, written from ScriptingExample's calls. The TinyPNG web
// service cannot be reached from here, so nothing is posted: the result is the file's own bytes.
using System;
using System.IO;
using UnityEngine;

namespace BrainBit.TinyPNG
{
    /// <summary>
    /// Compress reads the file; the next Update raises ProcessData and then Finish on the main
    /// thread, with ResultBytes holding the file's bytes (empty when the file cannot be read).
    /// </summary>
    public class TinyPngThread : MonoBehaviour
    {
        public string Name;
        public bool Logging;

        public event TinyPNGThreadCallback ProcessData;
        public event TinyPNGThreadCallback Finish;

        [NonSerialized]
        private byte[] mResultBytes = new byte[0];
        [NonSerialized]
        private bool mDone;

        public byte[] ResultBytes
        {
            get { return mResultBytes; }
        }

        public void Compress(string apiKey, string path)
        {
            try
            {
                mResultBytes = File.ReadAllBytes(path);
                if (Logging)
                {
                    Debug.Log(string.Format("{0}: read {1} bytes from {2}; the TinyPNG service is not reachable here, so the result is the file unchanged", Name, mResultBytes.Length, path));
                }
            }
            catch (Exception e)
            {
                mResultBytes = new byte[0];
                Debug.LogError(string.Format("{0}: cannot read {1}: {2}", Name, path, e.Message));
            }
            mDone = true;
        }

        void Update()
        {
            if (!mDone)
            {
                return;
            }
            mDone = false;
            if (ProcessData != null)
            {
                ProcessData(this);
            }
            if (Finish != null)
            {
                Finish(this);
            }
        }
    }
}
