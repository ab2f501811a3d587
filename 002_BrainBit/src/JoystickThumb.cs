/*
 * On-screen joystick driven by raw touches. Each frame it raycasts touches onto layer 5 and moves
 * the thumb under the first touch hitting a "RadialJoy" object, within a radius of its press
 * position. The offset is exposed as a ground-plane direction in pDir. Pressing and releasing swap
 * the two child thumb images and show or hide the main panel's Effect, whose rotation follows the
 * drag. Start must run before touches reach Update, since it resolves the camera, the images and
 * the panel.
 */
using UnityEngine;
using UnityEngine.UI;
using JaldeLio.Table;
using JaldeLio;

public class JoystickThumb : MonoBehaviour
{
    /// <summary>
    /// Thumb local position at the moment of press; release snaps back to it.
    /// </summary>
    private Vector3 m_center;
    private Vector3 m_dir = Vector3.zero;
    public Vector3 pDir { get { return m_dir; } }
    public float m_fRadius = 100f;
    public bool m_bIsPressed = false;
    private Image m_thumbSprite;
    private Image m_thumbSprite1;
    private Color m_thumbColor = new Color(1.0f, 0.42745098039215689f, 0.058823529411764705f);
    private Camera m_uiCamera;

    private DLMainPanel DLMainPanel;

    private void Start()
    {
        m_thumbSprite = transform.GetChild(0).GetComponent<Image>();
        m_thumbSprite1 = transform.GetChild(1).GetComponent<Image>();
        m_uiCamera = GameObject.Find("UICamera").GetComponent<Camera>();
        DLMainPanel = GameStateManager.Instance.pCurrentGS.CreateAndGetUIPage<DLMainPanel>();
    }

    /// <summary>
    /// Angle in degrees of the vector from a to b, rounded to whole degrees. Asin gives -90..90,
    /// and targets left of a are mirrored to 180 - r, so results span -90..270; a zero-length
    /// vector gives 0. For example, a (1,0) and b (0,0) give y/c = 0 with b on the left, so 180.
    /// </summary>
    double angle(Vector3 a, Vector3 b)
    {
        double x = b.x - a.x;
        double y = b.y - a.y;

        double c = System.Math.Sqrt(x * x + y * y);
        double r = c > 0 ? System.Math.Round(System.Math.Asin(y / c) / System.Math.PI * 180) : 0;
        if (b.x < a.x)
        {
            r = 180.0 - r;
        }
        return r;
    }

    /// <summary>
    /// 获取或设置摇杆颜色
    /// </summary>
    public Color ThumbColor
    {
        get { return m_thumbColor; }
        set { m_thumbColor = value; }
    }
    public void OnPress(bool pressed)
    {
        // Presses are ignored while the component is disabled or inactive.
        if (enabled == true && gameObject.activeInHierarchy)
        {
            this.m_bIsPressed = pressed;
            if (m_bIsPressed)
            {
                DLMainPanel.Effect.Show();
                m_thumbSprite.gameObject.SetActive(false);
                m_thumbSprite1.gameObject.SetActive(true);
                m_center = transform.localPosition;
            }
            else
            {
                DLMainPanel.Effect.Hide();
                m_thumbSprite.gameObject.SetActive(true);
                m_thumbSprite1.gameObject.SetActive(false);
                transform.localPosition = m_center;
                // m_dir is cleared so pDir reports no input after release.
                m_dir = Vector2.zero;
            }
        }

    }
    void Update()
    {
        if (Input.touchCount > 0)
        {
            int checkTouch = -1;
            // Only the first touch hitting the joystick is used; any others are ignored.
            for (int i = 0, ic = Input.touchCount; i < ic; ++i)
            {
                Touch T = Input.GetTouch(i);
                bool isHit = RayCheck(T.position);
                if (isHit)
                {
                    checkTouch = i;
                    break;
                }
            }

            if (checkTouch == -1)
            {
                //上一帧有按下摇杆的点，当前没检测到。
                OnPress(false);
                return;
            }
            Touch _touch = Input.GetTouch(checkTouch);
            if (_touch.phase == TouchPhase.Began)
            {
                if (!m_bIsPressed)
                    this.OnPress(true);
            }
            if (_touch.phase == TouchPhase.Ended || _touch.phase == TouchPhase.Canceled)
            {
                if (this.m_bIsPressed)
                    this.OnPress(false);
            }

            if (_touch.phase == TouchPhase.Moved || _touch.phase == TouchPhase.Stationary)
            {
                if (this.m_bIsPressed)
                {
                    // The thumb keeps its current screen depth, so the touch converts to a world
                    // point on the same plane.
                    Vector3 uiScreenPoint2ndBeselect = m_uiCamera.WorldToScreenPoint(transform.position);
                    Vector3 temp = new Vector3(_touch.position.x, _touch.position.y, uiScreenPoint2ndBeselect.z);
                    Vector3 u2 = m_uiCamera.ScreenToWorldPoint(temp);
                    this.transform.position = u2;
                    // ClampMagnitude limits the local position's length, measured from the parent
                    // origin, to m_fRadius.
                    if (Vector3.Distance(m_center, transform.localPosition) > m_fRadius)
                    {
                        Vector3 v3 = Vector3.ClampMagnitude(transform.localPosition, m_fRadius);
                        transform.localPosition = v3;
                    }
                    // A drag more than 100 units beyond the radius releases the thumb.
                    if (Vector3.Distance(m_center, transform.localPosition) > m_fRadius + 100)
                    {
                        this.OnPress(false);
                    }

                    Vector3 r = transform.localPosition - m_center;
                    // Screen x/y map to world x/z, so dragging up gives +z.
                    m_dir = new Vector3(r.x, 0, r.y);
                    // The angle is taken from the offset back to the origin, plus 90. For example,
                    // offset (0,1) gives -90 + 90 = 0, and offset (1,0) gives 180 + 90 = 270.
                    DLMainPanel.Effect.transform.localEulerAngles = new Vector3(0f, 0f, (float)angle(new Vector3(r.x, r.y, 0), new Vector3(0, 0, 0)) + 90);
                }
            }
        }
    }
    bool RayCheck(Vector3 _pos)
    {
        Ray _ray = m_uiCamera.ScreenPointToRay(_pos);
        RaycastHit hit;
        // Only layer 5 is tested (bitmask 1 << 5), and the hit must carry the "RadialJoy" tag.
        if (Physics.Raycast(_ray, out hit, float.MaxValue, 1 << 5))
            if (hit.transform.tag == "RadialJoy")
                return true;
        return false;
    }
}
