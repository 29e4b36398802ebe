using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectsTests
{
	// Chips and money: each piece carries its fall tween and its move tween.
	static List<GameObject> Items(Component owner)
	{
		return Enumerable.Range(0, 7).Select(i =>
		{
			GameObject item = Engine.Create<UISprite>("item", owner.gameObject).gameObject;
			item.AddComponent<TweenPosition>().enabled = false;
			item.AddComponent<TweenPosition>().enabled = false;
			return item;
		}).ToList();
	}

	static void Near(float x, float y, Vector3 at)
	{
		// Sums the x and y distances and ignores z: (16.05, -16.03) against (16, -16) gives 0.08
		// and passes. On failure, the message shows the actual position.
		Assert.True(System.Math.Abs(x - at.x) + System.Math.Abs(y - at.y) < 0.1, at.ToString());
	}

	static AudioClip Heard()
	{
		return Object.FindObjectOfType<AudioListener>().GetComponent<AudioSource>()?.clip;
	}

	[Fact]
	public void ChipsFallThenFlyToTheWinner()
	{
		GameScene.Start();
		Engine.Frame();
		ChipEffect chips = Engine.Create<ChipEffect>("Chips", null, c => c.ListChips = Items(c).Select(i => i.GetComponent<UISprite>()).ToList());
		chips.onBet(1, 5000, true, Vector3.zero);
		// The amount 5000 is shown with a thousands comma and a trailing space, the format every
		// amount check here expects.
		Assert.Equal("5,000 ", chips.lblValue.text);
		Assert.Same(SoundController.Instance.CoinFalling, Heard());
		chips.onSetResult(new Vector3(100, 0, 0), new Vector3(0, 300, 0));
		// After 1.1 s the second chip lies near local (16, -16). After 1.2 s more, 2.3 s in all,
		// it is at the world point given second to onSetResult, (0, 300), and the effect is
		// hidden.
		Engine.Run(1.1f);
		Near(16, -16, chips.ListChips[1].transform.localPosition);
		Engine.Run(1.2f);
		Near(0, 300, chips.ListChips[1].transform.position);
		Assert.False(chips.gameObject.activeSelf);
	}

	[Fact]
	public void MoneyFallsAndIsPaid()
	{
		GameScene.Start();
		Engine.Frame();
		MoneyEffect money = Engine.Create<MoneyEffect>("Money", null, m => m.ListMoneys = Items(m));
		money.onBet(500, true, false);
		// A bet of 500 leaves the first tween of item 4 off but turns on that of item 5.
		Assert.False(money.ListMoneys[4].GetComponent<TweenPosition>().enabled);
		Assert.True(money.ListMoneys[5].GetComponent<TweenPosition>().enabled);
		money.onPay(new Vector3(-100, 0, 0));
		Engine.Run(2.1f);
		// 2.1 s after onPay the last piece stands at the pay point (-100, 0) in world space, and
		// the effect is inactive.
		Near(-100, 0, money.ListMoneys[6].transform.position);
		Assert.False(money.gameObject.activeSelf);
	}

	[Fact]
	public void TheJackpotCountsUpThenHides()
	{
		GameScene.Start();
		JackpotWinEffect.Show(3000);
		JackpotWinEffect effect = JackpotWinEffect.instance;
		// The timing is checked on both sides: at 4.5 s the count has not yet reached "3,000 ", at
		// 6.0 s it has, and by 8.1 s the effect is hidden.
		Engine.Run(4.5f);
		Assert.NotEqual("3,000 ", effect.WinAmountLb.text);
		Engine.Run(1.5f);
		Assert.Equal("3,000 ", effect.WinAmountLb.text);
		Engine.Run(2.1f);
		Assert.False(effect.gameObject.activeSelf);
	}

	[Fact]
	public void SoundsPlayOnlyWhenEnabled()
	{
		GameScene.Start();
		Engine.Frame();
		AudioClip clip = SoundController.Instance.CoinFalling;
		SoundController.setEnable(false);
		SoundController.play(clip);
		Assert.Null(Heard());
		SoundController.setEnable(true);
		SoundController.play(clip);
		Assert.Same(clip, Heard());
		GameObject speaker = new GameObject("Speaker");
		AudioSource source = SoundController.playSound(speaker, clip, true);
		Assert.True(source.isPlaying && source.loop);
		SoundController.stopSound(speaker);
		Assert.False(source.isPlaying);
	}

	[Fact]
	public void PopupsStackAboveTheOpenOnes()
	{
		GameScene.Start();
		PopupConfirm.Show("?", null);
		PopupToast.Show("a");
		PopupToast.Show("b");
		PopupConfirm.instance.Hide();
		PopupLoading.Show(true);
		// The toast, shown twice, ends with sorting order 1002, and the loading popup opened after
		// it gets depth 1003, one above it. Only two popups remain active once the confirm is
		// hidden.
		Assert.Equal(1002, PopupToast.instance.panelsList[0].sortingOrder);
		Assert.Equal(1003, PopupLoading.instance.panelsList[0].depth);
		Assert.Equal(2, PopupManager.instance.activePopups.Count);
	}

	[Fact]
	public void ControlsTakeTheirInput()
	{
		GameScene.Start();
		CButton button = Engine.Create<CButton>("Button", null, b => b.gameObject.AddComponent<UIButton>());
		button.setEnable(false);
		Assert.False(button.GetComponent<UIButton>().isEnabled);
		Assert.Equal(UILabel.Effect.None, button.lblTitle.effectStyle);

		long accepted = 0;
		CSlider slider = Engine.Create<CSlider>("Slider");
		slider.show(1000, 5000, 1234, v => accepted = v);
		Assert.Equal("1,200 ", slider.lblValue.text);
		slider.Slider.value = 0.5f;
		slider.onSliderChange();
		slider.onAcceptClick();
		// Setting the slider halfway accepts 3000, the same as 1000 + 0.5 × (5000 − 1000); the
		// start value 1234 was displayed as "1,200 ".
		Assert.Equal(3000, accepted);

		CCreateBoardSlider bets = Engine.Create<CCreateBoardSlider>("Bets");
		bets.show(new List<int> { 100, 500, 5000 }, v => accepted = v);
		// This slider steps through the list: it opens on the first entry, 100, and at value 1 it
		// shows the last, 5000.
		Assert.Equal("100 ", bets.lblValue.text);
		bets.Slider.value = 1f;
		bets.onSliderChange();
		Assert.Equal("5,000 ", bets.lblValue.text);
		Engine.PressKey(KeyCode.Escape);
		Engine.Frame();
		Assert.False(bets.gameObject.activeSelf);

		InputController input = Engine.Create<InputController>("Bet");
		input.inputBet.value = "0";
		// SendMessage with no value calls every parameterless OnSelect, public or not, on the
		// object's MonoBehaviours, and that clears the "0" shown.
		input.SendMessage("OnSelect");
		Assert.Equal("", input.inputBet.value);
	}

	[Fact]
	public void TheHandTutorialRunsItsPhasesThreeTimesAtMost()
	{
		GameScene.Start();
		HandTutorial hand = Engine.Create<HandTutorial>("Hand");
		hand.StartTutorial();
		Assert.True(hand.Tut0.activeSelf);
		hand.ToPhase0();
		Engine.Run(0.1f);
		Assert.True(hand.Tut1.activeSelf && !hand.Tut0.activeSelf);
		hand.SetPhase(1);
		Engine.Run(0.1f);
		Assert.True(hand.Tut2.activeSelf);
		hand.SetPhase(2);
		Assert.False(hand.Tut2.activeSelf);

		// Started once already: two more, then the limit.
		for (int i = 1; i < 4; i++)
		{
			hand.StartTutorial();
			hand.StartTutorial();
			// Tut0 appears for i = 1 and 2 but not for 3. StartTutorial is called seven times in
			// all, yet the stored count ends at 3.
			Assert.Equal(i < 3, hand.Tut0.activeSelf);
			hand.Skip();
		}
		Assert.Equal(3, PlayerPrefs.GetInt("Tutorial_NONE"));
	}

	[Fact]
	public void ChatItemsShowAndSendTheirContent()
	{
		GameScene.Start();
		EmotionItem shown = Engine.Create<EmotionItem>("Shown", null, e => e.gameObject.AddComponent<UISprite>());
		shown.Init("smile", 1f);
		Assert.Equal("smile", shown.GetComponent<UISprite>().spriteName);
		Engine.Run(1.1f);
		Assert.True(shown == null);

		string said = null;
		QuickChatTextItem text = Engine.Create<QuickChatTextItem>("Text");
		text.Init("Hello", s => said = s);
		text.OnItemClick();
		Assert.Equal("Hello", said);
		QuickChatEmotionItem emotion = Engine.Create<QuickChatEmotionItem>("Emotion");
		emotion.Init("cry", s => said = s);
		emotion.OnItemClick();
		Assert.Equal("cry", said);
	}

	[Fact]
	public void ItemsKeepWhatTheyAreGiven()
	{
		GameScene.Start();
		DetailItem item = Engine.Create<DetailItem>("Detail");
		item.addCardName("3Co", true);
		item.addCardName("12Bich");
		Assert.Equal("3Co,12Bich", item.lbContent.text);
		item.deleteOneCard();
		Assert.Equal("3Co", item.lbContent.text);
		item.deleteOneCard();
		Assert.Equal("", item.lbContent.text);

		IamOnlyOne first = Engine.Create<IamOnlyOne>("One");
		// The second IamOnlyOne compares equal to null because it was destroyed, while the first
		// stays alive.
		Assert.True(Engine.Create<IamOnlyOne>("Two") == null && first != null);

		PopupChargeCard popup = Engine.Create<PopupChargeCard>("PopupChargeCard");
		Engine.Create<PhoneCardSelection>("Card", popup.gameObject, c => c.Selection = (VippayCard_CardInfo.CardType)2).OnClick();
		Assert.Equal((VippayCard_CardInfo.CardType)2, popup.selectedType);
	}

	[Fact]
	public void StatShowsTheRoundTripTime()
	{
		Play.LogIn();
		Stat stat = Engine.Create<Stat>("Stat");
		PhotonNetwork.networkingPeer.RoundTripTime = 55;
		Engine.Frame();
		// The label shows the peer's round-trip time after one frame, and clicking it empties the
		// label.
		Assert.Equal("55", stat.lblRTT.text);
		stat.onRttClick();
		Assert.Equal("", stat.lblRTT.text);
	}
}
