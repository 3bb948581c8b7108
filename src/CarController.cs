/*
 * Turns player input into commands for the Drivetrain and the wheels. OnGUI gathers steering from
 * the touch buttons, the arrow keys or averaged tilt readings, and eases the shared steering value
 * toward that input at a rate that depends on speed and drift. It also turns the wheel model,
 * reads the accelerate and brake keys, and runs either the manual gear slider or the automatic
 * shift rules. Update rereads the settings from PlayerPrefs and maps accelKey and brakeKey to
 * throttle and brake, swapping their roles while zadniyaBleat is 1. It then sets the brake and
 * reverse lights and pushes brake, steering and grip to every wheel. Drivetrain reads Abs, ABS,
 * MECHANIC and brake back from this component.
 */
using UnityEngine;


[RequireComponent(typeof(Drivetrain))]
public class CarController : MonoBehaviour
{
	public float naklonRulPoX=23.11f;
	public float MaxUgolPovorota=90.0f;
	public bool Abs=true;
	public Wheel[] wheels ;
	public Transform centerOfMass=null;
	
	
	public bool accelKey;
	public bool brakeKey;
	public float brake=0.0f;

	private float throttle = 0.0f;
	private float steering = 0.0f;
	
	private Drivetrain drivetrain;
	public Transform rule=null;
	public GUITexture Left=null;
	public GUITexture Right=null;
	public GUITexture Accel=null;
	public GUITexture Brake=null;
	public GUISkin KPP=null;
	public int ACCELEROMETR=0;
	public float Chuvtvitelnost;
	public bool RightRule=false;
	
	public int MECHANIC=0;
	public int ABS=0;
	public float UpRPM=2000.0f;
	private float timerShiftUP;
	private float timerShiftDOWN;
	
	public Light[] stop=null;
	public Light[] BackLight=null;
	
	void Start()
	{
		// GripF keeps the starting grip of the wheel named WheelFR. Update raises the front grip
		// while braking and restores this value on release. If no wheel has that name, GripF stays
		// 0.
		foreach (Wheel w in wheels) {
			if(w.name=="WheelFR")
				{
				GripF=w.grip;
				}
			
			}
		MechanicGear=0.0f;
		if(centerOfMass!=null)
		{
			rigidbody.centerOfMass=centerOfMass.localPosition;
		}
		drivetrain=GetComponent(typeof(Drivetrain)) as Drivetrain;
		
		// Gear indices follow the slider label: 0 is reverse, 1 is neutral, and 2 and up are
		// forward gears shown as gear-1. Automatic starts in first forward gear and manual starts
		// in neutral.
		MECHANIC=PlayerPrefs.GetInt("kpp");
		if(MECHANIC==0){drivetrain.gear=2;}
		else{drivetrain.gear=1;}
		
		
	}
	
	/// <summary>
	/// Averages slipVelo over all wheels by adding each wheel's share, so an empty array returns 0.
	/// </summary>
	public float slipVelo
	{
		get { 
			float slipvelosum=0.0f;
			
			foreach (Wheel w in wheels) 
			{ 
				slipvelosum+=w.slipVelo/wheels.Length;	
			}
			return slipvelosum;}
	}
	private float steerInput=0.0f;
	
	private int paus=0;
	
	
	/// <summary>
	/// The two private times are rebuilt on every OnGUI call, from the public times scaled by
	/// Chuvtvitelnost or set to zero in tilt mode.
	/// </summary>
	private float steerTime=1.2f;
	public float steerVremya=1.2f;
	public float veloSteerTime=0.1f;
	public float accelerometr=0.54f;
	public float steerVozvratVremya;
	public float veloSteerReleaseTime;
	private float steerReleaseTime=0.6f;
	public float steerCorrectionFactor=4.0f;
	
	
	/// <summary>
	/// St picks which of st1 to st4 takes the next tilt sample.
	/// </summary>
	private float timerSteer1=0.001f;
	private float steer=0;
	private int St=0;
	private float st1=0.0f;
	private float st2=0.0f;
	private float st3=0.0f;
	private float st4=0.0f;
	
	
	void OnGUI()
	{
		
		
		// A stored pause value of 1 hides every on-screen button.
		paus=PlayerPrefs.GetInt("pause");
		
		
		if(ACCELEROMETR==0)
		{ 
			// For example, steerVremya 1.2 with Chuvtvitelnost 0.5 gives a steerTime of 0.6
			// seconds.
			steerTime=steerVremya*Chuvtvitelnost;
			steerReleaseTime=steerVozvratVremya*Chuvtvitelnost;
		
		
		//section touch KeyBord
		
		//steer left
		steerInput=0.0f;
		// The Right loop runs after this one and the arrow keys after both, so right wins over
		// left and keys win over touches.
		for( int i=0; i<Input.touchCount; i++ )
		{
			Touch  touch=Input.GetTouch(i);
			if(Left.HitTest(touch.position))
				{
					steerInput=-1;
					
				}

		} 
		
		// Button rectangles are fractions of the screen size, so the layout scales with
		// resolution.
		Left.pixelInset= new Rect(Screen.width*0.08f,
				Screen.height*0.08f,
				Screen.width*0.066f,
				Screen.height*0.112f);
		if(paus==0)
		{
		Left.enabled=true;
		}
		if(paus==1)
		{
		Left.enabled=false;
		}
		
		//steer right
		
		for( int i=0; i<Input.touchCount; i++ )
		{
			Touch  touch=Input.GetTouch(i);
			if(Right.HitTest(touch.position))
				{
					steerInput=1;
					
				}

		} 
		
		
		Right.pixelInset= new Rect(Screen.width*0.25f,Screen.height*0.08f,Screen.width*0.066f,Screen.height*0.112f);
		if(paus==0)
		{
		Right.enabled=true;
		}
		if(paus==1)
		{
		Right.enabled=false;
		}
		
		
		
		
		
		
		
		// brake
		
		
		Brake.pixelInset= new Rect(Screen.width*0.775f,Screen.height*0.053f,Screen.width*0.00075f,Screen.height*0.079f);
		if(paus==0)
		{
		Brake.enabled=true;
		}
		if(paus==1)
		{
		Brake.enabled=false;
		}
		
		
		
		
		
		
		//key board
		if(Input.GetKey(KeyCode.LeftArrow))
		{
		steerInput=-1;
		}
		if(Input.GetKey(KeyCode.RightArrow))
		{
		steerInput=1;
		}
		}
		
		if(ACCELEROMETR==1)
		{
			// Every 0.09 s one sample fills the next slot. St starts at 0, so the first tick only
			// advances it, and after that it cycles 1 to 4.
			if(timerSteer1>0.0f && Event.current.type==EventType.Repaint){timerSteer1-=Time.deltaTime;}
			if(timerSteer1<=0.0f)
			{
				if(St==1)
				{
				st1=Input.acceleration.x;
				}
				if(St==2)
				{
				st2=Input.acceleration.x;
				}
				if(St==3)
				{
				st3=Input.acceleration.x;
				}
				if(St==4)
				{
				st4=Input.acceleration.x;
				St=0;
				}
				
				St+=1;
				timerSteer1=0.09f;
			}
		// Gives the average of the four samples, cut to four decimals: samples 0.2, 0.2, 0.3 and
		// 0.3 sum to 1.0, which becomes 2500 and then 0.25.
		steer=((int)((st1+st2+st3+st4)*2500))/10000.0f;
		// With Chuvtvitelnost 1 and accelerometr 0.54, a steer of 0.25 gives a steerInput of
		// 0.135.
		steerInput=(int)((steer*accelerometr/Chuvtvitelnost)*10000)/10000.0f;
		// Zero base times leave only the speed terms in the steering rate, so steering follows the
		// tilt faster.
		steerTime=0.0f;
		steerReleaseTime=0.0f;
		
		// Tilt mode has no steer buttons, and the brake button moves to the left edge.
		Right.enabled=false;
		Left.enabled=false;
		
		Brake.pixelInset= new Rect(Screen.width*0.05f,Screen.height*0.053f,Screen.width*0.00075f,Screen.height*0.079f);
		
		if(paus==0)
		{
		Brake.enabled=true;
		}
		if(paus==1)
		{
		Brake.enabled=false;
		}
		
		}
		
		
		Vector3 localForward=transform.forward;
		
		float forwardSpeed=rigidbody.velocity.magnitude;
		Vector3 localDir=rigidbody.velocity*(1.0f/forwardSpeed);
		// The sign of the cross product's y component gives the side the velocity points to
		// relative to the car's nose.
		float driftAngle=-Mathf.Asin (Mathf.Clamp (Vector3.Cross(localDir, localForward).y,-1.0f,1.0f));
		
		// Expresses drift as a fraction of the first wheel's maximum steering angle. Below 1 m/s
		// it is treated as no drift.
		float driftPer=driftAngle/(wheels[0].maxSteeringAngle*Mathf.Deg2Rad);
		
		if(forwardSpeed<1.0f)
			driftPer=0.0f;
		
		// The rate f is in full-lock units per second, and returning toward centre uses the
		// release times. For example, steerTime 1.2, veloSteerTime 0.1 and speed 10 give f = 1/2.2
		// ≈ 0.45. If steering is past driftPer, f grows by 1 + gap × steerCorrectionFactor. The
		// final check stops steering from overshooting the input. OnGUI runs for several events a
		// frame, so steering eases once a frame, on the Repaint event.
		if(Event.current.type==EventType.Repaint)
		if(steerInput<steering){
			float f=(steering>0.0f)?
							1.0f/(steerReleaseTime+veloSteerReleaseTime*forwardSpeed):
							1.0f/(steerTime+veloSteerTime*forwardSpeed);
			if(steering>driftPer)
				f*=1.0f+(steering-driftPer)*steerCorrectionFactor;
			steering-=f*Time.deltaTime;
			if(steerInput>steering) 
				steering=steerInput;
			}
		else  if (steerInput>steering){
			float f=(steering<0.0f)?
							1.0f/(steerReleaseTime+veloSteerReleaseTime*forwardSpeed):
							1.0f/(steerTime+veloSteerTime*forwardSpeed);
			if(steering<driftPer) 
				f*=1.0f+(driftPer-steering)*steerCorrectionFactor;
			steering+=f*Time.deltaTime;
			if(steerInput<steering) 
				steering=steerInput;
			}
		// Full lock of 1 turns the wheel model by -MaxUgolPovorota around z, while keeping the
		// fixed x tilt.
		rule.localRotation=Quaternion.Euler(naklonRulPoX,0.0f, -steering*MaxUgolPovorota);
		
		
		accelKey=Input.GetKey(KeyCode.UpArrow);
		
		for( int i=0; i<Input.touchCount; i++ )
		{
			Touch  touch=Input.GetTouch(i);
			if(Accel.HitTest(touch.position))
				{
					accelKey=true;
					
				}

					
		}
		
		Accel.pixelInset= new Rect(Screen.width*0.905f,
				Screen.height*0.052f,
				Screen.width*0.00075f,
				Screen.height*0.195f);
		
		if(paus==0)
		{
		Accel.enabled=true;
		}
		if(paus==1)
		{
		Accel.enabled=false;
		}
		
	
		
		brakeKey=Input.GetKey(KeyCode.DownArrow);
		for( int i=0; i<Input.touchCount; i++ )
		{

			Touch  touch=Input.GetTouch(i);
			if(Brake.HitTest(touch.position))
				{
					brakeKey=true;
					
				}
		} 
		
		
		
		// Spring-back shift lever. Once moved past ±0.05, MechanicGear creeps 0.05 per call toward
		// the end. Passing ±1 shifts once and sets MechanicGearTrue. The value then creeps back,
		// and inside ±0.05 it resets to 0 and idle. For example, the z key sets 0.7, which passes
		// 1 after about seven calls.
		if(MechanicGearTrue==0)
		{
			if(MechanicGear<=1 && MechanicGear>0.05f)
			{
				MechanicGear+=0.05f;
			}
		}
			if(MechanicGear>1)
			{
				MechanicGearTrue=1;
				GearUp();
			}
			
			
			if(MechanicGearTrue==1)
			{
			if(MechanicGear>0.05f)
			{
				MechanicGear-=0.05f;
			}
			}
			
			if(MechanicGear<0.05f && MechanicGear>-0.05f)
			{
			MechanicGearTrue=0;
			MechanicGear=0;
			}
			
			
			
			if(MechanicGearTrue==0)
			{
			if(MechanicGear>=-1 && MechanicGear<-0.05f)
			{
				MechanicGear-=0.05f;
			}
			}
			if(MechanicGear<-1)
			{
				MechanicGearTrue=-1;
				GearDown();
			}


			if(MechanicGearTrue==-1)
			{
			if(MechanicGear<0.0f)
			{
				MechanicGear+=0.05f;
			}
			}
			
			
			if(MECHANIC==1)
				{
			
			// The copies are taken before the skin sizes are written, so they carry the sizes set
			// on the previous call.
			GUIStyle thumbStyle	=new GUIStyle(KPP.verticalSliderThumb);
			GUIStyle sliderStyle=new GUIStyle(KPP.verticalSlider);
			KPP.verticalSliderThumb.fixedHeight=Screen.height*0.12f;
			KPP.verticalSliderThumb.fixedWidth=Screen.height*0.115f;
			
			KPP.verticalSlider.fixedHeight=Screen.height*0.25f;
			KPP.verticalSlider.fixedWidth=Screen.height*0.116f;
			
			GUIStyle G=new GUIStyle(KPP.button);
			float screenHeight=Screen.height;
			G.fontSize=(int)(screenHeight/16);
			// RightRule false puts the lever at the right edge; true puts it at the left.
			if(RightRule==false && paus==0)
			{
			MechanicGear =GUI.VerticalSlider(new Rect(Screen.width-Screen.height*0.17f,Screen.height*0.34f,Screen.height*0.116f,Screen.height*0.25f),MechanicGear,1.0f, -1.0f,sliderStyle,thumbStyle);
				if(drivetrain.gear>1)
				{
				GUI.Label (new Rect(Screen.width-Screen.height*0.17f,Screen.height*0.415f,Screen.height*0.091f,Screen.height*0.09f)," "+(drivetrain.gear-1),G);
				}
				if(drivetrain.gear==1)
				{
				GUI.Label (new Rect(Screen.width-Screen.height*0.17f,Screen.height*0.415f,Screen.height*0.1f,Screen.height*0.09f)," N",G);
				}
				if(drivetrain.gear==0)
				{
				GUI.Label (new Rect(Screen.width-Screen.height*0.17f,Screen.height*0.415f,Screen.height*0.1f,Screen.height*0.09f)," R",G);
				}
			}
			if(RightRule==true && paus==0)
			{
			MechanicGear =GUI.VerticalSlider(new Rect(Screen.height*0.07f,Screen.height*0.34f,Screen.height*0.116f,Screen.height*0.25f),MechanicGear,1.0f, -1.0f,sliderStyle,thumbStyle);
				if(drivetrain.gear>1)
				{
				GUI.Label (new Rect(Screen.height*0.07f,Screen.height*0.415f,Screen.height*0.091f,Screen.height*0.09f)," "+(drivetrain.gear-1),G);
				}
				if(drivetrain.gear==1)
				{
				GUI.Label (new Rect(Screen.height*0.07f,Screen.height*0.415f,Screen.height*0.1f,Screen.height*0.09f)," N",G);
				}
				if(drivetrain.gear==0)
				{
				GUI.Label (new Rect(Screen.height*0.07f,Screen.height*0.415f,Screen.height*0.1f,Screen.height*0.09f)," R",G);
				}
			}
			if(Input.GetKeyDown("z"))
			{
			MechanicGear=0.7f;
			}
			if(Input.GetKeyDown("x"))
			{
			MechanicGear=-0.7f;
			}
				}
		
		if(MECHANIC==0)
				{
				// With defaults, the car shifts up once rpm passes 6000, at least 0.25 s after the
				// last upshift. It shifts down below 3000 rpm, only above first forward gear and
				// with averaged slip below -0.002.
				if(timerShiftUP>=0.0f && Event.current.type==EventType.Repaint){timerShiftUP-=Time.deltaTime;}
	    if (drivetrain.rpm> drivetrain.torqueRPM+UpRPM && timerShiftUP<0.0f && drivetrain.gear>=1) 
		{
		
		GearUp();
		timerShiftUP=0.25f;
		}
		
		if(timerShiftDOWN>=0.0f && Event.current.type==EventType.Repaint){timerShiftDOWN-=Time.deltaTime;}
		if (drivetrain.gear>2 && drivetrain.rpm< drivetrain.torqueRPM-UpRPM/2 && drivetrain.slipRatio<-0.002 && timerShiftDOWN<0.0f)
		{
		
		GearDown();
		timerShiftDOWN=0.2f;
		}
				}
	}
	
	private float GripF=0.0f;
	
	private float MechanicGear=0.0f;
	private int MechanicGearTrue=0;
	private int zadniyaBleat=0;
	
	void Update()
	{
		// Settings are reread every frame, so changes in the menu apply at once.
		MECHANIC=PlayerPrefs.GetInt("kpp");
		
		ACCELEROMETR=PlayerPrefs.GetInt("acc");
		Chuvtvitelnost=PlayerPrefs.GetFloat("kRule",1);
		ABS=PlayerPrefs.GetInt("ABS");
		
		
		
		// Automatic never rests in neutral.
		if (MECHANIC==0 && drivetrain.gear==1)
			drivetrain.gear=2;
		
		
		
		
		
		
		// With zadniyaBleat 0, accel drives forward. With 1 the car is reversing, so accel brakes,
		// and below 0.02 m/s it returns to first forward gear and leaves reverse mode.
		if(accelKey)
		{
			
			
			if
				(zadniyaBleat==0)
			{throttle=1.0f;}
			if
				(zadniyaBleat==1)
			{
				
				// In ABS mode 0, brake pulses between 0.48 and 0.03 on either side of a slip ratio
				// of -0.25. At exactly -0.25 the previous value stays. Otherwise the brake is
				// full.
				if(Abs==true)
				{
					if(ABS==0)
					{
					if(drivetrain.slipRatio>-0.25f)
					{
					brake=0.48f;
					}
					if(drivetrain.slipRatio<-0.25f)
					{
					brake=0.030f;
					}
					}
					if(ABS==1)
					{
					brake=1f;
					}
				}
				else
				{
				brake=1f;
				}
				
				
				if(rigidbody.velocity.magnitude<0.020f)
				{
				drivetrain.gear=2; 
				zadniyaBleat=0;
				}
			}
			
		}
		else
		{
		if(!brakeKey)
		{drivetrain.slipRatio=-0.005f;}
		
		if
			(zadniyaBleat==0)
			{
			throttle=0.0f;
			}
		if
			(zadniyaBleat==1)
			{
			brake=0;
			}
			
		}
		
		if(brakeKey)
		{
			if
			(zadniyaBleat==0)
			{
				if(Abs==true)
				{
					if(ABS==0)
					{
					if(drivetrain.slipRatio>-0.25f)
					{
					brake=0.48f;
					}
					if(drivetrain.slipRatio<-0.25f)
					{
					brake=0.030f;
					}
					}
					if(ABS==1)
					{
					brake=1f;
					}
				}
				else
				{
				brake=1f;
				}
			}
			// Automatic only: holding brake almost at a standstill in first forward gear enters
			// reverse mode. The brake key then engages gear 0 with full throttle.
			if(MECHANIC==0)
				{
				
			if
			(rigidbody.velocity.magnitude<0.020f && drivetrain.gear==2)
			{zadniyaBleat=1;}
				}
				
			if(zadniyaBleat==1)
			{
				drivetrain.gear=0;
				throttle=1.0f;
			}
		}
		else
		{
		if(!accelKey)
			{drivetrain.slipRatio=0.005f;}
		if
			(zadniyaBleat==0)
			{brake=0;}
		if
			(zadniyaBleat==1)
			{
			throttle=0.0f;
			}
			
		}
		
		foreach (Light L in stop)
		{
		if(brake==0.0f) L.enabled=false; 
		if(brake>0.0f) L.enabled=true; 
		}
		
		foreach (Light L in BackLight)
		{
		if(drivetrain.gear==0) L.enabled=true; 
		if(drivetrain.gear>0) L.enabled=false; 
		}
		
		drivetrain.throttle=throttle;
		
		foreach (Wheel w in wheels)  
		{ 
			w.brake=brake;
			w.steering=steering;
			
			// While braking in ABS mode 0, the front grip is set by GripF band: below 1.2 gives
			// 1.45, 1.2 to 1.35 gives 2.0, and 1.35 to 2.1 gives 2.1. At 2.1 or more the grip is
			// left unchanged.
			if(ABS==0)
			{
			if(w.name=="WheelFL" && Abs)
				{
				if(brake>0.0f && GripF<1.2f)
				{w.grip=1.45f;}
				if(brake>0.0f && GripF>=1.2f&& GripF<1.35f)
				{w.grip=2.0f;}
				if(brake>0.0f && GripF>=1.35f&& GripF<2.1f)
				{w.grip=2.1f;}
				
				if(brake==0.0f)
				{w.grip=GripF;}
				}
			if(w.name=="WheelFR" && Abs)
				{
				if(brake>0.0f && GripF<1.2f)
				{w.grip=1.45f;}
				if(brake>0.0f && GripF>=1.2f&& GripF<1.35f)
				{w.grip=2.0f;}
				if(brake>0.0f && GripF>=1.35f&& GripF<2.1f)
				{w.grip=2.1f;}
				
				if(brake==0.0f)
				{w.grip=GripF;}
				}
			
			
				
				}
			
			// In automatic, near idle without accel, the gear returns to first forward, unless reversing.
			if(MECHANIC==0)
			{
				if((drivetrain.rpm<drivetrain.minRPM+150) && !accelKey && zadniyaBleat==0)
				{drivetrain.gear=2;}
				
			}
			
		}
		
		
	}
	
	
	void GearUp()
	{
	// Bounds keep the gear index inside gearRatios.
	if(drivetrain.gear<drivetrain.gearRatios.Length-1)
		drivetrain.gear++;
	}
	
	void GearDown()
	{
	if(drivetrain.gear>0)
		drivetrain.gear--;
	}
	
}
