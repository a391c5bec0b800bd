/*
 * Drives single scene components through engine messages, frames and gizmo drawing, then checks
 * component state or console text. Each test builds its own GameObjects with Add and steps them
 * with EnginePlayer.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneObjectTests : SceneTest {
	[Fact]
	public void PlayerTouchFreesEveryPiece_OtherObjectsFreeNothing() {
		GameObject objGroup = new GameObject("Obstacles");
		Rigidbody[] arrPieces = { Add<Rigidbody>("Barrel"), Add<Rigidbody>("Crate") };
		foreach (Rigidbody objPiece in arrPieces) {
			objPiece.transform.parent = objGroup.transform;
			// The children start kinematic, so a release shows as both flags changing.
			objPiece.isKinematic = true;
		}
		objGroup.AddComponent<DynamicObstable>();
		objGroup.SendMessage("OnCollisionEnter", new Collision(Add<BoxCollider>("Wall")));
		Assert.All(arrPieces, objPiece => Assert.True(objPiece.isKinematic));
		// Only a collider tagged Player frees the pieces: they turn non-kinematic and lose their
		// parent, and Unity's bool conversion of a null parent yields false.
		objGroup.SendMessage("OnCollisionEnter", new Collision(Add<BoxCollider>("Player", "Player")));
		Assert.All(arrPieces, objPiece => Assert.False(objPiece.isKinematic || objPiece.transform.parent));
	}

	[Fact]
	public void VehicleWithinReachShowsPromptAndETakesThePlayerIn_OutOfReachNothing() {
		GameObject objPlayer = Add<BoxCollider>("Player", "Player").gameObject;
		objPlayer.AddComponent<RCCEnterExitPlayer>();
		GameObject objVehicle = new GameObject("Vehicle");
		objVehicle.AddComponent<RCCCarController>();
		BoxCollider objBody = Add<BoxCollider>("Body");
		objBody.transform.parent = objVehicle.transform;
		// At 5 units E does nothing; at 2 units the prompt shows and E deactivates the player, so
		// the reach lies between the two.
		objBody.transform.position = new Vector3(0, 0, 5);
		EnginePlayer.PressKey(KeyCode.E);
		EnginePlayer.RunFrame(0.02f);
		Assert.DoesNotContain("Get In", ConsoleText);
		Assert.True(objPlayer.activeSelf);

		objBody.transform.position = new Vector3(0, 0, 2);
		EnginePlayer.RunFrame(0.02f);
		Assert.Contains("Press ''E'' key to Get In", ConsoleText);
		EnginePlayer.PressKey(KeyCode.E);
		EnginePlayer.RunFrame(0.02f);
		Assert.False(objPlayer.activeSelf);
	}

	[Fact]
	public void PedalInputRisesBySensitivityWhilePressed_FallsToZeroWhenReleased() {
		RCCNGUIController objPedal = Add<RCCNGUIController>("Pedal");
		objPedal.SendMessage("OnPress", true);
		EnginePlayer.RunFrame(0.1f);
		// An input of 0.3 after 0.1 s means a rise of 3 per second; the next 0.5 s would reach
		// 1.8, but input stops at 1.
		Assert.Equal(0.3, objPedal.input, 3);
		EnginePlayer.RunFrame(0.5f);
		Assert.Equal(1f, objPedal.input);
		objPedal.SendMessage("OnPress", false);
		// Releasing for 0.5 s brings input to 0, so it falls at least 2 per second.
		EnginePlayer.RunFrame(0.5f);
		Assert.Equal(0f, objPedal.input);
	}

	[Fact]
	public void GizmosMarkEachWaypointTheLinesTheLoopAndEachBrakeZone() {
		RCCAIWaypointsContainer objWaypoints = Add<RCCAIWaypointsContainer>("Waypoints");
		for (int i = 0; i < 3; i++) {
			Transform objPoint = new GameObject("Waypoint").transform;
			objPoint.position = new Vector3(i * 10, 0, 0);
			objWaypoints.waypoints.Add(objPoint);
		}
		BoxCollider objZone = Add<BoxCollider>("BrakeZone");
		objZone.size = new Vector3(4, 2, 6);
		objZone.transform.position = new Vector3(5, 0, 0);
		Add<RCCAIBrakeZonesContainer>("BrakeZones").brakeZones.Add(objZone.transform);
		EnginePlayer.DrawGizmos();
		// With waypoints at x 0, 10 and 20, the asserted spheres sit at the last point. Lines join
		// each pair in order, and a third line closes the loop back to the first.
		Assert.Contains("Gizmos sphere (20.00, 0.00, 0.00) radius 2", ConsoleText);
		Assert.Contains("Gizmos wire sphere (20.00, 0.00, 0.00) radius 20", ConsoleText);
		Assert.Contains("Gizmos line (0.00, 0.00, 0.00) to (10.00, 0.00, 0.00)", ConsoleText);
		Assert.Contains("Gizmos line (10.00, 0.00, 0.00) to (20.00, 0.00, 0.00)", ConsoleText);
		Assert.Contains("Gizmos line (20.00, 0.00, 0.00) to (0.00, 0.00, 0.00)", ConsoleText);
		// The brake zone cube is logged at the origin with the collider's size, red at alpha 0.25,
		// with the zone's position given separately as the move.
		Assert.Contains("Gizmos cube (0.00, 0.00, 0.00) size (4.00, 2.00, 6.00) RGBA(1.00, 0.00, 0.00, 0.25) move (5.00, 0.00, 0.00)", ConsoleText);
	}

	[Fact]
	public void EnabledDiedTextShowsOneOfItsMessages() {
		GameObject objDied = new GameObject("DiedText");
		// Kept inactive until DiedText and its messages are in place, so enabling it picks from
		// the two set messages.
		objDied.SetActive(false);
		Text objText = objDied.AddComponent<Text>();
		EnginePlayer.SetSerializedField(objDied.AddComponent<DiedText>(), "mstrDieMsg", new[] { "Crashed!", "Wrecked!" });
		objDied.SetActive(true);
		Assert.Contains(objText.text, new[] { "Crashed!", "Wrecked!" });
	}
}
