/*
 * When a collider on layer 12 whose object is named GatherPoint enters or leaves, this forwards to
 * MonGatherLogic the number of pEGatherType as the monster id and this object's parent as the
 * gather node.
 */
using RewrieteInspector;
using UnityEngine;

public class MonGatherTrigger : MonoBehaviour {
 

    /// <summary>
    /// Values count up by one from Mon101, so Mon113 is 113; None is 0.
    /// </summary>
    public enum EGatherType {
        None,
        Mon101=101,
        Mon102,
        Mon103,
        Mon104,
        Mon105,
        Mon106,
        Mon107,
        Mon108,
        Mon109,
        Mon110,
        Mon111,
        Mon112,
        Mon113,
    }

    [Rename("聚集点类型")]
    public EGatherType pEGatherType;
    


    private void OnTriggerEnter(Collider other) {
        if (other.gameObject.layer == 12) {
            if (other.gameObject.name.Equals("GatherPoint")) {
                   Transform transParent = transform.parent;
                   MonGatherLogic.Instance.ReachToGather((int)pEGatherType, transParent);
            }
        } 
    }

    private void OnTriggerExit(Collider other) {
        if (other.gameObject.layer == 12) {
            if (other.gameObject.name.Equals("GatherPoint")) {
                   Transform transParent = transform.parent;
                   MonGatherLogic.Instance.LeaveGather((int)pEGatherType, transParent);
            }
        } 
    }
}
