/*
 * Each fact drives one or two scripts by hand, through Start, Update, FixedUpdate or host events,
 * with Input and Time set outright, then checks the rotation, steer angle, text or offset left
 * behind. The constructor resets shared statics before each fact; Make, Near and Kit build
 * objects, compare rotations and wire the GameKit object.
 */
using System;
using UnityEngine;
using Xunit;

// One class, so the tests sharing the engine's statics run in turn.
public class Tests {
	public Tests() {
		// Clears the static connection flag an earlier fact may leave set; clearing the scene
		// keeps Find by name from returning an older object.
		GameKitManager.disconnectPeer( "" );
		GameObject.scene.Clear();
		Input.acceleration = new Vector3( 0, -1, 0 );
	}

	static T Make<T>( string name = "" ) where T : Component, new() => new GameObject( name ).AddComponent<T>();

	static void Near( float x, float y, float z, Transform t ) {
		// q and -q are the same turn, hence Abs; the dot is cos of half the gap, so 0.99999 lets
		// rotations within about 0.51 degrees pass.
		Assert.True( MathF.Abs( System.Numerics.Quaternion.Dot( Quaternion.Euler( x, y, z ).q, t.rotation.q ) ) > 0.99999f );
	}

	[Fact]
	public void Rider_leans_by_steer_angle_and_holds_it() {
		var rider = Make<CyclistBank>();
		rider.FrontWheelCollider = Make<WheelCollider>();
		rider.FrontWheelCollider.steerAngle = 10;
		for( int i = 0; i < 3; i++ )
			rider.Update();
		Near( 0, 0, 10, rider.transform );
	}

	[Fact]
	public void Wheel_spins_by_rpm() {
		var wheel = Make<rotateWheelsOLD>();
		wheel.CorrespondingCollider = Make<WheelCollider>();
		wheel.CorrespondingCollider.rpm = 30;
		// 30 rpm is 180 degrees a second, so 3.6 degrees in a 0.02 s frame, the turn about x
		// expected after two updates.
		Time.deltaTime = 0.02f;
		wheel.Start();
		wheel.Update();
		wheel.Update();
		Near( 3.6f, 0, 0, wheel.transform );
	}

	[Fact]
	public void Tilt_steers_left_wheel_within_15_right_copies_in_Update() {
		var steering = Make<steeringScript>();
		steering.frontLeftWheel = Make<WheelCollider>();
		steering.frontRightWheel = Make<WheelCollider>();
		steering.Start();
		Assert.Equal( ScreenOrientation.LandscapeLeft, Screen.orientation );
		for( int i = 0; i < 15; i++ )
			steering.FixedUpdate();
		Assert.Equal( 15, steering.frontLeftWheel.steerAngle );
		Assert.Equal( 0, steering.frontRightWheel.steerAngle );
		steering.Update();
		Assert.Equal( 15, steering.frontRightWheel.steerAngle );
		// Tilted the other way, 30 steps swing the angle from 15 to its -15 limit.
		Input.acceleration = new Vector3( 0, 1, 0 );
		for( int i = 0; i < 30; i++ )
			steering.FixedUpdate();
		Assert.Equal( -15, steering.frontLeftWheel.steerAngle );
	}

	[Fact]
	public void Horizontal_axis_steers_both_wheels() {
		var keys = Make<turn>();
		keys.LeftFrontWheel = Make<WheelCollider>();
		keys.RightFrontWheel = Make<WheelCollider>();
		Input.axes["Horizontal"] = -1;
		keys.Update();
		Assert.Equal( -10, keys.LeftFrontWheel.steerAngle );
		Assert.Equal( -10, keys.RightFrontWheel.steerAngle );
	}

	[Fact]
	public void Tilt_turns_body_easing_90_percent() {
		var body = Make<SteeringControls>();
		body.FixedUpdate();
		body.FixedUpdate();
		Near( 0, 5.67f, 0, body.transform );
	}

	[Fact]
	public void Sprite_finds_late_camera_turns_upright() {
		var sprite = Make<LookAtCamera>();
		sprite.transform.position = new Vector3( 5, 3, 10 );
		sprite.Start();
		// The camera object, made after Start with no Camera, sits (-5, -2, -20) from the sprite:
		// Atan2(-5, -20) is -165.96 degrees of yaw, and the pitch is dropped.
		new GameObject( "Main Camera" ).transform.position = new Vector3( 0, 1, -10 );
		sprite.Update();
		Near( 0, -165.96f, 0, sprite.transform );
	}

	[Fact]
	public void Water_scrolls_with_time() {
		var water = Make<movingWater>();
		water.waterSurface = water.gameObject.AddComponent<Renderer>();
		Time.time = 100;
		water.Update();
		Assert.Equal( new Vector2( 2, 5 ), water.waterSurface.material.offsets["_MainTex"] );
	}

	static GameKitTestObjectJS Kit() {
		var kit = Make<GameKitTestObjectJS>( "GameKitTestObject" );
		kit.guiTextField = kit.gameObject.AddComponent<GUIText>();
		kit.guiTextFieldTime = kit.gameObject.AddComponent<GUIText>();
		kit.someTransform = new GameObject( "" ).transform;
		kit.Start();
		return kit;
	}

	[Fact]
	public void Peer_events_show() {
		var kit = Kit();
		GameKitManager.connectPeer( "p" );
		Assert.Equal( "Peer connected: p", kit.guiTextField.text );
		GameKitManager.peerPickerCancelled();
		Assert.Equal( "PeerPicker cancelled", kit.guiTextField.text );
		GameKitManager.disconnectPeer( "p" );
		Assert.Equal( "Peer disconnected: p", kit.guiTextField.text );
	}

	[Fact]
	public void Moved_touches_right_of_185_reach_the_peer() {
		Screen.width = 960;
		Screen.height = 640;
		Camera.main = Make<Camera>();
		var kit = Kit();
		GameKitManager.connectPeer( "p" );
		// With the camera at the origin, half is tan 30° × 10 = 5.774, so x is (1400 - 960) / 640
		// × 5.774 = 3.969 and y is (200 / 640 - 1) × 5.774 = -3.969.
		Vector3 sent = Camera.main.ScreenToWorldPoint( new Vector3( 700, 100, 10 ) );
		// Every call checks the marker stays at the first sent point: x 185, a Began touch and a
		// touch after disconnecting move nothing.
		void TouchAt( TouchPhase phase, float x ) {
			Input.touches = new[] { new Touch( phase, new Vector2( x, 100 ) ) };
			Time.time += 0.1f;
			kit.ResumeCoroutines();
			Assert.Equal( sent with { z = 0 }, kit.someTransform.position );
		}
		TouchAt( TouchPhase.Moved, 700 );
		TouchAt( TouchPhase.Moved, 185 );
		TouchAt( TouchPhase.Began, 800 );
		GameKitManager.disconnectPeer( "p" );
		TouchAt( TouchPhase.Moved, 800 );
	}

	[Fact]
	public void Peer_touch_moves_marker_else_ignored() {
		var kit = Kit();
		kit.touchMovedToLocation( "1.5,-2" );
		// Only a two-part string moves the marker; three parts or one leave it.
		kit.touchMovedToLocation( "3,4,5" );
		kit.touchMovedToLocation( "6" );
		Assert.Equal( new Vector3( 1.5f, -2, 0 ), kit.someTransform.position );
	}

	[Fact]
	public void Message_shows_in_the_time_field() {
		var kit = Kit();
		kit.gameKitTestMethod( "hi" );
		Assert.Equal( "hi", kit.guiTextFieldTime.text );
	}
}
