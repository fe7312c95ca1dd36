/*
 * xUnit tests that build small scenes on the stub engine, step them with Engine.Frame and check
 * the scripts through their fields, the scene list and the console output they print. xUnit
 * creates a new Tests instance for each test, so the constructor clears the shared scene and
 * resets the ad flag before each one.
 */
using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// One class, so the tests run one at a time on the engine's shared scene.
public class Tests
{
	public Tests ()
	{
		Engine.scene.Clear ();
		Advertisement.ready = true;
	}

	static GameObject Make (string tag, float x, float z)
	{
		var g = new GameObject (tag) { tag = tag };
		g.transform.position = new Vector3 (x, 0, z);
		g.AddComponent<Collider> ();
		return g;
	}

	static AIHumanScript Pedestrian (float x, int destination, bool forward)
	{
		var path = new GameObject ("path");
		for (int i = 0; i < 60; i++)
			Make ("path", 10 * i, 0).transform.SetParent (path.transform);
		var man = new GameObject ("pedestrian").AddComponent<AIHumanScript> ();
		man.transform.position = new Vector3 (x, 3, 0);
		man.path = path.transform;
		man.currentDestNumber = destination;
		man.isMovingForward = forward;
		return man;
	}

	static string Output (Action action)
	{
		var output = new StringWriter ();
		Console.SetOut (output);
		action ();
		return output.ToString ();
	}

	[Theory]
	[InlineData (true, 59, 36)]
	[InlineData (false, 1, 58)]
	public void PedestrianWalksItsPathAndWraps (bool forward, int from, int next)
	{
		// With from 59 the pedestrian starts at x 585, 5 short of waypoint 59, and half a second
		// must bring it to 587.5; two more frames must turn it to waypoint 36, or to 58 when
		// walking back from 1.
		var man = Pedestrian (10 * from - 5, from, forward);
		// The player is about 100 units away, farther than the roughly 6 that stops a pedestrian
		// in the next test and nearer than the 151 that removes one.
		Make ("Player", 10 * from, 100);
		Engine.Frame (0.5f);
		Assert.Equal (new Vector3 (10 * from - 2.5f, 3, 0), man.transform.position);
		Engine.Frame (0.5f);
		Engine.Frame (0.5f);
		Assert.Same (man.path.GetChild (next), man.currentDest);
	}

	[Fact]
	public void PedestrianStopsWhileThePlayerIsNear ()
	{
		var man = Pedestrian (0, 5, true);
		var car = Make ("Player", 0, 5);
		Engine.Frame (0.5f);
		Assert.False (man.isMoving);
		Assert.Equal (new Vector3 (0, 3, 0), man.transform.position);
		car.transform.position = new Vector3 (0, 0, 11);
		Engine.Frame (0.5f);
		Assert.True (man.isMoving);
	}

	[Fact]
	public void PedestrianRemovesItselfWithNoPlayerAround ()
	{
		var man = Pedestrian (0, 5, true);
		Make ("Player", 0, 151);
		Engine.Frame (0.5f);
		Assert.DoesNotContain (man.gameObject, Engine.scene);
	}

	[Fact]
	public void CarKeepsItsNearestPathPoint ()
	{
		// The farther point is made first, so distance rather than creation order must pick near;
		// after the car jumps to x 100 it must still keep that point.
		Make ("path", 8, 0);
		var near = Make ("path", 3, 0);
		var car = Make ("Player", 0, 0).AddComponent<CarController> ();
		Engine.Frame (1);
		Assert.Same (near, car.nearestPathPoint);
		car.transform.position = new Vector3 (100, 0, 0);
		Engine.Frame (1);
		Assert.Same (near, car.nearestPathPoint);
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void AdsAtStart (bool ready)
	{
		Advertisement.ready = ready;
		var ads = new GameObject ("ads").AddComponent<AdsManager> ();
		// The first frame runs Start, which must show both Google ads whatever the flag says; only
		// showAdNow depends on it.
		string start = Output (() => Engine.Frame (1));
		Assert.Contains ("BANNER_AD_UNIT_ID shown at Bottom", start);
		Assert.Contains ("INTERSTITIAL_AD_UNIT_ID shown", start);
		Assert.Equal (ready, Output (ads.showAdNow).Contains ("Unity Ads video shown"));
	}

	[Fact]
	public void ShowAdRepeatsOnAGrowingSchedule ()
	{
		var ads = new GameObject ("ads").AddComponent<AdsManager> ();
		Engine.Frame (1);
		// Output at 51, 121 and 211 seconds means gaps of 50, 70 and 90 seconds after the first
		// show, alternating between interstitial and Unity Ads.
		var shown = new List<string> { Output (ads.showAd).Split (' ') [0] };
		for (int second = 2; second <= 211; second++) {
			string output = Output (() => Engine.Frame (1));
			if (output != "")
				shown.Add (second + " " + output.Split (' ') [0]);
		}
		Assert.Equal (new[] { "Unity", "51 interstitial", "121 Unity", "211 interstitial" }, shown);
	}

	[Fact]
	public void ConnectFailureIsLogged ()
	{
		Assert.Equal ("Tapjoy Connect Failure\n", Output (new GameObject ("ads").AddComponent<AdsManager> ().HandleConnectFailure));
	}
}
