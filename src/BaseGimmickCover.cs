/*
 * Slides a cover from its rest position along moveVector each frame. Once it has moved more than
 * actuationDistance, it stops and gets a Rigidbody so physics takes over. Subclasses set the
 * direction and distance.
 */
using UnityEngine;

public class BaseGimmickCover : MonoBehaviour {

    public AudioClip actuationAudioClip;
    public bool isPave = true;

    Vector3 startPosition;
    protected Vector3 moveVector;
    protected float actuationDistance;

    // Use this for initialization
    public virtual void Start () {
		// The rest position must be recorded before resetGimmick, because resetGimmick moves the
		// object back to it.
		startPosition = transform.position;
        resetGimmick();
    }
	
	// Update is called once per frame
	public virtual void Update () {

		if ((transform.position - startPosition).magnitude > actuationDistance) {
			isPave = false;
			moveVector = Vector3.zero;
			// The Rigidbody is added only once. resetGimmick removes it, so the next actuation
			// starts without physics.
			if (!gameObject.rigidbody)
			{
				gameObject.AddComponent(typeof(Rigidbody));
			}
		}
		transform.position += moveVector * Time.deltaTime;
	}

    public virtual void startActuation()
    {
        audio.PlayOneShot(actuationAudioClip);
    }

    public virtual void resetGimmick()
    {
        transform.position = startPosition;
        isPave = true;

        if (gameObject.rigidbody)
        {
            Destroy(gameObject.rigidbody);
        }
    }
}
