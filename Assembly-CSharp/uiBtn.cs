/*
 * Handles taps on sprite buttons by raycasting from the main camera. On press, an "ImgBtn" object
 * gets ButtonClickColor; on release, the object under the pointer is matched by name or tag to an
 * action, and the pressed button gets ButtonColor back. Actions load scenes, open external pages,
 * or send messages to named scene objects. Popups are shown and hidden by moving them on y (1.67
 * shows, -23 hides). Sound plays here only when Sound_Option is exactly 1.
 */
using System.Collections.Generic;
 using UnityEngine.UI;
 using UnityEngine;
 using System.Collections;
 using System;
 using UnityEngine.SceneManagement;

 [Serializable]
 public class uiBtn : MonoBehaviour{
 
 public Color ButtonColor;
 public Color ButtonClickColor;
 public GameObject ClickDownObj;
 public GameObject ClickUpObj;
public virtual void Start ()
{
	// The setting is global, so the screen stays awake after this scene too.
	Screen.sleepTimeout = SleepTimeout.NeverSleep;
}

public virtual void Update ()
{
	// By default Unity reports the first touch as mouse button 0, so taps reach this code on
	// mobile.
	if (Input.GetMouseButtonDown(0))
	{
		RaycastHit hit = new RaycastHit();
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		// Buttons need 3D colliders; Physics.Raycast does not hit 2D colliders.
		if (Physics.Raycast(ray, out hit)){
			ClickDownObj = hit.collider.gameObject;
			if(ClickDownObj.tag == "ImgBtn") ButtonClickColorChange(ClickDownObj, ButtonClickColor);
		}
	}
	if(Input.GetMouseButtonUp(0))
	{
		RaycastHit hit = new RaycastHit();
		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if (Physics.Raycast(ray, out hit)){
			// The action follows the object under the pointer at release, so dragging from one
			// button onto another triggers the second one.
			ClickUpObj = hit.collider.gameObject;
			if(ClickUpObj.name =="Facebook")  Btn_goFacebook();
			if(ClickUpObj.name =="Btn_Restart")  StartCoroutine(Btn_Home());
			if(ClickUpObj.name =="Btn_ScoreBoard")  ShowLeaderBoard();
			if(ClickUpObj.name =="IconShop")  StartCoroutine(Btn_Shop_PopUp_Open());
			if(ClickUpObj.name =="UI_close_on")  StartCoroutine(Btn_Home());
			if(ClickUpObj.name =="UI_PaymentOk")  Btn_PaymentOk_close(); 
			if(ClickUpObj.tag == "GameCenterPopUp") 
			{
				GameObject.Find("GameCenterLoginPopUp").SendMessage("PopUpClose");
				if(GameObject.Find("RocketSelectPopUpObj")) GameObject.Find("RocketSelectPopUpObj").SendMessage("CanvasActive");
			}
		}
		// Outside the raycast check, so the colour is restored even when the release hits nothing.
		if(ClickDownObj && ClickDownObj.tag == "ImgBtn") ButtonClickColorChange(ClickDownObj, ButtonColor);
	}
}

/// <summary>
/// TObj must carry a SpriteRenderer; otherwise the color assignment throws.
/// </summary>
public virtual void ButtonClickColorChange (GameObject TObj, Color ChangeColor)
{
	((SpriteRenderer)TObj.GetComponent(typeof(SpriteRenderer))).color = ChangeColor;
}

public virtual void BtnRestart ()
{
	SceneManager.LoadScene("Main");
}

public virtual void BtnStart ()
{
	SceneManager.LoadScene("Main");
}

/// <summary>
/// Stores ShowRocketSelect as 1 for the Home scene, then waits 0.2 seconds so the click sound
/// starts before the scene changes.
/// </summary>
public virtual IEnumerator Btn_Home ()
{
	PlayerPrefs.SetInt("ShowRocketSelect",1);
	if(PlayerPrefs.GetInt("Sound_Option") == 1) GetComponent<AudioSource>().Play();
	yield return new WaitForSeconds(0.2f);
	SceneManager.LoadScene("Home");
}

public virtual void Btn_intro_go_home ()
{
	PlayerPrefs.SetInt("ShowRocketSelect",1);
	SceneManager.LoadScene("Home");
}

public virtual void BtnAppQuit ()
{
	Application.Quit();
}

public virtual void Btn_Assessment ()
{
	Application.OpenURL("market://details?id=com.Calnelia.StarRoket7");
}

public virtual void Btn_goPlayStore ()
{
	if(PlayerPrefs.GetInt("Sound_Option") == 1) GetComponent<AudioSource>().Play();
	Application.OpenURL("https://play.google.com/store/apps/details?id=com.Calnelia.Up");
}

public virtual void Btn_goFacebook ()
{
	Application.OpenURL("https://www.facebook.com/ExampleGamePage/");
}

public virtual void ShowLeaderBoard ()
{
	GameObject.Find("GooglePlayGameCenter").SendMessage("ShowLeaderboard");
}

/// <summary>
/// An unset (0) or 1 becomes 2 with the label "Vibration Off"; 2 becomes 1. player_move treats
/// values below 2 as on. A Text component must be on this object.
/// </summary>
public virtual void Btn_Option_Vibration ()
{
	int Vibration_Option_State = PlayerPrefs.GetInt("Vibration_Option");
	Text comp_text = GetComponent("Text") as Text;
	if((Vibration_Option_State == 0)||(Vibration_Option_State == 1))
	{
		comp_text.text = "Vibration Off";
		PlayerPrefs.SetInt("Vibration_Option",2);
	}
	else
	{
		comp_text.text = "Vibration On";
		PlayerPrefs.SetInt("Vibration_Option",1);
	}			
}

/// <summary>
/// A null argument keeps the clip already on the source; nothing plays if neither exists.
/// </summary>
public virtual void Sound_Play_Clip (AudioClip _playAudioClip)
{
	AudioSource source = GetComponent<AudioSource>();
	if(PlayerPrefs.GetInt("Sound_Option") == 1)
	{
		if(_playAudioClip) source.clip=_playAudioClip;
		if(source.clip)
		{
			source.volume = 1;
			source.loop = false;
			source.Play();
		}
	}	
}

/// <summary>
/// Find returns only active objects, which is why the shield objects are null-checked.
/// IconShop_coin must be present and active. Turning each one off and on runs its OnDisable and
/// OnEnable again.
/// </summary>
public virtual void Btn_Rocket_Select_PopUp ()
{
	GameObject RocketSelectPopUpObj = GameObject.Find("RocketSelectPopUpObj");
	GameObject IconShop_coin = GameObject.Find("IconShop_coin");
	GameObject Shield_RemainTime = GameObject.Find("Shield_RemainTime");
	GameObject Shield_Select = GameObject.Find("Shield_Select");
	IconShop_coin.SetActive(false);
	IconShop_coin.SetActive(true);
	if(Shield_Select)
	{
		Shield_Select.SetActive(false);
		Shield_Select.SetActive(true);
	}
	if(Shield_RemainTime){
		Shield_RemainTime.SetActive(false);
		Shield_RemainTime.SetActive(true);
	}
	RocketSelectPopUpObj.SendMessage("Sound_Play_ButtonClick");
	RocketSelectPopUpObj.transform.position = new Vector3(RocketSelectPopUpObj.transform.position.x, 1.67f, RocketSelectPopUpObj.transform.position.z);//in!
}

public virtual void Btn_Rocket_Select_PopUp_Close ()
{	
	GameObject RocketSelectPopUpObj = GameObject.Find("RocketSelectPopUpObj");
	RocketSelectPopUpObj.SendMessage("Sound_Play_ButtonClick");
	RocketSelectPopUpObj.transform.position = new Vector3(RocketSelectPopUpObj.transform.position.x, -23, RocketSelectPopUpObj.transform.position.z);
}

/// <summary>
/// Same 0.2-second delay as Btn_Home, so the click sound starts before the Shop scene loads.
/// </summary>
public virtual IEnumerator Btn_Shop_PopUp_Open ()
{
	GameObject.Find("RocketSelectPopUpObj").SendMessage("Sound_Play_ButtonClick");
	yield return new WaitForSeconds(0.2f);
	SceneManager.LoadScene("Shop");
}

public virtual void Btn_Shop_PopUp_Close ()
{
  	SceneManager.LoadScene("Main");
}

/// <summary>
/// Hides the result popup by moving it to y = -23, the same off-view height the rocket select popup
/// uses.
/// </summary>
public virtual void Btn_PaymentOk_close ()
{
	GameObject PaymentOK = GameObject.Find("ResultPopup");
	PaymentOK.transform.position = new Vector3(PaymentOK.transform.position.x, -23, PaymentOK.transform.position.z);
}
 }
