using UnityEngine;

/// <summary>
/// A marker: BombRandomizer shuffles the gimmicks under each group on its own.
/// </summary>
public class GimmickGroup : MonoBehaviour {

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
