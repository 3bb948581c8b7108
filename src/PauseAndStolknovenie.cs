/*
 * Runs the in-race overlay for a car scene: HUD, earnings, camera switching, pause and settings
 * menu, game-over screens and ads. Start reads saved prefs and may create the banner and
 * interstitial. OnGUI does the rest on every GUI event, in this order: banner visibility, HUD and
 * earnings, camera selection, pause menu, resume reset, the per-level game-over check, then the
 * localized texts. The field paus is the shared "not running" flag: the pause menu, the crash
 * screen and the Level 2 time-out set it to 1, and most HUD drawing and earning is skipped while
 * it is 1.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class PauseAndStolknovenie : MonoBehaviour {

    private BannerView bannerView;
    private AdRequest requestBanner;
    private InterstitialAd interstitial;
    private AdRequest request;

	public Camera camVod;
	public Camera cam1;
	public Camera camFd;
	public GUIStyle Cam;
    public Renderer[] kuzov;
    public Renderer[] salon;
    public GUIStyle Pause;
    public GUIStyle Menu;
    public GUIStyle Menu1;
    public GUIStyle Menu2;
	/// <summary>
	/// Set by Escape or the pause button and cleared by "continue"; OnGUI turns it into paus,
	/// timeScale and volume each event.
	/// </summary>
	private bool pauseEnabled;
	/// <summary>
	/// 0 while driving, 1 while the pause menu or a game-over screen is up; written to the "pause"
	/// pref at the end of every OnGUI call.
	/// </summary>
	public int paus;
	/// <summary>
	/// True while the settings panel replaces the pause buttons; any resume clears it.
	/// </summary>
	private bool nastroON;
	private int ACCELEROMETR;
	private float Chuvtvitelnost;
	private int KPP;
	private int SOUND;
	private int ABS;
	private int TURNS;
	private int YazikZadan;
	private int Lang;

	//ЯЗЫК
	private string SETTING;
	private string Control;
	private string [] controlTipe;
	private string Sensitivity;
	private string Gearbox;
	private string [] kpp;
	private string Sound;
	private string [] voice;
	private string Abs;
	private string [] abs;
	private string Turns;
	private string [] turns;
	private string Language;
	private string LangL;
	private string Paused;
	private string Conture;
	private string Garagge;
	private string Setting;
	private string Mennu;
	private string GameOver;
	private string Zarb;
	private string Passed;
	private string Km;
	private string Back;
	private string Again;
	private string Remaining1min;
	private string Remaining;
	private string Secong;

	public Texture2D NastrFon;
	public GUISkin KnopHastr;
	/// <summary>
	/// Becomes 1 on a Level 1 traffic collision and is never reset here, so the game-over screen
	/// stays until the scene is reloaded.
	/// </summary>
	private int chpok;
	private float traffic;
	public GUIStyle stile0;
	public GUIStyle km;
	private float metr;
	/// <summary>
	/// Seconds the scene keeps running after a crash before time is frozen.
	/// </summary>
	public float TimerStolk;
	public Texture2D fon;
	public GUIStyle Speedometr;
	/// <summary>
	/// 1 when Play Services were found at Start and the ad objects exist; every bannerView and
	/// interstitial call is guarded by it.
	/// </summary>
	private int reclama;
	
	public GUIStyle schet;
	/// <summary>
	/// Earnings of this run, kept as a float so small per-frame gains add up; cast to int when
	/// shown or saved.
	/// </summary>
	public float PlusMony;
	
	public int money;
	
	/// <summary>
	/// Stops the earnings from being added to the saved money more than once per stop; it is
	/// cleared again whenever paus is 0.
	/// </summary>
	private bool moneySaved;
	
	public int Level = 1;
	
	private int zaproezd;
	
	public GUIStyle TimerStyle;
	
	/// <summary>
	/// Active camera: 1 camVod, 2 cam1, 3 camFd.
	/// </summary>
	private int sw = 3;
	
	/// <summary>
	/// Seconds left in the two-minute Level 2 run.
	/// </summary>
	private float MEGAtimer;
	
	/// <summary>
	/// Queries GoogleApiAvailability through the Android Java bridge with the current Unity
	/// activity; only works on an Android player.
	/// </summary>
	public bool IsPlayServicesAvailable ()
	{
		AndroidJavaClass googleApiClass = new AndroidJavaClass("com.google.android.gms.common.GoogleApiAvailability");
		
		AndroidJavaObject googleApi = googleApiClass.CallStatic<AndroidJavaObject>("getInstance");
		
		AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		
		AndroidJavaObject context = playerClass.GetStatic<AndroidJavaObject>("currentActivity");
		
		int resultCode = googleApi.Call<int>("isGooglePlayServicesAvailable", context);
		
		// A result code of 0 is the Play Services success code; any other status counts as
		// unavailable.
		return resultCode == 0;
	}

	/// <summary>
	/// A crash counts only in Level 1 and only against objects tagged trafficL or trafficR; each
	/// hit restarts the 0.85 s grace timer.
	/// </summary>
	void OnCollisionEnter(Collision collision) {
		if (Level == 1){
			if (collision.gameObject.tag == "trafficL") {
				chpok = 1;
				TimerStolk = 0.85f;
			}
			if (collision.gameObject.tag == "trafficR") {
				chpok = 1;
				TimerStolk = 0.85f;
			}
		}
    }

    void Start()
    {
		
		PlusMony = 0;
		
		// The saved total is read once; the pause and game-over paths later save money + PlusMony,
		// so this base stays fixed during the run.
		money = PlayerPrefs.GetInt("money");
		
		Lang = PlayerPrefs.GetInt("language");

        pauseEnabled = false;
        Time.timeScale = 1;
		SOUND = PlayerPrefs.GetInt("sound");
		// Sound pref 0 means on, matching toolbar index 0 in the settings panel.
		if (SOUND == 0){AudioListener.volume = 1;}
		else {AudioListener.volume = 0;}
		

		//камеры
		sw = PlayerPrefs.GetInt("camera",1);
		
		// Applies the saved camera so the first frame already shows the right view; the default of
		// 1 selects camVod when no pref exists.
		if (sw == 1) 
		{
			camVod.enabled = true;
			cam1.enabled = false;
			camFd.enabled = false;
		}
		if (sw == 2) 
		{
			camVod.enabled = false;
			cam1.enabled = true;
			camFd.enabled = false;
		}
		if (sw == 3) 
		{
			camVod.enabled = false;
			cam1.enabled = false;
			camFd.enabled = true;
		}
		
		
		// Ads are requested only when Play Services are present; otherwise bannerView stays unset
		// and reclama 0 keeps OnGUI away from it.
		if(IsPlayServicesAvailable()){reclama = 1; RequestInterstitial();
			RequestBanner (); }
		else {reclama = 0;}
    }

    void Update()
    {
        // Escape toggles the menu request; OnGUI applies the change on its next call.
        if (Input.GetKeyDown("escape"))
        {
            if (!pauseEnabled)
                pauseEnabled = true;
            else if (pauseEnabled)
                pauseEnabled = false;
        }
    }
	
	
	void  OnGUI (){
		
		// The banner is hidden while driving and shown on any pause or game-over screen.
		if (reclama == 1){
			if (paus == 0) {
				bannerView.Hide();
			}
			if (paus == 1) {
				bannerView.Show();
			}
		}
		float screenHeight = Screen.height;
		// Font sizes follow screen height, e.g. at 720 px stile0 gets 720/15 = 48.
		stile0.fontSize = (int)(screenHeight/15f);
		km.fontSize = (int)(screenHeight/20f);
		Speedometr.fontSize = (int)(screenHeight/13.2f);
		Menu2.fontSize = (int)(screenHeight/14.3f);
		TimerStyle.fontSize = (int)(screenHeight/19f);
		
		GUIStyle myButton = new GUIStyle(KnopHastr.button);
		myButton.fontSize = (int)(screenHeight/21.8f);
		
		GUIStyle style2 = new GUIStyle(GUI.skin.label);
		style2.normal.textColor = new Color(1, 1, 1);
		style2.alignment = TextAnchor.MiddleCenter;
		style2.fontSize = (int)(screenHeight/26.67f);
		
		GUIStyle myBox = new GUIStyle(GUI.skin.box);
		myBox.alignment = TextAnchor.UpperCenter;
		myBox.fontSize = (int)(screenHeight/26.67f);
		myBox.normal.background = NastrFon;
		
		
		
		if(paus == 0){
			GUIStyle myBox1 = new GUIStyle(GUI.skin.box);
			myBox1.normal.background = fon;
			GUI.Box(new Rect(0,Screen.height * 0.031f,Screen.width,Screen.height * 0.106f)," ",myBox1);
		}
		
		// Velocity in m/s times 3.6 gives km/h, e.g. 10 m/s shows 36.
		float speed = rigidbody.velocity.magnitude* 3.6f;
		if (paus == 0){GUI.Label(new Rect(5,Screen.height *0.035f,Screen.height*0.3f,Screen.height*0.1f),"km/h: " +(int)speed,Speedometr);}
		
		
			schet.fontSize = (int)(screenHeight/13.2f);
			if (paus == 0){moneySaved = false;
			
				// OnGUI runs several times per frame (layout, input, repaint), so accumulating
				// only on Repaint adds once per frame. Earnings grow with speed squared: at 20
				// m/s, 400/3600 ≈ 0.11 per second.
				if (Level == 1 && Event.current.type == EventType.Repaint){
					PlusMony += (rigidbody.velocity.magnitude * rigidbody.velocity.magnitude)/3600*Time.deltaTime;
				}
				if (Level == 2){
					
					// In Level 2, another component leaves a bonus in the "zaproezd" pref; it is
					// added and zeroed at once so the same bonus is not counted again.
					zaproezd = PlayerPrefs.GetInt("zaproezd");
					if (zaproezd > 0) {
						PlusMony += zaproezd;
						zaproezd = 0;
						PlayerPrefs.SetInt("zaproezd", 0);
					}
				}
			}
			
			// On the first event with paus 1 the run's earnings are added to the saved total;
			// PlusMony keeps growing only while paus is 0.
			if (paus == 1 && !moneySaved){
				moneySaved = true;
				PlayerPrefs.SetInt("money",money + (int)PlusMony);
			}
			if (paus == 0){GUI.Label(new Rect(Screen.width * 0.39f, Screen.height *0.035f,Screen.height*0.3f,Screen.height*0.1f)," $ " + (int)PlusMony,schet);}
			
			//переключение камер
			if (paus == 0){
				if (GUI.Button(new Rect(Screen.width*0.778f, Screen.height*0.021f,Screen.width*0.098f,Screen.height*0.126f)," ",Cam)){
					sw += 1;
				}
				
				// GetKeyDown stays true for the whole frame, so the Repaint check counts one press
				// once.
				if (Input.GetKeyDown("c") && Event.current.type == EventType.Repaint){sw += 1;}
			}
		
			// Runs on every event so a button press or key takes effect at once; values past 3
			// wrap back to 1 just below.
			if (sw == 1) 
			{
				camVod.enabled = true;
				cam1.enabled = false;
				camFd.enabled = false;
			}
			if (sw == 2) 
			{
				camVod.enabled = false;
				cam1.enabled = true;
				camFd.enabled = false;
			}
			if (sw == 3) 
			{
				camVod.enabled = false;
				cam1.enabled = false;
				camFd.enabled = true;
			}
			
			if (sw >3){sw=1;}
			
			
			// The body renderers are hidden in camVod view and the interior ones shown only there;
			// the other two views show the body and hide the interior.
			foreach (Renderer renderer in kuzov)
				if (sw == 1 && renderer.enabled) renderer.enabled = false; else {}
			foreach (Renderer renderer in kuzov)
				if (sw != 1 && !renderer.enabled) renderer.enabled = true; else {}	
					
			foreach (Renderer renderer in salon)
				if (sw == 1 && !renderer.enabled) renderer.enabled = true; else {}
			foreach (Renderer renderer in salon)
				if (sw != 1 && renderer.enabled) renderer.enabled = false; else {}
			
			// Saved every event, so the next scene load starts with the last chosen view.
			PlayerPrefs.SetInt("camera",sw);
		
		Menu1.fontSize = (int)(screenHeight/12f);
		Menu.fontSize = (int)(screenHeight/13.7f);
		
		if (paus == 0)
			if (GUI.Button(new Rect(Screen.width*0.89f, Screen.height*0.021f,Screen.width*0.098f,Screen.height*0.126f)," ",Pause)){
		        pauseEnabled = true;
            }
		// While the menu is open time and audio stop; the resume block below restores them once
		// pauseEnabled is false.
		if (pauseEnabled){
			paus = 1;
			AudioListener.volume = 0;
			Time.timeScale = 0;
			GUI.Box(new Rect(Screen.width*0.375f,Screen.height*0.058f,Screen.width*0.25f,Screen.height*0.396f),Paused, Menu1);
			// Outside the settings panel the values are re-read from prefs on each event, so
			// opening the panel shows the saved state.
			if (!nastroON){
				ACCELEROMETR = PlayerPrefs.GetInt("acc");
				Chuvtvitelnost = PlayerPrefs.GetFloat("kRule",1);
				KPP = PlayerPrefs.GetInt("kpp");
				SOUND = PlayerPrefs.GetInt("sound");
				ABS = PlayerPrefs.GetInt("ABS");
				TURNS = PlayerPrefs.GetInt("turns");
				YazikZadan = PlayerPrefs.GetInt("YazikZadan");
			// "continue" only clears the request; timeScale and paus are restored further down in
			// the same call.
			if (GUI.Button(new Rect(Screen.width*0.275f,Screen.height*0.21f,Screen.width*0.45f,Screen.height*0.146f),Conture,Menu)){ 
               			pauseEnabled = false;
            	}
			// Garage and menu buttons show the interstitial if it is loaded and destroy the banner
			// before leaving; scene 1 is loaded here and scene 0 by the menu button.
			if (GUI.Button(new Rect(Screen.width*0.275f,Screen.height*0.358f,Screen.width*0.45f,Screen.height*0.146f),Garagge,Menu)){ 
				if (reclama == 1){
					ShowInterstitial();
					bannerView.Destroy();
				}
						
						Application.LoadLevel(1);
            	}
			if (GUI.Button(new Rect(Screen.width*0.275f,Screen.height*0.506f,Screen.width*0.45f,Screen.height*0.146f),Setting,Menu)){ 
               			nastroON = true;
            	}
			if (GUI.Button(new Rect(Screen.width*0.275f,Screen.height*0.652f,Screen.width*0.45f,Screen.height*0.146f),Mennu,Menu)){ 
				if (reclama == 1){
					ShowInterstitial();
					bannerView.Destroy();
				}
							Application.LoadLevel(0);
            	}
			}
				
			// While the panel is open the previous event's choices are written back first, so each
			// edit is saved on the next GUI call.
			if (nastroON){
				PlayerPrefs.SetInt("acc",ACCELEROMETR);
				PlayerPrefs.SetFloat("kRule",Chuvtvitelnost);
				PlayerPrefs.SetInt("kpp", KPP);
				PlayerPrefs.SetInt("sound", SOUND);
				PlayerPrefs.SetInt("ABS", ABS);
				PlayerPrefs.SetInt("turns", TURNS);
				PlayerPrefs.SetInt("YazikZadan", YazikZadan);
				PlayerPrefs.SetInt("language", Lang);
				
				GUI.Box(new Rect(Screen.width*0.278f,Screen.height*0.15f,Screen.width*0.44f,Screen.height*0.825f)," ",myBox); 
				
				GUI.Label(new Rect(Screen.width*0.321f,Screen.height*0.145f,Screen.width*0.35f,Screen.height*0.058f),Control,style2);
				ACCELEROMETR = GUI.Toolbar(new Rect(Screen.width*0.293f,Screen.height*0.205f,Screen.width*0.412f,Screen.height*0.058f),ACCELEROMETR,controlTipe,myButton);
				
				GUI.Label(new Rect(Screen.width*0.321f,Screen.height*0.264f,Screen.width*0.35f,Screen.height*0.058f),Sensitivity,style2);
				// The slider runs between 0.25 and 1.75 with 1 as the default read from "kRule".
				Chuvtvitelnost = GUI.HorizontalSlider(new Rect(Screen.width*0.29f,Screen.height*0.315f,Screen.width*0.412f,Screen.height*0.058f),Chuvtvitelnost,1.75f,0.25f);
				
				GUI.Label(new Rect(Screen.width*0.321f,Screen.height*0.33f,Screen.width*0.35f,Screen.height*0.058f),Gearbox,style2);
				KPP = GUI.Toolbar(new Rect(Screen.width*0.293f,Screen.height*0.39f,Screen.width*0.412f,Screen.height*0.058f),KPP,kpp,myButton);
				
				GUI.Label(new Rect(Screen.width*0.321f,Screen.height*0.44f,Screen.width*0.35f,Screen.height*0.058f),Sound,style2);
				SOUND = GUI.Toolbar(new Rect(Screen.width*0.293f,Screen.height*0.5f,Screen.width*0.412f,Screen.height*0.058f),SOUND,voice,myButton);
			
				GUI.Label(new Rect(Screen.width*0.321f,Screen.height*0.55f,Screen.width*0.35f,Screen.height*0.058f),Abs,style2);
                ABS = GUI.Toolbar(new Rect(Screen.width*0.293f,Screen.height*0.61f,Screen.width*0.412f,Screen.height*0.058f),ABS,abs,myButton);
				
				GUI.Label(new Rect(Screen.width*0.321f,Screen.height*0.66f,Screen.width*0.35f,Screen.height*0.058f),Turns,style2);
				TURNS = GUI.Toolbar(new Rect(Screen.width*0.293f,Screen.height*0.72f,Screen.width*0.412f,Screen.height*0.058f),TURNS,turns,myButton);
				
				GUI.Label(new Rect(Screen.width*0.321f,Screen.height*0.77f,Screen.width*0.35f,Screen.height*0.058f),Language,style2);
				GUI.Label(new Rect(Screen.width*0.356f,Screen.height*0.825f,Screen.width*0.287f,Screen.height*0.058f),LangL,myBox);
				
				// Both arrows simply swap between the two languages (1 and 2) and mark the
				// language as chosen by the player.
				if (GUI.Button(new Rect(Screen.width*0.3567f,Screen.height*0.825f,Screen.width*0.035f,Screen.height*0.058f),"<",myButton)){
					YazikZadan = 1;
					if (Lang ==1){Lang=2;}
					else {Lang = 1;}
				}
				
				if (GUI.Button(new Rect(Screen.width*0.607f,Screen.height*0.825f,Screen.width*0.035f,Screen.height*0.058f),">",myButton)){
					YazikZadan = 1;
					if (Lang == 2){Lang = 1;}
					else {Lang = 2;}
				}
				if (GUI.Button(new Rect(Screen.width*0.45f,Screen.height*0.9f,Screen.width*0.1f,Screen.height*0.067f),"ок",myButton)){ 
					nastroON = false;
				}
			}
		}
		
		// This block runs on every call while not paused, which also restores timeScale 1 after a
		// crash until the grace timer runs out.
		if (!pauseEnabled){
			if (SOUND == 0){AudioListener.volume = 1;}
			Time.timeScale = 1;
			paus=0;
			nastroON = false;
		}
		
		if (Level == 1){
			// The crash screen sets paus to 1 after the resume block has reset it, so the next
			// call starts with paus 1, hides the HUD and saves the earnings once.
			if (chpok == 1){
			
				if (reclama == 1){
					bannerView.Show();
				}
				// The distance comes from the Generic component on the same object and is shown
				// divided by 10, e.g. 1234 gives 123.4.
				metr = gameObject.GetComponent<Generic>().Km;
				
				paus = 1;
				
				GUI.Box(new Rect(Screen.width*0.3f,Screen.height*0.22f,Screen.width*0.4f,Screen.height*0.58f),GameOver,stile0);
				GUI.Label(new Rect(Screen.width*0.26f,Screen.height*0.4f,Screen.width*0.5f,Screen.height*0.1f),Zarb  + (int)PlusMony + "$",km);
				GUI.Label(new Rect(Screen.width*0.26f,Screen.height*0.48f,Screen.width*0.5f,Screen.height*0.1f),Passed + ((int)metr / 10.0) + Km,km);
				if (GUI.Button(new Rect(Screen.width*0.305f,Screen.height*0.7f,Screen.width*0.19f,Screen.height*0.09f),Back,Menu2)){
					if (reclama == 1){
						ShowInterstitial();
						bannerView.Destroy();
					}
							
					Application.LoadLevel(1);
            		}
			if (GUI.Button(new Rect(Screen.width*0.51f,Screen.height*0.7f,Screen.width*0.19f,Screen.height*0.09f),Again,Menu2)){
				if (reclama == 1){
					ShowInterstitial();
					bannerView.Destroy();
				}
							
				Application.LoadLevel(Application.loadedLevel);
            		}
			// The countdown also runs only on Repaint so it drops by one frame's time per frame;
			// once below zero, time and sound stop.
			if (TimerStolk > 0 && Event.current.type == EventType.Repaint){TimerStolk -= Time.deltaTime;	}
			if (TimerStolk < 0){Time.timeScale = 0;AudioListener.volume = 0;}
				}}
				
			if (Level == 2){
			
				// Counts down from 120 s since level load, e.g. after 75 s it shows 45 s left.
				MEGAtimer = 120 - Time.timeSinceLevelLoad;
				
				// Above 60 s the label shows "1 min" plus the leftover seconds, e.g. 90 s left
				// shows 1 min 30 s.
				if (MEGAtimer > 60 && paus == 0){GUI.Label(new Rect(Screen.width*0.814f,Screen.height*0.13f,Screen.height*0.3f,Screen.height*0.1f),Remaining1min + (int)(MEGAtimer - 60) + Secong,TimerStyle);}
				if (MEGAtimer <= 60 && MEGAtimer  >0 && paus == 0){GUI.Label(new Rect(Screen.width*0.814f,Screen.height*0.13f,Screen.height*0.3f,Screen.height*0.1f),Remaining + (int)MEGAtimer + Secong,TimerStyle);}
				// At zero the run freezes and the game-over screen shows the earnings with no
				// distance line.
				if (MEGAtimer <= 0){Time.timeScale = 0;
				
				paus=1;
				
				GUI.Box(new Rect(Screen.width*0.3f,Screen.height*0.22f,Screen.width*0.4f,Screen.height*0.58f),GameOver,stile0);
				GUI.Label(new Rect(Screen.width*0.26f,Screen.height*0.44f,Screen.width*0.5f,Screen.height*0.1f),Zarb + (int)PlusMony + "$",km);
				
				if (GUI.Button(new Rect(Screen.width*0.305f,Screen.height*0.7f,Screen.width*0.19f,Screen.height*0.09f),Back,Menu2)){
					if (reclama == 1){
						ShowInterstitial();
						bannerView.Destroy();
					}
					Application.LoadLevel(1);
            		}
			if (GUI.Button(new Rect(Screen.width*0.51f,Screen.height*0.7f,Screen.width*0.19f,Screen.height*0.09f),Again,Menu2)){
				if (reclama == 1){
					ShowInterstitial();
					bannerView.Destroy();
				}
				Application.LoadLevel(Application.loadedLevel);
            		}
				}
		}
		
		// Publishes the final state of this call for other components to read.
		PlayerPrefs.SetInt("pause",paus);
		
		// Texts are set at the end of the call, so each call draws with the language chosen during
		// the previous one; 1 selects Russian, 2 English.
		if (Lang == 1){
			Paused = "ПАУЗА";
			Conture = "продолжить";
			Garagge = "гараж";
			Setting = "настройки";
			Mennu = "меню";
			GameOver = "ИГРА ОКОНЧЕНА";
			Zarb = "заработано: ";
			Passed = "пройдено: ";
			Km = " км";
			Back = "назад";
			Again = "cначала";
			Remaining1min = "осталось: 1 мин ";
			Remaining = "осталось: ";
			Secong = " сек";
			
			Control = "управление";
			controlTipe = new string [] {"стрелки", "наклон"};
			Sensitivity = "чувствительность";
			Gearbox = "коробка передач";
			kpp = new string [] {"автомат", "ручная"};
			Sound = "звук";
			voice = new string [] {"вкл", "выкл"};
			Abs = "абс";
			abs = new string [] {"вкл", "выкл"};
			Turns = "повороты трассы";
			turns = new string [] {"вкл", "выкл"};
			Language = "язык";
			LangL = "русский";
		}
		if (Lang == 2){
			Paused = "PAUSE";
			Conture = "continue";
			Garagge = "garage";
			Setting = "setting";
			Mennu = "menu";
			GameOver = "GAME OVER";
			Zarb = "earned: ";
			Passed = "passed: ";
			Km = " km";
			Back = "back";
			Again = "again";
			Remaining1min = "remaining: 1 min ";
			Remaining = "remaining: ";
			Secong = " sec";
			
			Control = "control";
			controlTipe = new string [] {"arrows", "tilting"};
			Sensitivity = "sensitivity";
			Gearbox = "gear box";
			kpp = new string [] {"automatic", "manual"};
			Sound = "sound";
			voice = new string [] {"on", "off"};
			Abs = "abs";
			abs = new string [] {"on", "off"};
			Turns = "turns of the road";
			turns = new string [] {"on", "off"};
			Language = "language";
			LangL = "english";
		}
		
		
    }
	
	
	
	void RequestInterstitial()
	{
		string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX"; // реклама вставляется сюда

		// The interstitial is loaded once at Start and shown when the player leaves the scene.
		interstitial = new InterstitialAd(adUnitId);
		request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);}
		
	void RequestBanner()
	{
		string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY"; // реклама вставляется сюда

		// A standard-size banner at the top of the screen; OnGUI only hides and shows it.
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
		requestBanner = new AdRequest.Builder().Build();
		bannerView.LoadAd(requestBanner);
	}
	
	void ShowInterstitial()
	{
		// Show is skipped if loading has not finished, so leaving early just changes the scene
		// with no ad.
		if (interstitial.IsLoaded()) {
			interstitial.Show();}
	}
}
