/*
 * Spawns fireObjectPref once, 1.2 seconds after this object starts, at its position and parented
 * to it so the fire follows it and is destroyed with it.
 */
using UnityEngine;

public class explodeSystem : MonoBehaviour {

    public GameObject fireObjectPref;

    private float delayTimer;
    private GameObject fireObj;
    private bool isCreate;
    
    void Start()
    {
        delayTimer = 0.0f;
        isCreate = false;
    }

    void Update() {
        delayTimer += Time.deltaTime;

        if (delayTimer >= 1.2f && !isCreate) {
            isCreate = true;
            fireObj = Instantiate(fireObjectPref, this.transform.position, Quaternion.identity) as GameObject;
            fireObj.transform.parent = this.gameObject.transform;

        }
    }
}
