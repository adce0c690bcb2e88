using UnityEngine;

/// <summary>
/// Holds a BombTimer built with new instead of attached as a component.
/// </summary>
public class FrameGetter : MonoBehaviour {

    float GetFloatNum;
	BombTimer GetFrameCounter = new BombTimer();
    
    
	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void Update () {

    }
}
