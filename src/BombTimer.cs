/*
 * Counts a 180-second limit down during the player turn while no order sprite is shown. It draws
 * the time as six digit sprites plus two colons. Sprites are looked up by their NumberObjects
 * position, so entries 0 to 9 are digits and entry 10 is the colon. BombManager reads the time
 * with GetTimer and restores it with resetTimer after a burn.
 */
using UnityEngine;
using System.Collections.Generic;

public class BombTimer : UI {

    public List<Sprite> NumberObjects;
    public List<GameObject> Sprite;
    public List<GameObject> Coron;
	public AudioClip tickTackAudioClip;
	public GameObject Ordar;
    private int TimeLimit;
    private float frame;
    Dictionary<int, Sprite> numbers;
    Vector3 drawposition;

    BombManager bombManager;
    UIManager uiManageScript;
	// Use this for initialization

        void Start () {
        numbers = new Dictionary<int,Sprite>();
        uiManageScript = GameObject.Find("Canvas").GetComponent<UIManager>();
		Ordar = GameObject.Find("Order");
        int count = 0;
        foreach (Sprite obj in NumberObjects)
        {
            // The key equals the list index, so the order of NumberObjects decides which sprite
            // shows each digit.
            numbers.Add(count++, obj);
        }
        bombManager = GetComponentInParent<BombManager>();

        TimeLimit = 180;
        frame = TimeLimit;

		// Plays the tick at once and then every second; nothing here cancels it, so it continues
		// after the timer stops or the bomb is cleared.
		InvokeRepeating("TickTack", 0.0f, 1.0f); 

	
	}
	
	// Update is called once per frame
	void Update () {
        if (uiManageScript.Turn == Turn.Player && !Ordar.GetComponent<Ordar>().IsOrdarRender()) {
           // Once the bomb is cleared the count stops and the shown time freezes; a burn does not
           // stop it.
           if (bombManager.getIsClear()) return;

            frame -= Time.deltaTime;
            // Clamped at zero so the digit indexes never go negative; BombManager treats zero as
            // the burn condition.
            if (frame <= 0.0f) frame = 0.0f;
            
            DrawTimer();
        }
	}


  

    void DrawTimer()
    {
        // Minutes and seconds as tens and ones: at 125.3 s this gives minutes 0 and 2, and seconds
        // 0 and 5.
        float tf = frame / 60 / 10 % 6;
        float t = frame / 60 % 10;
        float sf = frame / 10 % 6;
        float s = frame % 10;

        // The last two digits are hundredths of the current second. At 125.37 s, frame % 60 is
        // 5.37, and times 100 gives 537, so the digits are 3 and 7.
        float msf = frame % 60 * 100 / 10 % 10;
        float ms = frame % 60 * 100 % 10; 

        Sprite[0].GetComponent<SpriteRenderer>().sprite = numbers[(int)tf];
        Sprite[1].GetComponent<SpriteRenderer>().sprite = numbers[(int)t];
        Sprite[2].GetComponent<SpriteRenderer>().sprite = numbers[(int)sf];
        Sprite[3].GetComponent<SpriteRenderer>().sprite = numbers[(int)s];

        Sprite[4].GetComponent<SpriteRenderer>().sprite = numbers[(int)msf];
        Sprite[5].GetComponent<SpriteRenderer>().sprite = numbers[(int)ms];

        Coron[0].GetComponent<SpriteRenderer>().sprite = numbers[10];
        Coron[1].GetComponent<SpriteRenderer>().sprite = numbers[10];
    }

    /// <summary>
    /// Sets the time left in minutes and seconds.
    /// </summary>
    public void SetTimer(int minute, int second)
    {
        // TimeLimit is left alone, so resetTimer still returns to 180 seconds.
        frame = minute * 60;
        frame += second;
    }

    public float GetTimer()
    {
        return frame;
    }

    public void TickTack()
    {
        audio.PlayOneShot(tickTackAudioClip);
	}

    public void resetTimer()
    {
        frame = TimeLimit;
    }
}
