using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class EffectsTests
{
	// Chips and money pieces: each carries its fall tween and its move tween.
	static List<GameObject> Items(Component owner, int count)
	{
		return Enumerable.Range(0, count).Select(i =>
		{
			GameObject item = Engine.Create<UISprite>("item" + i, owner.gameObject).gameObject;
			item.AddComponent<TweenPosition>().enabled = false;
			item.AddComponent<TweenPosition>().enabled = false;
			return item;
		}).ToList();
	}

	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True(System.Math.Abs(expected.x - actual.x) + System.Math.Abs(expected.y - actual.y) < 0.1, expected + " " + actual);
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
		ChipEffect chips = Engine.Create<ChipEffect>("Chips", null, c => c.ListChips = Items(c, 3).Select(i => i.GetComponent<UISprite>()).ToList());
		chips.onBet(1, 5000, true, Vector3.zero);
		Assert.Equal("5,000 ", chips.lblValue.text);
		Assert.Same(SoundController.Instance.CoinFalling, Heard());

		chips.onSetResult(new Vector3(100, 0, 0), new Vector3(0, 300, 0));
		Engine.Run(1.1f);
		Near(new Vector3(16f, -16f, 0), chips.ListChips[1].transform.localPosition);
		Engine.Run(1.2f);
		Near(new Vector3(0, 300, 0), chips.ListChips[1].transform.position);
		Assert.False(chips.gameObject.activeSelf);
	}

	[Fact]
	public void MoneySnapsFallsAndIsPaid()
	{
		GameScene.Start();
		Engine.Frame();
		MoneyEffect money = Engine.Create<MoneyEffect>("Money", null, m => m.ListMoneys = Items(m, 7));
		money.onBet(500, false, false);
		Assert.Equal(new Vector3(16f, -16f, 0), money.ListMoneys[1].transform.localPosition);
		money.onBet(500, true, false);
		Assert.False(money.ListMoneys[4].GetComponents<TweenPosition>()[0].enabled);
		Assert.True(money.ListMoneys[5].GetComponents<TweenPosition>()[0].enabled);

		bool called = false;
		money.onPooled(Vector3.zero, new Vector3(0, 300, 0), () => called = true);
		Assert.True(called);
		money.onPay(new Vector3(-100, 0, 0));
		Engine.Run(2.1f);
		Near(new Vector3(-100, 0, 0), money.ListMoneys[6].transform.position);
		Assert.False(money.gameObject.activeSelf);
	}

	[Fact]
	public void TheJackpotCountsUpThenHides()
	{
		GameScene.Start();
		JackpotWinEffect.Show(3000);
		JackpotWinEffect effect = JackpotWinEffect.instance;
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

		Assert.Equal(1001, PopupConfirm.instance.panelsList[0].depth);
		Assert.Equal(1002, PopupToast.instance.panelsList[0].sortingOrder);
		Assert.Equal(1003, PopupLoading.instance.panelsList[0].depth);
		Assert.Equal(2, PopupManager.instance.activePopups.Count);
	}

	[Fact]
	public void ADisabledButtonIsGreyed()
	{
		GameScene.Start();
		CButton button = Engine.Create<CButton>("Button", null, b => b.gameObject.AddComponent<UIButton>());
		button.setEnable(false);

		Assert.False(button.GetComponent<UIButton>().isEnabled);
		Assert.Equal(new Color32(120, 120, 120, 255), button.Background.color);
		Assert.Equal(UILabel.Effect.None, button.lblTitle.effectStyle);
	}

	[Fact]
	public void SlidersPickRoundedOrListedBets()
	{
		GameScene.Start();
		long accepted = 0;
		CSlider slider = Engine.Create<CSlider>("Slider");
		slider.show(1000, 5000, 1234, v => accepted = v);
		Assert.Equal("1,200 ", slider.lblValue.text);
		slider.Slider.value = 0.5f;
		slider.onSliderChange();
		slider.onAcceptClick();
		Assert.Equal(3000, accepted);

		CCreateBoardSlider bets = Engine.Create<CCreateBoardSlider>("Bets");
		bets.show(new List<int> { 100, 500, 1000, 5000 }, v => accepted = v);
		Assert.Equal("5,000 ", bets.lblMax.text);
		bets.Slider.value = 1f;
		bets.onSliderChange();
		Assert.Equal(5000, bets.Value);
		Engine.PressKey(KeyCode.Escape);
		Engine.Frame();
		Assert.False(bets.gameObject.activeSelf);
	}

	[Fact]
	public void TheHandTutorialGoesThroughItsPhases()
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
	}

	[Fact]
	public void TheTutorialStartsAtMostThreeTimes()
	{
		GameScene.Start();
		HandTutorial hand = Engine.Create<HandTutorial>("Hand");
		for (int i = 0; i < 4; i++)
		{
			hand.StartTutorial();
			hand.StartTutorial();
			Assert.Equal(i < 3, hand.Tut0.activeSelf);
			hand.Skip();
		}
		Assert.Equal(3, PlayerPrefs.GetInt("Tutorial_NONE"));
	}

	[Fact]
	public void AnEmotionShowsForItsTime()
	{
		GameScene.Start();
		EmotionItem emotion = Engine.Create<EmotionItem>("Emotion", null, e => e.gameObject.AddComponent<UISprite>());
		emotion.Init("smile", 1f);
		Assert.Equal("smile", emotion.GetComponent<UISprite>().spriteName);
		Engine.Run(0.9f);
		Assert.True(emotion != null);
		Engine.Run(0.2f);
		Assert.True(emotion == null);
	}

	[Fact]
	public void QuickChatItemsSendTheirContent()
	{
		GameScene.Start();
		string said = null;
		QuickChatTextItem text = Engine.Create<QuickChatTextItem>("Text");
		text.Init("Hello", s => said = s);
		text.OnItemClick();
		Assert.Equal("Hello", said);

		QuickChatEmotionItem emotion = Engine.Create<QuickChatEmotionItem>("Emotion");
		emotion.Init("smile", s => said = s);
		emotion.OnItemClick();
		Assert.Equal("smile", said);
		Assert.Equal("smile", emotion.icon.spriteName);
	}

	[Fact]
	public void ADetailItemListsCards()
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
	}

	[Theory]
	[InlineData("0", "")]
	[InlineData("50", "50")]
	public void SelectingTheBetInputClearsALoneZero(string typed, string left)
	{
		GameScene.Start();
		InputController input = Engine.Create<InputController>("Bet");
		input.inputBet.value = typed;
		input.SendMessage("OnSelect");
		Assert.Equal(left, input.inputBet.value);
	}

	[Fact]
	public void OnlyTheFirstIamOnlyOneStays()
	{
		GameScene.Start();
		IamOnlyOne first = Engine.Create<IamOnlyOne>("One");
		IamOnlyOne second = Engine.Create<IamOnlyOne>("Two");
		Assert.True(first != null && second == null);
	}

	[Fact]
	public void StatShowsTheRoundTripTime()
	{
		Play.LogIn();
		Stat stat = Engine.Create<Stat>("Stat");
		PhotonNetwork.networkingPeer.RoundTripTime = 55;
		Engine.Frame();
		Assert.Equal("55", stat.lblRTT.text);
		stat.onRttClick();
		Engine.Frame();
		Assert.Equal("", stat.lblRTT.text);
	}

	[Fact]
	public void ACardButtonChoosesTheChargeCardType()
	{
		GameScene.Start();
		PopupChargeCard popup = Engine.Create<PopupChargeCard>("PopupChargeCard");
		PhoneCardSelection card = Engine.Create<PhoneCardSelection>("Card", popup.gameObject, c => c.Selection = (VippayCard_CardInfo.CardType)2);
		card.OnClick();
		Assert.Equal((VippayCard_CardInfo.CardType)2, popup.selectedType);
	}
}
