/*
 * Simulates the engine and gearbox. Each physics step builds the overall ratio from the gear and
 * finalDriveRatio, then takes engine torque from an rpm curve plus friction, scaled by throttle.
 * At zero ratio the engine spins freely. Otherwise torque, friction and inertia are split evenly
 * over poweredWheels, and engine speed follows their mean angular velocity. The rpm value then
 * gets ABS-dependent scaling and pull-away floors. CarController sets throttle and gear and reads
 * rpm, slipRatio and gearRatios back. Update turns the rev and speed needles.
 */
using UnityEngine;

[RequireComponent(typeof(CarController))]
public class Drivetrain:MonoBehaviour {


	
	private CarController carcontroller;
	
	public Wheel[] poweredWheels;
	
	public float finalDriveRatio=3.23f;
	public float[] gearRatios;

	public float minRPM=800.0f;
	public float maxRPM=6400.0f;
	public float maxTorque=664.0f;
	public float torqueRPM=4000.0f;
	public float maxPower=317000.0f;
	public float powerRPM=5000.0f;
	public float engineInertia=0.3f;
	public float engineBaseFriction=25.0f;
	public float engineRPMFriction=0.02f;
	
	public Vector3 engineOrientation=Vector3.forward;

	private float inertia;
	
	float Sqr(float x){return x*x;}
	
	public float throttle;
	public float rpm;
	public float startAngularVelo;
	public float startRPM;
	public float SkorostSbrosaOborotov=25.0f;
	private float speed;
	public float slipRatio;
	private float engineAngularAcceleration;
	public float engineAngularVelo;
	public int gear=1;
	public float startAvtomat=500.0f;

	public float ratio;
	
	private float engineFrictionTorque;
	private float drivetrainFraction;
	/// <summary>
	/// Below torqueRPM a parabola peaks at maxTorque: 2000 rpm gives 664 × 0.75 = 498. Above it, a
	/// second parabola falls from maxTorque. At powerRPM it equals A, the torque that yields
	/// maxPower at that speed, about 605 with defaults. Negative values are clamped to 0.
	/// </summary>
	float CalcEngineTorque()
	{
		float tor;	
		if(rpm<torqueRPM)
		{
			tor=maxTorque*(-Sqr(rpm/torqueRPM-1.0f)+1.0f);
		}
		else
		{
			float A=maxPower/(powerRPM*2.0f*Mathf.PI/60.0f);
			float B=(maxTorque-A)/(2.0f*torqueRPM*powerRPM-Sqr(powerRPM)-Sqr(torqueRPM));
			float res=B*Sqr(rpm-torqueRPM)+maxTorque;
			tor=(res>0.0f)?res:0.0f;
		}
		
		// Above maxRPM the torque is zero and the shared throttle field is overwritten with 0.3.
		if(rpm>maxRPM){throttle=0.3f;tor=0.0f;}
		if(rpm<0.0f){tor=0.0f;} 
		return tor;
		} 
	
	
	
	void Start()
	{carcontroller=GetComponent(typeof(CarController)) as CarController;}
	public Transform TAHstrelka=null;
	public Transform SPEEDstrelka=null;
	public float korectirovkaTah=-0.031f;
	public float korectirovkaSpeed=-0.031f;
	public float naklonPoX=23.11f;
	public float ustanovkaNulTah=-5.0f;
	public float ustanovkaNulSpeed=-5.0f;
	void Update()
	{
	// For example, 6000 rpm × -0.031 = -186, and subtracting -5 gives -181 degrees around z.
	float TAH=rpm*korectirovkaTah;
	TAHstrelka.localRotation=Quaternion.Euler(naklonPoX,0.0f,TAH-ustanovkaNulTah);
	
	float SPEED=rigidbody.velocity.magnitude*korectirovkaSpeed;
	SPEEDstrelka.localRotation=Quaternion.Euler(naklonPoX,0.0f,SPEED-ustanovkaNulSpeed);
	}

	void FixedUpdate() {
		
		
		ratio=gearRatios[gear]*finalDriveRatio;
		// Inertia scales with the square of the ratio. Gear 1 uses a fixed 3.5 × engineInertia.
		if (gear!=1)
			{inertia=engineInertia*Sqr(ratio);}
		if (gear==1)
			{inertia=engineInertia*3.5f;}
		
		
		
		engineFrictionTorque=engineBaseFriction+rpm*engineRPMFriction;
		// Friction torque is added before scaling by throttle, so zero throttle gives no drive
		// torque.
		float drivetrainTorque=(CalcEngineTorque()+Mathf.Abs(engineFrictionTorque))*throttle;
		
		
		
		slipRatio=0.0f;
		
		float Nmin=minRPM/9.556f;
		
		
		// Zero ratio: the engine accelerates only while above the Nmin floor and speeding up.
		// Falling to the floor resets it just above with a positive acceleration. Drive torque
		// reacts on the body, and the wheels get none.
		if (ratio==0.0f)
		{
			if(engineAngularVelo>Nmin && engineAngularAcceleration>0)
			{
			
			
			
				
				
				
				
				engineAngularAcceleration=(drivetrainTorque-engineFrictionTorque)/engineInertia;
				
				
				
				
			
			
			
			
			
			engineAngularVelo+=engineAngularAcceleration*Time.deltaTime;
			
			
			
			}
		if(engineAngularVelo<=Nmin)
			{engineAngularVelo=Nmin+0.1f;
			engineAngularAcceleration=1.0f;
			}
		if (engineAngularAcceleration<=0)
			{
			engineAngularAcceleration=1.0f;
			}
		rigidbody.AddTorque(-engineOrientation*drivetrainTorque);
		foreach (Wheel w in poweredWheels) {
				w.driveTorque=0.0f;
			}
		}
		
		else
		{
		// Two powered wheels each receive half the torque, friction and inertia. Engine speed
		// follows the mean wheel speed times ratio while above Nmin.
		drivetrainFraction=1.0f/poweredWheels.Length;
		speed=0.0f;
		
		foreach (Wheel w in poweredWheels) {
				speed+=w.angularVelocity*drivetrainFraction;
			w.drivetrainInertia=inertia*drivetrainFraction;
			
			w.driveFrictionTorque=engineFrictionTorque*Mathf.Abs(ratio)*drivetrainFraction;
			
			w.driveTorque=drivetrainTorque*ratio*drivetrainFraction;
			slipRatio+=w.slipRatio*drivetrainFraction;
			
			
			
			}
			if(engineAngularVelo>Nmin)
			{
			engineAngularVelo=speed*ratio;
			}
			if(engineAngularVelo<=Nmin)
			{
				engineAngularVelo=Nmin+0.1f;
			}
		}
		
		slipRatio*=Mathf.Sign(ratio);
		
		// 9.549296 converts rad/s to rpm. In ABS mode 0 under braking, slip between -0.18 and
		// -0.14 scales rpm by deltaTime × 52 or 54, which is 1.04 or 1.08 at 0.02 s. Below that
		// band, or without brake, rpm keeps its last value.
		if(carcontroller.Abs)
			{
			if(carcontroller.ABS==0)
			{
			if(slipRatio>-0.14f)
			{rpm=engineAngularVelo*9.549296f;}
			if(slipRatio<=-0.14f && slipRatio>-0.16f && carcontroller.brake>0.0f)
			{rpm=engineAngularVelo*9.549296f*Time.deltaTime*52;}
			if(slipRatio<=-0.16f && slipRatio>-0.18f && carcontroller.brake>0.0f)
			{rpm=engineAngularVelo*9.549296f*Time.deltaTime*54;}
			}
			if(carcontroller.ABS==1)
			{
			rpm=engineAngularVelo*9.549296f;
			}
			}
		else
		{
		rpm=engineAngularVelo*9.549296f;
		}
		
		// Manual: neutral records rpm as the start floor. After engaging, it drops
		// SkorostSbrosaOborotov per step down to minRPM, so from 3000 it reaches 800 in 88 steps.
		// In first forward or reverse, rpm cannot sink below it.
		if(carcontroller.MECHANIC==1)
		{
			if(gear==1)
			{
				startRPM=rpm;
				startAngularVelo=engineAngularVelo;
			}
			if(gear!=1)
			{
			if(startRPM>minRPM)
				{
				startRPM-=SkorostSbrosaOborotov;
				startAngularVelo-=SkorostSbrosaOborotov/9.556f;
				
				}
				else
				{
				startRPM=minRPM;
				startAngularVelo=minRPM/9.556f;
				}
				
			}
			
			
			
			
			if(rpm<=startRPM && gear==2)
			{
				engineAngularVelo=startAngularVelo;
				rpm=startRPM;
			}
			if(rpm<=startRPM && gear==0)
			{
				engineAngularVelo=startAngularVelo;
				rpm=startRPM;
			}
			
		}
		
		if(carcontroller.MECHANIC==0)
			{
			// With throttle in first forward or reverse, rpm is held at minRPM + startAvtomat at
			// least, 1300 with defaults.
			if (gear==2 && throttle>0.0f && rpm<minRPM+startAvtomat)
			{
				rpm=minRPM+startAvtomat;
			}
			if (gear==0 && throttle>0.0f && rpm<minRPM+startAvtomat)
			{
				rpm=minRPM+startAvtomat;
			}
			}
	}
	
}
