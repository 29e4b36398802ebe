/*
 * Holds the signed-in player's profile and balances in static state shared across the app. Writing
 * Zen or Gold raises OnZenChange or OnGoldChange, so every balance update path here also notifies
 * subscribers. init, rename, setBalance and clearUserInfor also write the top panel labels through
 * GameController.Instance, so that controller and its PanelTop must exist when they run.
 */
using UnityEngine;

public class Mine
{
	public static System.Action OnZenChange;
	public static System.Action OnGoldChange;

	public static int Id { get; set;}
	public static string FacebookId { get; set;}
	public static string FacebookName { get; set;}
	public static string Name { get; set;}
	public static string DisplayName { get; set;}
	public static string Password { get; set;}
	/// <summary>
	/// Assigning _zen directly skips OnZenChange; only the Zen setter raises it.
	/// </summary>
	static long _zen{ get; set;}
	public static long Zen{
		set{ 
			_zen = value;
			if(OnZenChange != null)
				OnZenChange();
		}
		get{ return _zen; }
	}

	static long _gold{ get; set;}
	public static long Gold{
		set{ 
			_gold = value; 
			if(OnGoldChange != null)
				OnGoldChange();
		}
		get{
			return _gold;
		}
	}
	public static PlayerStatus Status {get; set;}
	public static int ServerPosition {get; set;}
	public static int PeerId { get; set;}
	public static bool IsBoardOwner {get; set;}
	public static bool AlowInvitePlay {get; set;}
	public static string Address { get; set;}
    public static string PhoneNumber { get; set; }
	public static string StatusText {get; set;}
	public static int Level {get; set;}
	public static string RegisterTime {get; set;}
	public static Texture2D AvatarTexture{ get; set;}

	/// <summary>
	/// Needs GameController.Instance and its PanelTop to exist. The balances are stored here,
	/// their change events fire, and the balance labels are written as setBalance writes them.
	/// </summary>
	public static void init(int id, string user_name, string display_name, string phoneNumber, long zen, long coin, 
	                 bool alow_invite_play, string status_text, string register_time, int level)
	{
		Id = id;
		Name = user_name;
		DisplayName = display_name;
		Zen = zen;
		Gold = coin;
		AlowInvitePlay = alow_invite_play;
		StatusText = status_text;
		RegisterTime = register_time;
		Level = level;
        PhoneNumber = phoneNumber;

		GameController.Instance.PanelTop.lblUsername.text =  AppUtils.formatUsername(display_name);
		GameController.Instance.PanelTop.lblBalanceZen.text = AppUtils.FormatMoney (Zen);
		GameController.Instance.PanelTop.lblBalanceCoin.text = AppUtils.FormatMoney (Gold);
        GameController.Instance.OnUpdatePhoneNumber();
    }

	public static void rename(string new_name)
	{
		DisplayName = new_name;
		GameController.Instance.PanelTop.lblUsername.text = AppUtils.formatUsername(new_name);
	}

	static void onLoadAvatarResponse(System.Object data)
	{
		// The cast throws if data is not a Texture2D, and the same texture is then shown on both
		// the top panel and PopupUserInfos, which must both exist.
		Texture2D img = (Texture2D)data;
		AvatarTexture = img;

		GameController.Instance.PanelTop.Avatar.show (AvatarTexture);

		PopupUserInfos.instance.Avatar.show(img);
	}

	public static void setAlowInvitePlay(bool alow)
	{
		AlowInvitePlay = alow;
		MessageSender.MUpdateAlowInvitePlay (alow);
	}

	public static void setBalance(long balance, TypeMoney moneyCode)
	{
		// Only Zen and Gold are handled; any other TypeMoney value changes nothing.
		switch (moneyCode) {
		case TypeMoney.Zen:
			Zen = balance;
			GameController.Instance.PanelTop.lblBalanceZen.text = AppUtils.FormatMoney (balance);
			break;

		case TypeMoney.Gold:
			Gold = balance;
			GameController.Instance.PanelTop.lblBalanceCoin.text = AppUtils.FormatMoney (balance);
			break;
		}
	}

	public static void setBalance(long zen, long gold, int user_id)
	{
		// Balance pushes for another user are ignored: with Id 7, a call with user_id 42 leaves
		// both balances and both labels as they were.
		if(user_id != Id) return;

		Zen = zen;
		GameController.Instance.PanelTop.lblBalanceZen.text = AppUtils.FormatMoney (Zen);

		Gold = gold;
		GameController.Instance.PanelTop.lblBalanceCoin.text = AppUtils.FormatMoney (Gold);
	}

	/// <summary>
	/// Resets identity and balances to signed-out values. Id becomes -1, so setBalance(zen, gold,
	/// user_id) ignores every user_id except -1 until init sets a real Id. PhoneNumber, FacebookId,
	/// Password, Address, Status and AvatarTexture are left unchanged.
	/// </summary>
	public static void clearUserInfor ()
	{
		Id = -1;
		Name = "";
		DisplayName = "";
		// Setting Zen and Gold to 0 still raises both change events.
		Zen = 0;
		Gold = 0;
		AlowInvitePlay = false;
		StatusText = "";
		RegisterTime = "";
		Level = 0;

		PanelTop panel = GameController.Instance.PanelTop;
		panel.lblUsername.text = Config.GetText ("TXT_USERNAME");
		panel.lblBalanceZen.text = "0";
		panel.lblBalanceCoin.text = "0";
	}
}
