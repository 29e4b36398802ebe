/*
 * Plain data holder for one mail message with its sender, content, type, and IsReply and IsNew
 * flags.
 */
using UnityEngine;

public class CMail
{
	public string Key{get;set;}
	public int IdFriend{get;set;}
	public string DisplayName{get;set;}
	public string Content{get;set;}
	public TypeMail TypeMail{get;set;}
    public bool IsReply { get; set; }
    public bool IsNew { get; set; } 
}
