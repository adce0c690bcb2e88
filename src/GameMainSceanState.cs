/*
 * Leaves the main scene dTimeLimit seconds after the game ends. It loads ObjectName[0] once
 * BombManager reports clear, and ObjectName[1] once the life count is zero or less. Both
 * conditions add to the same dTime, which nothing here resets, so time counted toward one also
 * counts toward the other.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameMainSceanState : MonoBehaviour {
	
	BombManager bombManager;
	Life lifescript;
    int LifeNumCount;
    public List<string> ObjectName = new List<string>();
    public float dTimeLimit = 3.0f;
    float dTime;
	// Use this for initialization
	void Start () {
        bombManager = GameObject.Find("Bomb").GetComponent<BombManager>();
        lifescript = GameObject.Find("LifeBase").GetComponent<Life>();
		LifeNumCount = lifescript.IsLifeNum (); 
		
	}
	
	// Update is called once per frame
	void Update () {
        if (bombManager.getIsClear()) {
            dTime += Time.deltaTime;
            if (dTime > dTimeLimit) {
                Debug.Log("Game Clear!!");
                Application.LoadLevel(ObjectName[0]);
            }
        }
		LifeNumCount = lifescript.IsLifeNum ();
		if (LifeNumCount <= 0)
		{   
            dTime += Time.deltaTime;
            if (dTime > dTimeLimit) {
                Debug.Log("Game Over");
                Application.LoadLevel(ObjectName[1]);
            }
        }
    }
	void SceanHandle(bool GameSceanState,float LifeNum)
	{
		Debug.Log("SceanHandle Method Test");
	}
	
}
