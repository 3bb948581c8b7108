/*
 * Runs an immediate-mode garage screen where the player browses 33 cars, buys them with saved
 * money, picks one to drive, then chooses a season and moves on to a race scene. Start reads the
 * language, money, chosen car and per-car ownership flags from PlayerPrefs, and requests a banner
 * and an interstitial ad when Google Play Services report as available. OnGUI runs several times
 * per frame and redraws everything from fields. The sw index picks which car block spawns a model,
 * fills the stats and offers Pay, Select or Selected. Money, select and the kupit flags live only
 * in fields until Save writes them, just before each scene change. The load and loadBon fields
 * switch the screen into the season picker and into timed full-screen overlays.
 */
using UnityEngine;
using GoogleMobileAds.Api;
/// <summary>
/// All state is held in fields because OnGUI keeps no locals between passes, so each pass rebuilds
/// the screen from these fields.
/// </summary>
public class Garagge : MonoBehaviour {
	/// <summary>
	/// RequestBanner is the only place that assigns this, so it stays null unless reclama is 1.
	/// Every use in OnGUI is guarded by that flag.
	/// </summary>
	private BannerView bannerView;
	/// <summary>
	/// Holds the request the banner was loaded with. Nothing else reads it.
	/// </summary>
	private AdRequest requestBanner;
	/// <summary>
	/// RequestInterstitial assigns this only when reclama is 1. ShowInterstitial is called only
	/// under the same flag.
	/// </summary>
	private InterstitialAd interstitial;
	/// <summary>
	/// Start overwrites this from the "language" key. OnGUI has text, bonus button art and loading
	/// backgrounds only for the values 1 and 2.
	/// </summary>
	public int Lang=1;
	/// <summary>
	/// Loaded in Start and reduced by each purchase in OnGUI. It reaches PlayerPrefs only through
	/// Save.
	/// </summary>
	public int money;
	/// <summary>
	/// The arrow buttons are drawn with a single space as text, so their whole look comes from
	/// these two styles.
	/// </summary>
	public GUIStyle LeftCar;
	public GUIStyle RightCar;
	/// <summary>
	/// OnGUI rewrites the font size of this style and of Mony, cena, vibran, GarageButtton and
	/// carfont on every pass from the screen height. Sizes set in the Inspector for those styles
	/// are therefore replaced at run time.
	/// </summary>
	public GUIStyle TTX;
	public GUIStyle GarageButtton;
	public GUIStyle Mony;
	public GUIStyle cena;
	public GUIStyle vibran;
	public GUIStyle carfont;
	/// <summary>
	/// bonus1 is used when Lang is 1 and bonus2 when Lang is 2. Both draw the same button in the
	/// same place.
	/// </summary>
	public GUIStyle bonus1;
	public GUIStyle bonus2;
	/// <summary>
	/// These panel textures are attached to fresh label styles inside OnGUI rather than to the
	/// public styles.
	/// </summary>
	public Texture2D FonMarka;
	public Texture2D FonStroka;
	public Texture2D FonTTX;
	public Texture2D FonBlack;
	/// <summary>
	/// Each carN prefab and its CarMarkaN badge belong to the OnGUI block for sw == N. A new car
	/// needs a new pair, a new block and a change to the wrap limit of 33.
	/// </summary>
	public GameObject car1;
	public Texture2D CarMarka1;
	public GameObject car2;
	public Texture2D CarMarka2;
	public GameObject car3;
	public Texture2D CarMarka3;
	public GameObject car4;
	public Texture2D CarMarka4;
	public GameObject car5;
	public Texture2D CarMarka5;
	public GameObject car6;
	public Texture2D CarMarka6;
	public GameObject car7;
	public Texture2D CarMarka7;
	public GameObject car8;
	public Texture2D CarMarka8;
	public GameObject car9;
	public Texture2D CarMarka9;
	public GameObject car10;
	public Texture2D CarMarka10;
	public GameObject car11;
	public Texture2D CarMarka11;
	public GameObject car12;
	public Texture2D CarMarka12;
	public GameObject car13;
	public Texture2D CarMarka13;
	public GameObject car14;
	public Texture2D CarMarka14;
	public GameObject car15;
	public Texture2D CarMarka15;
	public GameObject car16;
	public Texture2D CarMarka16;
	public GameObject car17;
	public Texture2D CarMarka17;
	public GameObject car18;
	public Texture2D CarMarka18;
	public GameObject car19;
	public Texture2D CarMarka19;
	public GameObject car20;
	public Texture2D CarMarka20;
	public GameObject car21;
	public Texture2D CarMarka21;
	public GameObject car22;
	public Texture2D CarMarka22;
	public GameObject car23;
	public Texture2D CarMarka23;
	public GameObject car24;
	public Texture2D CarMarka24;
	public GameObject car25;
	public Texture2D CarMarka25;
	public GameObject car26;
	public Texture2D CarMarka26;
	public GameObject car27;
	public Texture2D CarMarka27;
	public GameObject car28;
	public Texture2D CarMarka28;
	public GameObject car29;
	public Texture2D CarMarka29;
	public GameObject car30;
	public Texture2D CarMarka30;
	public GameObject car31;
	public Texture2D CarMarka31;
	public GameObject car32;
	public Texture2D CarMarka32;
	public GameObject car33;
	public Texture2D CarMarka33;
	/// <summary>
	/// Index of the car on display, kept in 1..33 by the wrap checks in OnGUI. Start seeds it from
	/// the saved selection, so the garage opens on the car last chosen. Save does not store it.
	/// </summary>
	public int sw;
	/// <summary>
	/// MaxSpeed, Razgon and Massa are set by whichever car block runs and are only shown in the
	/// stats bar. Nothing here passes them to other code.
	/// </summary>
	int MaxSpeed;
	float Razgon;
	int Massa;
	string carname;
	/// <summary>
	/// Set to the car's list price by its block on every pass, then reset to 0 when the car is free
	/// or owned. Any value above 0 makes the price label appear.
	/// </summary>
	int price;
	/// <summary>
	/// The car chosen for driving, saved under the "select" key. It changes when Select is pressed
	/// or when a purchase succeeds, and purchases select the bought car at once.
	/// </summary>
	int select;
	/// <summary>
	/// A value of 1 tells the next car block to replace the 3D model, and the block sets it back to
	/// 0. The initial 1 makes the first OnGUI pass spawn the starting car.
	/// </summary>
	int state=1;
	/// <summary>
	/// Ownership flags, where 1 means owned and 0 means not owned, each saved under a key of the
	/// same name. They do not follow car order: sw 5 uses kupit2, sw 6 uses kupit8 and sw 12 uses
	/// kupit3. The key names are what tie a purchase to a car, so remapping a flag moves ownership
	/// in existing saves.
	/// </summary>
	int kupit2;
	int kupit3;
	int kupit4;
	int kupit5;
	int kupit6;
	int kupit7;
	int kupit8;
	int kupit9;
	int kupit10;
	int kupit11;
	int kupit12;
	int kupit13;
	int kupit14;
	int kupit15;
	int kupit16;
	int kupit17;
	int kupit18;
	int kupit19;
	int kupit20;
	int kupit21;
	int kupit22;
	int kupit23;
	int kupit24;
	int kupit25;
	int kupit26;
	int kupit27;
	int kupit28;
	int kupit29;
	/// <summary>
	/// Set for one pass when Pay is pressed without enough money. OnGUI turns it into the timerok
	/// countdown and clears it in the same pass.
	/// </summary>
	bool Nishebrod;
	/// <summary>
	/// Seconds left for the insufficient-money message. OnGUI counts it down only on repaint
	/// passes.
	/// </summary>
	float timerok;
	/// <summary>
	/// Fraction of the screen width that the money label is shifted left, chosen by the digit count
	/// of money.
	/// </summary>
	float korrect;
	/// <summary>
	/// 1 when Play Services were available in Start and both ads were requested, otherwise 0. Every
	/// ad call is gated on it.
	/// </summary>
	int reclama;

	public Texture2D BackgroundBon1;
	public Texture2D BackgroundBon2;
	/// <summary>
	/// Set by the bonus button. While true, a full-screen overlay is drawn and scene 3 loads when
	/// timerLoad runs out.
	/// </summary>
	bool loadBon;
	public Texture2D BackgroundLoad1;
	public Texture2D BackgroundLoad1Eng;
	public Texture2D BackgroundLoad2;
	public Texture2D BackgroundLoad2Eng;
	public Texture2D FonLev;
	public Texture2D Summer;
	public Texture2D Winter;
	/// <summary>
	/// Shared countdown in seconds for the bonus overlay and the loading screen. Next and the bonus
	/// buttons set it to 4.
	/// </summary>
	float timerLoad;
	/// <summary>
	/// Screen mode: 0 is browsing, 1 is the season picker and 2 is the loading screen. OnGUI moves
	/// it 0 to 1 on Next and 1 to 2 on a season button.
	/// </summary>
	int load;
	/// <summary>
	/// Scene index picked in the season picker, either 2 or 4. It also chooses the loading
	/// background.
	/// </summary>
	int Level;

	/// <summary>
	/// This and the other UI strings below are filled in at the end of every OnGUI pass from Lang.
	/// </summary>
	string Select;
	string Selected;
	string Pay;
	string Menu;
	string Next;

	string bomzh;

	string Speed;
	string Accel;
	string Mass;

	string summer;
	string winter;

	string kmh;
	string sec;
	string kg;
	string Price;
	/// <summary>
	/// Asks Android's GoogleApiAvailability, through Unity's JNI bridge classes, whether Play
	/// Services work for the current activity. Any code other than 0, which is
	/// ConnectionResult.SUCCESS, yields false, for example when the service is missing or needs an
	/// update.
	/// </summary>
	public bool IsPlayServicesAvailable () {
		AndroidJavaClass jc = new AndroidJavaClass ("com.google.android.gms.common.GoogleApiAvailability");
		AndroidJavaObject jo = jc.CallStatic<AndroidJavaObject> ("getInstance");
		AndroidJavaObject obj_Activity;
		AndroidJavaClass jcos = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");
		obj_Activity = jcos.GetStatic<AndroidJavaObject> ("currentActivity");
		int resultCode = jo.Call<int> ("isGooglePlayServicesAvailable", obj_Activity);
		if (resultCode != 0) {
			return false;
		} else {
			return true;
		}
	}
	/// <summary>
	/// Runs once before the first OnGUI pass and loads everything the garage draws from. Ads are
	/// requested here so they have time to load before a scene change wants the interstitial.
	/// </summary>
	void Start () {
		// GetInt with no default returns 0 for a missing key, so a fresh install gets Lang 0,
		// which matches neither text branch in OnGUI.
		Lang = PlayerPrefs.GetInt ("language");
		// The check runs first so the ad objects exist only when they can work. reclama records
		// the result so OnGUI can skip every ad call otherwise.
		if (IsPlayServicesAvailable () == true) {
			reclama=1;
			RequestInterstitial ();
			RequestBanner ();
		} else {reclama=0;
		}

		// Browsing mode, so the season picker and loading screen stay hidden until Next is
		// pressed.
		load = 0;


		money = PlayerPrefs.GetInt ("money");
		// sw and select both read "select" with a default of 2. A fresh save therefore opens on
		// car 2, which is free, and already has it selected.
		sw = PlayerPrefs.GetInt ("select", 2);
		select = PlayerPrefs.GetInt ("select", 2);
		// A default of 0 means each paid car starts unowned until its flag is saved as 1.
		kupit2 = PlayerPrefs.GetInt ("kupit2", 0);
		kupit3 = PlayerPrefs.GetInt ("kupit3", 0);
		kupit4 = PlayerPrefs.GetInt ("kupit4", 0);
		kupit5 = PlayerPrefs.GetInt ("kupit5", 0);
		kupit6 = PlayerPrefs.GetInt ("kupit6", 0);
		kupit7 = PlayerPrefs.GetInt ("kupit7", 0);
		kupit8 = PlayerPrefs.GetInt ("kupit8", 0);
		kupit9 = PlayerPrefs.GetInt ("kupit9", 0);
		kupit10 = PlayerPrefs.GetInt ("kupit10", 0);
		kupit11 = PlayerPrefs.GetInt ("kupit11", 0);
		kupit12 = PlayerPrefs.GetInt ("kupit12", 0);
		kupit13 = PlayerPrefs.GetInt ("kupit13", 0);
		kupit14 = PlayerPrefs.GetInt ("kupit14", 0);
		kupit15 = PlayerPrefs.GetInt ("kupit15", 0);
		kupit16 = PlayerPrefs.GetInt ("kupit16", 0);
		kupit17 = PlayerPrefs.GetInt ("kupit17", 0);
		kupit18 = PlayerPrefs.GetInt ("kupit18", 0);
		kupit19 = PlayerPrefs.GetInt ("kupit19", 0);
		kupit20 = PlayerPrefs.GetInt ("kupit20", 0);
		kupit21 = PlayerPrefs.GetInt ("kupit21", 0);
		kupit22 = PlayerPrefs.GetInt ("kupit22", 0);
		kupit23 = PlayerPrefs.GetInt ("kupit23", 0);
		kupit24 = PlayerPrefs.GetInt ("kupit24", 0);
		kupit25 = PlayerPrefs.GetInt ("kupit25", 0);
		kupit26 = PlayerPrefs.GetInt ("kupit26", 0);
		kupit27 = PlayerPrefs.GetInt ("kupit27", 0);
		kupit28 = PlayerPrefs.GetInt ("kupit28", 0);
		kupit29 = PlayerPrefs.GetInt ("kupit29", 0);
	}

	/// <summary>
	/// Called by Unity for each GUI event, so layout, repaint and input passes all run this whole
	/// body. Drawing order sets layering: the panels come first, then the garage controls and car
	/// block, then the messages, and the overlays come last so they cover the rest. Anything that
	/// must count down per frame is tied to the Repaint event.
	/// </summary>
	void OnGUI()
	{
		// A copy of the label skin with the FonBlack background. It is rebuilt every pass, so the
		// skin itself is never changed.
		GUIStyle s=new GUIStyle(GUI.skin.label);
		s.normal.background = FonBlack;
		// The top strip is drawn with the default box style, and it is drawn twice on top of
		// itself.
		GUI.Box(new Rect(0,0,Screen.width,Screen.height*0.07f)," ");
		GUI.Box(new Rect(0,0,Screen.width,Screen.height*0.07f)," ");
		// The bottom bar runs from -0.1 to 1.1 of the width, so it fills the full width with no
		// gap at either edge.
		GUI.Box(new Rect(Screen.width*-0.1f,Screen.height*0.795f,Screen.width*1.2f,Screen.height*0.21f)," ",s);
		GUIStyle f=new GUIStyle(GUI.skin.label);
		f.normal.background = FonMarka;
		GUI.Box(new Rect(0,Screen.height*0.07f,Screen.width,Screen.height*0.19f)," ",f);
		GUIStyle ff=new GUIStyle(GUI.skin.label);
		ff.normal.background = FonStroka;
		GUI.Box(new Rect(0,Screen.height*0.245f,Screen.width,Screen.height*0.02f)," ",ff);
		GUIStyle fon1=new GUIStyle(GUI.skin.label);
		fon1.normal.background = FonTTX;
		// Three stats cells start at 0, 0.33 and 0.66 of the width and are each 0.34 wide, so
		// neighbours overlap slightly with no gap.
		GUI.Box(new Rect(0.1f,Screen.height*0.795f,Screen.width*0.34f,Screen.height*0.066f)," ",fon1);
		GUI.Box(new Rect(Screen.width*0.33f,Screen.height*0.795f,Screen.width*0.34f,Screen.height*0.066f)," ",fon1);
		GUI.Box(new Rect(Screen.width*0.66f,Screen.height*0.795f,Screen.width*0.34f,Screen.height*0.066f)," ",fon1);

		// Font sizes scale with screen height. At a height of 1080, buttons get 1080/13.4 = 80,
		// stats get 1080/20.3 = 53 and the car name gets 1080/10.2 = 105 after truncation.
		float font=Screen.height;
		GarageButtton.fontSize=(int)(font/13.4f);
		Mony.fontSize=(int)(font/17.5f);
		TTX.fontSize=(int)(font/20.3f);
		cena.fontSize=(int)(font/17.5f);
		vibran.fontSize=(int)(font/13.4f);
		carfont.fontSize=(int)(font/10.2f);
		// GUI.Button is evaluated first, so Next is always drawn, and select > 0 is tested only on
		// a click. Save runs before leaving the garage. timerLoad is set to 4 now but only starts
		// counting once a season is chosen and load reaches 2.
		if (GUI.Button(new Rect(Screen.width*0.6665f,Screen.height*0.86f,Screen.width*0.334f,Screen.height*0.14f),Next,GarageButtton)&& select>0){
			Save ();
			timerLoad=4;
			load=1;
		}
		// Saves first so purchases and the chosen car survive, then loads scene 0 at once without
		// an ad.
		if (GUI.Button(new Rect(0,Screen.height*0.86f,Screen.width*0.334f,Screen.height*0.14f),Menu,GarageButtton)){
			Save ();
			Application.LoadLevel (0);
		}
		// Each arrow moves sw by one and sets state to 1, so the matching car block swaps the
		// model on this same pass.
		if (GUI.Button(new Rect(Screen.width*0.025f,Screen.height*0.35f,Screen.width*0.13f,Screen.height*0.34f)," ",LeftCar)){
			sw--;
			state=1;
		}
		if (GUI.Button(new Rect(Screen.width*0.84f,Screen.height*0.35f,Screen.width*0.13f,Screen.height*0.34f)," ",RightCar)){
			sw++;
			state=1;
		}
		// The wrap runs before the car blocks, so they only ever see 1..33. Pressing right on car
		// 33 gives 34, which becomes 1, and pressing left on car 1 gives 0, which becomes 33.
		if (sw>33){
			sw=1;
		}
		if (sw<1){
			sw=33;
		}
		// Free-car pattern, shared with cars 2, 3, 4, 25 and 26. The block sets the stats, sets
		// price to 0, shows Select or Selected, draws the badge and sets the name.
		if (sw==1) {
			// Destroys the first object found with the Gar tag and then spawns this car's prefab.
			// Setting state to 0 makes the swap happen once per car change rather than on every
			// pass.
			if(state==1){
				Destroy( GameObject.FindWithTag("Gar"));
				Instantiate(car1);
				state=0;
			}
			MaxSpeed=138;
			Razgon=23f;
			Massa=2060;
			price=0;
			// && short-circuits, so the Select button is not even drawn once this car is chosen.
			// Pressing it sets select and takes effect on the next Save.
			if (select!=1&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Select,GarageButtton)){
				select=1;
			}
			// Drawn as a button in the same rect, but its return value is ignored, so it acts as a
			// label in the vibran style.
			if (select==1){
				GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Selected,vibran);
			}
			// The badge is drawn through a fresh label style whose background is this car's
			// CarMarka texture.
			GUIStyle d=new GUIStyle(GUI.skin.label);
			d.normal.background = CarMarka1;
			GUI.Box(new Rect(Screen.width*0.28f,Screen.height*0.08f,Screen.width*0.13f,Screen.height*0.15f)," ",d);
			carname="Gazelle  ";
		}
		if (sw==2) {
			if(state==1){
				Destroy( GameObject.FindWithTag("Gar"));
				Instantiate(car2);
				state=0;
			}
			MaxSpeed=148;
			Razgon=19f;
			Massa=1600;
			price=0;
			if (select!=2&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Select,GarageButtton)){
				select=2;
			}
			if (select==2){
				GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Selected,vibran);
			}
			GUIStyle d=new GUIStyle(GUI.skin.label);
			d.normal.background = CarMarka2;
			GUI.Box(new Rect(Screen.width*0.28f,Screen.height*0.08f,Screen.width*0.13f,Screen.height*0.15f)," ",d);
			carname="31029  ";
		}
		if (sw==3) {
			if(state==1){
				Destroy( GameObject.FindWithTag("Gar"));
				Instantiate(car3);
				state=0;
			}
			MaxSpeed=150;
			Razgon=19f;
			Massa=2125;
			price=0;
			if (select!=3&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Select,GarageButtton)){
				select=3;
			}
			if (select==3){
				GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Selected,vibran);
			}
			GUIStyle d=new GUIStyle(GUI.skin.label);
			d.normal.background = CarMarka3;
			GUI.Box(new Rect(Screen.width*0.28f,Screen.height*0.08f,Screen.width*0.13f,Screen.height*0.15f)," ",d);
			carname="Patriot";
		}
		if (sw==4) {
			if(state==1){
				Destroy( GameObject.FindWithTag("Gar"));
				Instantiate(car4);
				state=0;
			}
			MaxSpeed=150;
			Razgon=13f;
			Massa=790;
			price=0;
			if (select!=4&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Select,GarageButtton)){
				select=4;
			}
			if (select==4){
				GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Selected,vibran);
			}
			GUIStyle d=new GUIStyle(GUI.skin.label);
			d.normal.background = CarMarka4;
			GUI.Box(new Rect(Screen.width*0.28f,Screen.height*0.08f,Screen.width*0.13f,Screen.height*0.15f)," ",d);
			carname="107           ";
		}
		// Paid-car pattern, also used by most cars from 6 to 33. price holds the list price until
		// the ownership flag is 1. For this car the flag is kupit2.
		if (sw==5) {
			if(state==1){
				Destroy( GameObject.FindWithTag("Gar"));
				Instantiate(car5);
				state=0;
			}
			MaxSpeed=156;
			Razgon=15f;
			Massa=1060;
			price=200;
			// The Pay button appears only while the car is unowned. With money 250 and price 200,
			// pressing it sets kupit2 to 1, selects car 5 and leaves 50. With money 150 it raises
			// Nishebrod instead.
			if (kupit2!=1&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Pay,GarageButtton)){
				if (money>=price){
					kupit2=1;
					select=5;
					money=money-price;
				}
				// This test sees money after any purchase. Checking the flag keeps a purchase that
				// just succeeded, such as 250 falling to 50 against a price of 200, from also
				// raising the message.
				if (money<price&&(kupit2!=1)){
					Nishebrod=true;
				}
			}
			// Runs in the same pass as a purchase. Because select already equals 5, Selected shows
			// at once, and price drops to 0 so the price label disappears.
			if (kupit2==1){
				price=0;
				if (select!=5&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Select,GarageButtton)){
					select=5;
				}
				if (select==5){
					GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Selected,vibran);
				}
			}
			GUIStyle d=new GUIStyle(GUI.skin.label);
			d.normal.background = CarMarka5;
			GUI.Box(new Rect(Screen.width*0.28f,Screen.height*0.08f,Screen.width*0.13f,Screen.height*0.15f)," ",d);
			carname="2107";
		}
		if (sw==6) {
			if(state==1){
				Destroy( GameObject.FindWithTag("Gar"));
				Instantiate(car6);
				state=0;
			}
			MaxSpeed=170;
			Razgon=13f;
			Massa=940;
			price=300;
			// Car 6 is tracked by kupit8, not kupit6. Each paid block names its own flag, so check
			// the block before changing a key.
			if (kupit8!=1&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Pay,GarageButtton)){
				if (money>=price){
					kupit8=1;
					select=6;
					money=money-price;
				}
				if (money<price&&(kupit8!=1)){
					Nishebrod=true;
				}
			}
			if (kupit8==1){
				price=0;
				if (select!=6&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Select,GarageButtton)){
					select=6;
				}
				if (select==6){
					GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Selected,vibran);
				}
			}
			GUIStyle d=new GUIStyle(GUI.skin.label);
			d.normal.background = CarMarka6;
			GUI.Box(new Rect(Screen.width*0.28f,Screen.height*0.08f,Screen.width*0.13f,Screen.height*0.15f)," ",d);
			carname="2109";
		}
		if (sw==7) {
			if(state==1){
				Destroy( GameObject.FindWithTag("Gar"));
				Instantiate(car7);
				state=0;
			}
			MaxSpeed=170;
			Razgon=13f;
			Massa=940;
			price=300;
			// Car 7 is tracked by kupit24 and shares its stats and price with car 6.
			if (kupit24!=1&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Pay,GarageButtton)){
				if (money>=price){
					kupit24=1;
					select=7;
					money=money-price;
				}
				if (money<price&&(kupit24!=1)){
					Nishebrod=true;
				}
			}
			if (kupit24==1){
				price=0;
				if (select!=7&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Select,GarageButtton)){
					select=7;
				}
				if (select==7){
					GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Selected,vibran);
				}
			}
			GUIStyle d=new GUIStyle(GUI.skin.label);
			d.normal.background = CarMarka7;
			GUI.Box(new Rect(Screen.width*0.28f,Screen.height*0.08f,Screen.width*0.13f,Screen.height*0.15f)," ",d);
			carname="2114";
		}
		if (sw==8) {
			if(state==1){
				Destroy( GameObject.FindWithTag("Gar"));
				Instantiate(car8);
				state=0;
			}
			MaxSpeed=180;
			Razgon=12f;
			Massa=1200;
			price=350;
			if (kupit18!=1&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Pay,GarageButtton)){
				if (money>=price){
					kupit18=1;
					select=8;
					money=money-price;
				}
				if (money<price&&(kupit18!=1)){
					Nishebrod=true;
				}
			}
			if (kupit18==1){
				price=0;
				if (select!=8&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Select,GarageButtton)){
					select=8;
				}
				if (select==8){
					GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Selected,vibran);
				}
			}
			GUIStyle d=new GUIStyle(GUI.skin.label);
			d.normal.background = CarMarka8;
			GUI.Box(new Rect(Screen.width*0.28f,Screen.height*0.08f,Screen.width*0.13f,Screen.height*0.15f)," ",d);
			carname="2112";
		}
		if (sw==9) {
			if(state==1){
				Destroy( GameObject.FindWithTag("Gar"));
				Instantiate(car9);
				state=0;
			}
			MaxSpeed=180;
			Razgon=12f;
			Massa=1200;
			price=400;
			if (kupit9!=1&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Pay,GarageButtton)){
				if (money>=price){
					kupit9=1;
					select=9;
					money=money-price;
				}
				if (money<price&&(kupit9!=1)){
					Nishebrod=true;
				}
			}
			if (kupit9==1){
				price=0;
				if (select!=9&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Select,GarageButtton)){
					select=9;
				}
				if (select==9){
					GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Selected,vibran);
				}
			}
			GUIStyle d=new GUIStyle(GUI.skin.label);
			d.normal.background = CarMarka9;
			GUI.Box(new Rect(Screen.width*0.28f,Screen.height*0.08f,Screen.width*0.13f,Screen.height*0.15f)," ",d);
			carname="Priora";
		}
		if (sw==10) {
			if(state==1){
				Destroy( GameObject.FindWithTag("Gar"));
				Instantiate(car10);
				state=0;
			}
			MaxSpeed=180;
			Razgon=12.5f;
			Massa=1600;
			price=480;
			if (kupit13!=1&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Pay,GarageButtton)){
				if (money>=price){
					kupit13=1;
					select=10;
					money=money-price;
				}
				if (money<price&&(kupit13!=1)){
					Nishebrod=true;
				}
			}
			if (kupit13==1){
				price=0;
				if (select!=10&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Select,GarageButtton)){
					select=10;
				}
				if (select==10){
					GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Selected,vibran);
				}
			}
			GUIStyle d=new GUIStyle(GUI.skin.label);
			d.normal.background = CarMarka10;
			GUI.Box(new Rect(Screen.width*0.28f,Screen.height*0.08f,Screen.width*0.13f,Screen.height*0.15f)," ",d);
			carname="3110    ";
		}
		if (sw==11) {
			if(state==1){
				Destroy( GameObject.FindWithTag("Gar"));
				Instantiate(car11);
				state=0;
			}
			MaxSpeed=180;
			Razgon=12.5f;
			Massa=1600;
			price=480;
			if (kupit20!=1&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Pay,GarageButtton)){
				if (money>=price){
					kupit20=1;
					select=11;
					money=money-price;
				}
				if (money<price&&(kupit20!=1)){
					Nishebrod=true;
				}
			}
			if (kupit20==1){
				price=0;
				if (select!=11&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Select,GarageButtton)){
					select=11;
				}
				if (select==11){
					GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Selected,vibran);
				}
			}
			GUIStyle d=new GUIStyle(GUI.skin.label);
			d.normal.background = CarMarka11;
			GUI.Box(new Rect(Screen.width*0.28f,Screen.height*0.08f,Screen.width*0.13f,Screen.height*0.15f)," ",d);
			carname="3102    ";
		}
		if (sw==12) {
			if(state==1){
				Destroy( GameObject.FindWithTag("Gar"));
				Instantiate(car12);
				state=0;
			}
			MaxSpeed=180;
			Razgon=12f;
			Massa=1600;
			price=500;
			if (kupit3!=1&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Pay,GarageButtton)){
				if (money>=price){
					kupit3=1;
					select=12;
					money=money-price;
				}
				if (money<price&&(kupit3!=1)){
					Nishebrod=true;
				}
			}
			if (kupit3==1){
				price=0;
				if (select!=12&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Select,GarageButtton)){
					select=12;
				}
				if (select==12){
					GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Selected,vibran);
				}
			}
			GUIStyle d=new GUIStyle(GUI.skin.label);
			d.normal.background = CarMarka12;
			GUI.Box(new Rect(Screen.width*0.28f,Screen.height*0.08f,Screen.width*0.13f,Screen.height*0.15f)," ",d);
			carname="31105  ";
		}
		if (sw==13) {
			if(state==1){
				Destroy( GameObject.FindWithTag("Gar"));
				Instantiate(car13);
				state=0;
			}
			MaxSpeed=185;
			Razgon=11f;
			Massa=1200;
			price=650;
			if (kupit4!=1&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Pay,GarageButtton)){
				// The extra flag test adds nothing here, because the outer condition already
				// requires kupit4 != 1 for Pay to be pressed.
				if (money>=price&&kupit4!=1){
					kupit4=1;
					select=13;
					money=money-price;
				}
				if (money<price&&(kupit4!=1)){
					Nishebrod=true;
				}
			}
			if (kupit4==1){
				price=0;
				if (select!=13&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Select,GarageButtton)){
					select=13;
				}
				if (select==13){
					GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Selected,vibran);
				}
			}
			GUIStyle d=new GUIStyle(GUI.skin.label);
			d.normal.background = CarMarka13;
			GUI.Box(new Rect(Screen.width*0.28f,Screen.height*0.083f,Screen.width*0.13f,Screen.height*0.15f)," ",d);
			carname=" Passat B3";
		}
		if (sw==14) {
			if(state==1){
				Destroy( GameObject.FindWithTag("Gar"));
				Instantiate(car14);
				state=0;
			}
			MaxSpeed=198;
			Razgon=11f;
			Massa=1270;
			price=700;
			if (kupit26!=1&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Pay,GarageButtton)){
				if (money>=price&&kupit26!=1){
					kupit26=1;
					select=14;
					money=money-price;
				}
				if (money<price&&(kupit26!=1)){
					Nishebrod=true;
				}
			}
			if (kupit26==1){
				price=0;
				if (select!=14&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Select,GarageButtton)){
					select=14;
				}
				if (select==14){
					GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Selected,vibran);
				}
			}
			GUIStyle d=new GUIStyle(GUI.skin.label);
			d.normal.background = CarMarka14;
			GUI.Box(new Rect(Screen.width*0.28f,Screen.height*0.083f,Screen.width*0.13f,Screen.height*0.15f)," ",d);
			carname="80 B4 ";
		}
		if (sw==15) {
			if(state==1){
				Destroy( GameObject.FindWithTag("Gar"));
				Instantiate(car15);
				state=0;
			}
			MaxSpeed=177;
			Razgon=10.7f;
			Massa=1125;
			price=850;
			if (kupit25!=1&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Pay,GarageButtton)){
				if (money>=price){
					kupit25=1;
					select=15;
					money=money-price;
				}
				if (money<price&&(kupit25!=1)){
					Nishebrod=true;
				}
			}
			if (kupit25==1){
				price=0;
				if (select!=15&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Select,GarageButtton)){
					select=15;
				}
				if (select==15){
					GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Selected,vibran);
				}
			}
			GUIStyle d=new GUIStyle(GUI.skin.label);
			d.normal.background = CarMarka15;
			GUI.Box(new Rect(Screen.width*0.28f,Screen.height*0.08f,Screen.width*0.13f,Screen.height*0.15f)," ",d);
			carname="Logan   ";
		}
		if (sw==16) {
			if(state==1){
				Destroy( GameObject.FindWithTag("Gar"));
				Instantiate(car16);
				state=0;
			}
			MaxSpeed=191;
			Razgon=10.4f;
			Massa=1175;
			price=920;
			if (kupit19!=1&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Pay,GarageButtton)){
				if (money>=price){
					kupit19=1;
					select=16;
					money=money-price;
				}
				if (money<price&&(kupit19!=1)){
					Nishebrod=true;
				}
			}
			if (kupit19==1){
				price=0;
				if (select!=16&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Select,GarageButtton)){
					select=16;
				}
				if (select==16){
					GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Selected,vibran);
				}
			}
			GUIStyle d=new GUIStyle(GUI.skin.label);
			d.normal.background = CarMarka16;
			GUI.Box(new Rect(Screen.width*0.28f,Screen.height*0.08f,Screen.width*0.13f,Screen.height*0.15f)," ",d);
			carname="Polo";
		}
		if (sw==17) {
			if(state==1){
				Destroy( GameObject.FindWithTag("Gar"));
				Instantiate(car17);
				state=0;
			}
			MaxSpeed=200;
			Razgon=9.5f;
			Massa=1325;
			price=1200;
			if (kupit16!=1&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Pay,GarageButtton)){
				if (money>=price){
					kupit16=1;
					select=17;
					money=money-price;
				}
				if (money<price&&(kupit16!=1)){
					Nishebrod=true;
				}
			}
			if (kupit16==1){
				price=0;
				if (select!=17&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Select,GarageButtton)){
					select=17;
				}
				if (select==17){
					GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Selected,vibran);
				}
			}
			GUIStyle d=new GUIStyle(GUI.skin.label);
			d.normal.background = CarMarka17;
			GUI.Box(new Rect(Screen.width*0.28f,Screen.height*0.08f,Screen.width*0.13f,Screen.height*0.15f)," ",d);
			carname="Lancer X";
		}
		if (sw==18) {
			if(state==1){
				Destroy( GameObject.FindWithTag("Gar"));
				Instantiate(car18);
				state=0;
			}
			MaxSpeed=210;
			Razgon=8.9f;
			Massa=2510;
			price=1600;
			if (kupit14!=1&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Pay,GarageButtton)){
				if (money>=price){
					kupit14=1;
					select=18;
					money=money-price;
				}
				if (money<price&&(kupit14!=1)){
					Nishebrod=true;
				}
			}
			if (kupit14==1){
				price=0;
				if (select!=18&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Select,GarageButtton)){
					select=18;
				}
				if (select==18){
					GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Selected,vibran);
				}
			}
			GUIStyle d=new GUIStyle(GUI.skin.label);
			d.normal.background = CarMarka18;
			GUI.Box(new Rect(Screen.width*0.28f,Screen.height*0.08f,Screen.width*0.13f,Screen.height*0.15f)," ",d);
			carname="L Cruiser";
		}
		if (sw==19) {
			if(state==1){
				Destroy( GameObject.FindWithTag("Gar"));
				Instantiate(car19);
				state=0;
			}
			MaxSpeed=233;
			Razgon=7.3f;
			Massa=1350;
			price=1800;
			if (kupit11!=1&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Pay,GarageButtton)){
				if (money>=price&&kupit11!=1){
					kupit11=1;
					select=19;
					money=money-price;
				}
				if (money<price&&(kupit11!=1)){
					Nishebrod=true;
				}
			}
			if (kupit11==1){
				price=0;
				if (select!=19&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Select,GarageButtton)){
					select=19;
				}
				if (select==19){
					GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Selected,vibran);
				}
			}
			GUIStyle d=new GUIStyle(GUI.skin.label);
			d.normal.background = CarMarka19;
			GUI.Box(new Rect(Screen.width*0.28f,Screen.height*0.083f,Screen.width*0.13f,Screen.height*0.15f)," ",d);
			carname=" Octavia A7";
		}
		if (sw==20) {
			if(state==1){
				Destroy( GameObject.FindWithTag("Gar"));
				Instantiate(car20);
				state=0;
			}
			MaxSpeed=250;
			Razgon=7.3f;
			Massa=1535;
			price=1900;
			if (kupit29!=1&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Pay,GarageButtton)){
				if (money>=price&&kupit29!=1){
					kupit29=1;
					select=20;
					money=money-price;
				}
				if (money<price&&(kupit29!=1)){
					Nishebrod=true;
				}
			}
			if (kupit29==1){
				price=0;
				if (select!=20&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Select,GarageButtton)){
					select=20;
				}
				if (select==20){
					GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Selected,vibran);
				}
			}
			GUIStyle d=new GUIStyle(GUI.skin.label);
			d.normal.background = CarMarka20;
			GUI.Box(new Rect(Screen.width*0.28f,Screen.height*0.083f,Screen.width*0.13f,Screen.height*0.15f)," ",d);
			carname="C 280";
		}
		if (sw==21) {
			if(state==1){
				Destroy( GameObject.FindWithTag("Gar"));
				Instantiate(car21);
				state=0;
			}
			MaxSpeed=250;
			Razgon=6.6f;
			Massa=2700;
			price=2000;
			if (kupit10!=1&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Pay,GarageButtton)){
				if (money>=price&&kupit10!=1){
					kupit10=1;
					select=21;
					money=money-price;
				}
				if (money<price&&(kupit10!=1)){
					Nishebrod=true;
				}
			}
			if (kupit10==1){
				price=0;
				if (select!=21&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Select,GarageButtton)){
					select=21;
				}
				if (select==21){
					GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Selected,vibran);
				}
			}
			GUIStyle d=new GUIStyle(GUI.skin.label);
			d.normal.background = CarMarka21;
			GUI.Box(new Rect(Screen.width*0.28f,Screen.height*0.083f,Screen.width*0.13f,Screen.height*0.15f)," ",d);
			carname="S 600";
		}
		if (sw==22) {
			if(state==1){
				Destroy( GameObject.FindWithTag("Gar"));
				Instantiate(car22);
				state=0;
			}
			MaxSpeed=241;
			Razgon=6.8f;
			Massa=1337;
			price=2200;
			if (kupit27!=1&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Pay,GarageButtton)){
				if (money>=price){
					kupit27=1;
					select=22;
					money=money-price;
				}
				if (money<price&&(kupit27!=1)){
					Nishebrod=true;
				}
			}
			if (kupit27==1){
				price=0;
				if (select!=22&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Select,GarageButtton)){
					select=22;
				}
				if (select==22){
					GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Selected,vibran);
				}
			}
			GUIStyle d=new GUIStyle(GUI.skin.label);
			d.normal.background = CarMarka22;
			GUI.Box(new Rect(Screen.width*0.28f,Screen.height*0.08f,Screen.width*0.13f,Screen.height*0.15f)," ",d);
			carname=" Focus ST";
		}
		if (sw==23) {
			if(state==1){
				Destroy( GameObject.FindWithTag("Gar"));
				Instantiate(car23);
				state=0;
			}
			MaxSpeed=232;
			Razgon=6.7f;
			Massa=1050;
			price=2400;
			if (kupit12!=1&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Pay,GarageButtton)){
				if (money>=price){
					kupit12=1;
					select=23;
					money=money-price;
				}
				if (money<price&&(kupit12!=1)){
					Nishebrod=true;
				}
			}
			if (kupit12==1){
				price=0;
				if (select!=23&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Select,GarageButtton)){
					select=23;
				}
				if (select==23){
					GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Selected,vibran);
				}
			}
			GUIStyle d=new GUIStyle(GUI.skin.label);
			d.normal.background = CarMarka23;
			GUI.Box(new Rect(Screen.width*0.28f,Screen.height*0.08f,Screen.width*0.13f,Screen.height*0.15f)," ",d);
			carname=" Civic VI";
		}
		if (sw==24) {
			if(state==1){
				Destroy( GameObject.FindWithTag("Gar"));
				Instantiate(car24);
				state=0;
			}
			MaxSpeed=195;
			Razgon=6.1f;
			Massa=1490;
			price=2600;
			if (kupit5!=1&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Pay,GarageButtton)){
				if (money>=price){
					kupit5=1;
					select=24;
					money=money-price;
				}
				if (money<price&&(kupit5!=1)){
					Nishebrod=true;
				}
			}
			if (kupit5==1){
				price=0;
				if (select!=24&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Select,GarageButtton)){
					select=24;
				}
				if (select==24){
					GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Selected,vibran);
				}
			}
			GUIStyle d=new GUIStyle(GUI.skin.label);
			d.normal.background = CarMarka24;
			GUI.Box(new Rect(Screen.width*0.28f,Screen.height*0.08f,Screen.width*0.13f,Screen.height*0.15f)," ",d);
			carname=" Mark II";
		}
		if (sw==25) {
			if(state==1){
				Destroy( GameObject.FindWithTag("Gar"));
				Instantiate(car25);
				state=0;
			}
			MaxSpeed=230;
			Razgon=5.8f;
			Massa=1860;
			// Car 25 is free, like cars 1 to 4 and car 26. It has no ownership flag and always
			// offers Select.
			price=0;
			if (select!=25&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Select,GarageButtton)){
				select=25;
			}
			if (select==25){
				GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Selected,vibran);
			}
			GUIStyle d=new GUIStyle(GUI.skin.label);
			d.normal.background = CarMarka25;
			GUI.Box(new Rect(Screen.width*0.28f,Screen.height*0.083f,Screen.width*0.13f,Screen.height*0.15f)," ",d);
			carname="Antigelic";
		}
		if (sw==26) {
			if(state==1){
				Destroy( GameObject.FindWithTag("Gar"));
				Instantiate(car26);
				state=0;
			}
			MaxSpeed=220;
			Razgon=6f;
			Massa=1200;
			price=0;
			if (select!=26&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Select,GarageButtton)){
				select=26;
			}
			if (select==26){
				GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Selected,vibran);
			}
			GUIStyle d=new GUIStyle(GUI.skin.label);
			d.normal.background = CarMarka26;
			GUI.Box(new Rect(Screen.width*0.28f,Screen.height*0.083f,Screen.width*0.13f,Screen.height*0.15f)," ",d);
			carname="ZAZ PRO";
		}
		if (sw==27) {
			if(state==1){
				Destroy( GameObject.FindWithTag("Gar"));
				Instantiate(car27);
				state=0;
			}
			MaxSpeed=210;
			Razgon=5.9f;
			Massa=2430;
			price=3000;
			if (kupit28!=1&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Pay,GarageButtton)){
				if (money>=price){
					kupit28=1;
					select=27;
					money=money-price;
				}
				if (money<price&&(kupit28!=1)){
					Nishebrod=true;
				}
			}
			if (kupit28==1){
				price=0;
				if (select!=27&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Select,GarageButtton)){
					select=27;
				}
				if (select==27){
					GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Selected,vibran);
				}
			}
			GUIStyle d=new GUIStyle(GUI.skin.label);
			d.normal.background = CarMarka27;
			GUI.Box(new Rect(Screen.width*0.28f,Screen.height*0.08f,Screen.width*0.13f,Screen.height*0.15f)," ",d);
			carname="G 500";
		}
		if (sw==28) {
			if(state==1){
				Destroy( GameObject.FindWithTag("Gar"));
				Instantiate(car28);
				state=0;
			}
			MaxSpeed=255;
			Razgon=5.8f;
			Massa=1495;
			price=3200;
			if (kupit22!=1&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Pay,GarageButtton)){
				if (money>=price){
					kupit22=1;
					select=28;
					money=money-price;
				}
				if (money<price&&(kupit22!=1)){
					Nishebrod=true;
				}
			}
			if (kupit22==1){
				price=0;
				if (select!=28&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Select,GarageButtton)){
					select=28;
				}
				if (select==28){
					GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Selected,vibran);
				}
			}
			GUIStyle d=new GUIStyle(GUI.skin.label);
			d.normal.background = CarMarka28;
			GUI.Box(new Rect(Screen.width*0.28f,Screen.height*0.08f,Screen.width*0.13f,Screen.height*0.15f)," ",d);
			carname=" WRX STI";
		}
		if (sw==29) {
			if(state==1){
				Destroy( GameObject.FindWithTag("Gar"));
				Instantiate(car29);
				state=0;
			}
			MaxSpeed=250;
			Razgon=4.9f;
			Massa=2580;
			price=3500;
			if (kupit17!=1&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Pay,GarageButtton)){
				if (money>=price){
					kupit17=1;
					select=29;
					money=money-price;
				}
				if (money<price&&(kupit17!=1)){
					Nishebrod=true;
				}
			}
			if (kupit17==1){
				price=0;
				if (select!=29&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Select,GarageButtton)){
					select=29;
				}
				if (select==29){
					GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Selected,vibran);
				}
			}
			GUIStyle d=new GUIStyle(GUI.skin.label);
			d.normal.background = CarMarka29;
			GUI.Box(new Rect(Screen.width*0.28f,Screen.height*0.08f,Screen.width*0.13f,Screen.height*0.15f)," ",d);
			carname="GL 63  ";
		}
		if (sw==30) {
			if(state==1){
				Destroy( GameObject.FindWithTag("Gar"));
				Instantiate(car30);
				state=0;
			}
			MaxSpeed=250;
			Razgon=4.8f;
			Massa=1655;
			price=3800;
			if (kupit6!=1&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Pay,GarageButtton)){
				if (money>=price){
					kupit6=1;
					select=30;
					money=money-price;
				}
				if (money<price&&(kupit6!=1)){
					Nishebrod=true;
				}
			}
			if (kupit6==1){
				price=0;
				if (select!=30&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Select,GarageButtton)){
					select=30;
				}
				if (select==30){
					GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Selected,vibran);
				}
			}
			GUIStyle d=new GUIStyle(GUI.skin.label);
			d.normal.background = CarMarka30;
			GUI.Box(new Rect(Screen.width*0.28f,Screen.height*0.08f,Screen.width*0.13f,Screen.height*0.15f)," ",d);
			carname="М3 e92";
		}
		if (sw==31) {
			if(state==1){
				Destroy( GameObject.FindWithTag("Gar"));
				Instantiate(car31);
				state=0;
			}
			MaxSpeed=250;
			Razgon=3.9f;
			Massa=1800;
			price=4200;
			if (kupit21!=1&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Pay,GarageButtton)){
				if (money>=price){
					kupit21=1;
					select=31;
					money=money-price;
				}
				if (money<price&&(kupit21!=1)){
					Nishebrod=true;
				}
			}
			if (kupit21==1){
				price=0;
				if (select!=31&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Select,GarageButtton)){
					select=31;
				}
				if (select==31){
					GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Selected,vibran);
				}
			}
			GUIStyle d=new GUIStyle(GUI.skin.label);
			d.normal.background = CarMarka31;
			GUI.Box(new Rect(Screen.width*0.28f,Screen.height*0.08f,Screen.width*0.13f,Screen.height*0.15f)," ",d);
			carname=" c63s coupe";
		}
		if (sw==32) {
			if(state==1){
				Destroy( GameObject.FindWithTag("Gar"));
				Instantiate(car32);
				state=0;
			}
			MaxSpeed=306;
			Razgon=3.8f;
			Massa=1995;
			price=4600;
			if (kupit23!=1&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Pay,GarageButtton)){
				if (money>=price){
					kupit23=1;
					select=32;
					money=money-price;
				}
				if (money<price&&(kupit23!=1)){
					Nishebrod=true;
				}
			}
			if (kupit23==1){
				price=0;
				if (select!=32&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Select,GarageButtton)){
					select=32;
				}
				if (select==32){
					GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Selected,vibran);
				}
			}
			GUIStyle d=new GUIStyle(GUI.skin.label);
			d.normal.background = CarMarka32;
			GUI.Box(new Rect(Screen.width*0.28f,Screen.height*0.08f,Screen.width*0.13f,Screen.height*0.15f)," ",d);
			carname="Panamera";
		}
		if (sw==33) {
			if(state==1){
				Destroy( GameObject.FindWithTag("Gar"));
				Instantiate(car33);
				state=0;
			}
			MaxSpeed=325;
			Razgon=3.8f;
			Massa=1723;
			price=5000;
			if (kupit7!=1&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Pay,GarageButtton)){
				if (money>=price){
					kupit7=1;
					select=33;
					money=money-price;
				}
				if (money<price&&(kupit7!=1)){
					Nishebrod=true;
				}
			}
			if (kupit7==1){
				price=0;
				if (select!=33&&GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Select,GarageButtton)){
					select=33;
				}
				if (select==33){
					GUI.Button(new Rect(Screen.width*0.33f,Screen.height*0.86f,Screen.width*0.34f,Screen.height*0.14f),Selected,vibran);
				}
			}
			GUIStyle d=new GUIStyle(GUI.skin.label);
			d.normal.background = CarMarka33;
			GUI.Box(new Rect(Screen.width*0.28f,Screen.height*0.08f,Screen.width*0.13f,Screen.height*0.15f)," ",d);
			carname="Shelby";
		}
		// Turns the one-pass signal into a two-second display and clears it, so repeated failed
		// presses restart the countdown at 2.
		if (Nishebrod==true){
			timerok=2;
			Nishebrod=false;
		}
		// The message is drawn over the car model. The countdown drops by Time.fixedDeltaTime once
		// per Repaint event, not by real time. With a fixed timestep of 0.02 it takes 100 repaints
		// to clear.
		if (timerok>0){
			GUI.Label(new Rect(Screen.width*0.35f,Screen.height*0.465f,Screen.width*0.3f,Screen.height*0.08f),bomzh,carfont);
			if(Event.current.type==EventType.Repaint){timerok-=Time.fixedDeltaTime;}
		}
		// Each stat is built by concatenation, such as Speed + 138 + kmh. The fixed 100 by 20
		// rects let large fonts overflow beyond their bounds.
		GUI.Label(new Rect(Screen.width*0.35f,Screen.height*0.795f,100,20),Speed+MaxSpeed+kmh,TTX);
		GUI.Label(new Rect(Screen.width*0.68f,Screen.height*0.795f,100,20),Accel+Razgon+sec,TTX);
		GUI.Label(new Rect(Screen.width*0.015f,Screen.height*0.795f,100,20),Mass+Massa+kg,TTX);


		// carname was set by the active car block earlier in this pass, so it always matches sw.
		GUI.Label(new Rect(Screen.width*0.46f,Screen.height*0.065f,Screen.width*0.16f,Screen.height*0.18f),carname,carfont);
		// Moves the money label left by 0.019 of the width for each digit beyond the first. For
		// money 450, which has three digits, korrect is 0.038 and the label starts at 0.882 of the
		// width. Negative values fall into the first case.
		if (money<10){
			korrect=0;
		}
		if (money>9 && money<100){
			korrect=0.019f;
		}
		if (money>99 && money<1000){
			korrect=0.038f;
		}
		if (money>999 && money<10000){
			korrect=0.057f;
		}
		if (money>9999 && money<100000){
			korrect=0.076f;
		}
		if (money>99999 && money<1000000){
			korrect=0.095f;
		}
		if (money>999999 && money<10000000){
			korrect=0.114f;
		}
		if (money>9999999 && money<100000000){
			korrect=0.133f;
		}
		if (money>99999999){
			korrect=0.152f;
		}
		// price is above 0 only for a paid car that is not yet owned, so free and owned cars show
		// no price.
		if (price>0){
			GUI.Label(new Rect(2,Screen.height*0.008f,Screen.height*0.24f,Screen.height*0.05f),Price+price,cena);
		}
		// The leading spaces pad the text inside the Mony style's rect.
		GUI.Label(new Rect(Screen.width*(0.92f-korrect),Screen.height*0.008f,Screen.height*0.24f,Screen.height*0.05f),"     "+money,Mony);

		// Lang picks which art the bonus button uses, and any other Lang value shows no bonus
		// button. Save runs on the click because the overlay leaves the scene without saving
		// again.
		if (Lang==1 && GUI.Button(new Rect(Screen.width*0.664f,Screen.height*0.27f,Screen.width*0.335f,Screen.height*0.108f)," ",bonus1)){
			loadBon=true;
			timerLoad=4;
			Save();
		}
		if (Lang==2&& GUI.Button(new Rect(Screen.width*0.664f,Screen.height*0.27f,Screen.width*0.335f,Screen.height*0.108f)," ",bonus2)){
			loadBon=true;
			timerLoad=4;
			Save();
		}

		// A full-screen overlay is drawn last so it covers the garage. timerLoad counts down from
		// 4 on repaint passes only, and once it goes below 0 the ad shows and scene 3 loads.
		if (loadBon==true){
			GUIStyle bon=new GUIStyle(GUI.skin.label);
			if (Lang==1){
				bon.normal.background = BackgroundBon1;
			}
			if (Lang==2){
				bon.normal.background = BackgroundBon2;
			}
			GUI.Box(new Rect(0,0,Screen.width,Screen.height)," ",bon);
			if(timerLoad>0&&Event.current.type==EventType.Repaint){
				timerLoad-=Time.fixedDeltaTime;
			}
			// The interstitial is shown and the scene load is requested in the same pass. If no ad
			// has loaded yet, the scene simply changes.
			if(timerLoad<0){
				if (reclama==1){
					ShowInterstitial();
				}
				Application.LoadLevel (3);
			}
		}
		// While browsing, the banner is hidden on every pass, so it is seen only in the season
		// picker.
		if (load==0){
			if (reclama==1){
				bannerView.Hide();
			}
		}
		// The picker covers the garage with the FonLev background and offers two season buttons.
		// timerLoad does not change here, so it still holds 4 from Next.
		if (load==1){
			GUIStyle ludi=new GUIStyle(GUI.skin.label);
			ludi.normal.background = FonLev;
			GUI.Box(new Rect(0,0,Screen.width,Screen.height)," ",ludi);


			GUIStyle sum=new GUIStyle(GUI.skin.label);
			sum.normal.background = Summer;
			// Both season styles share the same size, colour and bottom-centre text placement over
			// their picture backgrounds.
			sum.fontSize=(int)(font/19f);
			sum.normal.textColor=Color.white;
			sum.alignment=TextAnchor.LowerCenter;
			GUIStyle win=new GUIStyle(GUI.skin.label);
			win.normal.background = Winter;
			win.fontSize=(int)(font/19f);
			win.normal.textColor=Color.white;
			win.alignment=TextAnchor.LowerCenter;
			// Summer maps to scene 2 and winter to scene 4. Either choice moves to the loading
			// screen on the next pass.
			if (GUI.Button(new Rect(Screen.width*0.06f,Screen.height*0.23f,Screen.width*0.4f,Screen.height*0.55f),summer,sum)){
				Level=2;
				load=2;
			}
			if (GUI.Button(new Rect(Screen.width*0.54f,Screen.height*0.23f,Screen.width*0.4f,Screen.height*0.55f),winter,win)){
				Level=4;
				load=2;
			}
			// The banner is shown only in this mode.
			if (reclama==1){
				bannerView.Show();
			}
		}
		// The background depends on both Lang and Level, giving four combinations. Any other Lang
		// leaves the label skin's background in place.
		if (load==2){
			GUIStyle no=new GUIStyle(GUI.skin.label);
			if (Lang==1&&Level==2){
				no.normal.background = BackgroundLoad1;
			}
			if (Lang==2&&Level==2){
				no.normal.background = BackgroundLoad1Eng;
			}
			if (Lang==1&&Level==4){
				no.normal.background = BackgroundLoad2;
			}
			if (Lang==2&&Level==4){
				no.normal.background = BackgroundLoad2Eng;
			}
			GUI.Box(new Rect(0,0,Screen.width,Screen.height)," ",no);			
			// Counts the 4 seconds set by Next, again once per Repaint by Time.fixedDeltaTime.
			if(timerLoad>0&&Event.current.type==EventType.Repaint){
				timerLoad-=Time.fixedDeltaTime;
			}


			// The banner is destroyed once the loading screen is up, so it is gone before the
			// interstitial and the scene change.
			if (reclama==1){
				bannerView.Destroy();
			}
			// Once the countdown passes below 0, the interstitial shows if it has loaded and the
			// chosen season scene is requested.
			if(timerLoad<0){
				if (reclama==1){
					ShowInterstitial();
				}
				Application.LoadLevel (Level);
			}
		}
		// The strings are assigned at the end of the pass, so the buttons and labels drawn above
		// use the values from the previous pass. On the very first pass they are still unassigned.
		// Lang 1 supplies Russian text and Lang 2 supplies English.
		if (Lang==1){
			Select= "выбрать";
			Selected= "выбран";
			Pay= "купить";
			Menu= "меню";
			Next= "вперед";
			
			bomzh= "не достаточно средств";
			
			Speed= "Cкорость: ";
			Accel= "Разгон: ";
			Mass= "Масса: ";
			
			summer="Лето";
			winter="Зима";
			
			kmh=" км/ч";
			sec=" c";
			kg=" кг";
			Price= "цена: ";
		}
		// The English set uses the same fields, so switching Lang swaps every label on the
		// following pass.
		if (Lang==2){
			Select= "select";
			Selected= "selected";
			Pay= "pay";
			Menu= "menu";
			Next= "next";
			
			bomzh= "not enough money";
			
			Speed= "Speed: ";
			Accel= "Accel: ";
			Mass= "Mass: ";
			
			summer="Summer";
			winter="Winter";
			
			kmh=" km/h";
			sec=" c";
			kg=" kg";
			Price= "price: ";
		}
	}
	/// <summary>
	/// Writes money, select and kupit2 to kupit29 under the same keys Start reads, so each value
	/// round-trips. Next, Menu and the bonus button are the only callers, so anything bought and
	/// then left by another route stays unsaved. sw is not stored, and the garage reopens on the
	/// selected car.
	/// </summary>
	void Save(){
			PlayerPrefs.SetInt("money",money);
		PlayerPrefs.SetInt("select",select);
		PlayerPrefs.SetInt("kupit2",kupit2);
		PlayerPrefs.SetInt("kupit3",kupit3);
		PlayerPrefs.SetInt("kupit4",kupit4);
		PlayerPrefs.SetInt("kupit5",kupit5);
		PlayerPrefs.SetInt("kupit6",kupit6);
		PlayerPrefs.SetInt("kupit7",kupit7);
		PlayerPrefs.SetInt("kupit8",kupit8);
		PlayerPrefs.SetInt("kupit9",kupit9);
		PlayerPrefs.SetInt("kupit10",kupit10);
		PlayerPrefs.SetInt("kupit11",kupit11);
		PlayerPrefs.SetInt("kupit12",kupit12);
		PlayerPrefs.SetInt("kupit13",kupit13);
		PlayerPrefs.SetInt("kupit14",kupit14);
		PlayerPrefs.SetInt("kupit15",kupit15);
		PlayerPrefs.SetInt("kupit16",kupit16);
		PlayerPrefs.SetInt("kupit17",kupit17);
		PlayerPrefs.SetInt("kupit18",kupit18);
		PlayerPrefs.SetInt("kupit19",kupit19);
		PlayerPrefs.SetInt("kupit20",kupit20);
		PlayerPrefs.SetInt("kupit21",kupit21);
		PlayerPrefs.SetInt("kupit22",kupit22);
		PlayerPrefs.SetInt("kupit23",kupit23);
		PlayerPrefs.SetInt("kupit24",kupit24);
		PlayerPrefs.SetInt("kupit25",kupit25);
		PlayerPrefs.SetInt("kupit26",kupit26);
		PlayerPrefs.SetInt("kupit27",kupit27);
		PlayerPrefs.SetInt("kupit28",kupit28);
		PlayerPrefs.SetInt("kupit29",kupit29);
	}
	/// <summary>
	/// Creates the interstitial for the ad unit ID and starts loading it with an empty request.
	/// Loading finishes later, so the ad may still be unready when ShowInterstitial runs.
	/// </summary>
	private void RequestInterstitial()
	{
		string adUnitId = "INTERSTITIAL_AD_UNIT_ID";
		interstitial = new InterstitialAd(adUnitId);
		// Create an empty ad request.
		AdRequest request = new AdRequest.Builder().Build();
		// Load the interstitial with the request.
		interstitial.LoadAd(request);
	}
	/// <summary>
	/// Creates a standard-size banner anchored to the top of the screen and starts loading it.
	/// OnGUI then hides, shows or destroys it according to load.
	/// </summary>
	private void RequestBanner()
	{
		string adUnitId = "BANNER_AD_UNIT_ID";
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
		requestBanner = new AdRequest.Builder().Build();
		// Load the banner with the request.
		bannerView.LoadAd(requestBanner);
	}
	/// <summary>
	/// Shows the interstitial only once it has finished loading and otherwise does nothing. Callers
	/// load the next scene either way.
	/// </summary>
	private void ShowInterstitial()
	{
		if (interstitial.IsLoaded())
		{
			interstitial.Show();
		}
	}
}
