using UnityEngine;

/// <summary>
/// One audio id of SEHAudioManager: its AudioSource (on its own child object) and whether it is
/// music or a sound.
/// </summary>
public class SEHAudioUnit
{
    private string mAudioId;
    private AudioType mAudioType;
    private AudioSource mAudioSource;
    // Set when ResumeAudio(false) stopped a playing source, so that ResumeAudio(true) plays it again.
    private bool mIsPaused = false;

    public SEHAudioUnit(string audioId, AudioType type, AudioSource source)
    {
        mAudioId = audioId;
        mAudioType = type;
        mAudioSource = source;
    }

    public AudioSource pAudioSource
    {
        get { return mAudioSource; }
    }

    public AudioType pAudioType
    {
        get { return mAudioType; }
    }

    public void Play()
    {
        mIsPaused = false;
        mAudioSource.Play();
    }

    public void Stop()
    {
        mIsPaused = false;
        mAudioSource.Stop();
    }

    public void Pitch(float pitch)
    {
        mAudioSource.pitch = pitch;
    }

    /// <summary>
    /// false pauses the source if it is playing; true plays again what was paused.
    /// </summary>
    public void ResumeAudio(bool resume)
    {
        if (resume)
        {
            if (mIsPaused)
            {
                Play();
            }
        }
        else if (mAudioSource.isPlaying)
        {
            mAudioSource.Stop();
            mIsPaused = true;
        }
    }

    /// <summary>
    /// Destroys the source's object.
    /// </summary>
    public void Destroy()
    {
        Object.Destroy(mAudioSource.gameObject);
    }
}
