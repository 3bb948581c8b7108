/*
 * Drives a car without player input on every physics step. A ray along the car's length sets
 * throttle and brake by the hit distance, and rays to each side set steering from the difference
 * in clearance. Engine rpm and torque are derived from skorost and the current gear, then brake,
 * steering and drive torque go to the WheelSamy wheels chosen by name. Gears change automatically
 * around torqueRPM with short lockouts between shifts, and ReTorm flips every ray to face the
 * other way.
 */
using UnityEngine;

public class TrMUVE : MonoBehaviour {
	public WheelSamy[] wheels;
 
	public Transform centerOfMass;
 
   
	public float throttle;
 	public float brake;
	public float[] gearRatios;
	public float finalDriveRatio = 3.23F;
	public int gear;
	float timerShiftUP;
	float timerShiftDOWN;
  
	public float minRPM = 800;
	public float maxRPM = 5600;
	public float rpm;
     
	public float maxTorque = 210;
	public float torqueRPM = 3600;
     
	float engineTorque;
	float engineAngularVelo;
     
	float ratio;
 
     
	public Light[] stop;
 	float zaderzhka;
	public Transform rays;
	public int skorost;
	public float TormDistance;
    public bool ReTorm;
	int trans;
    public float steering;
    public float LDistance;
    public float RDistance;
    void Start () {
      
 
       
         
        if (centerOfMass != null)
            rigidbody.centerOfMass = centerOfMass.localPosition;
       
        foreach (WheelSamy wheel in wheels) {
            // Each wheel's massWheel is set to 2% of the body's mass.
            wheel.massWheel = rigidbody.mass * 0.02F;
		}
       
       
	gear = 0;
	throttle = 1;
	brake = 0;

    }
   
    void FixedUpdate () {
		
		// skorost, the truncated RotationVelosity of wheels[3], sets both the braking distances
		// and the engine speed below.
		skorost = (int)wheels[3].GetComponent<WheelSamy>().RotationVelosity;
		
		if(!ReTorm){trans = 1;}
		if(ReTorm){trans = -1;}
//-------------Dopus
		Ray ray = new Ray(rays.transform.position ,-transform.forward*trans);
		RaycastHit hit;
		
		
		if (Physics.Raycast (ray, out hit,120)) 
		{
             Debug.DrawLine (rays.transform.position, hit.point, Color.red);
			// Hits tagged "bordur" get a shorter stopping distance; at skorost 50 TormDistance is
			// 9, or 19.1 for other hits.
			if(hit.collider.tag == "bordur"){TormDistance = skorost*0.18F;}
			if(hit.collider.tag != "bordur"){TormDistance = skorost*0.35F + 1.6F;}
			
			// Bands above TormDistance set throttle and brake; at skorost 50 with a non-bordur
			// hit: beyond 26.1 full throttle, 24.1–26.1 0.75/0.25, 21.25–24.1 0.35/0.6, 19.1–21.25
			// 0.2/0.8, and at or under 19.1 full brake. With no hit, the last values stay.
			if(hit.distance > TormDistance+skorost*0.14F){throttle = 1; brake = 0;}
			if(hit.distance < TormDistance+skorost*0.14F && hit.distance >= TormDistance + skorost*0.10F){throttle = 0.75F; brake = 0.25F;}
			if(hit.distance < TormDistance + skorost*0.10F && hit.distance >= TormDistance +skorost*0.043F){throttle = 0.35F; brake = 0.6F;}
			if(hit.distance < TormDistance + skorost*0.043F && hit.distance >= TormDistance){throttle = 0.2F; brake = 0.8F;}
			
			if(hit.distance <= TormDistance ){throttle = 0; brake = 1;}
		}
		
//--------------------------rays	
		Ray ray2 = new Ray(rays.transform.position , transform.right*trans);
		RaycastHit hit2;
		
		if (Physics.Raycast (ray2, out hit2,40)) 
		{ Debug.DrawLine (rays.transform.position, hit2.point, Color.blue);
      	LDistance = hit2.distance;
		}
		
		Ray ray1 = new Ray(rays.transform.position , -transform.right*trans);
		RaycastHit hit1;
		
		if (Physics.Raycast (ray1, out hit1,40)) 
		{ Debug.DrawLine (rays.transform.position, hit1.point, Color.green);
      	RDistance = hit1.distance;
		}
		// Positive when the right side has more room; RDistance 6 and LDistance 2.5 give 1.0. A
		// side ray that misses leaves its previous distance in use.
		steering = (RDistance-LDistance)/3.5F;
		ratio = gearRatios[gear] * finalDriveRatio;
       	
		// Engine speed floor in rad/s; 800 rpm gives about 83.7. When speed is at or below the
		// floor it is set just above it, so on the next step it follows skorost times ratio again.
		float engineMinAngulo =  (minRPM / 9.556F);
     
              if (engineAngularVelo > engineMinAngulo) {
                    engineAngularVelo = skorost * ratio;
		}
                    if (engineAngularVelo <= engineMinAngulo) {
                    engineAngularVelo = engineMinAngulo + 0.1F;
                   
                }
       	
		// Converts rad/s to rpm (60 / 2π).
		rpm = engineAngularVelo * 9.549296F;
		      // CalculateDrive
           
                
        
              
              
     
        
     
            
            
         if (rpm <= torqueRPM) {
			// Torque rises linearly to maxTorque at torqueRPM, then falls as torqueRPM / rpm and
			// is zero from maxRPM; with the defaults 1800 rpm gives 105 and 4800 rpm gives 157.5,
			// both scaled by throttle.
			engineTorque = ((maxTorque * rpm / torqueRPM))*throttle;
			}
		if (rpm > torqueRPM && rpm < maxRPM) {
			engineTorque = ((maxTorque * torqueRPM / rpm))*throttle;
		}
			if (rpm >= maxRPM) {
			engineTorque = 0;
			}	
			
       
		
		
     
        //Tormoz
		if(brake > 0.35F){zaderzhka = 0.5F;}
		if(zaderzhka > 0){
		zaderzhka -= Time.fixedDeltaTime;
		foreach (Light light in stop)
		{light.enabled = true;}
		}else{foreach (Light light in stop)
		{light.enabled = false;}}
		foreach (WheelSamy wheel in wheels) { 
			wheel.brake = brake; 
                   
           
           // Front wheels take steering and rear wheels take drive torque, matched by GameObject
           // name.
           if (wheel.name == "WheelFL"){      
			wheel.steering = steering; 
			}
			if (wheel.name == "WheelFR"){      
			wheel.steering = steering; 
			}
			if (wheel.name == "WheelRL"){ 
	    		wheel.driveTorque = engineTorque * ratio* 0.1f;  
			}
			if (wheel.name == "WheelRR"){ 
	    		wheel.driveTorque = engineTorque * ratio* 0.1f; 
	    	}
	  	}
	  	if(timerShiftUP >= 0){ timerShiftUP -= Time.fixedDeltaTime;}
	  	// Upshifts above torqueRPM + 1600 (5200 by default) and downshifts below torqueRPM - 1200
	  	// (2400), at most once per 0.45 s or 0.3 s respectively.
	  	if(rpm > torqueRPM + 1600 && timerShiftUP < 0){GearUp();timerShiftUP = 0.45F;}
	  	if(timerShiftDOWN >= 0){ timerShiftDOWN -= Time.fixedDeltaTime;}
	  	if(rpm < torqueRPM - 1200 && timerShiftDOWN < 0){GearDown();timerShiftDOWN = 0.3F;}
	}
    /// <summary>
    /// Gear stays within the bounds of gearRatios in both directions.
    /// </summary>
    void GearUp () {
         
    if (gear < gearRatios.Length - 1) {
            gear ++; }
           }
    void GearDown () {
     
    if (gear > 0) {
           gear --; }
}
}
