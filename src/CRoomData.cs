/*
 * Plain data holder for a room's bet range, name and status.
 */
using UnityEngine;

public class CRoomData
{
	public int MinBet{get;set;}
	public int MaxBet{get;set;}
	public string Name{get;set;}
	public RoomStatus Status{get;set;}
}
