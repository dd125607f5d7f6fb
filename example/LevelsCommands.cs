// The rooms behind the Hall's door "DoorCommands" (screenplay rows 140-199): their scripts use the
// interpreter's commands for flow, variables, scenes, characters, animation, camera and sound.
using UnityEngine;

static class LevelsCommands
{
	// Things in rows in front of the camera, a nearer row lower so that it does not hide the row behind
	static void Things(float z, params string[] names)
	{
		for (int i = 0; i < names.Length; i++) Levels.Thing(names[i], new Vector3(-9 + 2.5f * i, z / 4, z), Vector3.one);
	}

	// A room with the waypoints p1-p3 and a player whose walk stops when blocked (Inspector thresholds for this scale)
	static GameObject Room(string player)
	{
		Levels.RoomCamera();
		Levels.WayPoints(new Vector3(-6, 0, -2), new Vector3(0, 0, -2), new Vector3(6, 0, -2));
		GameObject p = Levels.Player(player);
		p.GetComponent<PlayerMovement>().stopTreshold = 0.01f;
		return p;
	}

	[Level("CmdFlow")]
	static void Flow()
	{
		Levels.RoomCamera();
		Things(0, "Abacus", "Dice", "Bell", "Clock", "Alarm", "Hourglass", "Key1", "KeyOk");
		Things(4, "Scroll", "Gong", "Radio", "Window", "Plug", "DoorScenes", "DoorWalk", "DoorShow");
		Levels.Thing("Wall", new Vector3(0, 8, 12), new Vector3(30, 4, 0.2f));
		Levels.Label("pinInput", null, 0.5f, 0.8f);
	}

	[Level("CmdScenes")]
	static void Scenes()
	{
		Room("Player");
		Things(4, "Arch", "Lever", "Reset", "Finish", "Back");
	}

	[Level("CmdScenes2")]
	static void Scenes2()
	{
		Room("Player");
		Things(4, "Back2", "Exit");
	}

	[Level("CmdWalk")]
	static void Walk()
	{
		Room("Player");
		Things(4, "Post", "Plank", "Rope", "Statue", "Mirror", "Shadow", "Whistle", "Back3", "Portal");
		NavMeshArea bridge = Levels.Obj("Bridge", null, typeof(NavMeshArea)).GetComponent<NavMeshArea>();
		bridge.transform.position = new Vector3(3, 0, -2);
		bridge.layer = 3;
		bridge.size = new Vector3(1, 1, 4);
	}

	[Level("CmdWalk2")]
	static void Walk2()
	{
		Room("Girl");
		Things(4, "Portal2");
	}

	[Level("CmdShow")]
	static void Show()
	{
		Room("Player");
		Things(4, "Drum", "Chair", "Flag", "Dial", "Crate", "Vase", "Curtain", "Camera", "Switch", "Back4");
		TexturePageAnimation dial = GameObject.Find("Dial").AddComponent<TexturePageAnimation>();
		dial.frameCount = dial.framesInX = 4;
		dial.framesInY = 1;
		dial.loop = dial.startAnimation = false;
		GameObject.Find("Crate").AddComponent<MoveObj2>();
		Levels.Gui("Poster", null, 0.85f, 0.8f, 120, 80);
		Levels.Obj("RoomLight", null, typeof(Light));
		// the close-up's camera stands where the room's does (the game puts its panels at the camera's x and y) and looks back
		Camera cam1 = Levels.Obj("cam1", null, typeof(Camera)).GetComponent<Camera>();
		cam1.transform.position = new Vector3(0, 0, -20);
		cam1.transform.rotation = Quaternion.Euler(0, 180, 0);
		Levels.Thing("Lens", new Vector3(0, 1, -40), Vector3.one);
	}
}
