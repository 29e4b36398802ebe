/*
 * Animates a stack of chip sprites for a bet or a payout, with the bet amount shown beside them.
 * Every chip carries two TweenPosition components. The first drops the chip from above into its
 * slot, and the second flies it in world space to a target. onSetResult chains the two legs in a
 * coroutine and then deactivates the object, while onMove runs only the second leg. The target is
 * shared through CHIP_END_POSTION, so it is set before any move starts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChipEffect : MonoBehaviour {

 
	private float CHIP_START_Y = 200f;
	private Vector3 CHIP_END_POSTION;

	public List<UISprite> ListChips;
	
	public GameObject PanelValue;

	public UILabel lblValue;
	
	private int BetType { get; set; }
	
	/// <summary>
	/// Resting offsets read by chip index, so the fall needs ListChips to hold no more than these
	/// 13 entries.
	/// </summary>
	private List<Vector3> ListBoardChipPositions = new List<Vector3>(){
                          new Vector3(-27.29f,0f,0f),
                          new Vector3(16f,-16f,0f),
                          new Vector3(-20.4f,-29.4f,0f),
                          new Vector3(-24.9f,-9f,0f),
                          new Vector3(14.2f,-26.97f,0f),
                          new Vector3(10.9f,-7.94f,0f),
                          new Vector3(-6.7f,-24.23f,0f),
                          new Vector3(-12.68f,-3.6f,0f),
                          new Vector3(-0.94f,-31.43f,0f),
                          new Vector3(-0.24f,-26.5f,0f),
                          new Vector3(2f,-8.9f,0f),
                          new Vector3(-14.2f,-16.8f,0f),
                          new Vector3(-8.6f,-15.5f,0f),
	};

    private List<Vector3> ListPlayerChipPositions = new List<Vector3>() {
                          new Vector3(-78f,-4f,0f),
                          new Vector3(-78f,14.0f,0f),
                          new Vector3(-78f,8.0f,0f),
                          new Vector3(-78f,4f,0f),
    };

    public void onBet(int type,long value, bool effect, Vector3 from)
    {
        this.gameObject.SetActive(true);
        PanelValue.SetActive(true);
        lblValue.text = AppUtils.FormatMoney(value, true);

        this.BetType = type;

        // Disabling both tweens leaves every chip at rest, so no earlier animation keeps moving
        // it.
        foreach (UISprite chip in ListChips)
        {
            chip.gameObject.SetActive(true);
            chip.gameObject.GetComponents<TweenPosition>()[0].enabled = false;
            chip.gameObject.GetComponents<TweenPosition>()[1].enabled = false;
        }

        StartCoroutine(playSound(5));
    }

    public void onSetResult(Vector3 from,Vector3 to)
    {

        CHIP_END_POSTION = to;

        this.gameObject.SetActive(true);
        PanelValue.SetActive(false);

        // The whole effect is placed at the source before the chips fall relative to it.
        this.gameObject.transform.position = from;
        StartCoroutine(tweenChipEffect());
        StartCoroutine(playSound(5));
    }

    IEnumerator tweenChipEffect()
    {
        for (int i = 0; i < ListChips.Count; i++)
        {
            startTweenFall(i);
        }

        // Gives the falls time to land before the chips move. The final one-second wait lets the
        // moves finish before deactivation hides the chips.
        yield return new WaitForSeconds(1.2f);

        for (int i = 0; i < ListChips.Count; i++)
        {
            startTweenMove(i);
        }

        yield return new WaitForSeconds(1);

        this.gameObject.SetActive(false);
    }

    public void onMove(Vector3 end_pos)
    {
        CHIP_END_POSTION = end_pos;


        PanelValue.SetActive(false);

        // The loop order does not matter, since all tweens start in the same frame; each chip's
        // duration decides when it arrives.
        for (int i = ListChips.Count - 1; i >= 0; i--)
        {
            startTweenMove(i);
        }
    }

    public void onMoveFinished()
    {
        this.gameObject.SetActive(false);
    }

    void startTweenFall(int index)
    {
        ListChips[index].GetComponents<TweenPosition>()[0].enabled = false;
        ListChips[index].GetComponents<TweenPosition>()[1].enabled = false;


        Vector3 pos = ListBoardChipPositions[index];

        var positionTween = ListChips[index].GetComponents<TweenPosition>()[0];

        if(positionTween == null)
        {
            return;
        }

        positionTween.ResetToBeginning();

        // Only x and y come from the slot, and z is 0 at both ends.
        positionTween.from.Set(pos.x,pos.y + CHIP_START_Y,0);
        positionTween.to.Set(pos.x, pos.y, 0);

        positionTween.PlayForward();
    }

    void startTweenMove(int index)
    {
        ListChips[index].GetComponents<TweenPosition>()[0].enabled = false;
        ListChips[index].GetComponents<TweenPosition>()[1].enabled = false;

        Vector3 pos = ListChips[index].transform.position;

        var positionTween = ListChips[index].GetComponents<TweenPosition>()[1];

        if(positionTween == null)
        {
            return;
        }

        positionTween.ResetToBeginning();
        // The move runs in world space from the chip's current world position, so it works
        // wherever the fall left the chip.
        positionTween.worldSpace = true;
        // Lower indices travel longer: with 13 chips, index 0 takes 0.5 + 0.03 × 12 = 0.86 s and
        // index 12 takes 0.5 s, so the chips arrive one after another.
        positionTween.duration = 0.5f + 0.03f * (ListChips.Count - index - 1);

        positionTween.from.Set(pos.x, pos.y, 0);
        positionTween.to.Set(CHIP_END_POSTION.x, CHIP_END_POSTION.y, 0);

        positionTween.PlayForward();

    }

    /// <summary>
    /// Plays the coin sound five times by default, 0.08 s apart, so the last sound starts 0.32 s
    /// after the first.
    /// </summary>
    IEnumerator playSound(int time = 5)
    {
        for(int i = 0; i < time; i++)
        {
            SoundController.play(SoundController.Instance.CoinFalling, 1f, 1f);
            yield return new WaitForSeconds(0.08f);
        }
    }
}
