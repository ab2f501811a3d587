using UnityEngine;

/// <summary>
/// An empty behaviour with no logic of its own.
/// </summary>
public class SceneBase : MonoBehaviour {
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
