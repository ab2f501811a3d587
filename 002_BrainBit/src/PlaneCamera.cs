/*
 * Turns each left mouse click into a world-space target for the player plane, once Init has cached
 * this object's Camera and positioned it. The pointer handlers only write log messages.
 */
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 飞机正在摄像机类
/// </summary>
public class PlaneCamera : MonoBehaviour
    , IPointerDownHandler, IPointerUpHandler
{
    /// <summary>
    /// Stays null until some caller assigns Instance; the getter never creates one.
    /// </summary>
    private static PlaneCamera mInstance = null;
    /// <summary>
    /// 单例获取
    /// </summary>
    public static PlaneCamera Instance
    {
        get
        {
            return PlaneCamera.mInstance;
        }
        set
        {
            PlaneCamera.mInstance = value;
        }
    }

    //初始化角色位置
    private Vector3 RolePosition;

    //是否拖拽命令
    private bool mIsDragging;

    //计算偏移
    private Vector3 mOffset;

    private Camera ControlCamera;

    public void Init()
    {
        // Init must run before Update reaches a live player, because Update reads ControlCamera
        // without a null check.
        ControlCamera = transform.GetComponent<Camera>();

        transform.position = new Vector3(0, 80, 30);
    }
    
     
    void Update()
    {
        // Without a player there is nothing to steer, so clicks are ignored.
        if(PlanePlayer.Instance == null )
        {
            return;
        }

        //获取鼠标左键按下
        if (Input.GetMouseButtonDown(0))
        {
            //获取摄像区的位置
            Vector3 _TargetToPos = ControlCamera.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 68));
            
            //将坐标输入设置角色的运动
            PlanePlayer.Instance.SetTargetPos(_TargetToPos);
        }
    }

    /// <summary>
    /// 触摸
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerDown(PointerEventData eventData)
    {
        Debug.LogError("OnPointerDown");
    }

    /// <summary>
    /// 离开
    /// </summary>
    /// <param name="eventData"></param>
    public void OnPointerUp(PointerEventData eventData)
    {
        Debug.LogError("OnPointerUp");
    }
}
