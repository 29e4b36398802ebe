/*
 * Plain data holder for an SMS option: number, amount, text, card type and balance.
 */
using UnityEngine;

public class CSMS
{

	public string PhoneNumber{get;set;}
	public int Money{get;set;}
	public string Text{get;set;}
	public VippayCard_CardInfo.CardType SmsType;
	public int Balance;
	
}
