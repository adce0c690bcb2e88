/*
 * Holds the round's phase and turn and keeps the phase banner, turn logo and commentator labels in
 * step with them. Play starts at phase 1 in the commentator turn with an order sprite shown.
 * BombStateManager calls NextPhase as stages finish. Passing MaxPhase in the commentator turn
 * switches to the player turn, shows the player order and restarts at phase 1.
 */
using UnityEngine;

public class UIManager : MonoBehaviour {

	public GameObject PhaseNumber;
    public GameObject TurnLogo;
    public GameObject OrdarBase;
    public GameObject Timer;
	public GameObject commentAnswer;
    public string ClearScene;
    public int MaxPhase = 3;

    public int Phase;
    public Turn Turn;
    
    void Start () {
        // Initialize runs first, so the banner and logo show phase 1 and the commentator turn.
        Initialize();
        PhaseNumber.GetComponent<PhaseRender>().UIInstantiate(Phase);
        TurnLogo.GetComponent<TurnRender>().UIInstantiate(Turn);
        OrdarBase.GetComponent<Ordar>().CommentatorSetting();
    }

    public void Initialize()
    {
        this.Phase = 1;
        this.Turn = Turn.Commentator;
    }
	
	// Update is called once per frame
	void Update () {
    }   

    public void ChangeTurn(Turn turn)
    {
        this.Turn = turn;
    }

    public void SetMaxPhase(int phase)
    {
        this.MaxPhase = phase;
    }

    public int GetPhase()
    {
        return this.Phase;
    }

    public Turn GetTurn()
    {
        return this.Turn;
    }

    public void ResetPhase()
    {
        Phase = 1;
        PhaseNumber.GetComponent<PhaseRender>().UIInstantiate(Phase);
    }

    public void NextPhase()
    {
        // While an order sprite is up the call does nothing, though BombStateManager has already
        // moved its stage count forward.
        if (OrdarBase.GetComponent<Ordar>().IsOrdarRender()) return;
        
        
        countPhase();

        // With MaxPhase 3, the commentator's fourth NextPhase makes Phase 4, switches to the
        // player turn and sets Phase back to 1. In the player turn this block is skipped, so Phase
        // keeps rising.
        if (Phase > MaxPhase && Turn == Turn.Commentator)
        {
            switch (this.Turn)
            {
                case Turn.Commentator:
                    this.Turn = Turn.Player;
                    OrdarBase.GetComponent<Ordar>().PlayerSetting();
                    break;

                case Turn.Player:
                    Application.LoadLevel(this.ClearScene);
                    break;
               
            }

            Phase = 1;
        }

        PhaseNumber.GetComponent<PhaseRender>().UIInstantiate(Phase);
        TurnLogo.GetComponent<TurnRender>().UIInstantiate(this.Turn);
        commentAnswer.GetComponent<CommentetorAnswer>().PhaseRender();     
    }
	public void countPhase()
	{
		Phase++;
        Debug.Log("call CountPhase");
        Debug.Log("this Phase" + Phase);
	}
}
