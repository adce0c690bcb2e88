using UnityEngine;

/// <summary>
/// A cover that slides forward half a unit and then drops.
/// </summary>
public class GimmickCodeCover : BaseGimmickCover {

    // Use this for initialization
    public override void Start () {
        base.Start();
		// Set after base.Start; until then actuationDistance is 0.
		actuationDistance = 0.5f;
	}
	
	// Update is called once per frame
	public override void Update ()
	{
		base.Update();
	}

    public override void startActuation()
    {
        moveVector = Vector3.forward;
        base.startActuation();
    }

    public override void resetGimmick()
    {
        base.resetGimmick();
    }
	
}
