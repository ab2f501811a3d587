/*
 * Streams road pieces and props along the z axis ahead of a moving role, and returns them to
 * GameSpawnManager pools once they fall behind. Setup runs InitExternalData, then InitData, then
 * one of the Init spawners, which seeds the chain end at a start offset. SectionUpdate drives each
 * frame: it animates props, then either culls bullets (UseMode 1) or lets PropLogic and RoadLogic
 * add and remove content, and last applies any pending z shift. Road placement follows a
 * three-level cursor (level, road ID, road unit) that UpRoadUnitList, UpRoadIDList and UpLevelList
 * advance, while SectionData supplies the unit layouts. RecordEndRoadPosition is the shared
 * anchor: each chain-built road is placed at it and pushes it forward, and each road ID's props
 * are offset from it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Plant2;

public class SectionLogic
{
    /// <summary>
    /// RoadLogic spawns a new piece only while curRoadCount is below this cap.
    /// </summary>
    private const int MaxRoadCount = 4;
    /// <summary>
    /// A prop is recycled once the role's z exceeds the prop's z by more than this; a role at z 120
    /// recycles props below z 70.
    /// </summary>
    private const float ClearPropsDis = 50f;
    /// <summary>
    /// The same rule for roads with a larger margin; a role at z 200 recycles a road placed below z
    /// 70.
    /// </summary>
    private const float ClearRoadDis = 130f;

    /// <summary>
    /// Start of both the road and prop chains. InitExternalData sets it and InitData copies it, so
    /// InitExternalData must run first.
    /// </summary>
    private Vector3 StartOffsetPositon;

    //当前场景状态		
    private int RoleState;
    private int PropFilterCount;
    /// <summary>
    /// When non-empty, this is a '|'-separated list of road IDs that replaces the per-level lookup.
    /// RoadLogic, PropLogic, RoadLogic_NextRoad and the cursor methods all branch on whether it is
    /// empty.
    /// </summary>
    private string RoadIDSceneDList;
    private string RoadGroupRandomID;
    /// <summary>
    /// The pending z shift. ChangeRoadPropData stores it and ResetRoadPropData applies it once.
    /// </summary>
    private float ChangeSpaceDistance;

    private string curRoadID;
    /// <summary>
    /// Chain index passed by ref to GetLevelFilter_RoadIDScene_Chain; it is kept across TaskCycle
    /// repeats and UpSectionData resets it to 0.
    /// </summary>
    private int curRoadIDChain;

    private Vector3 RolePosition;
    /// <summary>
    /// Counts roads from both the chain and single placement; each spawn increments it, and only
    /// RoadLogic's recycle decrements it.
    /// </summary>
    private int curRoadCount;
    /// <summary>
    /// Cursor triple: curLevelList picks the level, curRoadIDList the road ID within it, and
    /// curRoadUnitList the unit inside that road ID. curPropIDList trails curRoadIDList so each
    /// road ID's props spawn once.
    /// </summary>
    private int curLevelList;
    private int curRoadIDList;
    private int curPropIDList;
    private int curRoadUnitList;
    /// <summary>
    /// Set when the road ID cursor rolls over to a new level, so the next PropLogic restarts prop
    /// tracking at road ID 0.
    /// </summary>
    private bool ResetRoadIDList;
    /// <summary>
    /// Once RecycleAll sets this, SectionUpdate returns immediately; only InitData clears it.
    /// </summary>
    private bool RecycleAllFlag;
    private bool ChangeSpaceDistanceFlag;

    //计算上块场景末尾位置
    private Vector3 RecordEndRoadPosition;
    private Vector3 RecordEndRoadRotation;
    /// <summary>
    /// Anchor for the current road ID's props. It is copied from RecordEndRoadPosition before each
    /// prop batch, so it marks where that road ID's first piece starts.
    /// </summary>
    private Vector3 RecordEndPropPosition;
    private Vector3 RecordEndPropRotation;

    //道具管理
    private List<GameObject> mListRoad;
    /// <summary>
    /// Every live prop; PropAnimation, the removal passes and the z shift all walk this list.
    /// </summary>
    private List<GameObject> mListProp;
    /// <summary>
    /// In UseMode 1, this holds the props spawned since the last RoadLogic_NextRoad, which calls
    /// SetGroundFlag on them and then empties it.
    /// </summary>
    private List<GameObject> mListCreateProp;
    private List<GameObject> mListBullet;
    /// <summary>
    /// Props queued by ClearAroundProps. Outside UseMode 1, PropLogic recycles them; in UseMode 1,
    /// ClearAroundProps recycles them at once.
    /// </summary>
    private List<GameObject> mAroundRemoveProp;
    private List<GameObject> mPreAroundRemoveProp;
    /// <summary>
    /// Staging lists: removals are gathered first and applied after the loop, because removing from
    /// a List during its foreach throws InvalidOperationException. Each Pre list is assigned the
    /// same instance as its partner, not a copy, so clearing one empties both.
    /// </summary>
    private List<GameObject> mRemoveProp;
    private List<GameObject> mPreRemoveProp;
    private List<GameObject> mRemoveBullet;
    private List<GameObject> mPreRemoveBullet;
    private List<GameObject> mListPropAnimation;

    /// <summary>
    /// The single road RoadLogic recycles per call; it is set back to null after use.
    /// </summary>
    private GameObject mRemoveRoadObj;

    private SectionLogicMode SLMode;
    /// <summary>
    /// In UseMode 1, the roads in spawn order; RoadLogic_NextRoad dequeues the oldest whenever more
    /// than three are held.
    /// </summary>
    private Queue<GameObject> mQueueRoad;

    //获取摄像机
    private const int CameraXOff = 40;
    /// <summary>
    /// Together with CameraXOff, this is the half-width of the square around PlaneCamera on x and z
    /// outside which BulletLogic recycles bullets.
    /// </summary>
    private const int CameraZOff = 40;

    /// <summary>
    /// UpLevelList compares these values with the int returned by SectionData.GetRoadMode.
    /// </summary>
    public enum RoadMode
    {
        Normal,
        TaskCycle
    }

    public SectionLogic()
    {
    }

    public void InitExternalData(Vector3 startPos)
    {
        StartOffsetPositon = startPos;
    }

    /// <summary>
    /// Resets cursors and flags and allocates fresh lists. The lists are replaced, not emptied, so
    /// objects held in earlier lists are neither tracked nor despawned by this instance afterwards.
    /// </summary>
    public void InitData()
    {
        curRoadCount = 0;
        curLevelList = 0;
        curRoadIDList = 0;
        curPropIDList = 0;
        curRoadUnitList = 0;
        ResetRoadIDList = true;
        RecycleAllFlag = false;
        ChangeSpaceDistanceFlag = false;
        RolePosition = Vector3.zero;
        RoadIDSceneDList = string.Empty;

        // Both chains begin at the external offset; RecordEndRoadPosition then moves forward with
        // each chain-built road.
        RecordEndRoadPosition = StartOffsetPositon;
        RecordEndRoadRotation = Vector3.zero;
        RecordEndPropPosition = StartOffsetPositon;
        RecordEndPropRotation = Vector3.zero;

        mListRoad = new List<GameObject>();
        mListProp = new List<GameObject>();
        mListCreateProp = new List<GameObject>();
        mListBullet = new List<GameObject>();
        mAroundRemoveProp = new List<GameObject>();
        mPreAroundRemoveProp = new List<GameObject>();
        mRemoveProp = new List<GameObject>();
        mPreRemoveProp = new List<GameObject>();
        mRemoveBullet = new List<GameObject>();
        mPreRemoveBullet = new List<GameObject>();
        mQueueRoad = new Queue<GameObject>();
    }

    public void SetMode(SectionLogicMode mode)
    {
        SLMode = mode;
    }

    /// <summary>
    /// Spawns the first prop batch for road ID 0 and one road piece. Props come first, so they are
    /// anchored at the start offset.
    /// </summary>
    public void InitRoadProp()
    {
        //init
        PropLogic();
        RoadLogic();
    }

    /// <summary>
    /// UseMode 1 start: three steps of RoadLogic_NextRoad, leaving up to three roads queued, which
    /// is the most RoadLogic_NextRoad keeps.
    /// </summary>
    public void InitRoadProp_Point()
    {
        RoadLogic_NextRoad();
        RoadLogic_NextRoad();
        RoadLogic_NextRoad();
    }

    public void InitThirdRoadStep()
    {
        Init_Before_Opt();
    }

    /// <summary>
    /// Builds the layout of unit info scene "1" at its stored absolute poses. CIDs below
    /// RoadDetailMaxID by string comparison become roads through CreateSingleUnitPath_Road, which
    /// leaves RecordEndRoadPosition and the cursors unchanged. Every other CID, including one equal
    /// to RoadDetailMaxID, becomes a prop through AddProp.
    /// </summary>
    public void Init_Before_Opt()
    {
        UnitInfoDetail uiDetail = SectionData.Instance.MainUnitInfoScene["1"];
        foreach (UnitInfoData uiData in uiDetail.Data)
        {
            UnitInfoData tempData = uiData;

            tempData.Init();

            //解析路面
            if (tempData.CID.CompareTo(GameEditorData.RoadDetailMaxID) < 0)
            {
                string path = SectionData.Instance.GetUnitPathScene_Path(tempData.CID);
                CreateSingleUnitPath_Road(tempData.CID,
                    path,
                    tempData.BaseData,
                    tempData.GetPosition(),
                    tempData.GetRotation(),
                    tempData.GetScale());
            }
            //解析道具
            else
            {
                string path = SectionData.Instance.GetUnitPathScene_Path(tempData.CID);
                AddProp(tempData.CID,
                    path,
                    tempData.GetPosition());
            }
        }

    }

    /// <summary>
    /// Warms the prop pools: each path entry whose key is at or above RoadDetailMaxID and whose Amo
    /// parses above zero gets PreloadProp with count 5. int.Parse throws FormatException if Amo is
    /// not an integer.
    /// </summary>
    public void Init_Before_Props()
    {
        Dictionary<string, UnitPathData> dicUnitPath = SectionData.Instance.UnitPathScene;
        foreach (KeyValuePair<string, UnitPathData> kvp in dicUnitPath)
        {
            //解析道具
            if (kvp.Key.CompareTo(GameEditorData.RoadDetailMaxID) >= 0)
            {
                int updateAmount = int.Parse(kvp.Value.Amo);
                if (updateAmount > 0)
                {
                    PreloadProp(kvp.Key,
                        kvp.Value.Path,
                        5);
                }
            }
        }
    }

    public void InitRoadPropStep()
    {
        //init
        PropLogic();
        RoadLogic();
    }

    /// <summary>
    /// Spawns one instance, passing count to the pool, then despawns it right away so the pool
    /// holds a hidden ready instance.
    /// </summary>
    public void PreloadRoad(string name, string path, int count = 5)
    {
        GameObject go = GameSpawnManager.Instance.SpawnRoad(name, path, count).gameObject;
        if (go == null)
            return;

        // Hide Prefab(Clone)
        GameSpawnManager.Instance.DespawnRoad(go);
    }

    public void PreloadProp(string name, string path, int count = 1)
    {
        GameObject go = GameSpawnManager.Instance.SpawnProp(name, path, count).gameObject;
        if (go == null)
            return;

        // Hide Prefab(Clone)
        GameSpawnManager.Instance.DespawnProp(go);
    }

    /// <summary>
    /// Per-frame step; pos and state are cached for the later passes. Removal tests run before the
    /// pending z shift, which comes last, so this frame's comparisons use unshifted positions.
    /// </summary>
    public void SectionUpdate(Vector3 pos, int state)
    {
        if (RecycleAllFlag)
            return;

        RolePosition = pos;
        RoleState = state;

        ///update Prop Animation
        PropAnimation();

        if (SceneSectionManager.Instance.UseMode == 1)
        {
            BulletLogic();
        }
        else
        {
            //001
            PropLogic();
            //002
            RoadLogic();

        }

        //003
        ResetRoadPropData();
    }

    /// <summary>
    /// Only empties the tracking lists and the queue; unlike RecycleAll, nothing is despawned here.
    /// </summary>
    public void ClearSection()
    {
        if (mListRoad != null)
            mListRoad.Clear();
        if (mListProp != null)
            mListProp.Clear();
        if (mListBullet != null)
            mListBullet.Clear();
        if (mAroundRemoveProp != null)
            mAroundRemoveProp.Clear();
        if (mPreAroundRemoveProp != null)
            mPreAroundRemoveProp.Clear();
        if (mRemoveProp != null)
            mRemoveProp.Clear();
        if (mPreRemoveProp != null)
            mPreRemoveProp.Clear();
        if (mRemoveBullet != null)
            mRemoveBullet.Clear();
        if (mPreRemoveBullet != null)
            mPreRemoveBullet.Clear();

        if (mQueueRoad != null)
            mQueueRoad.Clear();
    }

    /// <summary>
    /// Requests a shift of all tracked content by minus minusZ along z. It is applied at the end of
    /// the next SectionUpdate, and a second request before then replaces the first rather than
    /// adding to it.
    /// </summary>
    public void ChangeRoadPropData(float minusZ)
    {
        ChangeSpaceDistanceFlag = true;
        ChangeSpaceDistance = minusZ;
    }

    /// <summary>
    /// Applies the stored shift once. With minusZ 1000, a prop at z 1050 moves to 50 and a chain
    /// end at 1300 moves to 300, so new pieces still join the shifted ones. RecordEndPropPosition
    /// needs no shift because it is copied from RecordEndRoadPosition before every prop batch.
    /// </summary>
    public void ResetRoadPropData()
    {
        if (ChangeSpaceDistanceFlag)
        {
            ChangeSpaceDistanceFlag = false;
            //Prop
            foreach (GameObject go in mListProp)
            {
                Vector3 v3Pos = go.transform.position;
                go.transform.position = new Vector3(v3Pos.x, v3Pos.y, v3Pos.z - ChangeSpaceDistance);
            }

            // UseMode 1 shifts the queued roads; other modes shift mListRoad.
            if (SceneSectionManager.Instance.UseMode == 1)
            {

                foreach (GameObject go in mQueueRoad)
                {
                    Vector3 v3Pos = go.transform.position;
                    go.transform.position = new Vector3(v3Pos.x, v3Pos.y, v3Pos.z - ChangeSpaceDistance);
                }

            }
            else
            {
                //Road
                foreach (GameObject go in mListRoad)
                {
                    Vector3 v3Pos = go.transform.position;
                    go.transform.position = new Vector3(v3Pos.x, v3Pos.y, v3Pos.z - ChangeSpaceDistance);
                }
            }

            //bullet
            foreach (GameObject go in mListBullet)
            {
                Vector3 v3Pos = go.transform.position;
                go.transform.position = new Vector3(v3Pos.x, v3Pos.y, v3Pos.z - ChangeSpaceDistance);
            }

            Vector3 v3EndPos = RecordEndRoadPosition;
            RecordEndRoadPosition = new Vector3(v3EndPos.x, v3EndPos.y, v3EndPos.z - ChangeSpaceDistance);
        }
    }

    /// <summary>
    /// Spawns every prop entry (CID strictly above RoadDetailMaxID) of the detail stored at key,
    /// each offset by pos; road entries are skipped.
    /// </summary>
    public void CreateProps(Vector3 pos, string key)
    {
        UnitInfoDetail uiDetail = SectionData.Instance.GetUnitInfoDetail_Key(key);
        List<UnitInfoData> uiList = uiDetail.Data;
        foreach (UnitInfoData uiData in uiList)
        {
            if (uiData.CID.CompareTo(GameEditorData.RoadDetailMaxID) > 0)
            {
                uiData.Init();
                string path = SectionData.Instance.GetUnitPathScene_Path(uiData.CID);
                CreateUnitPath_Prop(uiData.CID,
                    path,
                    uiData.BaseData,
                    uiData.GetPosition(),
                    uiData.GetRotation(),
                    uiData.GetScale(),
                    pos);
            }
        }
    }

    /// <summary>
    /// The layout offset is zero, so the prop lands at pos with zero local rotation, unit scale and
    /// BaseData "0".
    /// </summary>
    public Transform AddProp(string name, string path, Vector3 pos)
    {
        return CreateUnitPath_Prop(name, path, "0", Vector3.zero, Vector3.zero, Vector3.one, pos);
    }

    /// <summary>
    /// Same placement for a bullet, but in pool 1 and tracked in mListBullet.
    /// </summary>
    public Transform AddBullet(string name, string path, Vector3 pos)
    {
        return CreateUnit_Bullet(name, path, "0", Vector3.zero, Vector3.zero, Vector3.one, pos);
    }

    /// <summary>
    /// Despawns every tracked prop, road and bullet, and sets RecycleAllFlag so every later
    /// SectionUpdate does nothing. Each list is copied first, so entries can be removed from the
    /// source while the loop walks the copy.
    /// </summary>
    public void RecycleAll()
    {
        //Clear Prop
        RecycleAllFlag = true;

        List<GameObject> mListC;
        List<GameObject> mListB;
        List<GameObject> mListA;
        List<GameObject> mListD;
        List<GameObject> mListE;
        List<GameObject> mListF;

        mListA = new List<GameObject>();
        mListB = new List<GameObject>();
        mListC = new List<GameObject>();
        mListD = new List<GameObject>();
        mListE = new List<GameObject>();
        mListF = new List<GameObject>();

        if (mListProp != null)
        {
            foreach (GameObject go in mListProp)
            {
                mListA.Add(go);
            }
        }

        if (mListA != null && mListA.Count > 0)
        {
            mListD = mListA;

            foreach (GameObject go in mListD)
            {
                mListProp.Remove(go);
                RecycleProp(go);
            }

            mListA.Clear();
        }

        // UseMode 1 drains mQueueRoad and recycles the roads in spawn order.
        if (SceneSectionManager.Instance.UseMode == 1)
        {
            if (mQueueRoad != null && mQueueRoad.Count > 0)
            {

                int count = mQueueRoad.Count;
                for (int i = 0; i < count; i++)
                {

                    GameObject go = mQueueRoad.Dequeue();
                    RecycleRoad(go);
                }

                mQueueRoad.Clear();
            }
        }
        else
        {
            //Clear Road
            if (mListRoad != null)
            {
                foreach (GameObject go in mListRoad)
                {
                    mListB.Add(go);
                }
            }

            if (mListB != null && mListB.Count > 0)
            {
                mListE = mListB;

                foreach (GameObject go in mListE)
                {
                    mListRoad.Remove(go);
                    RecycleRoad(go);
                }

                mListB.Clear();
            }


        }

        //Clear Bullet
        if (mListBullet != null)
        {
            foreach (GameObject go in mListBullet)
            {
                mListC.Add(go);
            }
        }

        if (mListC != null && mListC.Count > 0)
        {
            mListF = mListC;

            foreach (GameObject go in mListF)
            {
                mListBullet.Remove(go);
                RecycleBullet(go);
            }

            mListC.Clear();
        }
    }

    #region Private
    //update Animation
    private void PropAnimation()
    {
        // Every prop must carry ItemBase; otherwise GetComponent returns null and the call throws.
        // curLevelList is passed as the section argument.
        for (int i = 0; i < mListProp.Count; i++)
        {
            ItemBase itemBase = mListProp[i].GetComponent<ItemBase>();
            itemBase.UpdateSectionState(Time.deltaTime, RolePosition, RoleState, curLevelList);
        }
    }

    /// <summary>
    /// Public removal path: hides, untracks and despawns one prop. It removes from mListProp, so it
    /// must not be called while mListProp is being enumerated.
    /// </summary>
    public void PropRecycle(GameObject go)
    {
        go.SetActive(false);
        mListProp.Remove(go);
        RecycleProp(go);
    }

    /// <summary>
    /// Spawns props once per road ID, then culls. After road ID 0's props spawn, curPropIDList
    /// becomes 1, which is above curRoadIDList 0, so nothing more spawns until the cursor reaches
    /// 1. On a level change, ResetRoadIDList forces a batch for road ID 0 of the new level.
    /// </summary>
    private void PropLogic()
    {
        if (curPropIDList <= curRoadIDList || ResetRoadIDList)
        {
            if (ResetRoadIDList)
            {
                ResetRoadIDList = false;
                curPropIDList = 0;
            }

            // Props are anchored at the current end of the road chain, which is where the current
            // road ID's first piece begins.
            RecordEndPropPosition = RecordEndRoadPosition;
            UnitInfoDetail uiDetail;

            //RoadIDSceneDList != string.Empty
            #region AdvancedFilter
            if (RoadIDSceneDList != string.Empty)
            {
                uiDetail = SectionData.Instance.GetUnitInfoDetail_Split(RoadIDSceneDList, curRoadIDList);
                PropUnitInfoData(uiDetail);
            }
            #endregion
            #region LevelFilter
            else
            {
                uiDetail = SectionData.Instance.GetUnitInfoDetail(curLevelList, curRoadIDList);
                PropUnitInfoData(uiDetail);
            }
            #endregion

            // A non-zero PropFilterCount skips that many further road IDs before the next batch;
            // with 1, batches fall on road IDs 0, 2, 4.
            curPropIDList = curPropIDList + 1 + PropFilterCount;
        }

        foreach (GameObject go in mListProp)
        {
            // Example: with the role at z 120, a prop at z 65 falls below 70 and is recycled;
            // inactive props are recycled too.
            if ((RolePosition.z - ClearPropsDis > go.transform.position.z || !go.activeSelf))
            {
                mRemoveProp.Add(go);
            }
        }

        if (mRemoveProp != null && mRemoveProp.Count > 0)
        {
            mPreRemoveProp = mRemoveProp;

            foreach (GameObject go in mPreRemoveProp)
            {
                mListProp.Remove(go);
                RecycleProp(go);
            }

            mRemoveProp.Clear();
        }

        // Applies the removals ClearAroundProps queued outside UseMode 1.
        if (mAroundRemoveProp != null && mAroundRemoveProp.Count > 0)
        {
            mPreAroundRemoveProp = mAroundRemoveProp;

            foreach (GameObject go in mPreAroundRemoveProp)
            {
                mListProp.Remove(go);
                RecycleProp(go);
            }

            mAroundRemoveProp.Clear();
        }
    }

    /// <summary>
    /// Collects props whose z lies strictly within x of pos.z and whose ItemBase.ClearOut is set;
    /// position x and y are not checked. With pos.z 100 and x 10, props with z between 90 and 110
    /// qualify. UseMode 1 recycles them here, while other modes leave them for the next PropLogic.
    /// </summary>
    public void ClearAroundProps(Vector3 pos, float x)
    {
        if (SceneSectionManager.Instance.UseMode == 1)
        {
            mAroundRemoveProp.Clear();
        }

        foreach (GameObject go in mListProp)
        {
            if (Mathf.Abs(pos.z - go.transform.position.z) < x)
            {
                ItemBase itemBase = go.GetComponent<ItemBase>();
                if (itemBase.ClearOut)
                {
                    mAroundRemoveProp.Add(go);
                }

            }
        }

        if (SceneSectionManager.Instance.UseMode == 1)
        {
            foreach (GameObject go in mAroundRemoveProp)
            {
                PropRecycle(go);
            }
        }
    }

    /// <summary>
    /// Spawns all props of a road ID detail relative to RecordEndPropPosition, which callers set
    /// first. Loose entries add the anchor to their own position. Each group gets a temporary empty
    /// parent carrying the group's transform plus the anchor, and its members are placed in that
    /// parent's space.
    /// </summary>
    private void PropUnitInfoData(UnitInfoDetail _uiDetail)
    {
        //Normal
        List<UnitInfoData> uiList = _uiDetail.Data;
        foreach (UnitInfoData uiData in uiList)
        {
            if (uiData.CID.CompareTo(GameEditorData.RoadDetailMaxID) > 0)
            {
                uiData.Init();
                string path = SectionData.Instance.GetUnitPathScene_Path(uiData.CID);
                CreateUnitPath_Prop(uiData.CID,
                    path,
                    uiData.BaseData,
                    uiData.GetPosition(),
                    uiData.GetRotation(),
                    uiData.GetScale(),
                    RecordEndPropPosition);
            }
        }
        //Group
        List<UnitInfoDataGroup> uiGroupList = _uiDetail.DataGroup;
        foreach (UnitInfoDataGroup uiGroup in uiGroupList)
        {
            uiGroup.Init();

            // Example: a group at (0,0,5) with the anchor at z 100 puts the parent at z 105; a
            // member at local (2,0,0), with no group rotation and unit scale, lands at (2,0,105).
            GameObject gfParent = new GameObject(string.Empty);
            gfParent.transform.localPosition = uiGroup.GetPosition();
            gfParent.transform.localEulerAngles = uiGroup.GetRotation();
            gfParent.transform.localScale = uiGroup.GetScale();
            gfParent.transform.localPosition += RecordEndPropPosition;

            List<UnitInfoData> uiDataGroupList = uiGroup.Data;
            foreach (UnitInfoData uiData in uiDataGroupList)
            {
                if (uiData.CID.CompareTo(GameEditorData.RoadDetailMaxID) > 0)
                {
                    uiData.Init();
                    string path = SectionData.Instance.GetUnitPathScene_Path(uiData.CID);
                    CreateUnitPath_Prop(uiData.CID,
                        path,
                        uiData.BaseData,
                        uiData.GetPosition(),
                        uiData.GetRotation(),
                        uiData.GetScale(),
                        RecordEndPropPosition,
                        gfParent.transform);
                }
            }
            // Members were already moved back to their own parents, so destroying the temporary
            // parent does not take them with it.
            Object.Destroy(gfParent);
        }
    }

    /// <summary>
    /// Spawns and registers a pooled prop; the prefab must have BaseBase and ItemBase. With
    /// _tfRelatively, the pose is set in that transform's space and the prop then returns to its
    /// previous parent. Setting Transform.parent keeps the world pose, so the group placement
    /// survives. Without it, position plus relativePos becomes the local position.
    /// </summary>
    private Transform CreateUnitPath_Prop(string name, string path, string BaseData,
    Vector3 position, Vector3 rotation,
    Vector3 scale, Vector3 relativePos, Transform _tfRelatively = null)
    {
        Transform tf = GameSpawnManager.Instance.SpawnProp(name, path);
        if (_tfRelatively != null)
        {
            Transform tfParent = tf.parent;
            tf.parent = _tfRelatively;
            tf.localPosition = position;
            tf.localEulerAngles = rotation;
            tf.localScale = scale;
            tf.parent = tfParent;
        }
        else
        {
            tf.localPosition = position + relativePos; ;
            tf.localEulerAngles = rotation;
            tf.localScale = scale;
        }

        if (SceneSectionManager.Instance.UseMode == 1)
        {
            mListCreateProp.Add(tf.gameObject);
        }

        mListProp.Add(tf.gameObject);

        tf.GetComponent<BaseBase>().BaseData = BaseData;
        tf.GetComponent<ItemBase>().Init();
        return tf;
    }

    private void RecycleProp(GameObject go)
    {
        if (go == null)
            return;
        GameSpawnManager.Instance.DespawnProp(go);
    }

    /// <summary>
    /// Adds at most one road piece per call while fewer than MaxRoadCount are live. It then
    /// recycles at most one piece that is inactive or more than ClearRoadDis behind the role.
    /// </summary>
    private void RoadLogic()
    {
        if (curRoadCount < MaxRoadCount)
        {
            UnitInfoDetail uiDetail;

            //RoadIDSceneDList != string.Empty
            #region AdvancedFilter
            if (RoadIDSceneDList != string.Empty)
            {
                uiDetail = SectionData.Instance.GetUnitInfoDetail_Split(RoadIDSceneDList, curRoadIDList);
                RoadUnitInfoData(uiDetail);
            }
            #endregion
            #region LevelFilter
            else
            {
                uiDetail = SectionData.Instance.GetUnitInfoDetail(curLevelList, curRoadIDList);
                RoadUnitInfoData(uiDetail);
            }
            #endregion
        }

        foreach (GameObject go in mListRoad)
        {
            if ((RolePosition.z - ClearRoadDis > go.transform.position.z || !go.activeSelf))
            {
                mRemoveRoadObj = go;
                break;
            }
        }

        if (mRemoveRoadObj != null)
        {
            mListRoad.Remove(mRemoveRoadObj);
            RecycleRoad(mRemoveRoadObj);
            mRemoveRoadObj = null;
            curRoadCount--;
        }
    }

    /// <summary>
    /// Spawns the road unit at curRoadUnitList if its CID is below RoadDetailMaxID. Otherwise
    /// nothing spawns and the cursors stay put, since only CreateUnitPath_Road advances them.
    /// </summary>
    private void RoadUnitInfoData(UnitInfoDetail _uiDetail)
    {
        UnitInfoData uiData = _uiDetail.Data[curRoadUnitList];
        if (uiData.CID.CompareTo(GameEditorData.RoadDetailMaxID) < 0)
        {
            uiData.Init();
            string path = SectionData.Instance.GetUnitPathScene_Path(uiData.CID);
            CreateUnitPath_Road(uiData.CID,
                path,
                uiData.BaseData,
            uiData.GetPosition(),
            uiData.GetRotation(),
            uiData.GetScale());
        }
    }

    /// <summary>
    /// Appends a road to the chain. The EndPoint child's world position is read before the road is
    /// moved, then added to RecordEndRoadPosition. If EndPoint reads (0,0,30) and the chain end is
    /// (0,5,-10), the road is placed at (0,5,-10) and the end moves to (0,5,20).
    /// </summary>
    private void CreateUnitPath_Road(string name, string path, string BaseData,
        Vector3 position, Vector3 rotation, Vector3 scale)
    {
        Transform tf = GameSpawnManager.Instance.SpawnRoad(name, path);
        Vector3 v3EndPoint = tf.Find("Point/EndPoint").position;
        tf.position = RecordEndRoadPosition;
        tf.eulerAngles = rotation;
        tf.localScale = scale;

        tf.GetComponent<BaseBase>().BaseData = BaseData;
        tf.GetComponent<RoadBase>().Init(SkyBoxLogic.Instance.GetSkyStyle());

        RecordEndRoadPosition += v3EndPoint;

        curRoadCount++;
        mListRoad.Add(tf.gameObject);

        if (SceneSectionManager.Instance.UseMode == 1)
        {
            mQueueRoad.Enqueue(tf.gameObject);
        }

        // Advances the unit cursor after every chain-built road; this may roll over to the next
        // road ID or level.
        UpRoadUnitList();
    }

    /// <summary>
    /// Places a road at an absolute pose. It counts toward curRoadCount and joins the lists, but
    /// neither moves RecordEndRoadPosition nor advances any cursor.
    /// </summary>
    private void CreateSingleUnitPath_Road(string name, string path, string BaseData,
    Vector3 position, Vector3 rotation, Vector3 scale)
    {
        Transform tf = GameSpawnManager.Instance.SpawnRoad(name, path);
        tf.position = position;
        tf.eulerAngles = rotation;
        tf.localScale = scale;

        tf.GetComponent<BaseBase>().BaseData = BaseData;
        tf.GetComponent<RoadBase>().Init(SkyBoxLogic.Instance.GetSkyStyle());

        curRoadCount++;
        mListRoad.Add(tf.gameObject);

        if (SceneSectionManager.Instance.UseMode == 1)
        {
            mQueueRoad.Enqueue(tf.gameObject);
        }
    }

    public void RecycleRoad(GameObject go)
    {
        if (go == null)
            return;
        GameSpawnManager.Instance.DespawnRoad(go);
    }

    /// <summary>
    /// One UseMode 1 step: anchors props at the chain end, spawns the current road ID's whole prop
    /// set and one road unit, and marks the props created since the last step with SetGroundFlag.
    /// Once more than three roads are queued it recycles the oldest; the fourth call queues a
    /// fourth road and then dequeues the first, leaving three.
    /// </summary>
    public void RoadLogic_NextRoad()
    {
        RecordEndPropPosition = RecordEndRoadPosition;
        UnitInfoDetail uiDetail;

        //RoadIDSceneDList != string.Empty
        #region AdvancedFilter
        if (RoadIDSceneDList != string.Empty)
        {
            uiDetail = SectionData.Instance.GetUnitInfoDetail_Split(RoadIDSceneDList, curRoadIDList);
            //prop
            PropUnitInfoData(uiDetail);
            //road
            RoadUnitInfoData(uiDetail);
        }
        #endregion
        #region LevelFilter
        else
        {
            uiDetail = SectionData.Instance.GetUnitInfoDetail(curLevelList, curRoadIDList);
            //prop
            PropUnitInfoData(uiDetail);
            //road
            RoadUnitInfoData(uiDetail);
        }
        #endregion

        foreach (GameObject go in mListCreateProp)
        {
            ItemBase ib = go.GetComponent<ItemBase>();
            if (ib != null)
                ib.SetGroundFlag();
        }
        mListCreateProp.Clear();

        if (mQueueRoad.Count > 3)
        {
            GameObject go = mQueueRoad.Dequeue();
            RecycleRoad(go);
        }

    }

    /// <summary>
    /// Returns at once when there is no PlaneCamera. Otherwise it updates each bullet's ItemBase,
    /// then recycles bullets that are inactive or outside the camera square. With the camera at x
    /// 0, a bullet at x 39 stays and one at x 45 goes.
    /// </summary>
    private void BulletLogic()
    {
        if (PlaneCamera.Instance == null)
            return;

        for (int i = 0; i < mListBullet.Count; i++)
        {
            ItemBase itemBase = mListBullet[i].GetComponent<ItemBase>();
            itemBase.UpdateSectionState(Time.deltaTime, RolePosition, RoleState, curLevelList);
        }

        Vector3 v3CamPos = PlaneCamera.Instance.transform.position;
        foreach (GameObject go in mListBullet)
        {
            Vector3 v3Pos = go.transform.position;
            if (!(v3Pos.x > v3CamPos.x + CameraXOff ||
                v3Pos.x < v3CamPos.x - CameraXOff ||
                v3Pos.z > v3CamPos.z + CameraZOff ||
                v3Pos.z < v3CamPos.z - CameraZOff || !go.activeSelf))
                continue;

            mRemoveBullet.Add(go);
        }


        if (mRemoveBullet != null && mRemoveBullet.Count > 0)
        {
            mPreRemoveBullet = mRemoveBullet;

            foreach (GameObject go in mPreRemoveBullet)
            {
                mListBullet.Remove(go);
                RecycleBullet(go);
            }

            mRemoveBullet.Clear();
        }
    }

    /// <summary>
    /// Unlike props, bullets come from pool 1 and get world-space placement.
    /// </summary>
    private Transform CreateUnit_Bullet(string name, string path, string BaseData,
    Vector3 position, Vector3 rotation,
    Vector3 scale, Vector3 relativePos)
    {
        Transform tf = GameSpawnManager.Instance.SpawnPool1(name, path);
        tf.position = position + relativePos;
        tf.eulerAngles = rotation;
        tf.localScale = scale;

        mListBullet.Add(tf.gameObject);

        tf.GetComponent<BaseBase>().BaseData = BaseData;
        tf.GetComponent<ItemBase>().Init();
        return tf;
    }

    private void RecycleBullet(GameObject go)
    {
        if (go == null)
            return;
        GameSpawnManager.Instance.DespawnPool1(go);
    }

    /// <summary>
    /// Resets all three road cursors and the chain index; curLevelList is left to the caller.
    /// </summary>
    private void UpSectionData()
    {
        curRoadIDList = 0;
        curRoadUnitList = 0;
        curRoadIDChain = 0;
    }

    /// <summary>
    /// TaskCycle stays on the same level and swaps the road ID source for a chain string from
    /// SectionData; the ref argument lets that call change curRoadIDChain.
    /// </summary>
    private void RepeatSectionData()
    {
        RoadIDSceneDList = SectionData.Instance.GetLevelFilter_RoadIDScene_Chain(curLevelList, ref curRoadIDChain);
        curRoadIDList = 0;
        curRoadUnitList = 0;
    }

    /// <summary>
    /// Normal mode returns to the per-level lookup on the next level.
    /// </summary>
    private void NextSectionData()
    {
        RoadIDSceneDList = string.Empty;
        SectionData.Instance.UpSectionPlayerData();
        curLevelList++;
        UpSectionData();
    }

    /// <summary>
    /// Past the last level, play restarts at level index 1, so level 0 is played only on the first
    /// pass.
    /// </summary>
    private void EndlessSection()
    {
        SectionData.Instance.UpSectionPlayerData();
        curLevelList = 1;
        UpSectionData();
    }

    /// <summary>
    /// Chooses how to move on once a level's road IDs run out; a road mode other than the two enum
    /// values leaves the cursors unchanged.
    /// </summary>
    private void UpLevelList()
    {
        if (curLevelList < SectionData.Instance.GetLevelSceneCount())
        {
            switch (SectionData.Instance.GetRoadMode(curLevelList))
            {
                case (int)SectionLogic.RoadMode.Normal:
                    NextSectionData();
                    break;
                case (int)SectionLogic.RoadMode.TaskCycle:
                    RepeatSectionData();
                    break;

            }

        }
        else
        {
            EndlessSection();
        }
    }

    //当前段道具全部加载进Scene
    private void UpRoadIDList()
    {
        // Steps to the next road ID. With three IDs the cursor goes 0, 1, 2, and the step after 2
        // calls UpLevelList and sets ResetRoadIDList for PropLogic.
        int count;
        if (RoadIDSceneDList != string.Empty)
        {
            string[] idList = RoadIDSceneDList.Split('|');
            count = idList.Length;
        }
        else
        {
            count = SectionData.Instance.GetRoadIDListCount(curLevelList);
        }

        if (curRoadIDList < count - 1)
        {
            curRoadIDList++;
            curRoadUnitList = 0;
        }
        else
        {
            UpLevelList();
            ResetRoadIDList = true;
        }
    }

    //当前场景数据加载进Scene
    private void UpRoadUnitList()
    {
        // Steps to the next road unit; after the last entry of GetRoadList, it hands over to
        // UpRoadIDList.
        UnitInfoDetail uiDetail;

        if (RoadIDSceneDList != string.Empty)
        {
            uiDetail = SectionData.Instance.GetUnitInfoDetail_Split(RoadIDSceneDList, curRoadIDList);
        }
        else
        {
            uiDetail = SectionData.Instance.GetUnitInfoDetail(curLevelList, curRoadIDList);
        }
        uiDetail.GetUnitList();
        if (curRoadUnitList < uiDetail.GetRoadList().Count - 1)
        {
            curRoadUnitList++;
        }
        else
        {
            UpRoadIDList();
        }
    }
    #endregion
}
