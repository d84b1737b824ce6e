// The start: the engine's part for one scene; prints what the scripts did.
using System;
using System.Linq;
using UnityEngine;

// Screen size must be set before touches, as ScreenToWorldPoint divides by Screen.height.
Screen.width = 960;
Screen.height = 640;
Camera.main = Add<Camera>( "Main Camera" );
Camera.main.transform.position = new Vector3( 0, 1, -10 );
var left = Add<WheelCollider>( "Front left" );
var right = Add<WheelCollider>( "Front right" );
// Only the left collider spins; the rider, the wheel and, through steering's Update, the right
// collider read the left one.
left.rpm = 30;
var steering = Add<steeringScript>( "Bike" );
steering.frontLeftWheel = left;
steering.frontRightWheel = right;
steering.turnSpeed = 4;
var body = steering.gameObject.AddComponent<SteeringControls>();
var keys = steering.gameObject.AddComponent<turn>();
keys.LeftFrontWheel = left;
keys.RightFrontWheel = right;
var rider = Add<CyclistBank>( "Cyclist" );
rider.FrontWheelCollider = left;
var wheel = Add<rotateWheelsOLD>( "Wheel" );
wheel.CorrespondingCollider = left;
var sprite = Add<LookAtCamera>( "Sprite" );
sprite.transform.position = new Vector3( 5, 3, 10 );
var water = Add<movingWater>( "Water" );
water.waterSurface = water.gameObject.AddComponent<Renderer>();

// Start is called by hand before any frame; steering's Start sets the orientation printed next.
steering.Start();
wheel.Start();
sprite.Start();
Console.WriteLine( "orientation: " + Screen.orientation );
Input.acceleration = new Vector3( 0, -1, 0 );
Time.deltaTime = 0.02f;
for( int i = 1; i <= 5; i++ ) {
	// Time moves first so the water reads this frame's time; FixedUpdate precedes Update, as in
	// the engine.
	Time.time += Time.deltaTime;
	steering.FixedUpdate();
	body.FixedUpdate();
	steering.Update();
	rider.Update();
	wheel.Update();
	sprite.Update();
	water.Update();
	Console.WriteLine( $"frame {i}: steer {left.steerAngle} {right.steerAngle}, lean {Angles( rider )}, body {Angles( body )}, wheel {Angles( wheel )}" );
}
Console.WriteLine( $"sprite {Angles( sprite )}, water {water.waterSurface.material.offsets["_MainTex"]}" );
foreach( float axis in new[] { -1, 0.5f, 1 } ) {
	Input.axes["Horizontal"] = axis;
	keys.Update();
	Console.WriteLine( $"Horizontal {axis}: steer {left.steerAngle} {right.steerAngle}" );
}

var kit = Add<GameKitTestObjectJS>( "GameKitTestObject" );
kit.guiTextField = kit.gameObject.AddComponent<GUIText>();
kit.guiTextFieldTime = kit.gameObject.AddComponent<GUIText>();
kit.someTransform = new GameObject( "Marker" ).transform;
kit.Start();
GameKitManager.peerBecameAvailable( "peer" );
GameKitManager.receivedConnectionRequestFromPeer( "peer" );
// Connecting sets the flag sendData checks, so messages sent from here on arrive.
GameKitManager.connectPeer( "peer" );
foreach( float x in new float[] { 600, 900, 100 } ) {
	// Each touch moves and 0.1 s passes so the waiting coroutine resumes; x 100 lies left of 185,
	// where the tests see the marker stay put.
	Input.touches = new[] { new Touch( TouchPhase.Moved, new Vector2( x, 320 + x / 10 ) ) };
	Time.time += 0.1f;
	kit.ResumeCoroutines();
	Console.WriteLine( $"touch x {x}: {kit.guiTextField.text}, marker {kit.someTransform.position}" );
}
// While connected, Find reaches the kit by name and SendMessage calls gameKitTestMethod with
// hello.
GameKitBinding.sendData( "GameKitTestObject", "gameKitTestMethod", "hello", true );
GameKitManager.peerPickerCancelled();
Console.WriteLine( kit.guiTextField.text + " | " + kit.guiTextFieldTime.text );
GameKitManager.disconnectPeer( "peer" );
Console.WriteLine( kit.guiTextField.text + " | " + kit.guiTextFieldTime.text );

static T Add<T>( string name ) where T : Component, new() => new GameObject( name ).AddComponent<T>();

// Each rotation printed turns about one axis, so each angle reads off alone.
static string Angles( Component c ) {
	var r = c.transform.rotation.q;
	// For a turn of θ about one axis that component is sin(θ/2) and W is cos(θ/2), so Atan2 gives
	// θ/2 and 360/π turns it into degrees: 90° about y gives 0.7071 and 0.7071, then π/4, then 90.
	return string.Join( " ", new[] { r.X, r.Y, r.Z }.Select( a => MathF.Round( MathF.Atan2( a, r.W ) * 360 / MathF.PI, 2 ) ) );
}
