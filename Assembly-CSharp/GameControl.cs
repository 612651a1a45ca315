/*
 * Runs one round of play, and keeps paid-shield state in PlayerPrefs. Awake checks the saved login
 * and end times and writes Continue_Count. The Start coroutine then picks the rocket prefab by its
 * saved name, spawns it, passes it to the camera through SendMessage, adds a shield when
 * Continue_Count is above zero, and places the high score line. After waiting 3 and then 1
 * seconds, Start sets CountDownStatus to 1. Update does no spawning until that flag is set and
 * PlayRocket exists. From then on it turns the rocket's height into tenths and a difficulty step,
 * and spawns barricades, clouds, walls and timed traps above the player.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


[Serializable]
public class GameControl : MonoBehaviour
{
    /// <summary>
    /// RocketsName and Rockets are parallel arrays: the name at index i selects the prefab at index
    /// i. Rockets needs at least as many entries as RocketsName, and both need index 0 for the
    /// fallback.
    /// </summary>
    public string[] RocketsName;
    public GameObject[] Rockets;
    /// <summary>
    /// Set to 1 only when a saved name matched an entry, so the fallback below is skipped.
    /// </summary>
    private int RocketsSelectStat = 0;
    
    public GameObject HighScoreLine;
    public GameObject CameraObj;
    public GameObject HowtoPlay;
    public GameObject Eraser;
    public GameObject Shield;
    public GameObject Wall;
    public GameObject[] Clouds;
    public GameObject TouchGoldEffect;

    /// <summary>
    /// Measured in tenths of a unit, because Update divides height times ten by it; 500 means a new
    /// step every 50 units.
    /// </summary>
    public float Step_Height_Turm = 500;
    /// <summary>
    /// Each step array needs at least one prefab by the time its step is reached, since Update
    /// draws an index from 0 to Length - 1.
    /// </summary>
    public GameObject[] Trap_Step1;
    public GameObject[] Trap_Step2;
    public GameObject[] Trap_Step3;
    public GameObject[] Trap_Step4;
    public GameObject[] Trap_Step5;
    public GameObject[] Trap_Step6;
    public GameObject[] Trap_Step7;
    public GameObject[] Trap_Step8;
    public GameObject[] Trap_Step9;
    public GameObject[] Trap_Step10;
    public GameObject[] Trap_Step11;
    public GameObject[] Trap_Step12;
    public GameObject[] Trap_Step13;
    public GameObject[] Trap_Step14;
    public GameObject[] Trap_Step15;
    public GameObject[] Trap_Step16;
    public GameObject[] Trap_Step17;
    public GameObject[] Trap_Step18;
    public GameObject[] Trap_Step19;
    public GameObject[] Trap_Step20;
    public GameObject[] Trap_Step21;


    /// <summary>
    /// Also in tenths of a unit, so 300 places a barricade every 30 units of climb.
    /// </summary>
    public float Trap_Barricade_Turm = 300;
    public GameObject[] Trap_Barricade;
    /// <summary>
    /// Highest barricade step already spawned; Start resets it to 0, so the first barricade comes
    /// at step 1, height 30.
    /// </summary>
    private float BeforBarricadeStep;

    private GameObject PlayRocketObj;
    private GameObject PlayRocket;
    private GameObject Trap;
    private GameObject WallObj;
    private int Wall_Max_height_turm = 12;
    /// <summary>
    /// Wall counter. Starting at 400, the first wall appears once the whole height passes 392, that
    /// is at y 393.
    /// </summary>
    private int Wall_Max_height = 400;
    private int Default_Screen_width = 530;

    /// <summary>
    /// Starts at 0, so the first trap spawns on the first frame after the countdown, once TrapTimer
    /// has gained some deltaTime.
    /// </summary>
    private float TrapCoolTime;
    private float TrapTimer;
    private GameObject TrapObj;
    private int Regen_trap_min_height = 5;
    private int Regen_trap_max_height = 10;

   
    /// <summary>
    /// Stays 0 until Start finishes its waits; Update's input handling and spawning both need it to
    /// be 1.
    /// </summary>
    private int CountDownStatus;
    /// <summary>
    /// 0 while the how-to-play panel is shown, 1 after it is dismissed; tap effects need 1.
    /// </summary>
    private int HowToPlayStatus;
    private GameObject HowToPlayObj;
    /// <summary>
    /// Mirrors Continue_Count, both when read in Start and when set by ShieldOpen.
    /// </summary>
    private int CrashState;
    private float CloudTimeer;
    public Vector3 hitPosition = Vector3.zero;
    /// <summary>
    /// 1 when the paid shield's end time has not yet passed, otherwise 0.
    /// </summary>
    private int PayMentShild;
    private TimeSpan RemainTime;
	private int RemainSec;
    private float CheckPaymentTime = 0.0f;

    /// <summary>
    /// Decides whether the paid shield is active before Start reads Continue_Count.
    /// </summary>
    public void Awake()
    {
        Application.targetFrameRate = 60;
		
		
		// The expiry time is checked only if the clock is not behind the stored login time;
		// otherwise the shield is off whatever end time is saved.
		if ( LastLoginCheck() == true )
		{
			paymentStatCheck();
		}
		else
		{
			PayMentShild = 0;
		}
		// Continue_Count 1 makes Start attach a shield to the rocket.
		if(PayMentShild == 1)
		{
		    PlayerPrefs.SetInt("Continue_Count", 1);
		}
		else
		{
			PlayerPrefs.SetInt("Continue_Count", 0);
		}
    }

    // Use this for initialization
    public IEnumerator Start()
    {

        Application.targetFrameRate = 60;
        // Only a value of exactly 1 plays the AudioSource below.
        var Saved_Sound_Option = PlayerPrefs.GetInt("Sound_Option");
        var HighScore = PlayerPrefs.GetInt("HighScore");
        var SelectRocket = PlayerPrefs.GetInt("SelectRocket");
        var SelectRocketName = PlayerPrefs.GetString("SelectRocketName");

        BeforBarricadeStep = 0;

        // SelectRocket is read but only this default applies; rocket choice goes by
        // SelectRocketName.
        if (SelectRocket == 0) SelectRocket = 1;

        // Linear search; if a name appears twice, the first match wins.
        for (int i = 0; i < RocketsName.Length; i++)
        {
            if (RocketsName[i] == SelectRocketName)
            {
                PlayRocketObj = Rockets[i];
                RocketsSelectStat = 1;
                break;
            }

        }

        // An unknown or empty saved name falls back to the first rocket and saves that name.
        if (RocketsSelectStat == 0)
        {
            PlayerPrefs.SetString("SelectRocketName", RocketsName[0]);
            PlayRocketObj = Rockets[0];
        }

        

        // Spawns at x 0 but keeps the prefab's own y and z.
        PlayRocket = Instantiate(PlayRocketObj, new Vector3(0, PlayRocketObj.transform.position.y, PlayRocketObj.transform.position.z), Quaternion.identity);
        PlayRocket.name = "Player_obj_rocket";
        // Camera_tracking.InstancePlayerObj stores this rocket; until it does, the camera does
        // nothing in LateUpdate.
        CameraObj.SendMessage("InstancePlayerObj", PlayRocket);
        
		// Reads the value Awake just wrote, so the payment check decides whether the run starts
		// shielded.
		CrashState = PlayerPrefs.GetInt("Continue_Count");
        if (CrashState > 0)
        {
            var Shield_Param = Instantiate(Shield);
            Shield_Param.name = "Shield";
            // Parenting makes the shield move with the rocket. Only y is aligned here; x and z
            // stay as the prefab's.
            Shield_Param.transform.parent = PlayRocket.transform;
            var tempPos = Shield_Param.transform.position;
            tempPos.y = PlayRocket.transform.position.y;
            Shield_Param.transform.position = tempPos;
        }

        


        if (HighScore > 100)
        {
            // Puts the line at the height matching the score, for example a score of 250 gives y
            // 26, matching the camera's score formula.
            float pos_HighScore = HighScore * 0.1f + 1;
            Instantiate(HighScoreLine, new Vector3(0, pos_HighScore, 0), Quaternion.identity);
        }


        if (Saved_Sound_Option == 1)
        {
            this.GetComponent<AudioSource>().Play();
        }
        
        // Waits for loading, then shows the how-to-play panel attached to the eraser so it moves
        // with it.
        yield return new WaitForSeconds(3.0f); //Loading

        HowToPlayObj = Instantiate(HowtoPlay, HowtoPlay.transform.position, Quaternion.identity);
        HowToPlayObj.transform.parent = this.Eraser.transform;

        yield return new WaitForSeconds(1.0f); //Loading
		
		GameObject CountDownObj = GameObject.Find("CountDown");
        // Spawning and input start only after the countdown object is removed and CountDownStatus
        // is 1.
        Destroy(CountDownObj);
        CountDownStatus = 1;


    }

    // Update is called once per frame
    public void Update()
    {
        
        // Input counts only after the countdown and while the panel is still up.
        if (this.HowToPlayStatus == 0 && this.CountDownStatus == 1)
        {
            // touchCount is nonzero on every frame a finger is held, not only on the first touch,
            // unlike the GetKeyDown and GetMouseButtonDown checks.
            if (
				Input.GetKeyDown("left") ||
				Input.GetKeyDown("right") ||
				(Input.touchCount != 0 || Input.GetMouseButtonDown(0) || Input.GetMouseButtonDown(1))
			)
            {
                // The help panel is dismissed only once the rocket is above height 10.
                if (PlayRocket.transform.position.y > 10)
                {
                    Destroy(this.HowToPlayObj);
                    this.HowToPlayStatus = 1;

                }
            }
        }
        
        // Tap effects start only after the panel is gone, and only where the ray from the pointer
        // hits a collider.
        if (Input.GetMouseButtonUp(0) && HowToPlayStatus == 1)
        {
            Ray r = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit = new RaycastHit();
            if (Physics.Raycast(r, out hit))
            {
                this.hitPosition = hit.point;
                // Keeps the effect prefab's own z, so it draws at its set depth rather than at the
                // hit depth.
                Instantiate(TouchGoldEffect, new Vector3(hitPosition.x, hitPosition.y, TouchGoldEffect.transform.position.z), Quaternion.identity);

            }
        }

        // A destroyed rocket tests false here, so all spawning stops once the rocket is gone.
        if (PlayRocket && CountDownStatus == 1)
        {
			
            // Height in tenths, for example y 37.4 gives 374.
            int pl_height = (int)(PlayRocket.transform.position.y * 10);
			int mSize = Default_Screen_width / Screen.width;
            // In landscape the orthographic size is forced to 3, and this is reapplied every
            // frame.
            if (Screen.width > Screen.height) Camera.main.orthographicSize = 3;
            // Difficulty step starts at 1 and rises every Step_Height_Turm tenths; with 500, a
            // height of 374 gives step 1 and 1200 gives step 3.
            int Step_Height = Mathf.FloorToInt(pl_height / Step_Height_Turm) + 1;
            // Uses the same tenths as Step_Height; with 300, a height of 374 gives 1 and 900 gives
            // 3.
            float BarricadeStep = Mathf.Floor(pl_height / Trap_Barricade_Turm);
            // Whole units, truncated toward zero; spawn heights and the wall and cloud checks use
            // this value.
            int pl_height_Int = (int)PlayRocket.transform.position.y;
            
            // Spawns one barricade each time height crosses a multiple of Trap_Barricade_Turm.
            if (BeforBarricadeStep < BarricadeStep)
            {
                // Recording the step first means one barricade per step, even if the height stays
                // in that band for many frames.
                BeforBarricadeStep = BarricadeStep;
                GameObject Trap_Barricade_Param;

                // Steps 1 to 19 index Trap_Barricade directly, so it needs at least 19 entries;
                // above that a random index from 15 to 18 is used.
                if (Step_Height < 20)
                {
                    Trap_Barricade_Param = Trap_Barricade[(Step_Height - 1)];
                }
                else
                {
                    Trap_Barricade_Param = Trap_Barricade[UnityEngine.Random.Range(15, 19)];
                }
                // The integer overload of Random.Range excludes its upper bound, so x is a whole
                // number from -3 to 2.
                TrapObj = Instantiate(Trap_Barricade_Param,
                new Vector3(UnityEngine.Random.Range(-3, 3), pl_height_Int + 12, 0.1f), Quaternion.identity);
            }


            // 구름 로직
            if (pl_height_Int < 300)
            {
                // The cloud timer advances only below height 300, so clouds stop above it.
                CloudTimeer += Time.deltaTime;
                // Needs both a whole height that is a multiple of 5 (for example y 5.0 to 5.99)
                // and 1.5 seconds since the last cloud.
                if (pl_height_Int % 5 == 0 && CloudTimeer > 1.5f)
                {

                    GameObject rendomCloud = Clouds[UnityEngine.Random.Range(0, Clouds.Length)];
                    Instantiate(rendomCloud, new Vector3(UnityEngine.Random.Range(-3.0f, 3.0f), pl_height_Int + 12, rendomCloud.transform.position.z), Quaternion.identity);
                    CloudTimeer = 0.0f;
                }
				
				
            }


            //벽생성
            if (Wall_Max_height < pl_height_Int + 8)
            {
                // Deletes the wall three intervals of 12 below the current top, which is the wall
                // two placements back.
                int delVal = Wall_Max_height - Wall_Max_height_turm - Wall_Max_height_turm - Wall_Max_height_turm;
                // Walls are named after their height, so Find can locate the old one. Trace: the
                // first pass places Wall412 and the counter becomes 424. The second pass, above y
                // 416, places Wall436. The third pass, above y 440, deletes Wall412 and places
                // Wall460. The first two passes look for Wall364 and Wall388, which no wall has
                // been named.
                string OBJ_T_Delete = "Wall" + delVal;
                var DelTargetOBJ = GameObject.Find(OBJ_T_Delete);
                Destroy(DelTargetOBJ);


                // The counter rises 12 before placing and 12 after, so walls sit midway in each
                // 24-unit block.
                Wall_Max_height = Wall_Max_height + Wall_Max_height_turm;
                WallObj = Instantiate(Wall,
                new Vector3(Wall.transform.position.x, Wall_Max_height, Wall.transform.position.z), Quaternion.identity);
                WallObj.name = "Wall" + Wall_Max_height;
                Wall_Max_height = Wall_Max_height + Wall_Max_height_turm;
            }

            //지엽제 생성
            TrapTimer += Time.deltaTime;

            // Each step draws traps from its own array with a shorter random cooldown as height
            // grows; steps above 20 all use Trap_Step21.
            if (TrapTimer > TrapCoolTime)
            {
                TrapTimer = 0;
                int TrapRndVal = UnityEngine.Random.Range(1, 100);
                // Cooldown ranges narrow as the step grows: steps 1 to 4 use 0.4 to 0.8 seconds, 5
                // to 8 use 0.4 to 0.7, 9 to 12 use 0.4 to 0.6, 13 to 18 use 0.4 to 0.5, and 19 and
                // up use 0.3 to 0.5.
                if (Step_Height == 1)
                {
                    TrapRndVal = UnityEngine.Random.Range(0, Trap_Step1.Length);
                    Trap = Trap_Step1[TrapRndVal];
                    TrapCoolTime = UnityEngine.Random.Range(0.4f, 0.8f);
                }
                else if (Step_Height == 2)
                {
                    TrapRndVal = UnityEngine.Random.Range(0, Trap_Step2.Length);
                    Trap = Trap_Step2[TrapRndVal];
                    TrapCoolTime = UnityEngine.Random.Range(0.4f, 0.8f);
                }
                else if (Step_Height == 3)
                {
                    TrapRndVal = UnityEngine.Random.Range(0, Trap_Step3.Length);
                    Trap = Trap_Step3[TrapRndVal];
                    TrapCoolTime = UnityEngine.Random.Range(0.4f, 0.8f);
                }
                else if (Step_Height == 4)
                {
                    TrapRndVal = UnityEngine.Random.Range(0, Trap_Step4.Length);
                    Trap = Trap_Step4[TrapRndVal];
                    TrapCoolTime = UnityEngine.Random.Range(0.4f, 0.8f);
                }
                else if (Step_Height == 5)
                {
                    TrapRndVal = UnityEngine.Random.Range(0, Trap_Step5.Length);
                    Trap = Trap_Step5[TrapRndVal];
                    TrapCoolTime = UnityEngine.Random.Range(0.4f, 0.7f);
                }
                else if (Step_Height == 6)
                {
                    TrapRndVal = UnityEngine.Random.Range(0, Trap_Step6.Length);
                    Trap = Trap_Step6[TrapRndVal];
                    TrapCoolTime = UnityEngine.Random.Range(0.4f, 0.7f);
                }
                else if (Step_Height == 7)
                {
                    TrapRndVal = UnityEngine.Random.Range(0, Trap_Step7.Length);
                    Trap = Trap_Step7[TrapRndVal];
                    TrapCoolTime = UnityEngine.Random.Range(0.4f, 0.7f);
                }
                else if (Step_Height == 8)
                {
                    TrapRndVal = UnityEngine.Random.Range(0, Trap_Step8.Length);
                    Trap = Trap_Step8[TrapRndVal];
                    TrapCoolTime = UnityEngine.Random.Range(0.4f, 0.7f);
                }
                else if (Step_Height == 9)
                {
                    TrapRndVal = UnityEngine.Random.Range(0, Trap_Step9.Length);
                    Trap = Trap_Step9[TrapRndVal];
                    TrapCoolTime = UnityEngine.Random.Range(0.4f, 0.6f);
                }
                else if (Step_Height == 10)
                {
                    TrapRndVal = UnityEngine.Random.Range(0, Trap_Step10.Length);
                    Trap = Trap_Step10[TrapRndVal];
                    TrapCoolTime = UnityEngine.Random.Range(0.4f, 0.6f);
                }
                else if (Step_Height == 11)
                {
                    TrapRndVal = UnityEngine.Random.Range(0, Trap_Step11.Length);
                    Trap = Trap_Step11[TrapRndVal];
                    TrapCoolTime = UnityEngine.Random.Range(0.4f, 0.6f);
                }
                else if (Step_Height == 12)
                {
                    TrapRndVal = UnityEngine.Random.Range(0, Trap_Step12.Length);
                    Trap = Trap_Step12[TrapRndVal];
                    TrapCoolTime = UnityEngine.Random.Range(0.4f, 0.6f);
                }
                else if (Step_Height == 13)
                {
                    TrapRndVal = UnityEngine.Random.Range(0, Trap_Step13.Length);
                    Trap = Trap_Step13[TrapRndVal];
                    TrapCoolTime = UnityEngine.Random.Range(0.4f, 0.5f);
                }
                else if (Step_Height == 14)
                {
                    TrapRndVal = UnityEngine.Random.Range(0, Trap_Step14.Length);
                    Trap = Trap_Step14[TrapRndVal];
                    TrapCoolTime = UnityEngine.Random.Range(0.4f, 0.5f);
                }
                else if (Step_Height == 15)
                {
                    TrapRndVal = UnityEngine.Random.Range(0, Trap_Step15.Length);
                    Trap = Trap_Step15[TrapRndVal];
                    TrapCoolTime = UnityEngine.Random.Range(0.4f, 0.5f);
                }
                else if (Step_Height == 16)
                {
                    TrapRndVal = UnityEngine.Random.Range(0, Trap_Step16.Length);
                    Trap = Trap_Step16[TrapRndVal];
                    TrapCoolTime = UnityEngine.Random.Range(0.4f, 0.5f);
                }
                else if (Step_Height == 17)
                {
                    TrapRndVal = UnityEngine.Random.Range(0, Trap_Step17.Length);
                    Trap = Trap_Step17[TrapRndVal];
                    TrapCoolTime = UnityEngine.Random.Range(0.4f, 0.5f);
                }
                else if (Step_Height == 18)
                {
                    TrapRndVal = UnityEngine.Random.Range(0, Trap_Step18.Length);
                    Trap = Trap_Step18[TrapRndVal];
                    TrapCoolTime = UnityEngine.Random.Range(0.4f, 0.5f);
                }
                else if (Step_Height == 19)
                {
                    TrapRndVal = UnityEngine.Random.Range(0, Trap_Step19.Length);
                    Trap = Trap_Step19[TrapRndVal];
                    TrapCoolTime = UnityEngine.Random.Range(0.3f, 0.5f);
                }
                else if (Step_Height == 20)
                {
                    TrapRndVal = UnityEngine.Random.Range(0, Trap_Step20.Length);
                    Trap = Trap_Step20[TrapRndVal];
                    TrapCoolTime = UnityEngine.Random.Range(0.3f, 0.5f);
                }
                else
                {
                    // Step 21 and every higher step share this array and timing.
                    TrapRndVal = UnityEngine.Random.Range(0, Trap_Step21.Length);
                    Trap = Trap_Step21[TrapRndVal];
                    TrapCoolTime = UnityEngine.Random.Range(0.3f, 0.5f);
                }



                // Traps appear 12 to 15 units above the player; scale x and y are forced to 1.
                TrapObj = Instantiate(Trap,
                new Vector3(UnityEngine.Random.Range(-5, 5), UnityEngine.Random.Range(pl_height_Int + 12.0f, pl_height_Int + 15.0f), 0), Quaternion.identity);
                // Only x and y are reset; z keeps the prefab's scale.
                var tempScale = TrapObj.transform.localScale;
                tempScale.x = 1.0f;
                tempScale.y = 1.0f;
                TrapObj.transform.localScale = tempScale;
            }
        }

    }

    /// <summary>
    /// Turns on the shield mid-run and saves Continue_Count so it stays on.
    /// </summary>
    public void ShieldOpen()
    {
        // Needs PlayRocket to exist, since the shield is parented to it. Unlike Start, both x and
        // y are aligned here.
        CrashState = 1;
        // Awake rewrites Continue_Count on every load, so this saved 1 lasts only until the next
        // Awake.
        PlayerPrefs.SetInt("Continue_Count", 1);
        var Shield_Param = Instantiate(Shield);
        Shield_Param.name = "Shield";
        Shield_Param.transform.parent = PlayRocket.transform;
        var tempPos = Shield_Param.transform.position;
        tempPos.x = PlayRocket.transform.position.x;
        tempPos.y = PlayRocket.transform.position.y;
        Shield_Param.transform.position = tempPos;
    }
    
    /// <summary>
    /// The shield counts as paid when the time left is not negative.
    /// </summary>
    public void paymentStatCheck()
    {
        RemainTime = this.PaymentItemTimeEndCheck();
        
        // Holds only the seconds part of the span (-59 to 59), not the total.
        RemainSec = RemainTime.Seconds * 1;

		// A span of exactly zero still counts as paid.
		if (RemainTime.TotalSeconds < 0 )
		{
			PayMentShild = 0;
		}
		else
		{
			PayMentShild = 1;
		}
    }

	/// <summary>
	/// Returns the saved end time minus the current UTC time; both are parsed from text without the
	/// Z suffix.
	/// </summary>
	public TimeSpan PaymentItemTimeEndCheck()
	{
		// The "u" format writes yyyy-MM-dd HH:mm:ss followed by Z. Removing the Z lets Parse
		// return a time with unspecified kind, so both sides are compared as plain clock values.
		string utc_now = System.DateTime.UtcNow.ToString ("u").Replace ("Z", string.Empty);
        string Savedtimestamp = PlayerPrefs.GetString ( "PayMentItemEndDateTime" );
        // An empty saved value is replaced by a fixed timestamp in the same text form.
        if ( Savedtimestamp.Length < 1 ) Savedtimestamp = "2016-3-15 14:12:01";
		System.DateTime time = System.DateTime.Parse ( utc_now );
		System.DateTime timeSave = System.DateTime.Parse ( Savedtimestamp );
		// Positive means the end time is still ahead of now.
		System.TimeSpan span = timeSave - time;
	
		int display_day = span.Days;
		int display_hour = span.Hours;
		int display_min = span.Minutes;
		int display_sec = span.Seconds;
		
		return span;
	
		
	}

    /// <summary>
    /// The first run saves the current time as the last login date.
    /// </summary>
    public bool LastLoginCheck ()
	{
		string utc_now = System.DateTime.UtcNow.ToString ("u").Replace ("Z", string.Empty);
        string DATE = PlayerPrefs.GetString ( "LastLoginDate" );
        // On the first run LastLoginDate is empty, so the current time is stored, the span is zero
        // and the check passes.
        if ( DATE.Length < 1 ) {
			DATE = "2016-3-14 00:00:00";
			
			DATE = utc_now;
			PlayerPrefs.SetString("LastLoginDate",DATE);
		}
		// LastLoginDate is written only when empty, so later runs compare against the first stored
		// value.
		System.DateTime time = System.DateTime.Parse ( DATE );
		System.DateTime timeSave = System.DateTime.Parse ( utc_now );
		System.TimeSpan span = timeSave - time;
		
		int display_day = span.Days;
		int display_hour = span.Hours;
		int display_min = span.Minutes;
		int display_sec = span.Seconds;
		
		bool isDateOver = false;
		
		// The clock set back behind the last login fails the check.
		if(span.TotalSeconds >= 0 )
		{
			isDateOver = true;
		}
		else
		{
			isDateOver = false;
		}
		
		// True when now is at or after the stored login time.
		return isDateOver;
		
	}
}
