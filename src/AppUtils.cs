using System;
using System.Text.RegularExpressions;
using UnityEngine;
using System.Globalization;

public class AppUtils : MonoBehaviour
{
	public static string formatPhoneNumber(string number)
	{
		// Strings shorter than 3 characters are returned unmasked. Otherwise every character
		// except the last two becomes '*', for example "0912345" gives "*****45".
		if (number.Length < 3)
			return number;

		string visible_digits = number.Substring (number.Length - 2, 2);
		string str_star = new string ('*', number.Length - 2);
		return string.Format ("{0}{1}", str_star, visible_digits);
	}

	public static string formatUsername(string displayName)
	{
		// Names of 15 characters or more are cut to 13 characters plus "..", which gives 15
		// characters.
		if (displayName.Length < 15)
			return displayName;

		string content = displayName.Substring(0, 13);
		content = string.Format ("{0}{1}", content, "..");
		return content;
	}

    public static string formatContent(string content, int display_len = 50)
    {
        string content_after = string.Empty;
        if (content.Length >= display_len)
        {
            content_after = content.Substring(0, display_len);
            content_after += "...";
        }
        else
        {
            content_after = content;
        }

        return content_after;
    }

    /// <summary>
    /// Values of 0 or less return an empty string. Values of a million or more become millions
    /// unless longFormat is set, for example 2500000 gives "2.5M".
    /// </summary>
    public static string DynamicSpecial(long money, TypeMoney type, bool longFormat = false, bool negative = false)
    {
        string ret = string.Empty;
        if (money <= 0)
        {
            money = 0;
        }else if (0 <= money && money < 1000)
        {
            ret = money.ToString();
        }else if(1000 <= money && money < 1000000)
        {
            ret = money.ToString("#,###");
        }else if(money >= 1000000)
        {
            if(longFormat)
            {
                ret = money.ToString("#,###");
            }
            else
            {
                ret = (float)money / 1000000 + "M";
            }
        }
        
        return ret;
    }

	/// <param name="sign">ký tự phía trước</param>
	public static string FormatMoney(long number, bool skip = true, string name = "", string sign = "")
	{
		// skip is forced to true, so every call returns the full digit-grouped amount and the unit
		// code below it is never reached.
		skip = true;
		if (number == 0)
		{
			// Zero returns early because the "#,#" format in Format prints nothing for 0.
			return string.Format ("{0} {1}", 0, name);
		}

		if (skip) {
			return string.Format ("{0} {1}", Format (number), name);
		}

		double num = number;
		string[] units = new[] {"", "K", "M", "B", "T"};
		var isNegative = false;
		if (number < 0)
		{
			isNegative = true;
			number = Math.Abs(number);
		}
		int i;
		for (i = 0; num >= 1000 && i < units.Length - 1; i++, num /= 1000)
		{
		}

		if (i > 0)
		{
			num *= 1000;
			i--;
		}

		var str = string.Format("{0}{1} {2}", Format(Math.Abs(num)), units[i], name);

        if(sign == string.Empty)
        {
            return (isNegative ? "-" : string.Empty) + str;
        }

		return sign + str;
	}


	public static string FormatMoneyCompress(long number, string name = "", string sign = "")
	{
		if (number == 0)
		{
			return string.Format ("{0} {1}", 0, name);
		}


		string[] units = new[] {"", "K", "M", "B", "T"};
		var isNegative = false;
		if (number < 0)
		{
			isNegative = true;
			number = Math.Abs(number);
		}
		double num = number;
		int i;
		// The value is divided by 1000 while it is at least 1000, up to T, for example 1234567
		// gives "1M" because Format prints no decimals and rounds.
		for (i = 0; num >= 1000 && i < units.Length - 1; i++, num /= 1000)
		{
		}

		var str = string.Format("{0}{1} {2}", Format(Math.Abs(num)), units[i], name);

		if(sign == string.Empty)
		{
			return (isNegative ? "-" : string.Empty) + str;
		}

		return sign + str;
	}

	public static string Format(double number)
	{
		return number.ToString("#,#",CultureInfo.InvariantCulture);
	}

	public static string FormatT(long number)
	{
		// Each comma before the decimal point divides by 1000, so the three commas here scale the
		// value down by 10^9 before "B" is appended.
		return number.ToString ("#,##0,,,B", CultureInfo.InvariantCulture);
	}


	//Kiểm tra Username có dấu khoảng trắng hoặc ký tự đặc biệt {/,\,:,*,...}
	/// <summary>
	/// Checks the username is valid?
	/// </summary>
	/// <returns><c>true</c>, if username valid was checked, <c>false</c> otherwise.</returns>
	/// <param name="username">Username.</param>
	public static bool ValidateUsername(string username)
	{
		var regex1 = new Regex(@"^[\S]+$"); //Kiểm tra k đc có dấu khoảng trắng
		var regex2 = new Regex(@"^[\w]+$"); //Kiểm tra k đc có ký tự đặc biệt ví dụ /,\,*,:, ...
		var regex3 = new Regex(@"^(\w{4,12})$"); //Kiểm tra từ 4 đến 12 kí tự
		// The pattern needs a letter first and 3 to 15 characters in total; combined with regex3
		// the accepted length is 4 to 12.
		var regex4 = new Regex(@"^([A-Za-z]+\w{2,14})$"); //Username bắt đầu bằng 1 chữ cái

		if (!regex1.IsMatch(username))
		{
			PopupToast.Show(Config.GetText("USERNAME_KHOANG_TRANG"));
			return false;
		}
		if (!regex2.IsMatch(username))
		{
			PopupToast.Show(Config.GetText("USERNAME_KY_TU_DAC_BIET"));
			return false;
		}
		if (!regex3.IsMatch(username))
		{
			PopupToast.Show(Config.GetText("USERNAME_DO_DAI"));
			return false;
		}
		if (!regex4.IsMatch(username))
		{
			PopupToast.Show(Config.GetText("USERNAME_BAT_DAU_CHU_SO"));
			return false;
		}
		// Names containing "fb_" are rejected without a toast message.
		if (username.Contains("fb_"))
		{
			return false;
		}
		return true;
	}

	/// <summary>
	/// Validates the password.
	/// </summary>
	/// <returns><c>true</c>, if password was validated, <c>false</c> otherwise.</returns>
	/// <param name="content">Content.</param>
	public static bool ValidatePassword(string content)
	{
		var regex1 = new Regex(@"^[\S]+$");
		var regex2 = new Regex(@"^(\S{2,20})$"); //Kiểm tra từ 2 đến 20 kí tự

		if (!regex1.IsMatch(content))
		{
			PopupToast.Show(Config.GetText("PASSWORD_KHOANG_TRANG"));
			return false;
		}

		if (!regex2.IsMatch(content))
		{
			PopupToast.Show(Config.GetText("PASSWORD_DO_DAI"));
			return false;
		}
		return true;
	}

	//Lấy tên game theo code
	public static string GetGameName (GameCode code)
	{
		string name = null;

		switch (code) {

		case GameCode.NONE:
			name = "Eo biet game gi";
			break;
		case GameCode.BA_CAY:
			name = Localization.Get ("ba_cay");
			break;
		case GameCode.PHOM:
			name = Localization.Get ("phom");
			break;
		case GameCode.TIEN_LEN_MIEN_NAM:
			name = Localization.Get ("tlmn");
			break;
		case GameCode.SAM:
			name = Localization.Get ("sam");
			break;
		case GameCode.POKER:
			name = Localization.Get ("poker");
			break;
		case GameCode.XOC_DIA:
			name = Localization.Get ("xocdia");
			break;
		case GameCode.MINI_DEFAULT:
			name = Localization.Get ("mini_default");
			break;
		case GameCode.MINI_POKER:
			name = Localization.Get ("mini_poker");
			break;
		case GameCode.TAI_XIU:
			name = Localization.Get ("tai_xiu");
			break;
		case GameCode.TOM_CUA_CA:
			name = Localization.Get ("tom_cua_ca");
			break;
		case GameCode.SLOT_MACHINE:
			name = Localization.Get ("slot_machine");
			break;
		case GameCode.UP_DOWN:
			name = Localization.Get ("tren_duoi");
			break;
		default:
			name = "Eo biet game gi luon";
			break;
        }

        return name;
	}
}
