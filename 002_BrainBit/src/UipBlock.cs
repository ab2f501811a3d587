/*
 * Empty UI box panel; all behaviour comes from UIBoxBase.
 */
using UnityEngine.UI;
public class UipBlock : UIBoxBase {
    public UipBlock() { }
}
