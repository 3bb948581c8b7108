// The five scenes that Unity would load, built from plain objects (0 menu, 1 garage, 2 summer race,
// 3 bonus level, 4 winter race), with the race car, road pieces, traffic cars and passengers as prefabs.
// Every texture, skin and material is a blank placeholder named after its field.
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		// Scenes 2 and 4 share the Race builder, so the summer and winter races get the same
		// objects.
		Host.Scenes[0] = MainMenu;
		Host.Scenes[1] = Garage;
		Host.Scenes[2] = Race;
		Host.Scenes[3] = Bonus;
		Host.Scenes[4] = Race;
	}

	static void MainMenu()
	{
		Add<Menu>(new GameObject("Menu")).TimerZastavka = 3;
	}

	static void Garage()
	{
		Garagge garage = Add<Garagge>(new GameObject("Garage"));
		GameObject preview = Host.Prefab(new GameObject("CarPreview") { tag = "Gar" });
		// The same preview object fills car1 to car33 through reflection. GetField gives null for
		// a name Garagge lacks, and SetValue on that null then throws.
		for (int i = 1; i <= 33; i++) typeof(Garagge).GetField("car" + i).SetValue(garage, preview);
	}

	// The spawner comes first, so that the car exists when the others start.
	static void Race()
	{
		GameObject car = RaceCar(1);
		SozdanieAvto spawner = new GameObject("SozdanieAvto").AddComponent<SozdanieAvto>();
		spawner.Cars = new GameObject[33];
		for (int i = 0; i < 33; i++) spawner.Cars[i] = car;
		GameObject skid = new GameObject("Skidmarks");
		skid.AddComponent<MeshFilter>();
		// Wheel.Start looks this object up with FindObjectOfType. In a scene without it, wheels
		// lay no skid marks.
		skid.AddComponent<Skidmarks>();
		GameObject light = new GameObject("svetik");
		light.AddComponent<Light>();
		light.AddComponent<svetik>();
	}

	static void Bonus()
	{
		Add<nachalonachal>(new GameObject("nachalonachal")).car = RaceCar(2);
	}

	/// <summary>
	/// Level 1 gives the traffic race and level 2 the bonus level. Any other level sets neither
	/// BONUS nor TRAFFIC and gets the five-piece road with no traffic.
	/// </summary>
	static GameObject RaceCar(int level)
	{
		GameObject car = new GameObject("Car") { tag = "Player" };
		car.transform.localPosition = new Vector3(0, 1, 0);
		car.AddComponent<Rigidbody>().mass = 1200;
		car.AddComponent<BoxCollider>().size = new Vector3(1.8f, 1, 4.2f);
		CarController control = Add<CarController>(car);
		Drivetrain drive = Add<Drivetrain>(car);
		Generic road = Add<Generic>(car);
		PauseAndStolknovenie pause = Add<PauseAndStolknovenie>(car);
		Add<TimerRace>(car).razgon = 10;
		car.GetComponent<TimerRace>().FPS = true;
		// Wheels come in the order FL, FR, RL, RR. That makes indices 2 and 3 the rear pair, which
		// lose steering and are the powered ones.
		control.wheels = Wheels<Wheel>(car, -0.45f);
		// A grip within CarController's braking bands; the rear wheels don't steer.
		foreach (Wheel w in control.wheels) w.grip = 1.5f;
		control.wheels[2].maxSteeringAngle = control.wheels[3].maxSteeringAngle = 0;
		drive.poweredWheels = new[] { control.wheels[2], control.wheels[3] };
		// There are seven ratios: one negative, one zero, then five positive ones falling from 3.5
		// to 0.9. The traffic car below has only the five positive ones.
		drive.gearRatios = new[] { -3.5f, 0, 3.5f, 2.2f, 1.5f, 1.1f, 0.9f };
		drive.korectirovkaSpeed = -2.4f;
		control.centerOfMass = Part("centerOfMass", car, new Vector3(0, -0.4f, 0)).transform;
		control.rule = Part("rule", car, Vector3.zero).transform;
		drive.TAHstrelka = Part("TAHstrelka", car, Vector3.zero).transform;
		drive.SPEEDstrelka = Part("SPEEDstrelka", car, Vector3.zero).transform;
		control.Left = Part("Left", car, Vector3.zero).AddComponent<GUITexture>();
		control.Right = Part("Right", car, Vector3.zero).AddComponent<GUITexture>();
		control.Accel = Part("Accel", car, Vector3.zero).AddComponent<GUITexture>();
		control.Brake = Part("Brake", car, Vector3.zero).AddComponent<GUITexture>();
		// Both lights sit 2.1 behind the origin, at the rear face of the 4.2-long collider.
		control.stop = new[] { Part("stop", car, new Vector3(0, 0, -2.1f)).AddComponent<Light>() };
		control.BackLight = new[] { Part("BackLight", car, new Vector3(0, 0, -2.1f)).AddComponent<Light>() };
		pause.camVod = Part("camVod", car, Vector3.zero).AddComponent<Camera>();
		pause.cam1 = Part("cam1", car, Vector3.zero).AddComponent<Camera>();
		pause.camFd = Part("camFd", car, Vector3.zero).AddComponent<Camera>();
		GameObject mirror = Part("mirror", car, Vector3.zero);
		mirror.AddComponent<Camera>();
		Add<Zercalo>(mirror);
		pause.kuzov = new[] { Part("kuzov", car, Vector3.zero).AddComponent<Renderer>() };
		pause.salon = new[] { Part("salon", car, Vector3.zero).AddComponent<Renderer>() };
		pause.Level = level;
		road.BONUS = level == 2;
		road.TRAFFIC = level == 1;
		// Level 1 gets a straight piece plus the pieces tagged Road+30 and Road-30. Other levels
		// get five pieces, the second a straight one carrying three passengers.
		road.ElementRoad = level == 1
			? new[] { Road("Road0", null), Road("Road+30", null), Road("Road-30", null) }
			: new[] { Road("Road0", null), Road("Road0", new[] { Passenger(), Passenger(), Passenger() }), Road("Road0", null), Road("Road+30", null), Road("Road-30", null) };
		road.traffic = level == 1 ? new[] { Traffic("trafficL"), Traffic("trafficR") } : new GameObject[0];
		return Host.Prefab(car);
	}

	// A straight piece 30 long from its origin; a turn is made by the rotation the next piece is placed with.
	static GameObject Road(string tag, GameObject[] people)
	{
		GameObject road = new GameObject(tag) { tag = tag };
		BoxCollider ground = Part("0", road, Vector3.zero).AddComponent<BoxCollider>();
		// The ground spans z 0 to 30 and x -9 to 9. Its top face is at y 0, from a centre of -0.5
		// and a height of 1.
		ground.center = new Vector3(0, -0.5f, 15);
		ground.size = new Vector3(18, 1, 30);
		// Children are added in order, so the names 0 to 6 match their GetChild indices. Children
		// 1 and 2 sit 30 ahead and 30 behind the origin.
		Part("1", road, new Vector3(0, 0, 30));
		Part("2", road, new Vector3(0, 0, -30));
		float[] lanes = { -6.75f, -2.25f, 2.25f, 6.75f };
		// Lanes lie at x -6.75, -2.25, 2.25 and 6.75, 1 above the ground and halfway along. The
		// two with negative x are turned 180 degrees to face -z.
		for (int i = 0; i < 4; i++) Part((i + 3).ToString(), road, new Vector3(lanes[i], 1, 15)).transform.localRotation = Quaternion.Euler(0, i < 2 ? 180 : 0, 0);
		// Kerbs at both edges, between the two directions and between the lanes of each, each lane midway
		// between two of them, so that a traffic car's side rays find its lane's edges.
		for (int i = -2; i <= 2; i++)
		{
			// Kerbs stand at x -9, -4.5, 0, 4.5 and 9. Lane -6.75, for example, lies midway
			// between -9 and -4.5.
			GameObject kerb = Part("kerb", road, new Vector3(i * 4.5f, 0, 15));
			kerb.tag = "bordur";
			BoxCollider box = kerb.AddComponent<BoxCollider>();
			box.center = new Vector3(0, 0.75f, 0);
			box.size = new Vector3(0.2f, 1.5f, 30);
		}
		if (people != null)
		{
			Add<PeopleGen>(road).cheloveki = people;
			// The trigger sits on the road object itself and covers x -3 to 3, y 0 to 2 and z 10
			// to 20.
			BoxCollider stop = road.AddComponent<BoxCollider>();
			stop.isTrigger = true;
			stop.center = new Vector3(0, 1, 15);
			stop.size = new Vector3(6, 2, 10);
		}
		return Host.Prefab(road);
	}

	public static GameObject Traffic(string tag)
	{
		GameObject car = new GameObject(tag) { tag = tag };
		car.transform.localPosition = new Vector3(0, 1, 0);
		car.AddComponent<Rigidbody>().mass = 500;
		car.AddComponent<BoxCollider>().size = new Vector3(1.8f, 1.2f, 4.2f);
		TrMUVE muve = car.AddComponent<TrMUVE>();
		muve.gearRatios = new[] { 3.5f, 2.2f, 1.5f, 1.1f, 0.9f };
		muve.ReTorm = true;
		muve.centerOfMass = Part("centerOfMass", car, new Vector3(0, -0.3f, 0)).transform;
		// The ray origin sits 2.3 ahead, just past the front face at 2.1 of the 4.2-long collider.
		muve.rays = Part("rays", car, new Vector3(0, 0, 2.3f)).transform;
		muve.stop = new[] { Part("stop", car, new Vector3(0, 0, -2.1f)).AddComponent<Light>() };
		muve.wheels = Wheels<WheelSamy>(car, -0.5f);
		GameObject body = Part("body", car, Vector3.zero);
		body.AddComponent<povorotkoles>();
		car.AddComponent<renderertraffic>().MeshTraffic = new[] { body.AddComponent<Renderer>() };
		return Host.Prefab(car);
	}

	static T[] Wheels<T>(GameObject car, float y) where T : Component
	{
		string[] names = { "WheelFL", "WheelFR", "WheelRL", "WheelRR" };
		T[] wheels = new T[4];
		for (int i = 0; i < 4; i++)
			wheels[i] = Part(names[i], car, new Vector3(i % 2 == 0 ? -0.8f : 0.8f, y, i < 2 ? 1.35f : -1.35f)).AddComponent<T>();
		return wheels;
	}

	static GameObject Passenger()
	{
		return Host.Prefab(new GameObject("Passanger") { tag = "Passanger" });
	}

	static GameObject Part(string name, GameObject parent, Vector3 local)
	{
		GameObject go = new GameObject(name);
		// The parent is set first because its setter keeps the world position. The local offset is
		// written afterwards so that it is measured from the parent.
		go.transform.parent = parent.transform;
		go.transform.localPosition = local;
		return go;
	}

	static T Add<T>(GameObject go) where T : Component
	{
		T c = go.AddComponent<T>();
		// Null Texture2D, GUISkin and Material fields get a blank one named after the field. Every
		// GUIStyle gets a new background of that name, even one already set, and GUI records show
		// that name in screen output.
		foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			if (f.FieldType == typeof(Texture2D) && f.GetValue(c) == null) f.SetValue(c, new Texture2D(1, 1) { name = f.Name });
			if (f.FieldType == typeof(GUISkin) && f.GetValue(c) == null) f.SetValue(c, new GUISkin { name = f.Name });
			if (f.FieldType == typeof(Material) && f.GetValue(c) == null) f.SetValue(c, new Material { name = f.Name });
			if (f.FieldType == typeof(GUIStyle)) ((GUIStyle)f.GetValue(c)).normal.background = new Texture2D(1, 1) { name = f.Name };
		}
		return c;
	}
}
