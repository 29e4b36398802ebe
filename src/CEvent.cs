/*
 * Plain data holder for an event's id, name, description and time text.
 */
using UnityEngine;

public class CEvent {

	public int EventId{get;set;}
	public string Name{get;set;}
	public string Description{get;set;}
	public string Time{get;set;}
	
}
