/*
 * Checks the text and money helpers, the username and password rules with their toasts, game
 * names, per-game card decoding and the config lookups, each as input and expected output. Tests
 * that read a toast call GameScene.Start first, so a scene exists to host it.
 */
using System.Collections.Generic;
using Xunit;

public class FormattingTests
{
	[Fact]
	public void AppUtilsShortensTextAndFormatsMoney()
	{
		// A two-character number is returned unchanged. Longer ones keep only their last two
		// digits, so the seven characters of "0912345" become five stars and "45".
		Assert.Equal("12", AppUtils.formatPhoneNumber("12"));
		Assert.Equal("*****45", AppUtils.formatPhoneNumber("0912345"));
		// A 15-character name is cut to its first 13 characters plus "..", while formatContent
		// cuts to the given length and adds "...".
		Assert.Equal("abcdefghijklm..", AppUtils.formatUsername("abcdefghijklmno"));
		Assert.Equal("abc...", AppUtils.formatContent("abcdef", 3));
		Assert.Equal("0 Gem", AppUtils.FormatMoney(0, true, "Gem"));
		// Without a currency name the grouped amount still ends in a space. Compressed amounts
		// round to whole millions, so 1,234,567 gives 1M and -2,600,000 gives -3M.
		Assert.Equal("1,234,567 ", AppUtils.FormatMoney(1234567, false));
		Assert.Equal("0 ", AppUtils.FormatMoneyCompress(0));
		Assert.Equal("1M Xu", AppUtils.FormatMoneyCompress(1234567, "Xu"));
		Assert.Equal("-3M ", AppUtils.FormatMoneyCompress(-2600000));
		Assert.Equal("1,235", AppUtils.Format(1234.5));
		Assert.Equal("5B", AppUtils.FormatT(5000000000));
	}

	[Theory]
	[InlineData(0, false, "")]
	[InlineData(999, false, "999")]
	[InlineData(1500, false, "1,500")]
	[InlineData(2500000, false, "2.5M")]
	[InlineData(2500000, true, "2,500,000")]
	public void DynamicSpecialShortensMillions(long money, bool longFormat, string shown)
	{
		Assert.Equal(shown, AppUtils.DynamicSpecial(money, TypeMoney.Zen, longFormat));
	}

	[Theory]
	[InlineData(true, "ab cd", "USERNAME_KHOANG_TRANG", false)]
	[InlineData(true, "ab/cd", "USERNAME_KY_TU_DAC_BIET", false)]
	[InlineData(true, "abc", "USERNAME_DO_DAI", false)]
	[InlineData(true, "_abcd", "USERNAME_BAT_DAU_CHU_SO", false)]
	[InlineData(true, "fb_abcd", null, false)]
	[InlineData(true, "alice1", null, true)]
	[InlineData(false, "a b", "PASSWORD_KHOANG_TRANG", false)]
	[InlineData(false, "a", "PASSWORD_DO_DAI", false)]
	[InlineData(false, "secret", null, true)]
	public void NamesAndPasswordsAreChecked(bool user, string text, string toast, bool ok)
	{
		GameScene.Start();
		Assert.Equal(ok, user ? AppUtils.ValidateUsername(text) : AppUtils.ValidatePassword(text));
		// A failing rule shows the toast text for its key, and a passing one shows no toast. A
		// name starting with "fb_" is refused without any toast.
		Assert.Equal(toast == null ? null : Config.GetText(toast), PopupToast.instance == null ? null : PopupToast.instance.lblContent.text);
	}

	[Theory]
	[InlineData(GameCode.NONE, "Eo biet game gi")]
	[InlineData(GameCode.BA_CAY, "Ba Cây")]
	[InlineData((GameCode)99, "Eo biet game gi luon")]
	public void GamesHaveTheirNames(GameCode game, string name)
	{
		Assert.Equal(name, AppUtils.GetGameName(game));
	}

	[Theory]
	[InlineData(GameCode.BA_CAY, 100, "A_ro")]
	[InlineData(GameCode.BA_CAY, 12, "3_tep")]
	[InlineData(GameCode.BA_CAY, 19, "A_co")]
	[InlineData(GameCode.BA_CAY, 36, "9_ro")]
	[InlineData(GameCode.TIEN_LEN_MIEN_NAM, 0, "3_bich")]
	[InlineData(GameCode.SAM, 47, "A_co")]
	[InlineData(GameCode.PHOM, 49, "K_tep")]
	[InlineData(GameCode.POKER, 48, "A_bich")]
	public void CardsDecodePerGame(GameCode game, int value, string sprite)
	{
		// The same number decodes differently per game: 47 in SAM and 19 in BA_CAY both give A_co.
		Assert.Equal(sprite, new CCard(game, value, 0).SpriteName);
	}

	[Fact]
	public void ConfigsAreReadAndLookedUp()
	{
		Assert.NotEmpty(Config.ReadFileConfig<List<string>>("ChatTexts"));
		Assert.Empty(Config.ReadFileConfig<List<string>>("Missing"));
		// GameTableConfigs is static, so it is nulled before and after. Get then builds a separate
		// list per currency, and an entry added under Gold does not appear under Zen.
		BoardConfig.GameTableConfigs = null;
		BoardConfig.Get(TypeMoney.Gold).Add(100);
		Assert.Empty(BoardConfig.Get(TypeMoney.Zen));
		Assert.Equal(new[] { 100 }, BoardConfig.Get(TypeMoney.Gold));
		BoardConfig.GameTableConfigs = null;

		ConfigData data = new ConfigData();
		data.GameTableConfigs["BA_CAY"] = new Dictionary<string, List<int>> { { "BINH_DAN", new List<int> { 1, 2 } } };
		Assert.Equal(new[] { 1, 2 }, data.getIdsValue(GameCode.BA_CAY, RoomType.BINH_DAN));
		// getIdsValue returns an empty list both when the game has no entry and when the game's
		// entry lacks the room type.
		Assert.Empty(data.getIdsValue(GameCode.PHOM, RoomType.BINH_DAN));
		data.GameTableConfigs["PHOM"] = new Dictionary<string, List<int>>();
		Assert.Empty(data.getIdsValue(GameCode.PHOM, RoomType.BINH_DAN));
	}
}
