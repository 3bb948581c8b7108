using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class DrivingTests
{
	[Fact]
	public void HoldingAccelerateSpeedsUpAndTheAutomaticShiftsUpPast6000Rpm()
	{
		Play.Race();
		Play.Run("frames 5", "key UpArrow");
		Drivetrain drivetrain = Play.Find<Drivetrain>();
		for (int i = 0; i < 200 && drivetrain.gear == 2; i++) Play.Run("frames 1");
		Assert.Equal(3, drivetrain.gear);
		Assert.True(drivetrain.rpm > 6000, "shifted at " + drivetrain.rpm);
		Play.Run("frames 200");
		Assert.True(Play.Speed > 25, "speed " + Play.Speed);
		Assert.True(drivetrain.gear > 3);
	}

	// The front wheels turn the nose to the side steered, the velocity follows, and the car keeps the road.
	[Fact]
	public void SteeringLeftThenRightTurnsTheHeadingToEachSideAndTheCarStaysOnTheRoad()
	{
		Play.Race();
		Play.Run("key UpArrow", "frames 150", "unkey UpArrow", "key LeftArrow", "frames 20", "unkey LeftArrow", "frames 20");
		Transform car = GameObject.FindWithTag("Player").transform;
		Assert.InRange(car.rotation.eulerAngles.y, 270, 359);
		Assert.True(Vector3.Dot(car.GetComponent<Rigidbody>().velocity.normalized, car.forward) > 0.99f);
		Play.Run("key RightArrow", "frames 40", "unkey RightArrow", "frames 20");
		Assert.InRange(car.rotation.eulerAngles.y, 1, 90);
		Assert.True(Vector3.Dot(car.GetComponent<Rigidbody>().velocity.normalized, car.forward) > 0.99f);
		Assert.InRange(car.position.y, 0.5f, 1.5f);
		Assert.InRange(car.position.x, -9, 9);
	}

	// Brakes from about 120 km/h for 5 s; returns the brake values CarController set and the lowest slip.
	static (HashSet<float> brakes, float slip) BrakeFromSpeed(int abs)
	{
		Play.Race(("ABS", abs));
		Play.Run("key UpArrow", "frames 300", "unkey UpArrow", "key DownArrow");
		HashSet<float> brakes = new HashSet<float>();
		float slip = 0;
		for (int i = 0; i < 260; i++)
		{
			Play.Run("frames 1");
			brakes.Add(Play.Find<CarController>().brake);
			slip = Mathf.Min(slip, Play.Find<Drivetrain>().slipRatio);
		}
		return (brakes, slip);
	}

	[Fact]
	public void BrakingHardSlidesAbsPulsesTheBrakeAndAStopTurnsToReverse()
	{
		var on = BrakeFromSpeed(0);
		Assert.True(on.slip < -0.25f, "slip " + on.slip);
		Assert.Contains(0.48f, on.brakes);
		Assert.Contains(0.03f, on.brakes);
		var off = BrakeFromSpeed(1);
		Assert.Contains(1f, off.brakes);
		Assert.DoesNotContain(0.48f, off.brakes);
		// Held at a standstill, the brake key backs the car up in reverse with the back lights on.
		CarController car = Play.Find<CarController>();
		Assert.Equal(0, Play.Find<Drivetrain>().gear);
		Assert.True(car.BackLight[0].enabled);
		Assert.True(Vector3.Dot(car.GetComponent<Rigidbody>().velocity, car.transform.forward) < -0.5f);
		// Let go, rolled back to a near stop and held again, it backs up at once.
		Play.Run("unkey DownArrow");
		for (int i = 0; i < 1000 && car.GetComponent<Rigidbody>().velocity.magnitude > 0.01f; i++) Play.Run("frames 1");
		Play.Run("key DownArrow");
		for (int i = 0; i < 5; i++)
		{
			Play.Run("frames 1");
			Assert.True(Vector3.Dot(car.GetComponent<Rigidbody>().velocity, car.transform.forward) < 0);
		}
	}

	[Fact]
	public void ASlideLaysSkidMarksThatBecomeAMesh()
	{
		BrakeFromSpeed(1);
		Mesh mesh = Play.Find<Skidmarks>().GetComponent<MeshFilter>().mesh;
		Assert.NotEmpty(mesh.vertices);
		Assert.Equal(mesh.vertices.Length / 4 * 6, mesh.triangles.Length);
	}

	// A traffic car on a long ground box drives at a box 60 ahead; returns the gap where it first stops.
	static float TrafficStopsShortOf(string tag)
	{
		Host.Reset();
		Scenes.Register();
		Host.Scenes[9] = () =>
		{
			BoxCollider ground = new GameObject("ground").AddComponent<BoxCollider>();
			ground.center = new Vector3(0, -0.5f, 0);
			ground.size = new Vector3(20, 1, 400);
			BoxCollider wall = new GameObject("wall") { tag = tag }.AddComponent<BoxCollider>();
			wall.transform.position = new Vector3(0, 1, -60);
			new GameObject("player") { tag = "Player" };
			Object.Instantiate(Scenes.Traffic("trafficR"), new Vector3(0, 1, -150), Quaternion.identity);
		};
		Host.Load(9);
		TrMUVE car = Play.Find<TrMUVE>();
		bool braked = false;
		for (int i = 0; i < 3000; i++)
		{
			Play.Run("frames 1");
			braked |= car.stop[0].enabled;
			if (braked && car.GetComponent<Rigidbody>().velocity.z < 0.05f) break;
		}
		Assert.True(braked);
		Assert.True(car.GetComponent<renderertraffic>().MeshTraffic[0].enabled);
		return -60.5f - car.rays.position.z;
	}

	[Fact]
	public void TrafficBrakesBeforeABoxAndABordurLetsItCloser()
	{
		float wall = TrafficStopsShortOf("Untagged"), bordur = TrafficStopsShortOf("bordur");
		Assert.InRange(bordur, 0, wall - 1);
		GameObject.FindWithTag("Player").transform.position = new Vector3(0, 0, 500);
		Play.Run("frames 1");
		Assert.False(Play.Find<renderertraffic>().MeshTraffic[0].enabled);
	}

	// With turns on and the player's car parked, each traffic car made in the first 30 s keeps within 0.5
	// of the middle of the lane it was made in, on every road piece it is over, straight or turned.
	[Fact]
	public void TrafficKeepsItsLaneAlongStraightsAndThroughBends()
	{
		Play.Load(2, ("select", 2));
		Dictionary<GameObject, float> lanes = new Dictionary<GameObject, float>();
		for (int i = 0; i < 150; i++)
		{
			Play.Run("frames 10");
			Generic road = Play.Find<Generic>();
			foreach (GameObject car in road.insT.Concat(road.insTT).Select(t => t.Instantiated))
				foreach (Transform piece in road.FwdGens.Concat(road.BackGens).Select(g => g.Instantiated.transform))
				{
					Vector3 p = Quaternion.Inverse(piece.rotation) * (car.transform.position - piece.position);
					if (p.z < 0 || p.z >= 30) continue;
					if (!lanes.ContainsKey(car)) lanes[car] = p.x;
					Assert.InRange(p.x, lanes[car] - 0.5f, lanes[car] + 0.5f);
				}
		}
		Assert.Equal(4, lanes.Values.Select(x => (int)x).Distinct().Count());
	}
}
