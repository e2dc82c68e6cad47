/*
 * Tests an arrow's flight, pause, game speed, hits and counters in a scene built as Program builds
 * one. The constructor makes the manager, camera and NPCs and sets a 0.02-second frame; Shoot
 * makes and starts an arrow, Frames steps it, and HitTarget flies it to a tagged target at z 10
 * and sends the trigger. Each test then checks values on the body, the transform, the manager and
 * the camera.
 */
using UnityEngine;
using Xunit;

// The scenes share the engine's statics (Time, the managers' instances): one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Arrows as the in-game scene joins them: an InGameMgr with a camera and two NPCs, Awake and Start sent.
/// </summary>
public class ArrowTests
{
	InGameMgr _mgr;
	GameObject _camera;

	/// <summary>
	/// xUnit makes a new instance for each test, so each test gets a new manager, whose Awake
	/// points InGameMgr.instance at it and whose game speed starts at 1.
	/// </summary>
	public ArrowTests()
	{
		GameObject mgrObject = new GameObject("InGameMgr");
		_mgr = mgrObject.AddComponent<InGameMgr>();
		_mgr._listNPC.Add(new GameObject("NPC 0"));
		_mgr._listNPC.Add(new GameObject("NPC 1"));
		_camera = new GameObject("Camera");
		_mgr._cameraMgr = _camera.AddComponent<CameraMgr>();
		mgrObject.SendMessage("Awake");
		// Frames moves by Time.deltaTime rather than a constant, so this value is the step: 16
		// units per second gives 0.32 per frame.
		Time.deltaTime = 0.02f;
	}

	GameObject Shoot(float yaw, int curve)
	{
		GameObject arrow = new GameObject("Arrow");
		arrow.transform.eulerAngles = new Vector3(0f, yaw, 0f);
		arrow.AddComponent<Rigidbody>();
		arrow.AddComponent<CapsuleCollider>().isTrigger = true;
		// Here SetCurve comes before both Awake and Start.
		arrow.AddComponent<ArrowCtrl>().SetCurve(curve);
		arrow.SendMessage("Awake");
		arrow.SendMessage("Start");
		return arrow;
	}

	/// <summary>Frames as Unity plays them: Update, then the body moved by its velocity.</summary>
	void Frames(GameObject arrow, int count)
	{
		for (int n = 0; n < count; n++)
		{
			arrow.SendMessage("Update");
			_camera.SendMessage("Update");
			Rigidbody body = arrow.GetComponent<Rigidbody>();
			if (!body.isKinematic)
			{
				arrow.transform.position += body.velocity * Time.deltaTime;
			}
		}
	}

	/// <summary>A target at z 10; the arrow flies until it reaches it, then the trigger.</summary>
	GameObject HitTarget(GameObject arrow, string tag)
	{
		GameObject target = new GameObject("Target");
		target.tag = tag;
		target.transform.position = new Vector3(0f, 0f, 10f);
		target.AddComponent<Collider>();
		// For a straight shot at yaw 0 this takes 32 frames and ends near z 10.24; the hold test
		// then expects the arrow pulled back to 10.
		while (arrow.transform.position.z < 10f)
		{
			Frames(arrow, 1);
		}
		arrow.SendMessage("OnTriggerEnter", target.GetComponent<Collider>());
		return target;
	}

	[Fact]
	public void StraightShotFliesForwardAndScalesWithGameSpeed()
	{
		GameObject arrow = Shoot(90f, 0);
		Rigidbody body = arrow.GetComponent<Rigidbody>();
		Assert.Equal(16f, body.velocity.x, 3);
		Assert.Equal(0f, body.velocity.z, 3);
		Assert.Equal(1, _mgr.GetLiveArrowCount());

		_mgr.SetGameSpeed(2f);
		Assert.Equal(32f, body.velocity.x, 3);
		Frames(arrow, 1);
		// 32 units per second over one 0.02-second frame is 0.64.
		Assert.Equal(0.64f, arrow.transform.position.x, 3);
	}

	[Fact]
	public void PauseStopsArrowsAndResumeGivesBackTheirFlight()
	{
		GameObject straight = Shoot(0f, 0);
		GameObject curved = Shoot(0f, 1);
		Rigidbody body = straight.GetComponent<Rigidbody>();
		// Set by hand so the resume can be checked to give it back.
		body.angularVelocity = new Vector3(0f, 0f, 3f);
		Frames(curved, 1);
		Vector3 curvedPosition = curved.transform.position;

		_mgr.SetPause(true);
		Assert.Equal(0f, body.velocity.z);
		Assert.Equal(0f, body.angularVelocity.z);
		Frames(straight, 3);
		Frames(curved, 3);
		Assert.Equal(0f, straight.transform.position.z);
		// The curved arrow must not drift during the pause either, so its own Update must stop
		// moving it.
		Assert.Equal(curvedPosition.z, curved.transform.position.z);

		_mgr.SetPause(false);
		Assert.Equal(16f, body.velocity.z, 3);
		Assert.Equal(3f, body.angularVelocity.z);
		Frames(curved, 1);
		Assert.True(curved.transform.position.z > curvedPosition.z);
	}

	[Fact]
	public void CurvedArrowBendsOnInGameTimeAndFacesItsMotion()
	{
		_mgr.SetGameSpeed(2f);
		GameObject arrow = Shoot(0f, 1);
		Frames(arrow, 5);

		// 0.2s of in-game time: 32t forward, 18t² to the right.
		Assert.Equal(6.4f, arrow.transform.position.z, 3);
		Assert.Equal(0.72f, arrow.transform.position.x, 3);
		// The facing is taken from the path: one frame earlier, at 0.16 seconds in-game, the arrow
		// was at z 5.12 and x 0.4608, so the expected yaw is atan2(0.2592, 1.28), about 11.45
		// degrees.
		float dx = 0.72f - 18f * 0.16f * 0.16f;
		float expectedYaw = Mathf.Atan2(dx, 6.4f - 5.12f) * Mathf.Rad2Deg;
		Assert.Equal(expectedYaw, arrow.transform.eulerAngles.y, 2);
	}

	[Fact]
	public void BoardHitHoldsArrowOnTheBoardAndShakesTheCamera()
	{
		GameObject arrow = Shoot(10f, 0);
		GameObject board = HitTarget(arrow, "BG_COLL");

		Assert.True(arrow.GetComponent<ArrowCtrl>().IsHold());
		Assert.Equal(10f, arrow.transform.position.z, 3);
		// 10·tan 10°, about 1.76: where the yaw-10 line from the origin meets z 10.
		Assert.Equal(10f * Mathf.Sin(10f * Mathf.Deg2Rad) / Mathf.Cos(10f * Mathf.Deg2Rad), arrow.transform.position.x, 3);
		Assert.Same(board.transform, arrow.transform.parent);
		Assert.Equal(0f, arrow.GetComponent<Rigidbody>().velocity.z);
		Assert.Equal(0, _mgr.GetLiveArrowCount());

		Frames(arrow, 2);
		// 0.04 seconds into the shake the camera is off its start; after 22 frames, 0.44 seconds,
		// it must be back at the origin.
		Assert.NotEqual(0f, _camera.transform.position.x);
		Frames(arrow, 20);
		Assert.Equal(0f, _camera.transform.position.x);
		Assert.Equal(0f, _camera.transform.position.y);
	}

	[Fact]
	public void BoardHitInDefenceModeDestroysTheArrow()
	{
		_mgr._eInGameMode = InGameMgr.InGameMode.Defence;
		GameObject arrow = Shoot(0f, 0);
		HitTarget(arrow, "BG_COLL");

		// Destroy marks the object destroyed, and == counts a destroyed object as null.
		Assert.True(arrow == null);
		Assert.Equal(0, _mgr.GetLiveArrowCount());
	}

	[Fact]
	public void ReflectorBouncesTheArrowBack()
	{
		GameObject arrow = Shoot(0f, 0);
		HitTarget(arrow, "BG_COLL_BOUNCE");
		Rigidbody body = arrow.GetComponent<Rigidbody>();

		Assert.Equal(-2f, body.velocity.z, 3);
		Assert.Equal(-20f, body.angularVelocity.x);
		Assert.True(body.useGravity);
		Assert.False(body.isKinematic);
		Assert.False(arrow.GetComponent<CapsuleCollider>().isTrigger);
		Assert.Equal(10f, arrow.transform.position.z, 3);
		Assert.Equal(0, _mgr.GetLiveArrowCount());
	}

	[Fact]
	public void PenetrationCountsEachNpcOnceAndStopsPastTheMax()
	{
		ArrowCtrl ctrl = Shoot(0f, 0).GetComponent<ArrowCtrl>();
		ctrl.InitPenetrateNPCFlag();
		ctrl.SetPenetrateFlag(1);
		Assert.True(ctrl.IsPenetrateNPC(1));
		Assert.False(ctrl.IsPenetrateNPC(0));

		ctrl.SetMaxPenetrateCount(2);
		// With a max of 2, the third call is the first to report true.
		Assert.False(ctrl.IsMaxWithAddPenetrateCount());
		Assert.False(ctrl.IsMaxWithAddPenetrateCount());
		Assert.True(ctrl.IsMaxWithAddPenetrateCount());

		ctrl.AddHitCount();
		ctrl.AddHitCount();
		Assert.Equal(2, ctrl.GetHitCount());
	}

	[Fact]
	public void HeadCrossingAndTheNearestPointToTheHead()
	{
		GameObject arrow = Shoot(45f, 0);
		ArrowCtrl ctrl = arrow.GetComponent<ArrowCtrl>();
		Frames(arrow, 10);

		// After 10 frames at 16 units per second along 45 degrees the arrow is near x 2.26, z
		// 2.26, so x + z went from 0 to about 4.53: the line x + z = 2 lies inside that path, and
		// x + z = 5 lies beyond it.
		Assert.True(ctrl.GetCrossLine(new Vector3(0f, 0f, 2f), new Vector3(2f, 0f, 0f)));
		Assert.False(ctrl.GetCrossLine(new Vector3(0f, 0f, 5f), new Vector3(5f, 0f, 0f)));

		ctrl.HoldToCollisionPosition();
		// Projected onto the line x = z, the point (0, 2) in x and z lands at (1, 1).
		ctrl.ChangePostionToHeadCenter(new Vector3(0f, 1f, 2f));
		Assert.Equal(1f, arrow.transform.position.x, 3);
		Assert.Equal(1f, arrow.transform.position.z, 3);
	}
}
