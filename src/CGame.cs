/*
 * Plain data holder for one game: its code, names, player limit, active flag and sort order.
 */
using UnityEngine;

public class CGame
{
	public GameCode Id{get;set;}
	public string Code{get;set;}
	public string Name{get;set;}
	public string SortName{ get;set;}
	public int MaxPlayerInBoard{get;set;}
	public bool Active { get; set; }
    public int Sort { get; set; }
}
