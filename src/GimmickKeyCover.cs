/*
 * Makes a cover gimmick that slides right when clicked. Clicks are ignored while the order display
 * is shown, during the Commentator's turn, or once the bomb is burning.
 */
using UnityEngine;

public class GimmickKeyCover : BaseGimmickCover
{

	private UIManager uiManager;
	private BombManager bombManage;
	private Ordar orderScript;

	override public void Start ()
	{
		base.Start ();
		// Assigned after base.Start, so this 0.3 replaces any distance the base set there.
		actuationDistance = 0.3f;

		GameObject canvas = GameObject.Find ("Canvas");
		uiManager = canvas.GetComponent<UIManager> ();
		GameObject bomb = GameObject.Find ("Bomb");
		bombManage = bomb.GetComponent<BombManager> ();
		GameObject order = GameObject.Find ("Order");
		orderScript = order.GetComponent<Ordar> ();
	}
	
	override public void Update ()
	{
		base.Update ();
	}

	override public void startActuation ()
	{
		// The direction is set before the base call so that the base actuation runs with it.
		moveVector = Vector3.right;
		base.startActuation ();
	}
	override public void resetGimmick ()
	{
		base.resetGimmick ();
	}

	public void OnMouseDown ()
	{
		if (!orderScript.IsOrdarRender () &&
		    uiManager.GetTurn () != Turn.Commentator &&
		    !bombManage.getIsBurn ()) {
			startActuation ();
		}
	}
}
