/*
 * Serializable settings with version strings per platform and a nested table, from game code name
 * to room type name to an int list, that getIdsValue reads.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ConfigData
{
	public string Version_ANDROID;
    public string Version_IOS;

    public Dictionary<string, Dictionary<string, List<int>>> GameTableConfigs = new Dictionary<string, Dictionary<string, List<int>>>();

	/// <summary>
	/// Both keys come from the enum names through ToString, so the table must spell them exactly;
	/// GameCode.POKER, for example, reads the key "POKER".
	/// </summary>
	public List<int> getIdsValue(GameCode game_code, RoomType room_type)
	{
		string game_code_key = game_code.ToString ();
		string room_type_key = room_type.ToString ();

		// A missing key is logged and gives an empty list.
		if (!GameTableConfigs.ContainsKey (game_code_key)) {
			Debug.LogErrorFormat ("Paser game code {0} failed", game_code);
			return new List<int> ();
		}

		if (!GameTableConfigs[game_code_key].ContainsKey (room_type_key)) {
			Debug.LogErrorFormat ("Paser room type {0} {1} failed", game_code, room_type);
			return new List<int> ();
		}

		return GameTableConfigs[game_code_key][room_type_key];
	}

}
