/*
 * Panel type with no behaviour beyond UIBoxBase.
 */
using UnityEngine;

public class RCCloudPanel : UIBoxBase {

}
