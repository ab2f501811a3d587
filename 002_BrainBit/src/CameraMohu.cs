using UnityEngine;

public class CameraMohu : MonoBehaviour {

    public Shader blurShader;
    private Material blurMat = null;

    public float _fSampleDist = 1f;
    private float _fSampleStrength = 0.8f;

    void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
        // A zero sample distance skips the blur pass: the frame is copied through unblurred.
        if (_fSampleDist == 0f)
        {
            Graphics.Blit(source, destination);
            return;
        }

        blurMat.SetFloat("_fSampleDist", _fSampleDist);
        blurMat.SetFloat("_fSampleStrength", _fSampleStrength);
        Graphics.Blit(source, destination, blurMat);
	}

    void Start()
    {
        // The material exists only after Start; OnRenderImage relies on it being set.
        blurMat = new Material(blurShader);
    }
}
