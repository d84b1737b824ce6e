// Stand-in for the GameKit plug-in: the host, standing for the device, raises its events. The peer
// runs the same game, so data sent to it goes to the named object of this scene.
using System;
using UnityEngine;

public static class GameKitManager {
	public static Action<string> peerConnected, peerDisconnected, peerBecameAvailable, peerBecameUnavailable,
		receivedConnectionRequestFromPeer, peerConnectedForVoiceChat, peerDisconnectedFromVoiceChat;
	public static Action peerPickerCancelled;
	static bool connected;
	public static bool isConnected() => connected;

	// Host calls: a peer connects or leaves.
	public static void connectPeer( string peerId ) {
		connected = true;
		peerConnected?.Invoke( peerId );
	}

	public static void disconnectPeer( string peerId ) {
		connected = false;
		peerDisconnected?.Invoke( peerId );
	}
}

public static class GameKitBinding {
	public static void sendData( string gameObjectName, string methodName, string data, bool reliable ) {
		if( GameKitManager.isConnected() )
			GameObject.Find( gameObjectName )?.SendMessage( methodName, data );
	}
}
