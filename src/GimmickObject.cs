/*
 * Base class for clickable gimmicks. Start finds the Canvas, Bomb and Order objects and keeps the
 * renderer's material. Each frame, Update restores that material. When actuation is allowed, no
 * order is shown, it isn't the Commentator's turn and the bomb isn't burning, Update runs the
 * subclass hook and flashes the object under the mouse.
 */
using UnityEngine;

public class GimmickObject : MonoBehaviour
{

	//	アクチュエータ発動許可
	public bool isActuation = true;
	//	音
	public AudioClip actuationAudioClip;
	//	ギミックが発動するインデックス
	public int indexInRightOrder;

	private Ray ray;
	private RaycastHit hit;
	
	//	通常時のマテリアルと光線状態のマテリアル
	private Material defaultMaterial;
	public Material flashMaterial;

	//	バトンタッチ
	private UIManager uiManager;
	public BombManager bombManage;
	private Ordar orderScript;

	virtual public void Start ()
	{
		// uiManagerを取ってくる
		GameObject canvas = GameObject.Find ("Canvas");
		uiManager = canvas.GetComponent<UIManager> ();
		GameObject bomb = GameObject.Find ("Bomb");
		bombManage = bomb.GetComponent<BombManager> ();
		GameObject order = GameObject.Find ("Order");
		orderScript = order.GetComponent<Ordar> ();

		//	ハイライト用マテリアルを取得する
		defaultMaterial = gameObject.renderer.material;

	}

	/// <summary>
	/// Restoring the default material first means the flash lasts only for frames in which the ray
	/// hits this object.
	/// </summary>
	public void Update ()
	{
		//materialの初期化する
		gameObject.renderer.material = defaultMaterial;
		//	アクチュエータ発動中、UNDIA体が出ていない時、選手に配置権がある時実行される
		if (isActuation && !orderScript.IsOrdarRender () && uiManager.GetTurn () != Turn.Commentator && !bombManage.getIsBurn ()) {
			UpdateGimmick ();

			ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			if (Physics.Raycast (ray, out hit, 1000)) {
				if (hit.transform.gameObject == gameObject) {
					gameObject.renderer.material = flashMaterial;
				}
			}
		}
	}
	virtual protected void UpdateGimmick ()
	{

	}
	void OnMouseDown ()
	{
		if (uiManager.GetTurn () != Turn.Commentator && !bombManage.getIsBurn ()) {
			startActuation ();
		}
	}
	void OnMouseUp ()
	{

	}
	/// <summary>
	/// Plays the clip through the object's AudioSource. Overrides reach this through their base
	/// call to get the sound.
	/// </summary>
	virtual protected void startActuation ()
	{
		audio.PlayOneShot (actuationAudioClip);

	}
	virtual public void resetGimmick ()
	{
		//	アクチュエータの発動許可
		isActuation = true;
	}

}
