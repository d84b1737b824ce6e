/*
 * Links touch input to a GameKit peer session. Start attaches handlers to GameKitManager events;
 * several only log, while connect, disconnect and picker cancel also update guiTextField. A
 * connect starts sendTouchesToPeer, which samples the first touch and sends its world position as
 * text naming touchMovedToLocation. touchMovedToLocation parses that text and moves someTransform
 * there.
 */
using System;
using System.Collections;
using System.Globalization;
using UnityEngine;

public class GameKitTestObjectJS : MonoBehaviour {
	
	public GUIText guiTextField;
	public GUIText guiTextFieldTime;
	public Transform someTransform;
	
	public void Start() {
		GameKitManager.peerConnected += onPeerConnected;
		GameKitManager.peerDisconnected += onPeerDisconnect;
		GameKitManager.peerPickerCancelled += onPeerPickerCanceled;
		
		GameKitManager.peerBecameAvailable += peerBecameAvailable;
		GameKitManager.peerBecameUnavailable += peerBecameUnavailable;
		GameKitManager.receivedConnectionRequestFromPeer += receivedConnectionRequestFromPeer;

		GameKitManager.peerConnectedForVoiceChat += onPeerConnectedForVoiceChat;
		GameKitManager.peerDisconnectedFromVoiceChat += onPeerDisconnectedFromVoiceChat;
	}
	
	public void gameKitTestMethod( string param ) {
		guiTextFieldTime.text = param;
	}
	
	public void receivedConnectionRequestFromPeer( string peerId ) {
		Debug.Log( "receivedConnectionRequestFromPeer: " + peerId );
	}
	
	public void peerBecameAvailable( string peerId ) {
		Debug.Log( "peerBecameAvailable: " + peerId );
	}
	
	public void peerBecameUnavailable( string peerId ) {
		Debug.Log( "peerBecameUnavailable: " + peerId );
	}
	
	public void onPeerConnected( string peerId ) {
		guiTextField.text = "Peer connected: " + peerId;
		Debug.Log( "PeerConnected event fired with peerId: " + peerId );
		
		// Each connect event starts a separate sending loop.
		StartCoroutine( sendTouchesToPeer() );
	}
	
	
	public void onPeerDisconnect( string peerId ) {
		guiTextField.text = "Peer disconnected: " + peerId;
		Debug.Log( "PeerDisconnected event fired with peerId: " + peerId );
		// Stops the send loop, and any other coroutine on this component.
		StopAllCoroutines();
	}
	
	
	public void onPeerPickerCanceled() {
		guiTextField.text = "PeerPicker cancelled";
		Debug.Log( "PeerPickerCancelled event fired " );
	}
	
	
	public void onPeerConnectedForVoiceChat( string peerId ) {
		Debug.Log( "Peer connected for voice chat: " + peerId );
	}
	
	public void onPeerDisconnectedFromVoiceChat( string peerId ) {
		Debug.Log( "Peer disconnected from voice chat: " + peerId );
	}
	
	
	public IEnumerator sendTouchesToPeer() {
		Debug.Log( "starting to send touches" );
		// Rechecked after every wait, so the loop also ends on its own once no peer is connected.
		while( GameKitManager.isConnected() ) {
			if( Input.touchCount > 0 ) {
				Touch t = Input.GetTouch(0);
				if( t.phase == TouchPhase.Moved ) {
					// Moves at or left of screen x 185 are skipped.
					if( t.position.x > 185 ) {
						// The z of 10 sets how far in front of the main camera the point is
						// placed.
						Vector3 touchPoint = new Vector3( t.position.x, t.position.y, 10 );
						Vector3 fixedTouch = Camera.main.ScreenToWorldPoint( touchPoint );
						// Invariant formatting keeps '.' as the decimal mark, e.g. "1.5,-2.25", so
						// the comma split and invariant parse in touchMovedToLocation read it
						// back.
						string touchData = FormattableString.Invariant( $"{fixedTouch.x},{fixedTouch.y}" );
						GameKitBinding.sendData( "GameKitTestObject", "touchMovedToLocation", touchData, false );
					}
				}
			}
		
			// At most one sample per 0.1 s; moves between samples are not sent.
			yield return new WaitForSeconds( 0.1f );
		}
		
		Debug.Log( "done sending touches due to lack of peers" );
	}

	public void touchMovedToLocation( string param ) {
		string[] points = param.Split(',');
		// Input that does not split into exactly two parts is ignored.
		if( points.Length == 2 ) {
			float x = float.Parse(points[0], CultureInfo.InvariantCulture);
			float y = float.Parse(points[1], CultureInfo.InvariantCulture);
			someTransform.position = new Vector3(x, y, 0);
		}
	}
}
