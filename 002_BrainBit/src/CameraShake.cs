/*
 * Moves this transform by an offset read from an AnimationCurve and scaled per axis by
 * directionStrength, each FixedUpdate while the mode is not Stop. The timer runs from 0 to the
 * curve's last key time, then restarts in Loop mode or switches to Stop in Once mode. SetData sets
 * the mode, strength and curve and rewinds the timer; Start begins in Stop.
 */
using UnityEngine;

public class CameraShake : MonoBehaviour 
{
    //摄像机抖动,可以进行任意方向抖动
    //抖动逻辑代码
    public enum PlayType{Stop,Loop,Once}

    private PlayType mPlayType = PlayType.Stop;

    public float startTime=1;
    public Vector3 directionStrength = new Vector3(0, 1, 0);
    public AnimationCurve curve = new AnimationCurve(new Keyframe(0.0f, 0.3f),
                                                      new Keyframe(0.3f, -0.3f),
                                                      new Keyframe(0.6f, 0.3f),
                                                      new Keyframe(0.9f, -0.3f),
                                                      new Keyframe(1.2f, 0.3f));
    public  float Speed = 1f;

    private float timer = 0;
    private Vector3 thisPosition;
    private Vector3 shakePosition;

    // Use this for initialization
    void Start () {
        Stop();
	}
	
    public void SetData(PlayType _type, Vector3 _dirStrength, AnimationCurve _curve)
    {
        timer = 0;
        mPlayType = _type;
        directionStrength = _dirStrength;
        curve = _curve;
    }
    //停止
    public void Stop()
    {
        mPlayType = PlayType.Stop;
    }

	void FixedUpdate () {
        if (mPlayType == PlayType.Stop) return;

        // Removing last tick's offset first keeps any other movement of the object, so the shake
        // is added on top each tick instead of piling up.
        thisPosition = transform.position - shakePosition;
        // Example with the default curve, strength (0, 1, 0) and Speed 1: at timer 0.3 the offset
        // is (0, -0.3, 0).
        shakePosition = new Vector3(curve.Evaluate(timer * Speed) * directionStrength.x, curve.Evaluate(timer * Speed) * directionStrength.y, curve.Evaluate(timer * Speed) * directionStrength.z);
        transform.position = shakePosition + thisPosition;

        timer += Time.deltaTime;

        Keyframe keyFrame1 = curve.keys[curve.keys.Length - 1];

        switch (mPlayType)
        {
            case PlayType.Loop:
                //循环
                if (timer >= keyFrame1.time)
                {
                    timer = 0;
                }
                break;
            case PlayType.Once:
                //执行一次
                if (timer >= keyFrame1.time)
                {
                    mPlayType = PlayType.Stop;
                }
                break;
        }
        
	}
}
