/*
 * Shows the commentator which gimmicks to take and in what order. For the current phase it sorts
 * that phase's list by indexInRightOrder and spawns a numbered sprite above each gimmick: phase 1
 * uses FirstButtons, phase 2 SecondLines and phase 3 ThirdKeys. PhaseRender first destroys the
 * sprites from its previous call, so only the current numbers remain. It is retried each frame
 * until it has drawn once, and UIManager calls it again on every phase change.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class CommentetorAnswer : MonoBehaviour {

	public List<GameObject> FirstButtons;
	public List<GameObject> SecondLines;
	public List<GameObject> ThirdKeys;

	public List<Sprite> SpriteNumbers;
	public GameObject Canvas;
	public GameObject SpriteObject;
	public GameObject Ordar;

	private UIManager ui;
	private List<GameObject> saveobj;
	private bool startFlag;



	void Start () {
		ui = Canvas.GetComponent<UIManager> ();
		this.saveobj = new List<GameObject>();

		this.startFlag = false;
	
    }
	
	// Update is called once per frame
	void Update () {

		// After one successful draw, only UIManager's calls redraw the numbers.
		if (!startFlag)
			PhaseRender ();


	}

    public void PhaseRender()
    {

        // The old numbers are cleared before any early return, so switching to the player turn
        // also removes them.
        if (saveobj.Count != 0)
        {
            foreach (GameObject g in saveobj)
            {

                Destroy(g);
            }

            saveobj.Clear();
        }

        // During the player turn or while the order sprite is up, startFlag stays false, so Update
        // tries again next frame.
        if (ui.GetTurn() == Turn.Player) return;

        if (
            Ordar.GetComponent<Ordar>().IsOrdarRender()
            )
        {
            return;
        }

        Phase1Draw();
        Phase2Draw();
        Phase3Draw();

        this.startFlag = true;
    }

    private void Phase1Draw()
    {
        // Each phase method returns unless its phase is current, so one call draws at most one
        // set.
        if (ui.GetPhase() != 1) return;

        // Holds the gimmicks sorted by indexInRightOrder, while the field saveobj keeps the spawned
        // sprites.
        List<GameObject> rightOrder = new List<GameObject>();

        int rank = 0;


        // Each pass adds the gimmicks whose indexInRightOrder equals rank. For indexes 2, 0, 1 the
        // result is the second, third, then first entry. An index outside 0 to count-1 is never
        // added, and a repeated index is added twice.
        foreach (int i in Enumerable.Range(0, FirstButtons.Count))
        {
            foreach (GameObject objs in FirstButtons)
            {
                if (rank == objs.GetComponent<GimmickObject>().indexInRightOrder)
                {
                    rightOrder.Add(objs);
                }
            }
            rank++;
        }

        rank = 0;

        foreach (GameObject Button in rightOrder)
        {
            int moveX = 0;
            // Labels shift 0.1 units less on x per slot from 0.8. Only the first four slots get
            // distinct offsets; later buttons share slot 0's.
            if (Button == FirstButtons[0]) moveX = 0;
            else if (Button == FirstButtons[1]) moveX = 1;
            else if (Button == FirstButtons[2]) moveX = 2;
            else if (Button == FirstButtons[3]) moveX = 3;

            GameObject obj = Instantiate(SpriteObject, Button.transform.position + new Vector3(0.8f - moveX * 0.1f, 0.7f, -1.5f), Quaternion.Euler(90.0f, 90.0f, 0.0f)) as GameObject;

            // The rank picks the number, so SpriteNumbers needs at least as many entries as there
            // are buttons.
            obj.GetComponent<SpriteRenderer>().sprite = SpriteNumbers[rank];
            this.saveobj.Add(obj);

            rank++;
        }


    }

    private void Phase2Draw()
    {
        if (ui.GetPhase() != 2) return;

        List<GameObject> rightOrder = new List<GameObject>();


        int rank = 0;


        foreach (int i in Enumerable.Range(0, SecondLines.Count))
        {
            foreach (GameObject objs in SecondLines)
            {

                if (rank == objs.GetComponent<GimmickObject>().indexInRightOrder)
                {
                    rightOrder.Add(objs);
                }

            }
            rank++;
        }


        rank = 0;

        foreach (GameObject Line in rightOrder)
        {
            int moveX = 0;
            // Lines step by 0.4 units, so slots 0, 1 and 2 get x offsets 0.4, 0 and -0.4; a fourth
            // line falls back to slot 0.
            if (Line == SecondLines[0]) moveX = 0;
            else if (Line == SecondLines[1]) moveX = 1;
            else if (Line == SecondLines[2]) moveX = 2;

            GameObject obj = Instantiate(SpriteObject, Line.transform.position + new Vector3(0.4f - moveX * 0.4f, 1.5f, 1f), Quaternion.Euler(90.0f, 90.0f, 0.0f)) as GameObject;

            obj.GetComponent<SpriteRenderer>().sprite = SpriteNumbers[rank];
            this.saveobj.Add(obj);

            rank++;
        }
    }

    private void Phase3Draw()
    {
        if (ui.GetPhase() != 3) return;

        List<GameObject> rightOrder = new List<GameObject>();


        int rank = 0;

        foreach (int i in Enumerable.Range(0, ThirdKeys.Count))
        {

            foreach (GameObject objs in ThirdKeys)
            {
                if (rank == objs.GetComponent<GimmickObject>().indexInRightOrder)
                {
                    rightOrder.Add(objs);
                }
            }
            rank++;
        }

            rank = 0;

            foreach(GameObject Key in rightOrder){

				// Keys get no per-slot shift, only a fixed height of 1.3 above each key.
				GameObject obj = Instantiate(SpriteObject, Key.transform.position + new Vector3(0.0f, 1.3f, 0.0f), Quaternion.Euler(90.0f, 90.0f, 0.0f)) as GameObject;

				obj.GetComponent<SpriteRenderer>().sprite = SpriteNumbers[rank];
                this.saveobj.Add(obj);

            rank++;
        }

    }


}
