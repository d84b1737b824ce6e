// Stand-in for the Unity engine: the members the scripts call, and what the host needs to drive them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine;

public record struct Vector2( float x, float y );

public record struct Vector3( float x, float y, float z ) {
	public static Vector3 zero;
	public static Vector3 operator -( Vector3 a, Vector3 b ) => new( a.x - b.x, a.y - b.y, a.z - b.z );
}

public record struct Quaternion( N.Quaternion q ) {
	// Degrees, turned about z, then x, then y.
	public static Quaternion Euler( float x, float y, float z ) {
		float r = MathF.PI / 180;
		return new( N.Quaternion.CreateFromYawPitchRoll( y * r, x * r, z * r ) );
	}
	public static Quaternion Euler( Vector3 e ) => Euler( e.x, e.y, e.z );
	public static Quaternion Lerp( Quaternion a, Quaternion b, float t ) => new( N.Quaternion.Lerp( a.q, b.q, t ) );
}

public class GameObject {
	// The scene: every object made.
	public static List<GameObject> scene = new();
	public string name;
	public Transform transform = new();
	List<Component> components = new();
	public GameObject( string name ) { this.name = name; scene.Add( this ); }
	public static GameObject Find( string name ) => scene.FirstOrDefault( o => o.name == name );
	public T AddComponent<T>() where T : Component, new() {
		T c = new T { gameObject = this };
		components.Add( c );
		return c;
	}
	public void SendMessage( string methodName, object value ) {
		foreach( Component c in components )
			c.GetType().GetMethod( methodName )?.Invoke( c, new[] { value } );
	}
}

public class Transform {
	public Vector3 position;
	public Quaternion rotation = Quaternion.Euler( 0, 0, 0 );
	// No parents here, so local and world rotation are one.
	public Quaternion localRotation { get => rotation; set => rotation = value; }
	// Turns +z toward the point, keeping world up.
	public void LookAt( Vector3 point ) {
		Vector3 d = point - position;
		float r = 180 / MathF.PI;
		rotation = Quaternion.Euler( -MathF.Atan2( d.y, MathF.Sqrt( d.x * d.x + d.z * d.z ) ) * r, MathF.Atan2( d.x, d.z ) * r, 0 );
	}
}

public class Component {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
}

public class MonoBehaviour : Component {
	List<(IEnumerator routine, float wakeAt)> routines = new();
	public void StartCoroutine( IEnumerator routine ) => Step( routine );
	public void StopAllCoroutines() => routines.Clear();
	// Host call: resumes the coroutines whose wait has run out by Time.time.
	public void ResumeCoroutines() {
		foreach( var r in routines.Where( r => r.wakeAt <= Time.time ).ToArray() ) {
			routines.Remove( r );
			Step( r.routine );
		}
	}
	void Step( IEnumerator routine ) {
		if( routine.MoveNext() )
			routines.Add( ( routine, Time.time + ( ( routine.Current as WaitForSeconds )?.seconds ?? 0 ) ) );
	}
}

public record WaitForSeconds( float seconds );

public class WheelCollider : Component {
	public float steerAngle, rpm;
}

public class GUIText : Component {
	public string text;
}

public class Material {
	// Kept by texture name, to be read back.
	public Dictionary<string, Vector2> offsets = new();
	public void SetTextureOffset( string name, Vector2 offset ) => offsets[name] = offset;
}

public class Renderer : Component {
	public Material material = new();
}

public class Camera : Component {
	public static Camera main;
	// A pinhole camera looking along +z, 60 degrees high; z is the distance out.
	public Vector3 ScreenToWorldPoint( Vector3 p ) {
		float half = MathF.Tan( MathF.PI / 6 ) * p.z;
		Vector3 c = transform.position;
		return new( c.x + ( 2 * p.x - Screen.width ) / Screen.height * half, c.y + ( 2 * p.y / Screen.height - 1 ) * half, c.z + p.z );
	}
}

public enum TouchPhase { Began, Moved }

public record struct Touch( TouchPhase phase, Vector2 position );

// Input, Time and Screen are set by the host.
public static class Input {
	public static Vector3 acceleration;
	public static Dictionary<string, float> axes = new();
	public static Touch[] touches = { };
	public static int touchCount => touches.Length;
	public static float GetAxis( string axisName ) => axes.GetValueOrDefault( axisName );
	public static Touch GetTouch( int index ) => touches[index];
}

public static class Time {
	public static float time, deltaTime;
}

public enum ScreenOrientation { Portrait, LandscapeLeft }

public static class Screen {
	public static ScreenOrientation orientation;
	public static int width, height;
}

public static class Debug {
	public static void Log( object message ) => Console.WriteLine( message );
}
