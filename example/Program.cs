// The start: makes one level's objects and wires their fields as the engine and a scene would,
// then reads commands: wait S, tap X Y, load LEVEL.
using System;
using UnityEngine;

class Program
{
	static void Main()
	{
		// Each AddComponent on an active object runs that component's Awake at once, so
		// CustomResourcesManager.Instance and UserInterface.Instance are set before the later
		// objects are built.
		new GameObject("resources").AddComponent<CustomResourcesManager>();
		new GameObject("ui").AddComponent<UserInterface>();
		new GameObject("banner").AddComponent<FullScreenBannerCustom>().DebugMode = true;
		Transform needle = new GameObject("needle").AddComponent<RotateIntoPlace>().transform;
		
		// The metro train, driven round a loop of nav points from the camera
		GameObject metro = new GameObject("metro");
		// NavTrain writes this body's velocity in FixedUpdate, and Engine.Step then moves the
		// metro by that velocity times 0.02 s.
		metro.AddComponent<Rigidbody>();
		NavTrain nav = metro.AddComponent<NavTrain>();
		// A square loop whose index NavTrain wraps. The metro starts at (0, 0, 0), within 1 unit
		// of point 0, so the first FixedUpdate already aims it at point 1, (0, 0, 20).
		nav.navPoints = new Transform[] { Point(0, 0), Point(0, 20), Point(20, 20), Point(20, 0) };
		AutoTrain auto = metro.AddComponent<AutoTrain>();
		auto.anim = metro.AddComponent<Animation>();
		auto.lights = new GameObject("lights");
		auto.openLeftDoors = new AnimationClip { name = "open_left" };
		auto.closeLeftDoors = new AnimationClip { name = "close_left" };
		auto.openRightDoors = new AnimationClip { name = "open_right" };
		auto.closeRightDoors = new AnimationClip { name = "close_right" };
		new GameObject("camera").AddComponent<CameraNT>().NT = nav;
		
		// Mini-scene platform: the player's train glides to its Target
		GameObject platform = new GameObject("platform");
		// The platform is made inactive before its components are added, so their Awake and
		// OnEnable wait for SetActive(true) below, after the director exists.
		platform.SetActive(false);
		platform.transform.position = new Vector3(-20, 0, 0);
		platform.AddComponent<Animation>();
		AnimateTrain train = platform.AddComponent<AnimateTrain>();
		train.Target = Point(-5, 0);
		train.openDoorTexture = new Texture2D { name = "open_door" };
		train.closeDoorTexture = new Texture2D { name = "close_door" };
		train.openDoors = new AnimationClip { name = "open_doors" };
		train.closeDoors = new AnimationClip { name = "close_doors" };
		train.peopleAnimations = new Animation[] { new GameObject("man").AddComponent<Animation>(), new GameObject("woman").AddComponent<Animation>() };
		
		// Mini-scene station: the metro stops by itself
		GameObject station = new GameObject("station");
		station.SetActive(false);
		AnimateAutoTrain stop = station.AddComponent<AnimateAutoTrain>();
		stop.target = Point(0, 10);
		stop.train = auto;
		stop.dynamicBounds = new GameObject("bounds");
		stop.doors = Door.Left;
		
		// The director's index starts at 0, so the platform has to come first, since it is the
		// scene turned on next.
		new GameObject("director").AddComponent<MiniSceneDirector>().scenes = new GameObject[] { platform, station };
		platform.SetActive(true);
		
		string line;
		while((line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ');
			if(words[0] == "wait")
			{
				// A wait runs whole 0.02 s steps: wait 6 gives 300 steps and wait 5.1 gives 255,
				// with rounding absorbing a float quotient that falls just short.
				for(int i = (int)Math.Round(float.Parse(words[1]) / Time.deltaTime); i > 0; i--)
				{
					Engine.Step(false, 0, 0);
				}
			}else if(words[0] == "tap"){
				// A tap is itself one 0.02 s step, and every OnGUI in that step sees the tap.
				Engine.Step(true, float.Parse(words[1]), float.Parse(words[2]));
			}else if(words[0] == "load"){
				// No step runs here, so the screen printed below is still the one from the
				// previous step.
				Application.LoadLevel(words[1]);
			}else{
				Console.WriteLine("commands: wait S, tap X Y, load LEVEL");
				continue;
			}
			// Each status line starts with "metro (", the marker that the tests split the output
			// on.
			Console.WriteLine("metro " + Show(metro.transform.position) + " train " + Show(platform.transform.position) + " needle " + needle.localEulerAngles.z.ToString("F1"));
			foreach(string shown in Engine.screen)
			{
				Console.WriteLine("  " + shown);
			}
		}
	}
	
	static Transform Point(float x, float z)
	{
		Transform point = new GameObject("point").transform;
		point.position = new Vector3(x, 0, z);
		return point;
	}
	
	static string Show(Vector3 v)
	{
		return string.Format("({0:F1}, {1:F1}, {2:F1})", v.x, v.y, v.z);
	}
}
