/*
 * Replaces the phase banner: the previous one is destroyed and PhaseObject[phase - 1] is spawned
 * as a child at local origin.
 */
using UnityEngine;
using System.Collections.Generic;

public class PhaseRender : UI {

    public List<GameObject> PhaseObject;
    private GameObject saveobj;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        
    }

    public void UIInstantiate(int phase)
    {
        if (saveobj != null)
        {
            Destroy(saveobj);
        }

        // Phases count from 1, so phase 1 uses the first entry, and PhaseObject needs an entry for
        // every phase value passed in.
        GameObject obj = Instantiate(PhaseObject[phase - 1], new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity) as GameObject;

        Transform myTransform = obj.transform;
        myTransform.SetParent(this.gameObject.transform);
        myTransform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);

        this.saveobj = obj;
    }
}
