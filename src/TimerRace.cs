/*
 * Times the attached rigidbody from about 1 km/h to 100 km/h, shows the result coloured against
 * razgon, and can show frames per second. Update converts speed from m/s to km/h (times 3.6) and
 * counts frames; OnGUI reads the results and the "pause" PlayerPrefs key.
 */
using UnityEngine;

public class TimerRace : MonoBehaviour {
	int paus;
	float vremya;
	float start;
	float finish;
	float tim;
	bool fix;
	/// <summary>
	/// Counts down from 11 once a run finishes, holding the result on screen until it goes below
	/// zero.
	/// </summary>
	float timer;
	public float razgon;
	public bool FPS;
	
    private float updateInterval = 0.5f;
    
    private float lastInterval;
    
    private int frames = 0;
    
    private float fps;
    
    
    
	// Use this for initialization
	void Start () {
        lastInterval = Time.realtimeSinceStartup;
        frames = 0;
		timer = 11;
	
	}
	
	// Update is called once per frame
	void Update () {
		vremya = Time.timeSinceLevelLoad;
	if(rigidbody.velocity.magnitude * 3.6F < 0.81F){start = 0;}
	// While speed stays between 0.8 and 1.8 km/h, start keeps moving forward, so timing begins
	// once the car leaves that band.
	if(rigidbody.velocity.magnitude * 3.6F > 0.8F && rigidbody.velocity.magnitude * 3.6F < 1.8F){ start = vremya; fix = true;}
	// The narrow 100–101 km/h window plus fix records finish only once per run.
	if(rigidbody.velocity.magnitude * 3.6F > 100 && rigidbody.velocity.magnitude* 3.6F < 101 && fix) {finish = vremya; fix = false;}
	if(start > 0 &&finish == 0){tim = vremya - start;}
	if(start > 0 && finish > 0){tim = finish - start;
			timer -= Time.deltaTime; }
	if(timer < 0 && finish > 0){start = 0;finish = 0;tim = 0; timer = 11;}
	// If the car drops back below 0.81 km/h while a result is held, the held result is cleared.
	if(start==0 && timer >= 0 && timer < 11){finish = 0;tim = 0; timer = 11;}
	
	
		
		
	  ++frames;
        float timeNow = Time.realtimeSinceStartup;
        
        if (timeNow > lastInterval + updateInterval)
        {
            // Averages over at least 0.5 s of real time; 20 frames in 0.5 s gives 40.
            fps = frames / (timeNow - lastInterval);
            frames = 0;
            lastInterval = timeNow;
	}
	
		
	}

	void OnGUI()
	{paus = PlayerPrefs.GetInt ("pause");
		GUIStyle style = new GUIStyle(GUI.skin.label);
		style.fontSize = (int) (Screen.height*0.05F);
		
		if(timer > 10.8F ){ style.normal.textColor = Color.white;}
		// Within 0.1 s of razgon the text is white, slower is red, faster is green; with razgon 5,
		// a tim of 5.3 shows red.
		if(timer < 10.8F && tim > razgon + 0.1F ){ style.normal.textColor = Color.red;}
		if(timer < 10.8F && tim >= razgon - 0.1F && tim <= razgon + 0.1F){ style.normal.textColor = Color.white;}
		if(timer < 10.8F  && tim <= razgon - 0.1F){ style.normal.textColor = Color.green;}
		
		if(start > 0 && paus==0){
		// Truncates to two decimals: 5.678 becomes 567, then 5.67.
		GUI.Label(new Rect(0 ,  Screen.height*0.135F , Screen.width * 0.2F , Screen.height * 0.1F), " " + (int)(tim*100) / 100.0F, style);
		
		if(timer < 10.8F){GUI.Label(new Rect(Screen.width*0.0726F ,  Screen.height*0.135F , Screen.width * 0.2F , Screen.height * 0.1F), " сек" , style);}
		
		}
	GUIStyle style2 = new GUIStyle(GUI.skin.label);
		style2.fontSize = (int) (Screen.height*0.05F);
		if(fps > 32){ style2.normal.textColor = Color.white;}
		if(fps < 32){ style2.normal.textColor = Color.red;}
		if(FPS){
		GUI.Label(new Rect(Screen.width*0.812F ,  Screen.height*0.135F ,Screen.width * 0.2F , Screen.height * 0.1F), "FPS " + (int)(fps*10) / 10.0F, style2);
		}
		}
}
