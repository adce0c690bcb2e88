/*
 * Shows the logo for the current turn. Awake pairs Turn[i] with TurnObject[i] into a lookup, and
 * UIInstantiate destroys the previous logo and spawns the mapped one as a child at local origin.
 */
using UnityEngine;
using System.Collections.Generic;

public class TurnRender : UI {

    public List<Turn> Turn;
    public List<GameObject> TurnObject;

    Dictionary<Turn,GameObject> turnObject;
    private GameObject saveobj;
    /// <summary>
    /// Built in Awake so the lookup exists before UIManager's Start calls UIInstantiate.
    /// </summary>
    void Awake()
    {
        this.turnObject = new Dictionary<Turn,GameObject>();
        this.saveobj = null;

        int count = 0;

        foreach(GameObject obj in TurnObject)
        {
            // Pairs by position, so Turn needs at least as many entries as TurnObject, and a
            // repeated turn value throws from Dictionary.Add.
            this.turnObject.Add(this.Turn[count++], obj);
        }
    }
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        
    }

    public void UIInstantiate(Turn turn)
    {
        if (saveobj != null)
        {
            Destroy(saveobj);
        }

        GameObject obj = Instantiate(turnObject[turn], new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity) as GameObject;

        Transform myTransform = obj.transform;
        myTransform.SetParent(this.gameObject.transform);
        myTransform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);

        this.saveobj = obj;
    }
}
