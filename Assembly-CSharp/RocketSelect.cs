/*
 * Runs a rocket-selection pop-up that lets the player pick a rocket they own or buy a new one with
 * gold, then start the game. The owned-rocket list and the gold total are read from PlayerPrefs.
 * Awake decides whether a timed shield is on by comparing the current UTC time with a saved end
 * time, and Update re-checks this about once a second and shows or hides SelectShield to match
 * PayMentShild. Mouse input goes through a raycast from the main camera: a press only tints
 * certain buttons, and a release acts according to the hit object's tag or name. A purchase
 * appends the rocket name to "UserRocketsList", saves it as "SelectRocketName" and takes the price
 * off "TotalGold".
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class RocketSelect : MonoBehaviour {
	/// <summary>
	/// Marker that is moved onto the clicked rocket and parented to it, so it follows that rocket
	/// from then on.
	/// </summary>
	public GameObject SelectLavel;
	/// <summary>
	/// Shown while PayMentShild is 1 and hidden while it is 0; Update enforces this every frame.
	/// </summary>
	public GameObject SelectShield;
	public GameObject BuyPopUpObj;
	/// <summary>
	/// Hidden while the pop-up is open and turned back on when the pop-up is closed by Escape or a
	/// PopUpClose button.
	/// </summary>
	public GameObject CanvasEvent;
	
	/// <summary>
	/// Click handlers switch these three buttons so that Buy shows only when UserGold covers
	/// SaleGoldAmount and No Gold shows otherwise.
	/// </summary>
	public GameObject BtnStart;
	public GameObject BtnBuy;
	public GameObject BtnNoGold;
	/// <summary>
	/// ButtonColor is the resting tint restored on release; ButtonClickColor is the pressed tint
	/// and also the tint given to the previously clicked new rocket.
	/// </summary>
	public Color ButtonColor;
	public Color ButtonClickColor;
	
	private SpriteRenderer SelectRocketSpriteRenderer;
	/// <summary>
	/// Re-read from PlayerPrefs every frame in Update, so a purchase always appends to the latest
	/// saved list.
	/// </summary>
	private string UserRocketsList;
	private string UserRocketsListNew;
	/// <summary>
	/// Found by the name "SelectRocket" in Start; its name is overwritten with the rocket being
	/// considered, and the buy handlers read the pending rocket's name back from it.
	/// </summary>
	private GameObject BuyingRocket_Child;
	/// <summary>
	/// The object last clicked with tag NewRocket; after a purchase it is retagged OwnRocket.
	/// </summary>
	private GameObject BuyRocketInfoSave;
	
	public AudioClip ButtonClickAC;
	public AudioClip RocketSelectAC;
	public AudioClip RocketNewSelectAC;
	public AudioClip BuyOkAC;
	public AudioClip StartAC;
	
	/// <summary>
	/// The button tinted on press; it is tinted back on every later release, even when the ray hits
	/// nothing.
	/// </summary>
	private GameObject ButtonClickedObj;
	private int UserGold;
	/// <summary>
	/// The last new rocket clicked; on the next release that hits something it gets
	/// ButtonClickColor, so only the newest one keeps ButtonColor.
	/// </summary>
	private GameObject NewRocketBeforClickedObj;
	
	private GameObject PayMentSElectLevel;
	/// <summary>
	/// 1 while the timed shield is active, 0 otherwise.
	/// </summary>
	private int PayMentShild;
	/// <summary>
	/// Price of the pending rocket, reloaded from "BuyRocketPrice" whenever a new rocket is
	/// clicked.
	/// </summary>
	public int SaleGoldAmount = 1000;
	
	public DateTime sysTime; // 시스템 시간
	public long lastTime; // 종료 시간 (몇 초? 몇 분?)
	public long difTime;
	/// <summary>
	/// Time left until the saved end time; it is negative once that time has passed.
	/// </summary>
	private TimeSpan RemainTime;
	private int RemainSec;
	/// <summary>
	/// Collects Time.deltaTime so that Update re-checks the shield only about once a second.
	/// </summary>
	private float CheckPaymentTime;
	private string PayMentItemEndDateTime;

	/// <summary>
	/// If the clock is behind the last saved login, the shield is turned off without reading the
	/// end time.
	/// </summary>
	public void Awake(){
		if( LastLoginCheck() )
			paymentStatCheck();
		else
			PayMentShild = 0;
	}
	
	public void Start () {
		UserRocketsList = PlayerPrefs.GetString("UserRocketsList");
		UserGold = PlayerPrefs.GetInt("TotalGold");
		BuyingRocket_Child = GameObject.Find("SelectRocket");
		// A saved value of 1 under "ShowRocketSelect" opens the pop-up at once.
		if( PlayerPrefs.GetInt("ShowRocketSelect") == 1 )
			Btn_Rocket_Select_PopUp();
		
		BtnBuy.SetActive(false);
		BtnNoGold.SetActive(false);
		BtnStart.SetActive(true);
		StartCoroutine( ButtonVibration(BtnStart) );
	}
	
	/// <summary>
	/// Shield is on when the saved end time is later than now.
	/// </summary>
	public void paymentStatCheck(){
		RemainTime = PaymentItemTimeEndCheck();
		// Seconds is only the seconds part of the span, so 1 min 5 s gives 5, not 65.
		RemainSec = (RemainTime.Seconds * 1);
		// A difference of exactly zero still counts as active.
		if( RemainTime.TotalSeconds < 0 ) PayMentShild = 0;
		else PayMentShild = 1;
	}
	
	/// <summary>
	/// Returns EDate minus SDate, which is positive when EDate is later; an empty SDate becomes the
	/// current UTC time and an empty EDate falls back to a fixed literal.
	/// </summary>
	public TimeSpan DayTimeCheck(string SDate, string EDate){
		if( SDate.Length < 1 ) SDate = DateTime.UtcNow.ToString("u");
		if( EDate.Length < 1 ) EDate = "2016-3-15 14:12:1"; 
		
		DateTime dSate = DateTime.Parse(SDate);
		DateTime dEdate = DateTime.Parse(EDate);
		TimeSpan result = dEdate - dSate;
		int days = result.Days;
		int hours = result.Hours;
		int minutes = result.Minutes;
		int seconds = result.Seconds;

		return result;
	}
	
	public TimeSpan PaymentItemTimeEndCheck(){
		// The trailing 'Z' is stripped so the string parses without a time zone, the same way the
		// saved end time does, and both are compared as plain wall-clock values.
		string DateTimeEndChk = DateTime.UtcNow.ToString("u").Replace("Z", String.Empty);	// 현재 시간
		PayMentItemEndDateTime = PlayerPrefs.GetString("PayMentItemEndDateTime");	// 저장 된 시간
		if( PayMentItemEndDateTime.Length < 1 ) PayMentItemEndDateTime = "2016-3-14 00:00:00";
		DateTime dEdate = DateTime.Parse(DateTimeEndChk); // 현재 시간
		DateTime dSate = DateTime.Parse(PayMentItemEndDateTime);
		// Saved end minus now: for example, an end 90 s ahead gives +90 s and keeps the shield on,
		// and the result turns negative once now passes it.
		TimeSpan result = dSate - dEdate;
		int days = result.Days;
		int hours = result.Hours;
		int minutes = result.Minutes;
		int seconds = result.Seconds;

		return result;
	}
	
	public bool LastLoginCheck(){
		// 마지막 로그인 시간 체크
		string LastLoginTime = PlayerPrefs.GetString("LastLoginDate");
		string DateTimeNow = DateTime.UtcNow.ToString("u").Replace("Z", String.Empty);
		// On first run no time is saved yet, so now is saved and used, which makes the difference
		// zero and lets the check pass.
		if( LastLoginTime.Length < 1) {
			LastLoginTime = "2016-3-14 00:00:00";
			LastLoginTime = DateTimeNow;
			PlayerPrefs.SetString("LastLoginDate", LastLoginTime);
		}
		
		DateTime dSate = DateTime.Parse(LastLoginTime);
		DateTime dEdate = DateTime.Parse(DateTimeNow);
		TimeSpan result = dEdate - dSate;
		int days = result.Days;
		int hours = result.Hours;
		int minutes = result.Minutes;
		int seconds = result.Seconds;

		// Fails when the saved login time is ahead of the current time. On success the stored
		// login time moves forward to now.
		if( result.TotalSeconds >= 0){
			PlayerPrefs.SetString("LastLoginDate", DateTimeNow);
			return true;
		}else{
			return false;
		}
	}

	
	public void Update () {
		// Nothing in Update sets the flag back to 1, so once the shield expires it stays off until
		// paymentStatCheck runs again.
		if( PayMentShild == 1){
			CheckPaymentTime += Time.deltaTime;
			// The timer is reset to 0 rather than reduced, so any time beyond 1 s is dropped; at
			// 60 fps the check runs about every 61 frames.
			if( CheckPaymentTime > 1f){
				// If the clock has moved back, the shield ends and the object named "RemainTime"
				// is hidden.
				if( LastLoginCheck() )	{
					RemainTime = PaymentItemTimeEndCheck();
					if( RemainTime.TotalSeconds < 0 ) PayMentShild = 0;
				}else{
					PayMentShild = 0;
					GameObject RemainTimeObj = GameObject.Find("RemainTime");
					RemainTimeObj.SetActive(false);
				}
			
				CheckPaymentTime = 0;
			}
		}
		
		if( PayMentShild == 0 && SelectShield.activeSelf == true ){
			SelectShield.SetActive(false);
		}
		if( PayMentShild == 1 && SelectShield.activeSelf == false ){
			SelectShield.SetActive(true);
		}
		// android back key check
	    if (Input.GetKeyDown(KeyCode.Escape)) {
	    	Sound_Play(ButtonClickAC);
			gameObject.transform.position = new Vector3(gameObject.transform.position.x, -12, gameObject.transform.position.z);
			CanvasEvent.SetActive(true);
		}
		
		UserRocketsList = PlayerPrefs.GetString("UserRocketsList");
		// A y of 1.67, the height Btn_Rocket_Select_PopUp sets, lies inside this band, so the
		// canvas is hidden while the pop-up is at that height.
		if(transform.position.y > 1.5f && transform.position.y < 1.8f) CanvasEvent.SetActive(false);
		
		// Press only tints the button. The action runs on release, which then restores the colour.
		if( Input.GetMouseButtonDown(0) ){
			RaycastHit hit1 = new RaycastHit();
			Ray ray1 = Camera.main.ScreenPointToRay( Input.mousePosition );
			//        	screenPosition 는  넘어 오는 마우스 포지션 값
			if(Physics.Raycast( ray1, out hit1 ) ){
				// Only these three targets get the pressed tint.
				if(hit1.collider.gameObject.tag == "PopUpClose" 
					|| hit1.collider.gameObject.tag == "BtnBuyOk"
					// 로켓 리스트에서 플레이 버튼을 눌렀을 경우
					|| hit1.collider.gameObject.name == "RocketSelectBtnPlay"
				){
					ButtonClickColorChange(hit1.collider.gameObject, ButtonClickColor);
					ButtonClickedObj = hit1.collider.gameObject;
				}
			}
		}
		
		if(Input.GetMouseButtonUp(0) ) {
			RaycastHit hit = new RaycastHit();
			Ray ray = Camera.main.ScreenPointToRay( Input.mousePosition );
			//        	screenPosition 는  넘어 오는 마우스 포지션 값
			if(Physics.Raycast( ray, out hit ) ){
				// Gold is reloaded before any price comparison or deduction on this release.
				UserGold = PlayerPrefs.GetInt("TotalGold");
				if(NewRocketBeforClickedObj) ((SpriteRenderer)NewRocketBeforClickedObj.GetComponent( typeof(SpriteRenderer) )).color = ButtonClickColor;
				// 2. 내가 가지고 있는 로켓 리스트 에서 클릭 했을 경우
				if(hit.collider.gameObject.tag == "OwnRocket"){
					GameObject.Find("/RocketSelectPopUpObj/TextNum").SendMessage("ShowNumbers_left", UserGold);
					Sound_Play(RocketSelectAC);
					SelectLavel.SetActive(true);
					// The marker keeps its own z, so its draw order does not change, and parenting
					// it makes it follow the rocket.
					SelectLavel.transform.position = new Vector3(hit.collider.gameObject.transform.position.x, hit.collider.gameObject.transform.position.y, SelectLavel.transform.position.z);
					SelectLavel.transform.parent = hit.collider.gameObject.transform;
					PlayerPrefs.SetString("SelectRocketName", hit.collider.gameObject.name);
					// 현재 선택된 로켓 정보 저장 
					
					BtnStart.SetActive(true);
					StartCoroutine( ButtonVibration(BtnStart) );
					BtnBuy.SetActive(false);
					BtnNoGold.SetActive(false);
					
				// 3. 새로운 로켓 구입 하기 
				}else if(hit.collider.gameObject.tag == "NewRocket"){
					((SpriteRenderer)hit.collider.gameObject.GetComponent( typeof(SpriteRenderer) )).color = ButtonColor;
					// Rockets List of payment
					GameObject.Find("RocketsListPages").SendMessage("RocketPriceCheck", hit.collider.gameObject.name);
					// SendMessage calls the receiver immediately, so a price it saves under
					// "BuyRocketPrice" can be read on this line; a value below 1 falls back to
					// 10000.
					SaleGoldAmount = PlayerPrefs.GetInt("BuyRocketPrice");
					if( SaleGoldAmount < 1 )	SaleGoldAmount = 10000;
					GameObject.Find("/RocketSelectPopUpObj/TextNum").SendMessage("ShowNumbers_Red_left", SaleGoldAmount);
					Sound_Play(RocketNewSelectAC);
					BuyRocketInfoSave = hit.collider.gameObject;
						// The pending purchase's name is carried on BuyingRocket_Child so the buy
						// handlers can read it later.
						BuyingRocket_Child.name = BuyRocketInfoSave.name;
						SelectLavel.transform.position = new Vector3(BuyRocketInfoSave.transform.position.x, BuyRocketInfoSave.transform.position.y, SelectLavel.transform.position.z);
						SelectLavel.transform.parent = hit.collider.gameObject.transform;
					
					BtnStart.SetActive(false);
					BtnBuy.SetActive(false);
					BtnNoGold.SetActive(false);
					// Equal gold counts as enough: with a price of 1000, 1500 gold shows Buy, 1000
					// shows Buy and 900 shows No Gold.
					if(UserGold >= SaleGoldAmount) {
						BtnBuy.SetActive(true);
						StartCoroutine( ButtonVibration(BtnBuy) );
					}else BtnNoGold.SetActive(true);
					
					NewRocketBeforClickedObj = hit.collider.gameObject;
				}
				
				// 버튼 확인
				if(hit.collider.gameObject.tag == "BtnBuyOk_backup"){
					BuyPopUpObj.transform.position = new Vector3(BuyPopUpObj.transform.position.x, 15, BuyPopUpObj.transform.position.z);
					//Buying rocket choice list save
					PlayerPrefs.SetString("SelectRocketName", BuyingRocket_Child.name);	// 현재 구입 한 로켓의 이름
					// Each purchase appends "|name|", so starting from an empty list, buying A and
					// then B gives "|A||B|".
					UserRocketsListNew = UserRocketsList +  "|" + BuyingRocket_Child.name + "|";
					PlayerPrefs.SetString("UserRocketsList", UserRocketsListNew);	// 사용자가 보유 하고 있는 로켓 리스트
					// Retagging makes the next click on this rocket go down the owned-rocket
					// branch.
					BuyRocketInfoSave.tag = "OwnRocket";
					((SpriteRenderer)BuyRocketInfoSave.GetComponent( typeof(SpriteRenderer) )).color = ((SpriteRenderer)hit.collider.gameObject.GetComponent( typeof(SpriteRenderer) )).color;
					
					BtnStart.SetActive(true);
					BtnStart.transform.position = new Vector3(BtnStart.transform.position.x + Time.deltaTime, BtnStart.transform.position.y, BtnStart.transform.position.z);
					BtnBuy.SetActive(false); // 버튼 보이기 설정
					SelectLavel.transform.position = new Vector3(BuyRocketInfoSave.transform.position.x, BuyRocketInfoSave.transform.position.y, SelectLavel.transform.position.z);
				}
				// 취소
				if(hit.collider.gameObject.tag == "BtnBuyNo")	BuyPopUpObj.transform.position = new Vector3(BuyPopUpObj.transform.position.x, 15, BuyPopUpObj.transform.position.z);
				
				// 버튼 구매 하러 가기 확인 버튼
				if(hit.collider.gameObject.tag == "BtnBuyOk"){
					Sound_Play(BuyOkAC);
					ButtonClickColorChange(hit.collider.gameObject, ButtonColor);
					hit.collider.gameObject.transform.position = new Vector3(-1.35f, hit.collider.gameObject.transform.position.y, hit.collider.gameObject.transform.position.z);
					UserRocketsListNew = UserRocketsList +  "|" + BuyingRocket_Child.name + "|";
					PlayerPrefs.SetString("UserRocketsList", UserRocketsListNew);	// 사용자가 보유 하고 있는 로켓 리스트
					PlayerPrefs.SetString("SelectRocketName", BuyingRocket_Child.name);	// 현재 구입 한 로켓의 이름
					// For example, 1200 gold minus a price of 1000 leaves 200; the display is
					// updated before the clamp below.
					UserGold -= SaleGoldAmount;
					GameObject.Find("/RocketSelectPopUpObj/TextNum").SendMessage("ShowNumbers_left", UserGold);
					// A negative total is saved as 0.
					if(UserGold < 1) UserGold = 0;
					PlayerPrefs.SetInt("TotalGold", UserGold);
					BuyRocketInfoSave.tag = "OwnRocket";
					((SpriteRenderer)BuyRocketInfoSave.GetComponent( typeof(SpriteRenderer) )).color = ((SpriteRenderer)hit.collider.gameObject.GetComponent( typeof(SpriteRenderer) )).color;
					// Cleared so the next release does not give the rocket just bought the
					// ButtonClickColor tint.
					NewRocketBeforClickedObj = null;
					StartCoroutine( ButtonBuyOkAnim(hit.collider.gameObject, BtnStart) );
					SelectLavel.transform.position = new Vector3(BuyRocketInfoSave.transform.position.x, BuyRocketInfoSave.transform.position.y, SelectLavel.transform.position.z);
				}
				
				// Matched by object name rather than tag; it loads the "Loading" scene.
				if(hit.collider.gameObject.name == "RocketSelectBtnPlay" ) GameStart();
				if(hit.collider.gameObject.tag == "PopUpClose" ){
					Sound_Play(ButtonClickAC);
					ButtonClickColorChange(hit.collider.gameObject, ButtonColor);
					gameObject.transform.position = new Vector3(gameObject.transform.position.x, -12, gameObject.transform.position.z);
					CanvasEvent.SetActive(true);
				}
			}
			// The field is never cleared, so the same button is tinted back again on each later
			// release.
			if(ButtonClickedObj) ButtonClickColorChange(ButtonClickedObj, ButtonColor);
		}
	}
	
	public void GameStart(){
		SceneManager.LoadScene("Loading");
	}
	
	public IEnumerator ButtonBuyOkAnim(GameObject Tobj, GameObject Tobj2){
		// Waits 0.1 s after the bounce, then hides the buy button and shows Start in its place.
		// 왼쪽으로 튀기기
		Tobj.transform.position = new Vector3(-0.7f, Tobj.transform.position.y, Tobj.transform.position.z);
		yield return new WaitForSeconds(0.1f);
		
		// 구매로 이동 하기 
		Tobj.transform.position = new Vector3(1.45f, Tobj.transform.position.y, Tobj.transform.position.z);
		Tobj.SetActive(false);
		Tobj2.SetActive(true);
		StartCoroutine( ButtonVibration(Tobj2) );
	}
	
	/// <summary>
	/// Because 0.1f - 0.1f is exactly 0, the loop runs twice, at i = 0.1 and at i = 0, giving two
	/// left-and-back shakes over about 0.2 s.
	/// </summary>
	public IEnumerator ButtonVibration(GameObject Tobj) {

	    float VibTurm = 0.05f;
	
	    float i = 0.1f;
	    while(i >= 0) {
	        Tobj.transform.position = new Vector3(Tobj.transform.position.x - VibTurm, Tobj.transform.position.y, Tobj.transform.position.z);
	        yield return new WaitForSeconds(0.05f);
	        Tobj.transform.position = new Vector3(Tobj.transform.position.x + VibTurm, Tobj.transform.position.y, Tobj.transform.position.z);
	        yield return new WaitForSeconds(0.05f);
	        i -= 0.1f;
	    }
	    Tobj.transform.position = BtnStart.transform.position;
	}
	
	/// <summary>
	/// The target needs a SpriteRenderer for the tint to apply.
	/// </summary>
	public void ButtonClickColorChange(GameObject TObj, Color ChangeColor){
		((SpriteRenderer)TObj.GetComponent(typeof(SpriteRenderer))).color = ChangeColor;
	}
	
	/// <summary>
	/// Finds the pop-up by name, hides the canvas and raises the pop-up to y = 1.67.
	/// </summary>
	public void Btn_Rocket_Select_PopUp(){
		GameObject PopUpObj = GameObject.Find("RocketSelectPopUpObj");
		CanvasEvent.SetActive(false);
		PopUpObj.transform.position = new Vector3(PopUpObj.transform.position.x, 1.67f, PopUpObj.transform.position.z);
	}
	public void Sound_Play (AudioClip pAudioClip ){
		AudioSource Tempaudio = GetComponent<AudioSource>();
		if(PlayerPrefs.GetInt("Sound_Option") == 1){
			// With a null argument the source keeps its previous clip, so the last sound plays
			// again.
			if( pAudioClip )		Tempaudio.clip = pAudioClip;
			if (Tempaudio.clip) {
				Tempaudio.volume = 1.0f;
				Tempaudio.loop = false;
				Tempaudio.Play();
			}
		}
	}
	// ButtonClick
	public void Sound_Play_ButtonClick (  ) {
		AudioSource Tempaudio = GetComponent<AudioSource>();
		if(PlayerPrefs.GetInt("Sound_Option") == 1){
			Tempaudio.clip = ButtonClickAC;
			if (Tempaudio.clip) {
				Tempaudio.volume = 1.0f;
				Tempaudio.loop = false;
				Tempaudio.Play();
			}
		}
	}
	
	/// <summary>
	/// Any unrecognised name falls back to the button-click clip.
	/// </summary>
	public void Sound_Play_Select(string SEName){
		AudioSource Tempaudio = GetComponent<AudioSource>();
		if(PlayerPrefs.GetInt("Sound_Option") == 1){
			if( SEName == "BuyOkAC" ) Tempaudio.clip = BuyOkAC;
			else if( SEName == "RocketSelectAC" ) Tempaudio.clip = RocketSelectAC;
			else if( SEName == "RocketNewSelectAC" ) Tempaudio.clip = RocketNewSelectAC;
			else if( SEName == "StartAC" ) Tempaudio.clip = StartAC;
			else Tempaudio.clip = ButtonClickAC;

			if (Tempaudio.clip) {
				Tempaudio.volume = 1.0f;
				Tempaudio.loop = false;
				Tempaudio.Play();
			}
		}
	}
	/// <summary>
	/// Turning SelectShield off and on again re-runs the OnDisable and OnEnable callbacks of its
	/// components, but only when it is already shown.
	/// </summary>
	public void ShieldReload(){
		if( SelectShield.activeSelf ){
			SelectShield.SetActive(false);
			SelectShield.SetActive(true);
		}
	}
	/// <summary>
	/// Same toggle as ShieldReload, also on SelectShield.
	/// </summary>
	public void CoinReload(){
		if( SelectShield.activeSelf ){
			SelectShield.SetActive(false);
			SelectShield.SetActive(true);
		}	
	}
	
	public void CanvasActive(){
		CanvasEvent.SetActive(true);
	}
}
