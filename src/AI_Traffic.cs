/*
 * Runs traffic along one waypoint set once Go has copied its child points and the player. Each
 * Update removes cars beyond the outer distance, spawns at most one car on the first point inside
 * the distance band that no car is near, then moves every car toward its target point and advances
 * the target on arrival. Cars and their target indices live in two parallel lists that always grow
 * and shrink together, so index i in one matches index i in the other.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps traffic on one waypoint set of the map: cars appear on points between the two distances
/// from the player, drive from point to point and are removed once they are farther away than the
/// outer distance.
/// </summary>
public class AI_Traffic : MonoBehaviour {

	public DayNight dayNight;
	public int maxCars = 4;
	public float citySpeed = 10;//m/s
	public float highwaySpeed = 25;//m/s
	Transform[] points;
	GameObject player;
	float minDistance;
	float maxDistance;
	int step;
	bool highway;
	bool allowTrucks;
	int spawned;
	List<Transform> cars = new List<Transform>();
	List<int> targets = new List<int>();

	#region Functions
	//-------------------------------------------------------------
	public void Go(Transform waypoints, GameObject player, float minDistance, float maxDistance, bool reverse, bool highway, bool allowTrucks){
		points = new Transform[waypoints.childCount];
		for(int i=0;i<points.Length;i++){
			points[i] = waypoints.GetChild(i);
		}
		this.player = player;
		this.minDistance = minDistance;
		this.maxDistance = maxDistance;
		// The step direction is applied by Next, so a reversed set is driven from the last point
		// toward the first.
		step = reverse ? -1 : 1;
		this.highway = highway;
		this.allowTrucks = allowTrucks;
	}
	#endregion

	void Update () {
		if(player == null){
			return;
		}
		Vector3 center = player.transform.position;
		// Walks backwards so that RemoveAt does not shift a car that has not been checked yet.
		for(int i=cars.Count-1;i>=0;i--){
			if(Vector3.Distance(cars[i].position, center) > maxDistance){
				Destroy(cars[i].gameObject);
				cars.RemoveAt(i);
				// Removed together with its car to keep the two lists aligned.
				targets.RemoveAt(i);
			}
		}
		if(cars.Count < maxCars){
			for(int p=0;p<points.Length;p++){
				float d = Vector3.Distance(points[p].position, center);
				if(d >= minDistance && d <= maxDistance && Free(points[p].position)){
					Spawn(p);
					break;
				}
			}
		}
		// The distance covered this frame, for example 25 m/s times a 0.02 s frame gives 0.5 per
		// frame.
		float move = (highway ? highwaySpeed : citySpeed)*Time.deltaTime;
		for(int i=0;i<cars.Count;i++){
			Vector3 target = points[targets[i]].position;
			cars[i].position = Vector3.MoveTowards(cars[i].position, target, move);
			// A car counts as arrived within 0.01 of its point and then heads for the following
			// one.
			if(Vector3.Distance(cars[i].position, target) < 0.01f){
				targets[i] = Next(targets[i]);
			}
		}
	}

	//-------------------------------------------------------------
	// Every third car is a truck where trucks are allowed.
	void Spawn(int p){
		// The counter grows on every spawn, so the 3rd, 6th, 9th and later cars are trucks when
		// trucks are allowed.
		string kind = (allowTrucks && spawned%3 == 2) ? "truck" : "car";
		GameObject car = (GameObject) Instantiate(Resources.Load("Vehicles/traffic/" + kind), points[p].position, points[p].rotation);
		cars.Add(car.transform);
		targets.Add(Next(p));
		spawned++;
	}

	//-------------------------------------------------------------
	bool Free(Vector3 position){
		foreach(Transform car in cars){
			if(Vector3.Distance(car.position, position) < 20){
				return false;
			}
		}
		return true;
	}

	//-------------------------------------------------------------
	int Next(int p){
		// Adding the length keeps the value non-negative before the modulo, for example 13 points,
		// step -1 and p 0 give (0-1+13)%13 = 12.
		return (p+step+points.Length)%points.Length;
	}
}
