/*
 * Makes a collectible line. Clicking it plays the sound, shows its child and hides its own mesh,
 * unless the code cover is paved. The hidden mesh turns isActuation false, which stops
 * highlighting until resetGimmick shows the mesh again.
 */
using UnityEngine;

public class GimmickLine : GimmickObject
{
	
	private GameObject child;
	private MeshRenderer meshRenderer;
	private GimmickCodeCover codeCoverScript;

	override public void Start ()
	{
		base.Start ();

		child = transform.GetChild (0).gameObject;
		meshRenderer = GetComponent<MeshRenderer> ();
		GameObject go = GameObject.Find ("CodeCover");
		codeCoverScript = go.GetComponent<GimmickCodeCover> ();
		// Called only after child and meshRenderer are cached, because the reset uses both.
		resetGimmick ();
	}

	override protected void UpdateGimmick ()
	{
		// 収集していなければ実行される
		isActuation = meshRenderer.enabled;
	}

	override protected void startActuation ()
	{
		if (!codeCoverScript.isPave) {
			child.SetActive (true);
			meshRenderer.enabled = false;

			base.startActuation ();
		}
	}
	override public void resetGimmick ()
	{
		base.resetGimmick ();
		child.SetActive (false);
		meshRenderer.enabled = true;
	}
}
