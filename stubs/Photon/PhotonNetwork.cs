// Stand-in for PUN Classic's PhotonNetwork and its small types (Photon is not available here): connects to a
// GameServer stand-in in this process and sends the callbacks by name to active MonoBehaviours on the next frame.
using System;
using System.Collections.Generic;
using ExitGames.Client.Photon;
using UnityEngine;

public enum CustomAuthenticationType { None }

public enum DisconnectCause { ExceptionOnConnect, DisconnectByServerLogic }

public class AuthenticationValues
{
	public CustomAuthenticationType AuthType { get; set; }
}

public class RoomOptions
{
	public byte MaxPlayers;
}

public class TypedLobby
{
}

public class PhotonPlayer
{
}

public class Room
{
	public string name { get; private set; }
	public int playerCount { get; private set; }

	public Room(string name, int playerCount)
	{
		this.name = name;
		this.playerCount = playerCount;
	}
}

public class NetworkingPeer
{
	// No real network here: a test or host sets it.
	public int RoundTripTime { get; set; } = 40;
	public string MasterServerAddress { get; internal set; }

	public bool OpCustom(byte customOpCode, Dictionary<byte, object> customOpParameters, bool sendReliable)
	{
		if (PhotonNetwork.server == null)
		{
			return false;
		}
		Dictionary<byte, object> copy = customOpParameters == null ? new Dictionary<byte, object>() : new Dictionary<byte, object>(customOpParameters);
		PhotonNetwork.server.Received.Add(new KeyValuePair<byte, Dictionary<byte, object>>(customOpCode, copy));
		return true;
	}
}

public static class PhotonNetwork
{
	public static NetworkingPeer networkingPeer = new NetworkingPeer();
	public static AuthenticationValues AuthValues { get; set; }
	public static bool automaticallySyncScene { get; set; }
	public static Room room { get; private set; }

	// The server this client is connected to, null when disconnected.
	internal static GameServer server;
	internal static readonly Dictionary<string, GameServer> listening = new Dictionary<string, GameServer>();
	// Bumped on each lost connection: callbacks queued for an earlier connection are dropped, as PUN does.
	static int session;

	public static bool connected
	{
		get { return server != null; }
	}

	public static void SwitchToProtocol(ConnectionProtocol cp)
	{
	}

	public static bool ConnectToMaster(string masterServerAddress, int port, string appID, string gameVersion)
	{
		if (connected)
		{
			Debug.LogWarning("ConnectToMaster: already connected");
			return false;
		}
		string address = masterServerAddress + ":" + port;
		GameServer found;
		if (listening.TryGetValue(address, out found))
		{
			server = found;
			networkingPeer.MasterServerAddress = address;
			Callback("OnConnectedToMaster");
		}
		else
		{
			Debug.Log("PhotonNetwork: no server listening at " + address);
			Callback("OnFailedToConnectToPhoton", DisconnectCause.ExceptionOnConnect);
			Callback("OnDisconnectedFromPhoton");
		}
		return true;
	}

	public static bool JoinLobby()
	{
		if (!connected)
		{
			return false;
		}
		Callback("OnJoinedLobby");
		return true;
	}

	public static bool JoinOrCreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
	{
		if (!connected)
		{
			return false;
		}
		room = new Room(roomName, 1);
		Callback("OnJoinedRoom");
		return true;
	}

	public static void Disconnect()
	{
		if (connected)
		{
			Lose(null);
		}
	}

	// Clears the connection, the room and the servers listening (the host calls it between runs).
	public static void Reset()
	{
		server = null;
		room = null;
		listening.Clear();
		networkingPeer = new NetworkingPeer();
		AuthValues = null;
		automaticallySyncScene = false;
		session++;
	}

	// The connection ends: by the client (cause null) or by the server.
	internal static void Lose(DisconnectCause? cause)
	{
		server = null;
		room = null;
		session++;
		if (cause != null)
		{
			Callback("OnConnectionFail", cause.Value);
		}
		Callback("OnDisconnectedFromPhoton");
	}

	internal static void Deliver(OperationResponse response)
	{
		Callback("OnOperationResponse", response);
	}

	static void Callback(string method, params object[] args)
	{
		int s = session;
		Engine.Later(() =>
		{
			if (s == session)
			{
				Engine.Broadcast(method, args);
			}
		});
	}
}
