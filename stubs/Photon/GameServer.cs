// Stand-in for the game's own Photon server (it is not rebuilt here): listens in this process, keeps every
// operation it receives and answers only what a run or a test tells it to.
using System.Collections.Generic;
using ExitGames.Client.Photon;
using UnityEngine;

public class GameServer
{
	public readonly string Address;
	public readonly int Port;
	// Every operation received, in order: the OpCustom code and a copy of its parameters.
	public readonly List<KeyValuePair<byte, Dictionary<byte, object>>> Received = new List<KeyValuePair<byte, Dictionary<byte, object>>>();

	public GameServer(string address, int port)
	{
		Address = address;
		Port = port;
	}

	string Key
	{
		get { return Address + ":" + Port; }
	}

	bool HasClient
	{
		get { return PhotonNetwork.server == this; }
	}

	public void Start()
	{
		PhotonNetwork.listening[Key] = this;
		Debug.Log("GameServer listening at " + Key);
	}

	// Stops listening; a connected client loses its connection.
	public void Stop()
	{
		Drop();
		PhotonNetwork.listening.Remove(Key);
	}

	// The client receives it on the next frame (OnOperationResponse).
	public void Respond(OperationResponse response)
	{
		if (!HasClient)
		{
			Debug.Log("GameServer: no client for response " + response.OperationCode);
			return;
		}
		PhotonNetwork.Deliver(response);
	}

	public void Drop()
	{
		if (HasClient)
		{
			PhotonNetwork.Lose(DisconnectCause.DisconnectByServerLogic);
		}
	}
}
