/*
 * Shows an order sprite under this object and reports through IsOrdarRender whether one is still
 * up. A left-button release destroys the sprite once it has been up for at least two frames.
 * CommentatorSetting picks a random entry of CommentatorOrdarSprite, and PlayerSetting shows
 * PlayerOrdarSprite. While a sprite is up, the timer and phase changes are held back by their
 * scripts.
 */
using UnityEngine;
using System.Collections.Generic;

public class Ordar : MonoBehaviour {

    public List<GameObject> CommentatorOrdarSprite;
    public GameObject PlayerOrdarSprite;
    int ordarNumber;
    int  counter;
    GameObject saveobj;


    void Awake()
    {
        this.counter = 0;
        saveobj = null;
    }

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// Each setting zeroes counter, so releases during the first two Updates after a sprite
		// appears are ignored and the third can close it.
		if (Input.GetMouseButtonUp (0) && counter > 1) {
			Destroy (saveobj);
			saveobj = null;
		} 
		counter++;
    }

    public bool IsOrdarRender()
    {
        return saveobj != null;
    }

    public void CommentatorSetting()
    {
        // The integer form of Random.Range excludes the upper bound, so any list index from 0 to
        // Count-1 can be drawn.
        ordarNumber = Random.Range(0, CommentatorOrdarSprite.Count);

        counter = 0;

        saveobj = Instantiate(CommentatorOrdarSprite[ordarNumber], new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity) as GameObject;

        Transform myTransform = saveobj.transform;
        myTransform.SetParent(this.gameObject.transform);
        myTransform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
    }

    public void PlayerSetting()
    {
        saveobj = Instantiate(PlayerOrdarSprite, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity) as GameObject;
        counter = 0;

        Transform myTransform = saveobj.transform;
        myTransform.SetParent(this.gameObject.transform);
        myTransform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
	}
}
