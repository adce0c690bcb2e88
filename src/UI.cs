using UnityEngine;

/// <summary>
/// Base class for the HUD pieces; State is one of the UIState values.
/// </summary>
public class UI : MonoBehaviour {

    public UIState State;

    // Use this for initialization
    protected void BaseStart()
    {
    }

    // Update is called once per frame
    protected void BaseUpdate()
    {
        
    }
}
