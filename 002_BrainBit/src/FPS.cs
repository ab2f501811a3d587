/*
 * Keeps a single frame-rate counter alive across scenes. Update counts frames and elapsed time and
 * recomputes the rate about every half second. OnGUI draws the latest value as black 30-point
 * text.
 */
using UnityEngine;
using System.Text;

public class FPS : MonoBehaviour
{
    private static FPS mInstance = null;

    private const float calcRate = 0.5f;
    private int frameCount = 0;
    private float rateDuration = 0;
    int fps = 0;
    GUIStyle bb;//样式  

    private StringBuilder mStbFps;
    private StringBuilder mStbSpeed;

    void Awake()
    {
        lock (this)
        {
            // The first instance is kept across scene loads, and any later copy destroys its whole
            // GameObject at once.
            if (mInstance == null)
            {
                mInstance = this;
                DontDestroyOnLoad(this.gameObject);
            }
            else
            {
                DestroyImmediate(this.gameObject);
            }
        }
    }

    void Start()
    {
        frameCount = 0;
        rateDuration = 0;
        fps = 0;
        bb = new GUIStyle();
        bb.normal.background = null;
        bb.normal.textColor = Color.black;
        bb.fontSize = 30;
        this.mStbFps = new StringBuilder(8);
        this.mStbSpeed = new StringBuilder(10);
    }

    void Update()
    {
        this.frameCount += 1;
        this.rateDuration += Time.deltaTime;
        // The rate is averaged over the window. For example, 31 frames in 0.52 s gives (int)59.6 =
        // 59, and then both counters restart.
        if (this.rateDuration > calcRate)
        {
            this.fps = (int)(this.frameCount / this.rateDuration);
            this.frameCount = 0;
            this.rateDuration = 0;
        }
    }

    void OnGUI()
    {
        // The same builder is emptied and refilled on every GUI pass, so no new builder is made
        // each time.
        this.mStbFps.Remove(0, this.mStbFps.Length);
        this.mStbFps.Append("FPS=");
        this.mStbFps.Append(this.fps);
        GUI.Label(new Rect(Screen.width * 0.5f, 0, 100, 200), this.mStbFps.ToString(), bb);
    }
}
