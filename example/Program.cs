// The start: does the engine's part for one scene. A pedestrian walks a path of 60 waypoints, the player's car drives
// past it at 10 units a second, and the ads show; every 5 seconds of game time it prints the scene.
using System;
using UnityEngine;

var path = new GameObject ("path");
for (int i = 0; i < 60; i++) {
	var point = new GameObject ("waypoint " + i) { tag = "path" };
	point.transform.position = new Vector3 (4 * i, 0, 0);
	point.transform.SetParent (path.transform);
	point.AddComponent<Collider> ();
}
var man = new GameObject ("pedestrian").AddComponent<AIHumanScript> ();
man.path = path.transform;
var car = new GameObject ("car") { tag = "Player" };
car.AddComponent<Collider> ();
var controller = car.AddComponent<CarController> ();
var ads = new GameObject ("ads").AddComponent<AdsManager> ();
Engine.Frame (0.1f);
ads.showAd ();
for (int frame = 1; frame <= 1300; frame++) {
	car.transform.position = new Vector3 (frame - 30, 0, 5);
	Engine.Frame (0.1f);
	if (frame % 50 == 0) {
		var at = man.transform.position;
		string pedestrian = Engine.scene.Contains (man.gameObject)
			? $"at ({at.x:0.0}, {at.z:0.0}) heading for {man.currentDest.gameObject.name}, {(man.isMoving ? "walking" : "stopped")}"
			: "gone";
		Console.WriteLine ($"{frame / 10}s: pedestrian {pedestrian}; car at x {frame - 30}, nearest {controller.nearestPathPoint?.name}");
	}
}
