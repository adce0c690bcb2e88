/*
 * Moves to the scene named by SceanName on input. Each frame, Update checks the ButtonName key
 * when KeySetting is on and mouse button MouseButtonNumber when MouseSetting is on, and a press
 * loads the scene. For UI buttons, OnButtonClick loads the scene directly and OnButtonQuit ends
 * the application.
 */
using UnityEngine;

public class KeySceanState : MonoBehaviour {
	//****************************** Bool *********************//
	//-------- Key変化 --------//
	public bool KeySetting;
	public bool MouseSetting;

	//****************************** int *********************//
	//-------- Mouse変化 --------//
	public int MouseButtonNumber;

	//****************************** string *********************//
	//-------- 遷移画面の名前を入れてください --------//
	public string SceanName="Game_Clear";
	//-------- キー名を入れる「未入力時はSpaceで処理」 --------//
	public string ButtonName="space";




	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		//------- 入力処理 --------//
		Key_and_MouseHandle(KeySetting,MouseSetting);
	}

	//ButtonKey(キーボード)ハンドル
	void Key_and_MouseHandle(bool KeyHandleSwitch,bool MouseHandleSwitch){

		//-------- キーボード入力処理 --------//
		if(KeyHandleSwitch==true){
			// GetKeyDown is true only on the frame the key goes down, so a held key loads the
			// scene once per press.
			if(Input.GetKeyDown(ButtonName)){
				Debug.Log ("KeyHandle Method Test");
				//シーン移行//
				Application.LoadLevel(SceanName);
			}
		}

		//-------- マウス入力処理 --------//
		if(MouseHandleSwitch==true){
			// Unity numbers mouse buttons 0 for left, 1 for right and 2 for middle.
			if(Input.GetMouseButtonDown(MouseButtonNumber)){
				Debug.Log ("MouseHandle Method Test");

				//シーン移行//
				Application.LoadLevel(SceanName);
			}
		}


	}

	//ButtonUI(クリック)ハンドル

	public void OnButtonClick(){
		Debug.Log("Clicked");

		//シーン移行//
		Application.LoadLevel(SceanName);

	}


	//終了処理(タイトル文に設定すること)
	public void OnButtonQuit(){
		Debug.Log("Game Quit");
		//アプリケーションの終了
		Application.Quit();
	}

}
