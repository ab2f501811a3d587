/*
 * Runs section updates for the plane mode. After Init has registered the singleton and
 * SetActionStart(true) has been called, Update passes the player plane's position and GetSkill
 * value to CommonSectionLogic every frame. AddProp and AddBullet always go to CommonSectionLogic.
 */
using UnityEngine;

public class PlaneSectionManager : MonoBehaviour
{
    static PlaneSectionManager mInstance = null;

    private int RoleState;
    private Vector3 RolePosition;
    private bool ActionStart;

    void Update()
    {
        if(!ActionStart)
        {
            return;
        }

        // PlanePlayer.Instance is set from outside, so frames pass with no update until it exists.
        if (PlanePlayer.Instance == null)
        {
            return;
        }

        RolePosition = PlanePlayer.Instance.transform.position;
        RoleState = PlanePlayer.Instance.GetSkill();

        CommonSectionLogic.Instance.SectionLogicUpdate(RolePosition, RoleState);
    }

    public static PlaneSectionManager Instance
    {
        get { return mInstance; }
    }

    public void SetActionStart(bool flag)
    {
        ActionStart = flag;
    }

    public void Init()
    {
        mInstance = this;

        ActionStart = false;
    }

    #region Interface

    public Transform AddProp(string name, string path, Vector3 pos)
    {
        return CommonSectionLogic.Instance.AddProp(name, path, pos);
    }

    public Transform AddBullet(string name, string path, Vector3 pos)
    {
        return CommonSectionLogic.Instance.AddBullet(name, path, pos);
    }

    #endregion
}
