// Stand-in for Unity's scene loading and WWW (engine stand-in; no Unity code). Scenes are empty: the
// game builds its world from prefabs. WWW does a real HTTP request; GAME_HOST_MAP points named hosts here.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using UnityEngine.Host;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction, IEngineWait
    {
        internal float m_Progress;
        public bool isDone { get; internal set; }
        public float progress { get { return m_Progress; } }
        public bool allowSceneActivation { get; set; } = true;
        bool IEngineWait.KeepWaiting { get { return !isDone; } }
    }

    public sealed class WWW : IEngineWait
    {
        /// <summary>
        /// Unity's WWW has no timeout, but in this stub a request that takes longer than ten
        /// seconds fails, and the failure message ends up in error.
        /// </summary>
        static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task<HttpResponseMessage> m_Request;
        string m_Text, m_Error;
        bool m_Done;

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            HttpRequestMessage req = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, MapHost(url));
            if (postData != null) req.Content = new ByteArrayContent(postData);
            if (headers != null)
                foreach (KeyValuePair<string, string> h in headers)
                    if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value) && req.Content != null)
                        req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
            m_Request = s_Client.SendAsync(req);
        }

        // GAME_HOST_MAP="host:port=127.0.0.1:port,..." sends a host that the code names to another address.
        static string MapHost(string url)
        {
            string map = Environment.GetEnvironmentVariable("GAME_HOST_MAP");
            if (string.IsNullOrEmpty(map)) return url;
            foreach (string pair in map.Split(','))
            {
                string[] kv = pair.Split('=');
                if (kv.Length == 2 && url.Contains("//" + kv[0].Trim())) return url.Replace("//" + kv[0].Trim(), "//" + kv[1].Trim());
            }
            return url;
        }

        void Finish()
        {
            if (m_Done || !m_Request.IsCompleted) return;
            m_Done = true;
            try
            {
                HttpResponseMessage r = m_Request.Result;
                m_Text = r.Content.ReadAsStringAsync().Result;
                if (!r.IsSuccessStatusCode) m_Error = (int)r.StatusCode + " " + r.ReasonPhrase;
            }
            catch (Exception e) { m_Error = (e.InnerException ?? e).Message; m_Text = ""; }
        }

        public string text { get { Finish(); return m_Text ?? ""; } }
        public string error { get { Finish(); return m_Error; } }
        bool IEngineWait.KeepWaiting { get { Finish(); return !m_Done; } }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static string s_ActiveScene = "Main";
        static AsyncOperation s_Pending;
        static string s_PendingName;

        public static int sceneCount { get { return 1; } }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            s_Pending = new AsyncOperation();
            s_PendingName = sceneName;
            return s_Pending;
        }

        // Each frame: progress rises toward 0.9, and stays there until allowSceneActivation.
        internal static void ActivatePending()
        {
            if (s_Pending == null) return;
            // Unlike real loading, progress here rises by a fixed 0.3 each frame no matter what
            // the scene holds: 0.3, 0.6, then clamped to 0.9, and the scene is swapped on the
            // following frame if activation is allowed.
            if (s_Pending.m_Progress < 0.9f) s_Pending.m_Progress = Mathf.Min(0.9f, s_Pending.m_Progress + 0.3f);
            else if (s_Pending.allowSceneActivation)
            {
                AsyncOperation op = s_Pending;
                Activate();
                op.m_Progress = 1f;
                op.isDone = true;
            }
        }

        static void Activate()
        {
            s_Pending = null;
            Engine.UnloadScene();
            s_ActiveScene = s_PendingName;
        }
    }
}
