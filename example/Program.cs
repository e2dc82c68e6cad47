// The start: this program does the host's (Unity's) part, as a scene would be loaded and played.
// It builds each scene, sets the inspector fields, sends Awake, Start, Update and OnTriggerEnter,
// and moves a body by its velocity each frame as physics would.
using System;
using UnityEngine;

class Program
{
	/// <summary>
	/// Seconds per simulated frame, used both as Time.deltaTime and to move a body by its velocity:
	/// at 16 units per second an arrow goes 0.32 per frame, and at game speed 2 (velocity 32) it
	/// goes 0.64.
	/// </summary>
	const float FrameTime = 0.02f;

	/// <summary>
	/// Kept static so Frames can send Update to the camera as well; the camera's shake advances
	/// only in frames that Frames runs.
	/// </summary>
	static GameObject _cameraObject;

	/// <summary>
	/// Runs four scenes in a fixed order that shares state: the game speed set to 2 in the
	/// straight-arrow scene still applies to the curved arrow, and the ending scene leaves
	/// Time.deltaTime at 0.5.
	/// </summary>
	static void Main()
	{
		Console.WriteLine("== in-game scene ==");
		GameObject mgrObject = new GameObject("InGameMgr");
		InGameMgr mgr = mgrObject.AddComponent<InGameMgr>();
		// Fields are set before Awake is sent, because AddComponent does not send it.
		mgr._eInGameMode = InGameMgr.InGameMode.Story;
		mgr._listNPC.Add(new GameObject("NPC 0"));
		mgr._listNPC.Add(new GameObject("NPC 1"));
		_cameraObject = new GameObject("Main Camera");
		_cameraObject.transform.position = new Vector3(0f, 5f, -5f);
		// The camera starts at (0, 5, -5); CameraMgr.SetShake records the position the camera has
		// when a shake begins, and Update puts it back there when the shake ends.
		mgr._cameraMgr = _cameraObject.AddComponent<CameraMgr>();
		// Tags decide the reaction the tests expect from a hit: BG_COLL holds the arrow on the
		// board, and BG_COLL_BOUNCE sends it back.
		GameObject board = MakeTarget("Board", "BG_COLL", new Vector3(0f, 1f, 10f), 0f);
		GameObject reflector = MakeTarget("Reflector", "BG_COLL_BOUNCE", new Vector3(6f, 1f, 8f), 0f);
		// Sets InGameMgr.instance to this manager, and is sent before any arrow is made.
		mgrObject.SendMessage("Awake");
		// CameraMgr has no Awake, so this finds no method and does nothing.
		_cameraObject.SendMessage("Awake");
		Console.WriteLine("mode " + mgr._eInGameMode + ", NPCs " + mgr.GetNPCCount());

		Console.WriteLine("== straight arrow ==");
		GameObject arrow = Shoot("Arrow 1", new Vector3(0f, 1f, 0f), 10f, 0);
		Rigidbody body = arrow.GetComponent<Rigidbody>();
		ArrowCtrl ctrl = arrow.GetComponent<ArrowCtrl>();
		ctrl.InitPenetrateNPCFlag();
		Console.WriteLine("shot: velocity " + body.velocity + ", arrows in flight " + mgr.GetLiveArrowCount());
		Frames(arrow, 10);
		// SetPause keeps no flag of its own: it only calls the listeners added with
		// AddNoticePause, and with none it does nothing, so any change to the velocity printed
		// below comes from those listeners.
		mgr.SetPause(true);
		Console.WriteLine("paused: velocity " + body.velocity + ", position " + arrow.transform.position);
		// Frames still moves a non-kinematic body by its velocity, so the position stays put only
		// if pausing zeroed that velocity.
		Frames(arrow, 5);
		Console.WriteLine("5 paused frames later: position " + arrow.transform.position);
		mgr.SetPause(false);
		Console.WriteLine("resumed: velocity " + body.velocity);
		// Stores 2 and notifies listeners; from now on GetInGameDeltaTime without ignoreGameSpeed
		// returns twice Time.deltaTime, while the camera shake still runs on plain Time.deltaTime.
		mgr.SetGameSpeed(2f);
		Console.WriteLine("game speed 2: velocity " + body.velocity);
		// Steps frames until the arrow's z reaches the board's z of 10, then sends the trigger.
		FlyTo(arrow, board);
		Console.WriteLine("hit the board: held " + ctrl.IsHold() + ", position " + arrow.transform.position
			+ ", parent " + arrow.transform.parent.gameObject.name + ", arrows in flight " + mgr.GetLiveArrowCount());
		// Taken after the hit, so each offset below is measured from this position: CameraMgr
		// moves by (sin a, cos a) times a power that falls along a quarter sine toward 0 as the
		// timer nears the shake time.
		Vector3 cameraPosition = _cameraObject.transform.position;
		for (int n = 0; n < 3; n++)
		{
			Frames(arrow, 2);
			Vector3 offset = _cameraObject.transform.position - cameraPosition;
			Console.WriteLine("camera shake: offset x " + offset.x.ToString("F4") + ", y " + offset.y.ToString("F4"));
		}
		// After 16 frames, 0.32 seconds of shake timer in all, the shake is expected to be over,
		// and its end puts the camera back exactly where it started.
		Frames(arrow, 10);
		Console.WriteLine("after the shake: camera at " + _cameraObject.transform.position);
		// The two IsMaxWithAddPenetrateCount calls run left to right, and by the tests each call
		// counts, so they can print different values.
		Console.WriteLine("NPC 1 penetrated " + ctrl.IsPenetrateNPC(1) + "; first hit past max " + ctrl.IsMaxWithAddPenetrateCount()
			+ ", second hit past max " + ctrl.IsMaxWithAddPenetrateCount());

		Console.WriteLine("== curved arrow (game speed still 2) ==");
		arrow = Shoot("Arrow 2", new Vector3(5f, 1f, 0f), 0f, 1);
		body = arrow.GetComponent<Rigidbody>();
		// At game speed 2 these 5 frames are 0.2 seconds of in-game time; by the tests' figures of
		// 32t forward and 18t² to the right, the arrow ends near (5.72, 1, 6.4).
		Frames(arrow, 5);
		Console.WriteLine("5 frames: position " + arrow.transform.position + ", facing " + arrow.transform.eulerAngles.y.ToString("F1"));
		// The reflector is at z 8, so the loop stops on the first frame with z at or past 8.
		FlyTo(arrow, reflector);
		Console.WriteLine("bounced: position " + arrow.transform.position + ", velocity " + body.velocity
			+ ", gravity " + body.useGravity + ", spin " + body.angularVelocity + ", arrows in flight " + mgr.GetLiveArrowCount());
		ctrl = arrow.GetComponent<ArrowCtrl>();
		Console.WriteLine("last path crossed the head line z=7.9: " + ctrl.GetCrossLine(new Vector3(4f, 1f, 7.9f), new Vector3(8f, 1f, 7.9f))
			+ ", z=5: " + ctrl.GetCrossLine(new Vector3(4f, 1f, 5f), new Vector3(8f, 1f, 5f)));
		ctrl.ChangePostionToHeadCenter(new Vector3(6f, 1.5f, 7.9f));
		Console.WriteLine("moved to the path's point nearest the head at (6, 1.5, 7.9): " + arrow.transform.position);

		Console.WriteLine("== ending scene ==");
		GameObject panel = new GameObject("Credits");
		UIMovingCtrl moving = panel.AddComponent<UIMovingCtrl>();
		moving._arrMovePosition = new Vector3[] { new Vector3(0f, -600f, 0f), new Vector3(0f, 600f, 0f) };
		moving._moveTime = 3f;
		GameObject ending = new GameObject("Ending");
		ending.AddComponent<EndingCtrl>()._movingPanel = panel;
		panel.SendMessage("Awake");
		ending.SendMessage("Awake");
		ending.SendMessage("Start");
		// With _moveTime 3 and half-second updates, a started move ends on the sixth Update, when
		// the timer reaches 3 and the panel snaps to its target; each earlier update moves it a
		// sixth of the way.
		Time.deltaTime = 0.5f;
		while (panel.transform.position.y < 600f)
		{
			panel.SendMessage("Update");
			ending.SendMessage("Update");
			Console.WriteLine("credits at " + panel.transform.position);
		}
		ending.GetComponent<EndingCtrl>().OnCheck();
		Console.WriteLine("OK pressed: BGM playing " + SoundMgr.Instance.GetComponent<AudioSource>().isPlaying);
		// Each Fader Update works only on the head of its queue: a fade step takes updates until
		// its timer reaches its time, and a LoadLevel step sets loadedLevelName in one update, so
		// this loop needs such a step for scMainMenu queued.
		while (Application.loadedLevelName != "scMainMenu")
		{
			Fader.Instance.gameObject.SendMessage("Update");
		}
		Console.WriteLine("level loaded: " + Application.loadedLevelName + " behind a cover of alpha " + Fader.Instance._fCoverAlpha);
		// Relies on a fade to 0 queued after the load; the last update of a fade step sets the
		// target alpha exactly, so the loop ends at 0.
		while (Fader.Instance._fCoverAlpha > 0f)
		{
			Fader.Instance.gameObject.SendMessage("Update");
		}
		Console.WriteLine("faded back in: cover alpha " + Fader.Instance._fCoverAlpha);

		Console.WriteLine("== save data ==");
		FileSaveData save = new FileSaveData(10, 2, 2);
		save.DeleteAllSaveFile();
		save.LoadAllData();
		Console.WriteLine("first run " + save.GetIsFirstRun());
		save._arrLevelPlayData[0]._nStageState.SetValue((int)FileSaveData.StageState.Clear);
		save._arrLevelPlayData[0]._nStarCount.SetValue(3);
		save._arrLevelPlayData[0]._fClearTime.SetValue(12.5f);
		save._arrDefencePlayData[1]._nScore.SetValue(420);
		save.SetLasteClearLevel(0);
		save.SaveGameDataOneLevel(0);
		save.SetBGMFlag(false);
		save.SetJoystickScale(1.25f);
		save.ModeRankView(3, 7);
		save._pcData._nLevel.SetValue(2);
		save._pcData._openSkinList.Add(new SInt(3));
		save._skillSelectInfo[0].Add(4);
		save.SavePlayerData();
		// A separate instance, so the values printed below come only from what its LoadAllData
		// reads.
		FileSaveData loaded = new FileSaveData(10, 2, 2);
		loaded.LoadAllData();
		loaded.FindLastClearLevel();
		Console.WriteLine("read back: first run " + loaded.GetIsFirstRun() + ", last clear level " + loaded._levelPlayDataHead._nLastClearLevel.GetValue()
			+ ", level 0 stars " + loaded._arrLevelPlayData[0]._nStarCount.GetValue() + " in " + loaded._arrLevelPlayData[0]._fClearTime.GetValue() + "s"
			+ ", defence 1 score " + loaded._arrDefencePlayData[1]._nScore.GetValue());
		Console.WriteLine("read back: BGM " + loaded.GetBGMFlag() + ", joystick " + loaded.GetJoystickScale()
			+ ", ranks " + loaded.GetLastViewDefenceRank() + "/" + loaded.GetLastViewStoryRank());
		Console.WriteLine("read back: player level " + loaded._pcData._nLevel.GetValue() + ", skins " + loaded._pcData._openSkinList[0].GetValue()
			+ "," + loaded._pcData._openSkinList[1].GetValue() + ", skill slot 0 " + loaded._skillSelectInfo[0][0]);
	}

	/// <summary>
	/// Targets get a plain Collider, not a trigger; the arrow's OnTriggerEnter receives it, and its
	/// tag selects the reaction.
	/// </summary>
	static GameObject MakeTarget(string name, string tag, Vector3 position, float yaw)
	{
		GameObject target = new GameObject(name);
		target.tag = tag;
		target.transform.position = position;
		target.transform.eulerAngles = new Vector3(0f, yaw, 0f);
		target.AddComponent<Collider>();
		return target;
	}

	/// <summary>
	/// Components are added before Awake, and SetCurve is called between Awake and Start; the tests
	/// call it before Awake.
	/// </summary>
	static GameObject Shoot(string name, Vector3 position, float yaw, int curve)
	{
		GameObject arrow = new GameObject(name);
		arrow.transform.position = position;
		arrow.transform.eulerAngles = new Vector3(0f, yaw, 0f);
		arrow.AddComponent<Rigidbody>();
		// Starts as a trigger; the bounce test expects it to stop being one.
		arrow.AddComponent<CapsuleCollider>().isTrigger = true;
		ArrowCtrl ctrl = arrow.AddComponent<ArrowCtrl>();
		arrow.SendMessage("Awake");
		ctrl.SetCurve(curve);
		arrow.SendMessage("Start");
		return arrow;
	}

	/// <summary>Unity's frames: Update to each object, then the body moved by its velocity.</summary>
	static void Frames(GameObject arrow, int count)
	{
		// Set on each call, so Frames always steps 0.02 seconds, whatever earlier code left in
		// Time.deltaTime.
		Time.deltaTime = FrameTime;
		for (int n = 0; n < count; n++)
		{
			// Update runs before the move, so a velocity changed in Update, such as by a pause or
			// a bounce, is used in this same frame; kinematic bodies are left where they are.
			arrow.SendMessage("Update");
			_cameraObject.SendMessage("Update");
			Rigidbody body = arrow.GetComponent<Rigidbody>();
			if (!body.isKinematic)
			{
				arrow.transform.position += body.velocity * FrameTime;
			}
		}
	}

	/// <summary>Frames until the arrow passes the target's z, then the trigger.</summary>
	static void FlyTo(GameObject arrow, GameObject target)
	{
		int frames = 0;
		// Stops on the first frame whose z is at or past the target's, so the arrow can overshoot
		// by up to one frame of travel, 0.64 at 32 units per second; the loop only ends if the
		// arrow has a positive z velocity.
		while (arrow.transform.position.z < target.transform.position.z)
		{
			Frames(arrow, 1);
			frames++;
		}
		Console.WriteLine(frames + " frames later at " + arrow.transform.position + ": OnTriggerEnter " + target.name);
		// The target's Collider is passed as the message's one argument.
		arrow.SendMessage("OnTriggerEnter", target.GetComponent<Collider>());
	}
}
