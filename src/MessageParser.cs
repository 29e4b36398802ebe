using ExitGames.Client.Photon;
using UnityEngine;

/// <summary>
/// Reads the server's replies and notices. Each carries the tag of its message under key 100.
/// </summary>
public class MessageParser
{
	public static void parse(OperationResponse operationResponse)
	{
		object tag = operationResponse[100];
		if (tag == null)
		{
			Debug.Log("MessageParser: no tag in operation " + operationResponse.OperationCode);
			return;
		}
		switch ((int)tag)
		{
			default:
				Debug.Log("MessageParser: unknown tag " + tag);
				break;
		}
	}
}
