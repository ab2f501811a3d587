/// <summary>
/// Configuration row for one model animation, holding the model id and name, the animation name, a
/// first-to-last frame range, a loop flag, three movement and rotation lock flags, and a string
/// naming an end-of-animation callback; fileName is set inline.
/// </summary>
public class ModelAnimationData : ConfigDataT<ModelAnimationData>
{
    #region 
    public static readonly string fileName;
    static ModelAnimationData() { fileName = "Data/XML/ModelAnimationData"; }
    #endregion

    public ModelAnimationData()
    {

    }

    public string ModelId { get; set; }
    //模型Name
    public string ModelName { get; set; }

    //动画Name
    public string AnimationName { get; set; }

    //动画帧
    public int FirstFrame { get; set; }

    public int LastFrame { get; set; }

    //是否循环
    public bool Loop { get; set; }

    //是否锁定原地旋转
    public bool LockRotation { get; set; }

    //是否锁定垂直方向
    public bool LockY { get; set; }

    //是否锁定水平方向
    public bool LockXZ { get; set; }

    //动画播完回调方法
    public string GetCallBack { get; set; }
}
