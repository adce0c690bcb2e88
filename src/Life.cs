/*
 * Shows remaining lives as a row of sprites 50 units apart, created once on the first frame of the
 * player turn. BombManager calls LifeSub to lower LifeNum and destroy the rightmost sprite.
 * GameMainSceanState reads LifeNum through IsLifeNum to detect game over.
 */
using UnityEngine;
using System.Collections.Generic;

public class Life : MonoBehaviour {

	public int LifeNum;
	public GameObject LifeObjPref;
	public string GameOver;
	
		BombManager bombManager;
		GameObject canvasObj;
		UIManager uiManager;
		List<GameObject> lifes = new List<GameObject>();
		bool isCreate;
	
	// Use this for initialization
	void Start () {
		isCreate = false;
		canvasObj = GameObject.Find ("Canvas");
		bombManager = GameObject.Find("Bomb").GetComponent<BombManager>();
		uiManager = GameObject.Find ("Canvas").GetComponent<UIManager> ();
	
	}

	void createLifeSprite(){
		for (int i = 0; i <LifeNum; i++) {
			GameObject obj = Instantiate(LifeObjPref, this.gameObject.transform.position + new Vector3(50.0f * i, 0.0f, 0.0f), Quaternion.identity) as GameObject;
			obj.transform.SetParent(this.gameObject.transform);
			       Debug.Log(obj);
			lifes.Add(obj);
		}
	}

	
	// Update is called once per frame
	void Update () {

		if (uiManager.GetTurn () == Turn.Player && !isCreate) {
			isCreate = true;
			createLifeSprite ();
			return;
		}
		if (IsLifeNum () <= 0) {
		}
	}

	public void LifeSub()
	{
		// Before the sprites exist, as during the commentator turn, a burn leaves LifeNum
		// unchanged.
		if (lifes.Count <= 0) return;
		LifeNum--;
		Destroy(lifes[lifes.Count - 1]);
		lifes.RemoveAt(lifes.Count - 1);
	}

	public int IsLifeNum()
	{
		return LifeNum;
	}

}
