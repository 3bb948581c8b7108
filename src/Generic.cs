/*
 * Builds an endless road around the player's car from road-piece prefabs, and spawns and removes
 * traffic cars on it. Spawned pieces sit in two chains that share their first piece and grow in
 * opposite directions. Each frame Update measures the distance travelled and whether the car faces
 * along or against the first piece. It moves the car back toward the origin once it passes 250
 * units on x or z. It then extends or trims a chain through ForwardGeneration, BackGeneration,
 * ForwardDestroy and BackDestroy, and finally runs traffic spawning. PlayerPrefs keys "turns" and
 * "pause" steer road choice and traffic.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class RoadGenerated
{
	public GameObject Instantiated;
}
[System.Serializable]
public class TraffGenerated
{
	public GameObject Instantiated;
}
public class Generic : MonoBehaviour
{
	/// <summary>
	/// Road prefabs; index 0 is the starting piece. The tag Road0, Road+30 or Road-30 picks the yaw
	/// offset in the generation methods. Child 1 and child 2 are the attach points forward and
	/// backward, and children 3 to 6 are traffic spawn points.
	/// </summary>
	public GameObject[] ElementRoad;
	/// <summary>
	/// Newest piece is at the end. Start puts one piece in both lists, and ForwardDestroy and
	/// BackDestroy keep index 0 of both lists on the same piece.
	/// </summary>
	public List<RoadGenerated> FwdGens = new List<RoadGenerated>();
	public List<RoadGenerated> BackGens = new List<RoadGenerated>();
	private int randRd;
	private float LastDistanse;
	private float FirstDistanse;
	private int RoadRotatoinY;
	private int MyRotatoinY;
	private float RotY;
	/// <summary>
	/// +1 when moving along the car's forward axis, -1 in reverse; unchanged while the forward
	/// speed is between -0.1 and 0.1.
	/// </summary>
	public int napravlenie;
	/// <summary>
	/// +1 when the car's yaw is within about a quarter turn of the first piece's yaw, -1 otherwise.
	/// </summary>
	public int orientation;
	/// <summary>
	/// Distance shown to the player, in hundreds of units; KmPlus carries it across recentring.
	/// </summary>
	public float Km;
	private float KmPlus;
	private int turns;

	public GameObject[] traffic;
	public bool TRAFFIC=true;
	/// <summary>
	/// Oncoming cars in insT and same-direction cars in insTT, oldest first.
	/// </summary>
	public List <TraffGenerated> insT = new List<TraffGenerated>();
	public List <TraffGenerated> insTT = new List<TraffGenerated>();
	private float InsDistanceTraff;
	private float InsDistanceVstrTraff;
	private GameObject trafTL;
	private GameObject trafTR;
	private GameObject trafTTL;
	private GameObject trafTTR;
	private int randTr;
	private bool trafgen;
	private bool trafgenV;
	/// <summary>
	/// Gap in units, picked from the car's speed, that paces traffic spawning.
	/// </summary>
	private float speedDistanse;
	public bool BONUS;


	void Start () 
	{
		napravlenie=1;orientation=1;

		// The first piece goes into both chains, so each chain starts non-empty and the index-0
		// and last-index reads in Update are valid.
		GameObject C =(GameObject)Instantiate (ElementRoad[0], new Vector3(0,0,-50), Quaternion.identity);
		RoadGenerated Fgen = new RoadGenerated();
		Fgen.Instantiated =C;
		BackGens.Add(Fgen); FwdGens.Add(Fgen); 

	}
	

	void Update () 
	{
		// Planar distance from the origin, scaled by 0.01, plus the amount saved before each
		// recentring.
		Km= KmPlus+Mathf.Sqrt(transform.position.z*transform.position.z+transform.position.x*transform.position.x)*0.01f;


		// Velocity projected onto the car's forward axis gives signed forward speed.
		float v = Vector3.Dot(rigidbody.velocity,transform.forward);
		if(v>0.1f) napravlenie=1;
		if(v<-0.1f) napravlenie=-1;


		// Both yaws are truncated to whole degrees in 0..360. For road yaw 0, a car yaw of 45
		// gives orientation 1, 180 gives -1 and 300 gives 1. Each band below shifts these limits
		// by the road's yaw.
		MyRotatoinY=(int)transform.rotation.eulerAngles.y;
		RoadRotatoinY=(int)FwdGens[0].Instantiated.transform.rotation.eulerAngles.y;


		//--------ОПРЕДЕЛЕНИЕ НАПРАВЛЕНИЯ ДВИЖЕНИЯ ВПЕРЕД-----------//
		if(RoadRotatoinY>=0 & RoadRotatoinY<90) {if(MyRotatoinY<90+RoadRotatoinY) orientation=1;
			if(MyRotatoinY>=90+RoadRotatoinY & MyRotatoinY<270+RoadRotatoinY) orientation=-1;
			if(MyRotatoinY>=270+RoadRotatoinY) orientation=1;
		}

		if(RoadRotatoinY>=90 & RoadRotatoinY<180) {if(MyRotatoinY>=0+(RoadRotatoinY-90) & MyRotatoinY<180+(RoadRotatoinY-90)) orientation=1;
			if(MyRotatoinY>=180+(RoadRotatoinY-90) & MyRotatoinY<=360) orientation=-1;
			if(MyRotatoinY<=0+(RoadRotatoinY-90)) orientation=-1;
		}

		if(RoadRotatoinY>=180 & RoadRotatoinY<270) {if(MyRotatoinY>=90+(RoadRotatoinY-180) & MyRotatoinY<270+(RoadRotatoinY-180)) orientation=1;
			if(MyRotatoinY<90+(RoadRotatoinY-180)) orientation=-1;
			if(MyRotatoinY>=270+(RoadRotatoinY-180)) orientation=-1;
		}

		if(RoadRotatoinY>=270 & RoadRotatoinY<=360) {if(MyRotatoinY>180+(RoadRotatoinY-270)) orientation=1;
			if(MyRotatoinY<=180+(RoadRotatoinY-270) & MyRotatoinY>0+(RoadRotatoinY-270)) orientation=-1;
			if(MyRotatoinY<=0+(RoadRotatoinY-270)) orientation=1;
		}



		// Recentring on z: the car's z becomes 0, and road, traffic and passengers move by the
		// same amount so their layout relative to the car stays the same.
		if(Mathf.Abs(transform.position.z)>250)
		{
			// Keeps Km continuous. At (10,0,260) Km is KmPlus+2.602. The new KmPlus is that minus
			// 0.1, and after the move Km is again KmPlus+0.1, the same total.
			KmPlus=Km-Mathf.Abs(transform.position.x)*0.01f;
			float k=transform.position.z;
			transform.position =new Vector3 (transform.position.x,transform.position.y,transform.position.z-k);

		// Only one chain is moved, chosen by orientation and napravlenie; the other chain keeps
		// its positions.
		if(orientation==1 & napravlenie==1) {for(int i=0;i<FwdGens.Count;i++)	
			{FwdGens[i].Instantiated.transform.position =new Vector3(FwdGens[i].Instantiated.transform.position.x,FwdGens[i].Instantiated.transform.position.y,FwdGens[i].Instantiated.transform.position.z-k);} }

		if(orientation==1 & napravlenie==-1) {for(int j=0;j<BackGens.Count;j++)	
			{BackGens[j].Instantiated.transform.position =new Vector3(BackGens[j].Instantiated.transform.position.x,BackGens[j].Instantiated.transform.position.y,BackGens[j].Instantiated.transform.position.z-k);} }

		if(orientation==-1 & napravlenie==1) {for(int k3=0;k3<BackGens.Count;k3++)	
			{BackGens[k3].Instantiated.transform.position =new Vector3(BackGens[k3].Instantiated.transform.position.x,BackGens[k3].Instantiated.transform.position.y,BackGens[k3].Instantiated.transform.position.z-k);} }

		if(orientation==-1 & napravlenie==-1) {for(int l=0;l<FwdGens.Count;l++)	
			{FwdGens[l].Instantiated.transform.position =new Vector3(FwdGens[l].Instantiated.transform.position.x,FwdGens[l].Instantiated.transform.position.y,FwdGens[l].Instantiated.transform.position.z-k);} }

			// Traffic moves with the world whatever the direction.
			for(int i=0;i<insT.Count;i++)	
		{insT[i].Instantiated.transform.position =new Vector3(insT[i].Instantiated.transform.position.x,insT[i].Instantiated.transform.position.y,insT[i].Instantiated.transform.position.z-k);}
			for(int i=0;i<insTT.Count;i++)	
		{insTT[i].Instantiated.transform.position =new Vector3(insTT[i].Instantiated.transform.position.x,insTT[i].Instantiated.transform.position.y,insTT[i].Instantiated.transform.position.z-k);}


			// Passengers are found by tag each time.
			if(BONUS) {
				GameObject[] Psg =GameObject.FindGameObjectsWithTag("Passanger");
				foreach(GameObject pass  in Psg){pass.transform.position =new Vector3(pass.transform.position.x,pass.transform.position.y,pass.transform.position.z-k);}
			}
		}

		// The same recentring on x, with z kept in KmPlus.
		if(Mathf.Abs(transform.position.x)>250)
		{
			KmPlus=Km-Mathf.Abs(transform.position.z)*0.01f;
			float k=transform.position.x;
			transform.position =new Vector3 (transform.position.x-k,transform.position.y,transform.position.z);

			if(orientation==1 & napravlenie==1) {for(int i=0;i<FwdGens.Count;i++)	
			{FwdGens[i].Instantiated.transform.position =new Vector3(FwdGens[i].Instantiated.transform.position.x-k,FwdGens[i].Instantiated.transform.position.y,FwdGens[i].Instantiated.transform.position.z);} }

			if(orientation==1 & napravlenie==-1) {for(int j=0;j<BackGens.Count;j++)	
			{BackGens[j].Instantiated.transform.position =new Vector3(BackGens[j].Instantiated.transform.position.x-k,BackGens[j].Instantiated.transform.position.y,BackGens[j].Instantiated.transform.position.z);} }

			if(orientation==-1 & napravlenie==1) {for(int j=0;j<BackGens.Count;j++)	
			{BackGens[j].Instantiated.transform.position =new Vector3(BackGens[j].Instantiated.transform.position.x-k,BackGens[j].Instantiated.transform.position.y,BackGens[j].Instantiated.transform.position.z);} }

			if(orientation==-1 & napravlenie==-1) {for(int i=0;i<FwdGens.Count;i++)	
			{FwdGens[i].Instantiated.transform.position =new Vector3(FwdGens[i].Instantiated.transform.position.x-k,FwdGens[i].Instantiated.transform.position.y,FwdGens[i].Instantiated.transform.position.z);} }

			for(int i=0;i<insT.Count;i++)	
			{insT[i].Instantiated.transform.position =new Vector3(insT[i].Instantiated.transform.position.x-k,insT[i].Instantiated.transform.position.y,insT[i].Instantiated.transform.position.z);}
			for(int i=0;i<insTT.Count;i++)	
			{insTT[i].Instantiated.transform.position =new Vector3(insTT[i].Instantiated.transform.position.x-k,insTT[i].Instantiated.transform.position.y,insTT[i].Instantiated.transform.position.z);}

			if(BONUS) {
				GameObject[] Psg =GameObject.FindGameObjectsWithTag("Passanger");
				foreach(GameObject pass  in Psg){pass.transform.position =new Vector3(pass.transform.position.x-k,pass.transform.position.y,pass.transform.position.z);}
			}

		}





		//---ПОЛУЧЕНИЕ ПАРАМЕТРОВ ТУРНИРА!!!!!!-----------------//
		turns=PlayerPrefs.GetInt("turns",0);
		// turns 0 picks any prefab; turns 1 uses only prefab 0, or 0 to 2 in BONUS mode, since the
		// integer Random.Range excludes its upper bound. Other values keep the previous choice.
		if(turns==0) randRd=Random.Range(0,ElementRoad.Length);
		if(turns==1 & !BONUS) randRd=0;
		if(turns==1 & BONUS) randRd=Random.Range(0,3);


		//----------------ПРИ ДВИЖЕНИИ ВПЕРЕД------------------//
		if(orientation==1)
		{//--ДВИЖЕНИЕ ВПЕРЕД-----//
			if(napravlenie==1)
			{
				// When the car faces and drives forward, the back chain is cut down to its shared
				// first piece, one piece per frame, once the front chain has more than five.
				if(FwdGens.Count>5&BackGens.Count>1)
				{
					Destroy(BackGens[BackGens.Count-1].Instantiated);
					BackGens.Remove(BackGens[BackGens.Count-1]);
				}
				// A new piece is added ahead when the chain's end is within 210 units.
				// FirstDistanse is also reused by the traffic section below.
				FirstDistanse=Vector3.Distance(FwdGens[FwdGens.Count-1].Instantiated.transform.position,transform.position); 
				if(FirstDistanse<=210)
				{
					ForwardGeneration();
				}
				LastDistanse=Vector3.Distance(transform.position,FwdGens[0].Instantiated.transform.position); 
				// The oldest front piece is removed once the car is 38 units past it, leaving at
				// least five.
				if(LastDistanse>=38&FwdGens.Count>5)
				{
					ForwardDestroy();
				}
			}

			//--ДВИЖЕНИЕ НАЗАД-----//
			if(napravlenie==-1)
			{
				// Reversing: this table trims the front chain's tail by one piece depending on the
				// pair of counts, and removes any passenger sitting at that piece's position. For
				// example, with Back 4 and Front 4 the front drops to 3.
				if(BackGens.Count==2 & FwdGens.Count>5)
				{
					if(BONUS) {
						GameObject[] Psg =GameObject.FindGameObjectsWithTag("Passanger");
						foreach(GameObject pass  in Psg){if(pass.transform.position==FwdGens[FwdGens.Count-1].Instantiated.transform.position) Destroy(pass);}
					}
					Destroy(FwdGens[FwdGens.Count-1].Instantiated);
					FwdGens.Remove(FwdGens[FwdGens.Count-1]);
				}
				if(BackGens.Count==3 & FwdGens.Count>=5)
				{
					if(BONUS) {
						GameObject[] Psg =GameObject.FindGameObjectsWithTag("Passanger");
						foreach(GameObject pass  in Psg){if(pass.transform.position==FwdGens[FwdGens.Count-1].Instantiated.transform.position) Destroy(pass);}
					}
					Destroy(FwdGens[FwdGens.Count-1].Instantiated);
					FwdGens.Remove(FwdGens[FwdGens.Count-1]);
				}
				if(BackGens.Count==4 & FwdGens.Count==4)
				{
					if(BONUS) {
						GameObject[] Psg =GameObject.FindGameObjectsWithTag("Passanger");
						foreach(GameObject pass  in Psg){if(pass.transform.position==FwdGens[FwdGens.Count-1].Instantiated.transform.position) Destroy(pass);}
					}
					Destroy(FwdGens[FwdGens.Count-1].Instantiated);
					FwdGens.Remove(FwdGens[FwdGens.Count-1]);
				}
				if(BackGens.Count==5 & FwdGens.Count==3)
				{
					if(BONUS) {
						GameObject[] Psg =GameObject.FindGameObjectsWithTag("Passanger");
						foreach(GameObject pass  in Psg){if(pass.transform.position==FwdGens[FwdGens.Count-1].Instantiated.transform.position) Destroy(pass);}
					}
					Destroy(FwdGens[FwdGens.Count-1].Instantiated);
					FwdGens.Remove(FwdGens[FwdGens.Count-1]);
				}
				if(BackGens.Count>5 & FwdGens.Count==2)
				{
					if(BONUS) {
						GameObject[] Psg =GameObject.FindGameObjectsWithTag("Passanger");
						foreach(GameObject pass  in Psg){if(pass.transform.position==FwdGens[FwdGens.Count-1].Instantiated.transform.position) Destroy(pass);}
					}
					Destroy(FwdGens[FwdGens.Count-1].Instantiated);
					FwdGens.Remove(FwdGens[FwdGens.Count-1]);
				}
				// In reverse the thresholds swap: a piece is added behind within 38 units, and the
				// back chain's first piece is dropped at 210.
				FirstDistanse=Vector3.Distance(BackGens[BackGens.Count-1].Instantiated.transform.position,transform.position); 
				if(FirstDistanse<=38)
				{
					BackGeneration();
				}
				LastDistanse=Vector3.Distance(transform.position,BackGens[0].Instantiated.transform.position); 
				if(LastDistanse>=210&BackGens.Count>5)
				{
					BackDestroy();
				}

			}
		}
		//----------------ПРИ ДВИЖЕНИИ НАЗАД------------------// 
		if(orientation==-1)
		{
			//--ДВИЖЕНИЕ ВПЕРЕД-----//
			if(napravlenie==1)
			{
				// Mirror of the forward-facing branch, with BackGens as the chain ahead of the
				// car.
				if(BackGens.Count>5 & FwdGens.Count>1)
				{
					Destroy(FwdGens[FwdGens.Count-1].Instantiated);
					FwdGens.Remove(FwdGens[FwdGens.Count-1]);
				}
				FirstDistanse=Vector3.Distance(BackGens[BackGens.Count-1].Instantiated.transform.position,transform.position); 
				if(FirstDistanse<=210)
				{
					BackGeneration();
				}
				LastDistanse=Vector3.Distance(transform.position,BackGens[0].Instantiated.transform.position); 
				if(LastDistanse>=38&BackGens.Count>5)
				{
					BackDestroy();
				}
			}

			//--ДВИЖЕНИЕ НАЗАД-----//
			if(napravlenie==-1)
			{
				// Mirror of the reverse table, trimming the back chain's tail.
				if(FwdGens.Count==2 & BackGens.Count>5)
				{
					if(BONUS) {
						GameObject[] Psg =GameObject.FindGameObjectsWithTag("Passanger");
						foreach(GameObject pass  in Psg){if(pass.transform.position==BackGens[BackGens.Count-1].Instantiated.transform.position) Destroy(pass);}
					}
					Destroy(BackGens[BackGens.Count-1].Instantiated);
					BackGens.Remove(BackGens[BackGens.Count-1]);
				}
				if(FwdGens.Count==3 & BackGens.Count>=5)
				{
					if(BONUS) {
						GameObject[] Psg =GameObject.FindGameObjectsWithTag("Passanger");
						foreach(GameObject pass  in Psg){if(pass.transform.position==BackGens[BackGens.Count-1].Instantiated.transform.position) Destroy(pass);}
					}
					Destroy(BackGens[BackGens.Count-1].Instantiated);
					BackGens.Remove(BackGens[BackGens.Count-1]);
				}
				if(FwdGens.Count==4 & BackGens.Count==4)
				{
					if(BONUS) {
						GameObject[] Psg =GameObject.FindGameObjectsWithTag("Passanger");
						foreach(GameObject pass  in Psg){if(pass.transform.position==BackGens[BackGens.Count-1].Instantiated.transform.position) Destroy(pass);}
					}
					Destroy(BackGens[BackGens.Count-1].Instantiated);
					BackGens.Remove(BackGens[BackGens.Count-1]);
				}
				if(FwdGens.Count==5 & BackGens.Count==3)
				{
					if(BONUS) {
						GameObject[] Psg =GameObject.FindGameObjectsWithTag("Passanger");
						foreach(GameObject pass  in Psg){if(pass.transform.position==BackGens[BackGens.Count-1].Instantiated.transform.position) Destroy(pass);}
					}
					Destroy(BackGens[BackGens.Count-1].Instantiated);
					BackGens.Remove(BackGens[BackGens.Count-1]);
				}
				if(FwdGens.Count>5 & BackGens.Count==2)
				{
					if(BONUS) {
						GameObject[] Psg =GameObject.FindGameObjectsWithTag("Passanger");
						foreach(GameObject pass  in Psg){if(pass.transform.position==BackGens[BackGens.Count-1].Instantiated.transform.position) Destroy(pass);}
					}
					Destroy(BackGens[BackGens.Count-1].Instantiated);
					BackGens.Remove(BackGens[BackGens.Count-1]);
				}
				FirstDistanse=Vector3.Distance(FwdGens[FwdGens.Count-1].Instantiated.transform.position,transform.position); 
				if(FirstDistanse<=38)
				{
					ForwardGeneration();
				}
				LastDistanse=Vector3.Distance(transform.position,FwdGens[0].Instantiated.transform.position); 
				if(LastDistanse>=210&FwdGens.Count>5)
				{
					ForwardDestroy();
				}
			}
		}





		//--------------------------ТРАФИК---------------------------//

		int pause=PlayerPrefs.GetInt("pause");

		// Traffic runs only while pause is 0, TRAFFIC is set and the car moves forward.
		if(pause==0 & TRAFFIC & napravlenie==1)
		{
			// Speed in km/h is m/s times 3.6. For example 30 m/s is 108 km/h, which gives 130. A
			// speed exactly on a band edge, such as 100, matches no line and keeps the previous
			// gap.
			if((rigidbody.velocity.magnitude*3.6f)<100f)						{speedDistanse= 120f;}
			if((rigidbody.velocity.magnitude*3.6f)>100f&(rigidbody.velocity.magnitude*3.6f)<120f)	{speedDistanse= 130f;}
			if((rigidbody.velocity.magnitude*3.6f)>120f&(rigidbody.velocity.magnitude*3.6f)<145f)	{speedDistanse= 140f;}
			if((rigidbody.velocity.magnitude*3.6f)>145f&(rigidbody.velocity.magnitude*3.6f)<180f)	{speedDistanse= 150f;}
			if((rigidbody.velocity.magnitude*3.6f)>180f&(rigidbody.velocity.magnitude*3.6f)<210f)	{speedDistanse= 165f;}
			if((rigidbody.velocity.magnitude*3.6f)>210f)												{speedDistanse= 180f;}

			if(orientation==1)
			{
				// Spawn points are taken from the newest piece of whichever chain lies ahead.
				trafTL=	FwdGens[FwdGens.Count-1].Instantiated.transform.GetChild(3).gameObject;
				trafTR=	FwdGens[FwdGens.Count-1].Instantiated.transform.GetChild(4).gameObject;
				trafTTL=FwdGens[FwdGens.Count-1].Instantiated.transform.GetChild(5).gameObject;
				trafTTR=FwdGens[FwdGens.Count-1].Instantiated.transform.GetChild(6).gameObject;
			}
			if(orientation==-1)
			{
				trafTL=	BackGens[BackGens.Count-1].Instantiated.transform.GetChild(3).gameObject;
				trafTR=	BackGens[BackGens.Count-1].Instantiated.transform.GetChild(4).gameObject;
				trafTTL=BackGens[BackGens.Count-1].Instantiated.transform.GetChild(5).gameObject;
				trafTTR=BackGens[BackGens.Count-1].Instantiated.transform.GetChild(6).gameObject;
			}

			// One random prefab serves both the oncoming and the same-direction spawn this frame.
			randTr=Random.Range(0,traffic.Length);





			#region ---------- ВСТРЕЧНЫЙ ТРАФИК -------------//` 
			// FirstDistanse is this frame's distance to the chain end. Cars spawn only while that
			// end is more than 210 units away, so not on a frame that adds a piece.
			if(insT.Count==0 & FirstDistanse>210) trafgenV=true;

			// The prefab's tag picks the left or right lane point. Any other tag spawns nothing
			// but still clears the request.
			if(trafgenV)
			{ if(traffic[randTr].tag=="trafficL") 
				{GameObject trL = (GameObject)Instantiate(traffic[randTr],trafTL.transform.position,trafTL.transform.rotation);
					TraffGenerated Tgen = new TraffGenerated();
					Tgen.Instantiated =trL;
					insT.Add(Tgen);}
				if(traffic[randTr].tag=="trafficR") 
				{GameObject trL = (GameObject)Instantiate(traffic[randTr],trafTR.transform.position,trafTR.transform.rotation);
					TraffGenerated Tgen = new TraffGenerated();
					Tgen.Instantiated =trL;
					insT.Add(Tgen);}
				trafgenV=false;
			}

			// Another car is requested next frame while the newest car is closer than
			// speedDistanse to the player. When the list is empty, the last measured value is
			// used.
			if(insT.Count>0)InsDistanceVstrTraff=Vector3.Distance(insT[insT.Count-1].Instantiated.transform.position,transform.position); 
			if(InsDistanceVstrTraff<speedDistanse & FirstDistanse>210) 			trafgenV=true;  
			if(InsDistanceVstrTraff>speedDistanse) 												trafgenV=false;
			// The oldest car is removed once it drops below y 0.78, one car per frame at most.
			if(insT.Count>0)
			{if(insT[0].Instantiated.transform.position.y<0.78f) {Destroy(insT[0].Instantiated);insT.Remove(insT[0]);}}

			#endregion//

			#region ---------- ПОПУТНЫЙ ТРАФИК -------------// 
			// Same scheme for same-direction traffic, using spawn points 5 and 6.
			if(insTT.Count==0 & FirstDistanse>210) trafgen=true;

			if(trafgen)
			{ if(traffic[randTr].tag=="trafficL") 
				{GameObject tr = (GameObject)Instantiate(traffic[randTr],trafTTL.transform.position,trafTTL.transform.rotation);
					TraffGenerated Tgen = new TraffGenerated();
					Tgen.Instantiated =tr;
					insTT.Add(Tgen);}
				if(traffic[randTr].tag=="trafficR") 
				{GameObject tr = (GameObject)Instantiate(traffic[randTr],trafTTR.transform.position,trafTTR.transform.rotation);
					TraffGenerated Tgen = new TraffGenerated();
					Tgen.Instantiated =tr;
					insTT.Add(Tgen);}
				trafgen=false;
			}

			if(insTT.Count>0)InsDistanceTraff=Vector3.Distance(insTT[insTT.Count-1].Instantiated.transform.position,transform.position); 
			if(InsDistanceTraff<speedDistanse & FirstDistanse>210) 			trafgen=true;  
			if(InsDistanceTraff>speedDistanse) 												trafgen=false;
			if(insTT.Count>0)
			{if(insTT[0].Instantiated.transform.position.y<0.78f) {Destroy(insTT[0].Instantiated);insTT.Remove(insTT[0]);}}

			#endregion//


		}
	}




	//-----------------------ГЕНЕРАЦИИ----------------------//

	void ForwardGeneration()
	{
		// Appends a piece at child 1 of the last front piece, turned from that point's yaw by 0,
		// +15 or -15 by tag. A tag outside the three leaves RotY from the previous call.
		GameObject PointPos =FwdGens[FwdGens.Count-1].Instantiated.transform.GetChild(1).gameObject;
		if(ElementRoad[randRd].tag=="Road0"  )   { RotY=PointPos.transform.rotation.eulerAngles.y;	}
		if(ElementRoad[randRd].tag=="Road+30")   { RotY=PointPos.transform.rotation.eulerAngles.y+15;}
		if(ElementRoad[randRd].tag=="Road-30")   { RotY=PointPos.transform.rotation.eulerAngles.y-15;}
		GameObject D =(GameObject)Instantiate (ElementRoad[randRd], PointPos.transform.position, Quaternion.Euler(0	,RotY,0));
		RoadGenerated Fgen = new RoadGenerated();
		Fgen.Instantiated =D;
		FwdGens.Add(Fgen); 
	}



	/// <summary>
	/// Removes passengers at the head piece's position, then the head piece itself. Runs only with
	/// more than five front pieces, so FwdGens[1] exists.
	/// </summary>
	void ForwardDestroy()
	{
		if(BONUS) {
			GameObject[] Psg =GameObject.FindGameObjectsWithTag("Passanger");
			foreach(GameObject pass  in Psg){if(pass.transform.position==FwdGens[0].Instantiated.transform.position) Destroy(pass);}
		}
		// FwdGens[1] becomes the new head after the removal below, so BackGens[0] still matches
		// FwdGens[0].
		BackGens[0]=FwdGens[1];
		Destroy(FwdGens[0].Instantiated);
		FwdGens.Remove(FwdGens[0]);
	}

	/// <summary>
	/// Same as ForwardGeneration using child 2 of the last back piece, with the yaw offsets
	/// reversed so the chain bends the same way.
	/// </summary>
	void BackGeneration()
	{
		GameObject PointPos =BackGens[BackGens.Count-1].Instantiated.transform.GetChild(2).gameObject;
		if(ElementRoad[randRd].tag=="Road0"  )   { RotY=PointPos.transform.rotation.eulerAngles.y;	}
		if(ElementRoad[randRd].tag=="Road+30")   { RotY=PointPos.transform.rotation.eulerAngles.y-15;}
		if(ElementRoad[randRd].tag=="Road-30")   { RotY=PointPos.transform.rotation.eulerAngles.y+15;}	
		GameObject D =(GameObject)Instantiate (ElementRoad[randRd], PointPos.transform.position,  Quaternion.Euler(0	,RotY,0)   );
		RoadGenerated Fgen = new RoadGenerated();
		Fgen.Instantiated =D;
		BackGens.Add(Fgen); 
	}

	void BackDestroy()
	{
		if(BONUS) {
			GameObject[] Psg =GameObject.FindGameObjectsWithTag("Passanger");
			foreach(GameObject pass  in Psg){if(pass.transform.position==BackGens[0].Instantiated.transform.position) Destroy(pass);}
		}
		// Mirror of ForwardDestroy: FwdGens[0] is set to the new back head so the two chains stay
		// joined.
		FwdGens[0]=BackGens[1];
		Destroy(BackGens[0].Instantiated);
		BackGens.Remove(BackGens[0]);
	}



}
