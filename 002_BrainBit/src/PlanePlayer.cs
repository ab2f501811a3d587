/*
 * Sets up and drives the player plane. Init places it, builds its collider from the collider node
 * and records three wingman slots from child transforms under the wingman node. AddWingman claims
 * the first free slot it reaches. For the left and right slots it spawns a prop through
 * PlaneSectionManager and sends it toward that slot's recorded offset. DestroyWingman frees a slot
 * and drops inactive wingmen from the live list, and RecycleWingmans despawns the ones still
 * active. Update, SetTargetPos and Damage call the AniBase that Init fetches, so Init must run
 * before them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlanePlayer : ItemBase
{
    /// <summary>
    /// Anchor transforms for the three slots; only their names and local positions are read, and
    /// only in Init.
    /// </summary>
    List<Transform> ListWingman;
    private const string WingmanNode = "Wingman/";
    private const string LeftWingman = "LeftWingman";
    private const string RightWingman = "RightWingman";
    private const string TristateWingman = "TristateWingman";

    /// <summary>
    /// Slot name to 0 when free or 1 when taken; AddWingman sets 1 and DestroyWingman sets 0.
    /// </summary>
    Dictionary<string, int> dicWingman;
    Dictionary<string, Vector3> dicWingmanPos;

    /// <summary>
    /// ListTfWingman holds the spawned wingman transforms; preRemoveListTfWingman is a scratch copy
    /// used while pruning it.
    /// </summary>
    List<Transform> ListTfWingman;
    List<Transform> preRemoveListTfWingman;

    static PlanePlayer mInstance = null;

    /// <summary>
    /// Init does not assign this, so it holds whatever an outside caller sets;
    /// PlaneSectionManager.Update does nothing while it is null.
    /// </summary>
    public static PlanePlayer Instance
    {
        get { return mInstance; }
        set { mInstance = value; }
    }

    public override void Init()
    {
        transform.position = new Vector3(0, 12.0f, 0);

        aniBase = GetComponent<AniBase>();
        aniBase.Init();

        List<Transform> list = new List<Transform>();
        AddTransform(ref list, ColliderNode);
        InitBaseCollider(list, type, 0);

        ListWingman = new List<Transform>();
        AddTransform(ref ListWingman, WingmanNode + LeftWingman);
        AddTransform(ref ListWingman, WingmanNode + RightWingman);
        AddTransform(ref ListWingman, WingmanNode + TristateWingman);

        dicWingman = new Dictionary<string, int>();
        dicWingmanPos = new Dictionary<string, Vector3>();
        ListTfWingman = new List<Transform>();
        preRemoveListTfWingman = new List<Transform>();
        foreach(Transform tf in ListWingman)
        {
            dicWingman.Add(tf.name, 0);
            dicWingmanPos.Add(tf.name, tf.localPosition);
        }
    }
    public void AddWingman()
    {
        // Each call fills at most one slot, because every branch ends with break; if all slots
        // hold 1, the call does nothing.
        foreach(KeyValuePair<string, int> second in dicWingman)
        {
            if(second.Key.Equals(LeftWingman) && second.Value == 0)
            {
                // The wingman spawns at the plane's current position, and its target is the slot's
                // local offset recorded in Init.
                Transform tf = PlaneSectionManager.Instance.AddProp("40050", "Prefabs/GameScene/Prop/ERWindman01", transform.position);
                AniBase substituteAniBase = tf.GetComponent<AniBase>();
                substituteAniBase.SetTargetPos(dicWingmanPos[second.Key]);
                substituteAniBase.SetNameID(LeftWingman);

                dicWingman[second.Key] = 1;
                ListTfWingman.Add(tf);
                break;
            }
            else if(second.Key.Equals(RightWingman) && second.Value == 0)
            {
                Transform tf = PlaneSectionManager.Instance.AddProp("40050", "Prefabs/GameScene/Prop/ERWindman01", transform.position);
                AniBase substituteAniBase = tf.GetComponent<AniBase>();
                substituteAniBase.SetTargetPos(dicWingmanPos[second.Key]);
                substituteAniBase.SetNameID(RightWingman);

                dicWingman[second.Key] = 1;
                ListTfWingman.Add(tf);
                break;
            }
            else if(second.Key.Equals(TristateWingman) && second.Value == 0)
            {
                dicWingman[second.Key] = 1;
                break;
            }
        }
    }
    public void DestroyWingman(string id)
    {
        // The Dictionary indexer setter adds a missing key, so an unknown id creates a new entry
        // with value 0 instead of throwing.
        dicWingman[id] = 0;

        // The list is copied first because removing items from ListTfWingman while enumerating it
        // would throw InvalidOperationException.
        foreach(Transform tff in ListTfWingman)
        {
            preRemoveListTfWingman.Add(tff);
        }

        foreach (Transform tf in preRemoveListTfWingman)
        {
            // Only wingmen whose GameObject is already inactive are dropped, whether or not they
            // match id.
            if(tf.gameObject.activeSelf == false)
            {
                ListTfWingman.Remove(tf);
            }
        }
        preRemoveListTfWingman.Clear();
    }
    /// <summary>
    /// Despawns only active wingmen and then empties the list; dicWingman is left unchanged, so
    /// slots are freed only through DestroyWingman.
    /// </summary>
    public void RecycleWingmans()
    {
        foreach (Transform tf in ListTfWingman)
        {
            if (tf.gameObject.activeSelf == true)
            {
                GameSpawnManager.Instance.DespawnProp(tf);
            }
        }
        ListTfWingman.Clear();
    }
    /// <summary>
    /// Returns 0 on every call; PlaneSectionManager passes this to the section logic as the role
    /// state.
    /// </summary>
    public int GetSkill()
    {
        int result = 0;

        return result;
    }
    void Update()
    {
        aniBase.UpdateBehaviour();
    }
    public void SetTargetPos(Vector3 pos)
    {
        aniBase.SetTargetPos(pos);
    }
    public void Damage(float damage)
    {
        aniBase.Damage(damage);
    }
}
