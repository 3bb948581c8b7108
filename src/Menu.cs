/*
 * Shows a splash texture until the real-time clock passes TimerZastavka, with game time paused
 * from Start, then resumes time and draws the main menu. The menu's play, settings and exit image
 * buttons are chosen by Lang. Settings opens a two-page overlay whose values are read from
 * PlayerPrefs when it opens. Save writes those values back when Play is pressed, but only if the
 * overlay was opened this session. Lang is decided in Start, and the label strings are rebuilt
 * from it at the end of every OnGUI call.
 */
using UnityEngine;

public class Menu: MonoBehaviour
{
	public Texture2D speedAvto;
	/// <summary>
	/// Seconds of real time since startup during which the splash is drawn instead of the menu.
	/// </summary>
	public float TimerZastavka;

	public Texture2D MenuFon, NastroFon, Play1, Play1ON, Play2, Play2ON, Setting1, Setting1ON, Setting2, Setting2ON, Exit1, Exit1ON, Exit2, Exit2ON;
	public GUIStyle KnSeting;
	public GUISkin sliderON;
	/// <summary>
	/// Lang is 1 for the Russian strings and 2 for the English ones. NastroikiON equal to 1 means
	/// the overlay is open. StrNastr selects overlay page 1 or 2. YazikZadan becomes 1 once a
	/// language is picked by hand.
	/// </summary>
	private int Nastroiki, NastroikiON, StrNastr, ACCELEROMETR, KPP, YazikZadan, Lang, SOUND, ABS, TURNS;
	private float Chuvtvitelnost;
	private string SETTING, Control, Sensitivity, Gearbox, Language, LangL, Sound, Abs, Turns;
	private string[] controlTipe, kpp, voice, abs, turns;

	private void Start()
	{
		// GetInt gives 0 for a missing key, so on first run the language comes from the system
		// language instead of the saved one.
		YazikZadan = PlayerPrefs.GetInt("YazikZadan");
		if(YazikZadan == 1){
			Lang = PlayerPrefs.GetInt("language");
		}
		if(YazikZadan == 0 && Application.systemLanguage == SystemLanguage.Russian){
			Lang = 1;
			PlayerPrefs.SetInt("language", Lang);
		}
		if(YazikZadan == 0 && Application.systemLanguage != SystemLanguage.Russian){
			Lang = 2;
			PlayerPrefs.SetInt("language", Lang);
		}
		// Scaled time is frozen during the splash; the timer still advances because it is compared
		// against realtimeSinceStartup, which timeScale does not affect.
		Time.timeScale = 0;
		NastroikiON = 0;
	}

	private void OnGUI()
	{
		if(Time.realtimeSinceStartup < TimerZastavka){
			GUIStyle STiLl = new GUIStyle(GUI.skin.box);
			STiLl.normal.background = speedAvto;
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), " ", STiLl);
		}
		if(Time.realtimeSinceStartup > TimerZastavka){
			Time.timeScale = 1;

			GUIStyle STiLl = new GUIStyle(GUI.skin.box);
			STiLl.normal.background = MenuFon;
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), " ", STiLl);
		
			GUIStyle Knopka1 = new GUIStyle(GUI.skin.button);
			if(Lang == 1){
				Knopka1.normal.background = Play1;
				Knopka1.hover.background = Play1ON;
				Knopka1.active.background = Play1ON;
			}
			if(Lang == 2){
				Knopka1.normal.background = Play2;
				Knopka1.hover.background = Play2ON;
				Knopka1.active.background = Play2ON;
			}

			GUIStyle Knopka2 = new GUIStyle(GUI.skin.button);
			if(Lang == 1){
				Knopka2.normal.background = Setting1;
				Knopka2.hover.background = Setting1ON;
				Knopka2.active.background = Setting1ON;
			}
			if(Lang == 2){
				Knopka2.normal.background = Setting2;
				Knopka2.hover.background = Setting2ON;
				Knopka2.active.background = Setting2ON;
			}

			GUIStyle Knopka3 = new GUIStyle(GUI.skin.button);
			if(Lang == 1){
				Knopka3.normal.background = Exit1;
				Knopka3.hover.background = Exit1ON;
				Knopka3.active.background = Exit1ON;
			}
			if(Lang == 2){
				Knopka3.normal.background = Exit2;
				Knopka3.hover.background = Exit2ON;
				Knopka3.active.background = Exit2ON;
			}

			GUIStyle STiLlNastr = new GUIStyle(GUI.skin.box);
			STiLlNastr.normal.background = NastroFon;

			// Font sizes scale with screen height, for example at 1080 px: 1080/13.8 gives 78,
			// 1080/23 gives 46, and 1080/14 gives 77.
			float POLE = Screen.height;

			var TEXTNastr = new GUIStyle(GUI.skin.label);
			TEXTNastr.normal.textColor = Color.white;
			TEXTNastr.alignment = TextAnchor.MiddleCenter;
			TEXTNastr.fontSize = (int)(POLE/13.8f);

			var TEXTNastr2 = new GUIStyle(GUI.skin.label);
			TEXTNastr2.normal.textColor = Color.white;
			TEXTNastr2.alignment = TextAnchor.MiddleCenter;
			TEXTNastr2.fontSize = (int)(POLE/23f);

			var TEXTNastr3 = new GUIStyle(GUI.skin.button);
			TEXTNastr3.fontSize = (int)(POLE/14f);

			KnSeting.fontSize = (int)(POLE/14f);


			// The style copies are taken before the skin's sizes are assigned below, so a copy
			// holds whatever the skin had from the previous OnGUI call. The thumb is sized at
			// 0.075 by 0.102 of screen height, about 81 by 110 px at 1080.
			GUIStyle sliderThumb = new GUIStyle(sliderON.horizontalSliderThumb);
			sliderON.horizontalSliderThumb.fixedHeight = Screen.height * 0.075f;
			sliderON.horizontalSliderThumb.fixedWidth = Screen.height * 0.102f;

			GUIStyle slider = new GUIStyle(sliderON.horizontalSlider);
			sliderON.horizontalSlider.fixedHeight = Screen.height * 0.075f;


			// Loads scene index 1. Nastroiki is only set by the settings button, so settings are
			// written only if the overlay was opened.
			if(GUI.Button(new Rect(Screen.width * 0.739f, Screen.height * 0.24f, Screen.width * 0.263f, Screen.height * 0.115f), " ", Knopka1)){
				Application.LoadLevel(1);
				if(Nastroiki == 1){
					Save();
				}
			}
			// Each press increments NastroikiON. The first press makes it 1, opens the overlay on
			// page 1 and loads the stored values, with kRule defaulting to 1. A second press makes
			// it 2, and it is reset to 0 just below, which closes the overlay.
			if(GUI.Button(new Rect(Screen.width * 0.739f, Screen.height * 0.415f, Screen.width * 0.263f, Screen.height * 0.116f), " ", Knopka2)){
				Nastroiki = 1;
				StrNastr = 1;
				NastroikiON++;

				if(NastroikiON == 1){
					ACCELEROMETR = PlayerPrefs.GetInt("acc");
					Chuvtvitelnost = PlayerPrefs.GetFloat("kRule", 1f);
					KPP = PlayerPrefs.GetInt("kpp");
					SOUND = PlayerPrefs.GetInt("sound");
					ABS = PlayerPrefs.GetInt("ABS");
					TURNS = PlayerPrefs.GetInt("turns");
				}
			}
			if(GUI.Button(new Rect(Screen.width * 0.739f, Screen.height * 0.59f, Screen.width * 0.263f, Screen.height * 0.115f), " ", Knopka3)){
				Application.Quit();
			}

			// Brings the counter back to 0 so the next press of the settings button opens the
			// overlay again.
			if(NastroikiON > 1){
				NastroikiON = 0;
			}
			if(NastroikiON == 1){
				GUI.Box(new Rect(0, 0, Screen.width, Screen.height), " ", STiLlNastr);
				GUI.Label(new Rect(Screen.width * 0.15f, Screen.height * 0.01f, Screen.width * 0.44f, Screen.height * 0.1f), SETTING, TEXTNastr);
				if(StrNastr == 1){
					if(GUI.Button (new Rect (Screen.width * 0.62f, Screen.height * 0.38f, Screen.width * 0.068f, Screen.height * 0.18f), ">", TEXTNastr)){
						StrNastr = 2;
					}
					GUI.Label(new Rect(Screen.width * 0.15f, Screen.height * 0.1f, Screen.width * 0.44f, Screen.height * 0.1f), Control, TEXTNastr2);
					// Toolbar returns the index of the selected option, so 0 or 1 is what gets
					// stored as acc.
					ACCELEROMETR = GUI.Toolbar(new Rect(Screen.width * 0.15f, Screen.height * 0.19f, Screen.width * 0.44f, Screen.height * 0.1f), ACCELEROMETR, controlTipe, KnSeting);

					GUI.Label(new Rect(Screen.width * 0.15f, Screen.height * 0.29f, Screen.width * 0.44f, Screen.height * 0.1f), Sensitivity, TEXTNastr2);
					// The left end of the slider is 1.75 and the right end is 0.25, so dragging
					// right lowers the stored sensitivity.
					Chuvtvitelnost = GUI.HorizontalSlider(new Rect(Screen.width * 0.15f, Screen.height * 0.395f, Screen.width * 0.44f, Screen.height * 0.053f), Chuvtvitelnost, 1.75f, 0.25f, slider, sliderThumb);

					GUI.Label(new Rect(Screen.width * 0.15f, Screen.height * 0.48f, Screen.width * 0.44f, Screen.height * 0.1f), Gearbox, TEXTNastr2);
					KPP = GUI.Toolbar(new Rect(Screen.width * 0.15f, Screen.height * 0.58f, Screen.width * 0.44f, Screen.height * 0.1f), KPP, kpp, KnSeting);

					GUI.Label(new Rect(Screen.width * 0.15f, Screen.height * 0.67f, Screen.width * 0.44f, Screen.height * 0.1f), Language, TEXTNastr2);
					GUI.Label(new Rect(Screen.width * 0.15f, Screen.height * 0.77f, Screen.width * 0.44f, Screen.height * 0.1f), LangL, TEXTNastr3);
					// With only two languages, both arrows just swap 1 and 2. Setting YazikZadan
					// makes Start use the saved language instead of the system language once Save
					// has run.
					if(GUI.Button (new Rect (Screen.width * 0.15f, Screen.height * 0.77f, Screen.width * 0.08f, Screen.height * 0.1f), "<", TEXTNastr3)){
						YazikZadan = 1;
						if(Lang == 1){
							Lang = 2;
						}
						else{
							Lang = 1;
						}
					}
					if(GUI.Button (new Rect (Screen.width * 0.51f, Screen.height * 0.77f, Screen.width * 0.08f, Screen.height * 0.1f), ">", TEXTNastr3)){
						YazikZadan = 1;
						if(Lang == 2){
							Lang = 1;
						}
						else{
							Lang = 2;
						}
					}
				}
				if(StrNastr == 2){
					// Returns to page 1. Page 2 holds the toggles for sound, ABS and turns.
					if(GUI.Button (new Rect (Screen.width * 0.048f, Screen.height * 0.38f, Screen.width * 0.068f, Screen.height * 0.18f), "<", TEXTNastr)){
						StrNastr = 1;
					}
					GUI.Label(new Rect(Screen.width * 0.15f, Screen.height * 0.1f, Screen.width * 0.44f, Screen.height * 0.1f), Sound, TEXTNastr2);
					SOUND = GUI.Toolbar(new Rect(Screen.width * 0.15f, Screen.height * 0.19f, Screen.width * 0.44f, Screen.height * 0.1f), SOUND, voice, KnSeting);

					GUI.Label(new Rect(Screen.width * 0.15f, Screen.height * 0.29f, Screen.width * 0.44f, Screen.height * 0.1f), Abs, TEXTNastr2);
					ABS = GUI.Toolbar(new Rect(Screen.width * 0.15f, Screen.height * 0.38f, Screen.width * 0.44f, Screen.height * 0.1f), ABS, abs, KnSeting);

					GUI.Label(new Rect(Screen.width * 0.15f, Screen.height * 0.48f, Screen.width * 0.44f, Screen.height * 0.1f), Turns, TEXTNastr2);
					TURNS = GUI.Toolbar(new Rect(Screen.width * 0.15f, Screen.height * 0.58f, Screen.width * 0.44f, Screen.height * 0.1f), TURNS, turns, KnSeting);
				}
			}
		}
		// These strings are reassigned after drawing, so a language change shows up on the next
		// OnGUI call. The option arrays follow the same 0 and 1 order that the Toolbars store.
		if(Lang == 1){
			SETTING = "НАСТРОЙКИ";
			Control = "ТИП УПРАВЛЕНИЯ";
			controlTipe = new string[]{"стрелки", "наклон"};
			Sensitivity = "ЧУВСТВИТЕЛЬНОСТЬ";
			Sound = "ЗВУК";
			voice = new string[]{"вкл", "выкл"};
			Language = "ЯЗЫК";
			LangL = "русский";
			Gearbox = "КОРОБКА ПЕРЕДАЧ";
			kpp = new string[]{"автомат", "ручная"};
			Abs = "АБС";
			abs = new string[]{"вкл", "выкл"};
			Turns = "ПОВОРОТЫ ТРАССЫ";
			turns = new string[]{"вкл", "выкл"};
		}
		if(Lang == 2){
			SETTING = "SETTING";
			Control = "CONTROL TYPE";
			controlTipe = new string[]{"arrows", "tilting"};
			Sensitivity = "SENSITIVITY";
			Sound = "SOUND";
			voice = new string[]{"on", "off"};
			Language = "LANGUAGE";
			LangL = "english";
			Gearbox = "GEAR BOX";
			kpp = new string[]{"automatic", "manual"};
			Abs = "ABS";
			abs = new string[]{"on", "off"};
			Turns = "TURNS OF THE ROAD";
			turns = new string[]{"on", "off"};
		}
	}

	/// <summary>
	/// Also stores YazikZadan and language so the next Start picks up the language chosen here.
	/// </summary>
	private void Save(){
		PlayerPrefs.SetInt("acc", ACCELEROMETR);
		PlayerPrefs.SetFloat("kRule", Chuvtvitelnost);
		PlayerPrefs.SetInt("kpp", KPP);
		PlayerPrefs.SetInt("sound", SOUND);
		PlayerPrefs.SetInt("ABS", ABS);
		PlayerPrefs.SetInt("turns", TURNS);
		PlayerPrefs.SetInt("YazikZadan", YazikZadan);
		PlayerPrefs.SetInt("language", Lang);
	}
}
