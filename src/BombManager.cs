/*
 * Judges the bomb each frame by watching every gimmick in bomGimmick; a gimmick is taken once its
 * isActuation reads false. A take is correct only when its list index equals the number already
 * taken. A wrong take, or the timer reaching zero, burns the bomb: this spawns the explosion,
 * plays its sound and removes a life. After resetInterval seconds, resetGame restores the
 * gimmicks, the timer and BombStateManager. Nothing runs during the commentator turn, and taking
 * every gimmick in order sets isClear.
 */
using UnityEngine;
using System.Collections.Generic;

public class BombManager : MonoBehaviour {
    public GameObject explodeParticlePref;
    private GameObject exeplodeParticle;
    public AudioClip explosionAudioClip;
    public float resetInterval;    

    public List<GameObject> bomGimmick = new List<GameObject>();

    private int takeNumAll;
    private List<bool> IsEndGimmick = new List<bool>();
    private BombStateManager stateManager;
    private bool isBurn;
    private bool isClear;
    private BombTimer TimerScript;
    private UIManager uiManager;
    private Life lifescript;
    private float resetTimer;
    // Use this for initialization
    void Start () {
        resetTimer = 0.0f;
        uiManager = GameObject.Find("Canvas").GetComponent<UIManager>();
        stateManager = GetComponent<BombStateManager>();
        TimerScript = GetComponentInChildren<BombTimer>();
        lifescript = GameObject.Find("LifeBase").GetComponent<Life>();
        exeplodeParticle = null;
        takeNumAll = 0;
        isClear = false;
        isBurn = false;
		for (int i = 0; i < bomGimmick.Count; i++) {
			IsEndGimmick.Add(false);
		}
    }
	
	// Update is called once per frame
	void Update () {

        if (uiManager.GetTurn() == Turn.Commentator) return;
        // Runs before the timer check, so after a burn the reset countdown still advances while
        // the timer reads zero; isBurn keeps burn from repeating meanwhile.
        resetGame();

        if (TimerScript.GetTimer() <= 0.0f)
        {
            if (!isBurn) burn();
            return;
        }

        // Clear means takeNumAll reached the list size, which with an empty list is true on the
        // first unburnt frame.
        if (takeNumAll == bomGimmick.Count)
        {
            Debug.Log("All Cleared");
            isClear = true;
            return;
        }

		// Gimmicks already judged this round are skipped, so each is judged only on the first
		// frame its isActuation reads false.
		for (int i = 0; i < bomGimmick.Count; i++) {
			GimmickObject script = bomGimmick [i].GetComponent<GimmickObject> ();
			if (IsEndGimmick[i])continue;
			
			if (!script.isActuation){
				judgeGimmick(i);
			}
		}
    }

    void judgeGimmick(int count)
    {
        IsEndGimmick[count] = true;
		// With 0 taken, only index 0 passes; taking index 2 first burns the bomb. Both branches
		// mark the gimmick ended.
		if (count == takeNumAll) {
            stateManager.CountTakeNum();

            Debug.Log("正解");
			Debug.Log(count);
			Debug.Log(takeNumAll);

            takeNumAll++;

            Debug.Log("Clear");         
        } else {
            Debug.Log("不正解");
			Debug.Log(count);
			Debug.Log(takeNumAll);
            if (!isBurn) burn();
        }
    }

    void burn()
    {
        isBurn = true;
        // The particle is kept so resetGame can destroy it.
        exeplodeParticle = Instantiate(explodeParticlePref, this.transform.position, Quaternion.identity) as GameObject;
        audio.PlayOneShot(explosionAudioClip);
        lifescript.LifeSub();
    }

    public bool getIsBurn()
    {
        return isBurn;
    }

    public bool getIsClear()
    {
        return isClear;
    }

    void resetGame()
    {
        if (!isBurn) return;
        Debug.Log("リセットします");
        resetTimer += Time.deltaTime;
        // resetTimer only advances while isBurn is true, so the reset waits resetInterval seconds
        // of burnt time.
        if (resetTimer >= resetInterval) {
            resetTimer = 0.0f;
            Debug.Log("リセットしまsita");
            isBurn = false;
            takeNumAll = 0;
            for (int i = 0; i < bomGimmick.Count; i++)
            {
                GimmickObject script = bomGimmick[i].GetComponent<GimmickObject>();
                script.resetGimmick();
                IsEndGimmick[i] = false;
            }

            
			TimerScript.resetTimer();
            if (exeplodeParticle != null) Destroy(exeplodeParticle);
            stateManager.resetState();

        }
    }


	/// <summary>
	/// Stores the timer's remaining seconds, not a frame count, in PlayerPrefs under SetFrame.
	/// </summary>
	public void GetFrameCount()
	{
		PlayerPrefs.SetFloat("SetFrame",TimerScript.GetTimer());
	}

}
