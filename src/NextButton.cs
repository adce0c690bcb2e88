/*
 * Destroys its own object as soon as the UIManager on Canvas reports the player turn.
 */
using UnityEngine;

public class NextButton : MonoBehaviour {

    public GameObject Canvas;

    void Start () {

    }

	void Update () {

        if (Canvas.GetComponent<UIManager>().GetTurn() == Turn.Player)
            Destroy(this.gameObject);


	}
}
