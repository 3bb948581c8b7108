/*
 * Each frame after finding the Player-tagged car, eases this object's yaw 30% toward minus 90
 * times the absolute y component of the car's rotation quaternion.
 */
using UnityEngine;

public class svetik : MonoBehaviour
{
	float toAngle;
	GameObject PlayCar;
	Quaternion PlayTransform;

	void Update () 
	{
		if(PlayCar==null) {PlayCar=GameObject.FindWithTag("Player");}
		else{
			PlayTransform=PlayCar.transform.rotation;
			toAngle = -Mathf.Abs( PlayTransform.y*90);
			Quaternion F = Quaternion.Euler(0,toAngle,0);
			transform.rotation = Quaternion.Slerp(transform.rotation,F,0.3f);
		}
	}
}
