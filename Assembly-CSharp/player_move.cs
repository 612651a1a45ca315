/*
 * Drives a rocket player through a CharacterController. Before the first input it drifts up
 * slowly. After that, each left or right key or tap on a screen half sets a fixed upward jump with
 * a sideways push, and gravity pulls it back each frame. Dropping 5 units below the highest point
 * reached ends the run. Touching a "Trap" trigger sets shake_on: with no stored continue the run
 * ends after a second, otherwise flicker plays for 3 seconds and then clears the crash.
 */
using System.Collections.Generic;
 using UnityEngine.UI;
 using UnityEngine;
 using System.Collections;
 using System;
 using UnityEngine.SceneManagement;

 [Serializable]
 public class player_move : MonoBehaviour{
 
 public float speed = 3F;
 public float jumpSpeed = 10F;
 public float gravity = 29.8F;
 /// <summary>
 /// Sideways speed given by each jump, negated for a left jump.
 /// </summary>
 public float side_dis;
 public AudioClip Sound_Touch;
 public AudioClip Sound_Crash;
 private int start;
 private GameObject[] Erasers;
 public GameObject HowToPlay;
 /// <summary>
 /// 1 while a crash is in progress; Update then mutes touch sounds and calls flicker or forces a
 /// fall.
 /// </summary>
 public int shake_on;
 private float Touch_time_last;
 private float player_height_positon;
 /// <summary>
 /// Option values below 2 mean on; 2 means off.
 /// </summary>
 public int Saved_Sound_Option = 1;
 public int Saved_Vibration_Option = 1;
 private float TimeSc = 1;
 private int FullAds_Redy;
 /// <summary>
 /// Above 0 means the next trap hit is absorbed by the shield instead of ending the run.
 /// </summary>
 private int CrashState;
 private float flicker_start_time;
 private float flicker_time;
 private Vector3 moveDirection;
 private float clicked;
 private float clicktime;
 private float clickdelay = 0.5F;

public virtual void Start ()
{
	// GetInt returns 0 for a missing key, so a fresh install counts as on for sound and vibration.
	Saved_Sound_Option = PlayerPrefs.GetInt("Sound_Option");
	Saved_Vibration_Option = PlayerPrefs.GetInt("Vibration_Option");
	CrashState = PlayerPrefs.GetInt("Continue_Count");
	if(CrashState < 1) 
	{
		GameObject.Find("/Player_obj_rocket/Shield").SetActive(false);
	}
	
}

public virtual void Update ()
{
	DoubleClick();
	if(Input.GetKeyDown(KeyCode.UpArrow)||Input.GetKeyDown(KeyCode.Escape))
	{
		// Toggles pause by swapping timeScale between 1 and 0; at 0, deltaTime is 0, so movement
		// below stops.
		if(TimeSc==0) TimeSc=1;
		else TimeSc=0;
		Time.timeScale=TimeSc;	
	}
	int screen_w = Screen.width;
	int screen_h = Screen.height;
	gameObject.transform.Rotate(0,0,0);
	CharacterController controller = GetComponent<CharacterController>();
	// The first press of any kind starts play; the HowToPlay check lets later frames skip the
	// destroy.
	if(Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.RightArrow) || Input.touchCount != 0 || Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1)) 
	{
		start = 1;
		if(HowToPlay) Destroy(HowToPlay);
	}
	if(start==1)
	{
		// 시작한 후 플레이어 높이 최대값 계산
		if(player_height_positon < gameObject.transform.position.y)
		{
			player_height_positon = gameObject.transform.position.y;
		}

		float touchposition;
		// A mouse click wins over touch, and 0 means no new press this frame, so a press at
		// exactly x = 0 is ignored.
		if(Input.GetMouseButtonDown(0)) 
		{
			touchposition = Input.mousePosition.x;
			if(Saved_Sound_Option<2 && shake_on == 0) Effec_Sound_Player("Touch");
		}
		else if(Input.touchCount>0 && Input.GetTouch(0).phase == TouchPhase.Began)
		{
			touchposition = Input.GetTouch(0).position.x;
			if(Saved_Sound_Option<2 && shake_on == 0) Effec_Sound_Player("Touch");
		}
		else
		{
			touchposition = 0;
		}
		// With a width of 1080, a tap at x = 300 jumps left and a tap at x = 540 or more jumps
		// right.
		if(Input.GetKeyDown(KeyCode.LeftArrow)||(touchposition < (screen_w * 0.5f) && touchposition > 0))
		{
			// The jump overwrites vertical speed rather than adding to it, so every jump gives the
			// same 10 whatever the current fall speed.
			moveDirection.y=jumpSpeed;
			moveDirection.x=-side_dis;
			if(Saved_Sound_Option<2 && shake_on == 0) Effec_Sound_Player("Touch");
		}
		else if(Input.GetKeyDown(KeyCode.RightArrow)||touchposition >= (screen_w * 0.5f))
		{
			moveDirection.y=jumpSpeed;
			moveDirection.x=side_dis;
			if(Saved_Sound_Option<2 && shake_on == 0) Effec_Sound_Player("Touch");
		}
		int screen_side_limit;
		if(screen_w > screen_h) screen_side_limit =5;
		else screen_side_limit = 5;
		// Beyond 5 world units either side, the sideways speed is turned back toward the centre,
		// so the rocket bounces off the edges.
		if(gameObject.transform.position.x > screen_side_limit) moveDirection.x=-side_dis;
		if(gameObject.transform.position.x < -screen_side_limit) moveDirection.x=side_dis;

		if(gameObject.transform.position.y < -2) gameObject.transform.Rotate(0,0,0);

		// With a highest y of 20, the run ends once y drops below 15; Continue_Count is reset so
		// the next run starts without a shield.
		if(gameObject.transform.position.y < (player_height_positon - 5)) 
		{
			PlayerPrefs.SetInt("Continue_Count",0);
			SceneManager.LoadScene("Result");
			FullAds_Redy = PlayerPrefs.GetInt("FullAds_Redy");
			if(FullAds_Redy==1)	
			{
				PlayerPrefs.SetInt("FullAds_Redy",0);
				GameObject.Find("/GoogleAdsController").SendMessage("ShowInterstitial");
			}
		}

		// With a gravity of 29.8 and a jumpSpeed of 10, a jump rises for about 0.34 seconds before
		// falling.
		moveDirection.y-=gravity*Time.deltaTime;
		if(controller.isGrounded) moveDirection.x=0;
		// With a shield, motion stays normal while it flickers; without one, the rocket drops
		// straight down at 10 units per second.
		if(shake_on==1) 
		{
			if(CrashState >0) flicker(3);
			else
			{
				moveDirection.y=-10;
				moveDirection.x=0;
			}
		}
		controller.Move(moveDirection * Time.deltaTime);
	}
	else
	{
		// Steady climb of 1 unit per second until the first input.
		moveDirection.y=1;
		moveDirection.x=0;
		controller.Move(moveDirection * Time.deltaTime);
	}
}

/// <summary>
/// Called every frame during a shielded crash. flicker_time cycles alpha through 0.2 for 0.3
/// seconds, then 0.8 for the next 0.3 seconds, then resets. flicker_start_time adds up to val
/// seconds, after which full alpha is restored, the crash flags are cleared, the camera shake stops
/// and the shield hides.
/// </summary>
public virtual void flicker (int val)
{
	flicker_time += Time.deltaTime;
	flicker_start_time += Time.deltaTime;
	if(flicker_start_time <= val)
	{
		//On
		if(flicker_time <= 0.3f)
		{
			GetComponent<Renderer>().material.color = new Color(GetComponent<Renderer>().material.color.r, GetComponent<Renderer>().material.color.g, GetComponent<Renderer>().material.color.b, 0.2f);
		}
		// Off
		else if(flicker_time > 0.3f && flicker_time <= 0.6f)
		{
			GetComponent<Renderer>().material.color = new Color(GetComponent<Renderer>().material.color.r, GetComponent<Renderer>().material.color.g, GetComponent<Renderer>().material.color.b, 0.8f);
		}
		else 
		{
			flicker_time = 0;
		}
	}
	else
	{
		GetComponent<Renderer>().material.color = new Color(GetComponent<Renderer>().material.color.r, GetComponent<Renderer>().material.color.g, GetComponent<Renderer>().material.color.b, 1);
		CrashState = 0;
		shake_on = 0;
		GameObject.Find("/Main Camera").SendMessage("Shake_camera",0);
		GameObject.Find("/Player_obj_rocket/Shield").SetActive(false);
	}
	
}

/// <summary>
/// WaitForSeconds counts scaled time, so pausing delays the scene load.
/// </summary>
public virtual IEnumerator WaitTimeResult (int val)
{
	yield return new WaitForSeconds(val);
	SceneManager.LoadScene("Result");
}

/// <summary>
/// Unity runs an IEnumerator OnTriggerEnter as a coroutine, which lets the unshielded branch wait
/// one second before leaving for Result. A trap hit also counts as the start of play.
/// </summary>
public virtual IEnumerator OnTriggerEnter ( Collider enterCollider)
{
	if (enterCollider.gameObject.tag == "Trap")
	{
		start = 1;
		Destroy(HowToPlay);
		CharacterController controller = GetComponent<CharacterController>();
		if(Saved_Vibration_Option < 2) Handheld.Vibrate();
		GameObject.Find("/Main Camera").SendMessage("Shake_camera",1);
		if(Saved_Sound_Option<2) Effec_Sound_Player("Crash");
		shake_on=1;
		if(CrashState == 0)
		{
			PlayerPrefs.SetInt("Continue_Count",0);
			yield return new WaitForSeconds(1);
			Destroy(gameObject);
			SceneManager.LoadScene("Result");
			Erasers=GameObject.FindGameObjectsWithTag("Eraser");
			Destroy(gameObject);
			foreach (GameObject eraser in Erasers)
			{
				Destroy(eraser);
			}
			FullAds_Redy = PlayerPrefs.GetInt("FullAds_Redy");
			if(FullAds_Redy==1) 
			{
				PlayerPrefs.SetInt("FullAds_Redy",0);
				GameObject.Find("/GoogleAdsController").SendMessage("ShowInterstitial");
			}
		}
	}
}

/// <summary>
/// Counts press frames and returns true when a second press comes within 0.5 seconds of the first.
/// For example, a press at t=2.0 stores clicktime, and a press at t=2.3 returns true. A held touch
/// counts on every frame, because touchCount is checked rather than a touch phase.
/// </summary>
public virtual bool DoubleClick ()
{
	if(Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.RightArrow) || Input.touchCount != 0 || Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1)) 
	{
		clicked += 1;
		if(clicked==1) clicktime = Time.time;
	}
	if(clicked > 1 && Time.time - clicktime < clickdelay)
	{
		clicked=0;
		clicktime=0;
		return true;
	}
	else if(clicked > 2 || Time.time - clicktime > 1) clicked=0;
	return false;
}

public virtual void OnGUI ()
{
	
}

/// <summary>
/// Unknown effect names fall back to the crash clip. Calling Play restarts the shared source, so a
/// new sound cuts off the one before it.
/// </summary>
public virtual void Effec_Sound_Player (string effect_type)
{
	AudioSource source = GetComponent<AudioSource>();
	if(effect_type=="Touch") source.clip=Sound_Touch;
	else if(effect_type=="Crash") source.clip=Sound_Crash;
	else source.clip=Sound_Crash;
	source.Play();
}
 }
