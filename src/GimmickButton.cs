/*
 * A button gimmick that sinks 0.2 units per second once actuated and stops after 0.07 units.
 * Stopping clears isActuation, which is what BombManager judges as a take. resetGimmick returns
 * the button to its own recorded rest position after the base reset.
 */
using UnityEngine;

public class GimmickButton : GimmickObject {

    Vector3 startPosition;
    Vector3 moveVector;
    float actuationDistance;

    // Use this for initialization
    public override void Start () {
        base.Start();
        startPosition = transform.position;
        actuationDistance = 0.07f;
        resetGimmick();
    }

    protected override void UpdateGimmick()
    {
        if ((transform.position - startPosition).magnitude > actuationDistance)
        {
            isActuation = false;
			moveVector = Vector3.zero;
        }

        transform.position += moveVector * Time.deltaTime;
    }

    protected override void startActuation()
    {
        // Once the button has sunk past 0.07 units the flag is false, so further calls return
        // here.
        if (!isActuation) return;
        moveVector = -Vector3.up * 0.2f;
        base.startActuation();
    }

    public override void resetGimmick()
    {
        base.resetGimmick();
        transform.position = startPosition;
        moveVector = Vector3.zero;
    }
}
