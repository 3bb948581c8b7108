/*
 * One wheel of the player's car. Each physics step it steers by steering times maxSteeringAngle, finds
 * the ground with a ray, pushes the car up by its suspension, turns drive, brake, friction and road
 * torques into angularVelocity over its own and the drivetrain's inertia, and pushes the car forward and
 * sideways at the contact within grip. CarController sets grip, brake and steering; Drivetrain sets
 * driveTorque, driveFrictionTorque and drivetrainInertia on powered wheels and reads angularVelocity and
 * slipRatio back. Where the wheel slides it lays skid marks through Skidmarks.
 */
using UnityEngine;

public class Wheel : MonoBehaviour {
	public float grip=1.0f;
	public float maxSteeringAngle=30.0f;
	public float radius=0.34f;
	public float suspensionTravel=0.2f;
	public float spring=30000.0f;
	public float damping=4000.0f;
	public float brakeFrictionTorque=4000.0f;
	public float inertia=1.5f;
	// Sliding speed in m/s from which marks are laid.
	public float skidSlip=2.0f;
	
	public float brake;
	public float steering;
	public float driveTorque;
	public float driveFrictionTorque;
	public float drivetrainInertia;
	public float angularVelocity;
	public float slipRatio;
	public float slipVelo;
	public bool onGround;
	
	private Rigidbody body;
	private Skidmarks skidmarks;
	private int lastSkid=-1;
	
	float Sqr(float x){return x*x;}
	
	void Start()
	{
		body=transform.parent.rigidbody;
		skidmarks=FindObjectOfType(typeof(Skidmarks)) as Skidmarks;
	}
	
	void FixedUpdate()
	{
		float dt=Time.fixedDeltaTime;
		Quaternion povorot=transform.rotation*Quaternion.Euler(0.0f,steering*maxSteeringAngle,0.0f);
		Vector3 up=transform.up;
		Vector3 forward=povorot*Vector3.forward;
		Vector3 right=povorot*Vector3.right;
		float totalInertia=inertia+drivetrainInertia;
		
		// Brake and friction torques only slow the wheel; they never turn it back.
		angularVelocity+=driveTorque/totalInertia*dt;
		float tormoz=(brake*brakeFrictionTorque+driveFrictionTorque)/totalInertia*dt;
		if(Mathf.Abs(angularVelocity)<=tormoz){angularVelocity=0.0f;}
		else{angularVelocity-=Mathf.Sign(angularVelocity)*tormoz;}
		
		RaycastHit hit;
		onGround=Physics.Raycast(new Ray(transform.position,-up),out hit,radius+suspensionTravel);
		if(!onGround)
		{
			slipRatio=0.0f;
			slipVelo=0.0f;
			lastSkid=-1;
			return;
		}
		
		Vector3 velo=body.GetPointVelocity(hit.point);
		float normalForce=Mathf.Max(0.0f,spring*(radius+suspensionTravel-hit.distance)-damping*Vector3.Dot(velo,up));
		float groundSpeed=Vector3.Dot(velo,forward);
		float sideSpeed=Vector3.Dot(velo,right);
		
		// The road force that would make the wheel roll at ground speed within the step, shared between
		// the wheel's inertia and a quarter of the car's mass, and the sideways force that would stop the
		// sideways slide; together they stay within grip times the load.
		float massShare=body.mass*0.25f;
		float slip=angularVelocity*radius-groundSpeed;
		float forceX=slip/(radius*radius/totalInertia+1.0f/massShare)/dt;
		float forceY=-sideSpeed*massShare/dt;
		float force=Mathf.Sqrt(Sqr(forceX)+Sqr(forceY));
		float k=(force>grip*normalForce)?grip*normalForce/force:1.0f;
		forceX*=k;
		forceY*=k;
		angularVelocity-=forceX*radius/totalInertia*dt;
		body.AddForceAtPosition(up*normalForce+forward*forceX+right*forceY,hit.point);
		
		// Below 1 m/s the ratio is taken against 1 m/s, so a standstill gives no NaN.
		slipRatio=(angularVelocity*radius-groundSpeed)/Mathf.Max(Mathf.Abs(groundSpeed),1.0f);
		slipVelo=(1.0f-k)*Mathf.Sqrt(Sqr(slip)+Sqr(sideSpeed));
		
		if(slipVelo>skidSlip && skidmarks!=null)
		{
			lastSkid=skidmarks.AddSkidMark(hit.point,hit.normal,slipVelo/skidSlip-1.0f,lastSkid);
		}
		else
		{
			lastSkid=-1;
		}
	}
}
