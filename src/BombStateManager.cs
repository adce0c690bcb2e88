/*
 * Tracks progress through stages. BombManager calls CountTakeNum for each correct take, and when
 * that count reaches the current takeProcess entry, Update opens the code cover, advances the UI
 * phase and starts counting again. resetState zeros both counters, returns both covers to rest and
 * puts the UI back to phase 1.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class BombStateManager : MonoBehaviour {

    GimmickCodeCover codeCoverScript;
    GimmickKeyCover keyCoverScript;

    int stateCount;
    int takeNum;
    BombManager bombManager;
    UIManager uiManager;

    public List<int> takeProcess = new List<int>();
    public List<Color> colorList = new List<Color>();
	// Use this for initialization
	void Start () {
        codeCoverScript = GameObject.Find("CodeCover").GetComponent<GimmickCodeCover>();
        keyCoverScript = GameObject.Find("KeyCover").GetComponent<GimmickKeyCover>();
        bombManager = GetComponent<BombManager>();
        uiManager = GameObject.Find("Canvas").GetComponent<UIManager>();

        stateCount = 0;
        takeNum = 0;
	}
	
	// Update is called once per frame
	void Update () {
        if (uiManager.GetTurn() == Turn.Commentator) return;
        if (bombManager.getIsBurn() || stateCount >= takeProcess.Count) return;

        // For takeProcess 4, 3, 2, the first stage ends on the fourth correct take and the next
        // after three more. Once stateCount passes the last entry, the check above stops further
        // stages.
        if (takeNum == takeProcess[stateCount])
        {
            openCodeCover();
            stateCount++;
            uiManager.NextPhase();
            takeNum = 0;
        }
	}

    void openCodeCover()
    {
        codeCoverScript.startActuation();
    }

    public void CountTakeNum()
    {
        takeNum++;
    }

    public void resetState()
    {
        takeNum = 0;
        stateCount = 0;
        codeCoverScript.resetGimmick();
        keyCoverScript.resetGimmick();
        uiManager.ResetPhase();
    }
}
