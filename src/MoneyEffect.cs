/*
 * Animates a pile of money sprites for bets, payouts and pooling, with a label showing the amount.
 * Every money object carries two TweenPosition components. The first drops the object into its
 * slot from ListMoneyPosition, and the second flies it in world space to MONEY_END_POSTION. Each
 * entry point sets that target before starting any move. onPay and onPay2 chain the fall and the
 * move in a coroutine and then deactivate the object, while onMove and onPooled run only the move.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoneyEffect : MonoBehaviour
{

    private float MONEY_START_Y = 200f;
    private Vector3 MONEY_END_POSTION;

    public List<GameObject> ListMoneys;

    public GameObject PanelValue;
    public UILabel lblValue;

    /// <summary>
    /// Slot offsets read by money index, so the fall and the snap in onBet need ListMoneys to hold
    /// no more than these 13 entries.
    /// </summary>
    private List<Vector3> ListMoneyPosition = new List<Vector3>(){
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

    public void onBet(long value, bool effect, bool create)
    {
        this.gameObject.SetActive(true);
        PanelValue.SetActive(true);
        lblValue.text = AppUtils.FormatMoney(value, true);

        if (effect)
        {
            if (create)
            {
                for (int i = 0; i < ListMoneys.Count; i++)
                {
                    startTweenFall(i);
                }
            }
            else
            {
                // Without create, only the objects from index 5 onward fall again; the first five
                // keep their current positions.
                for (int i = 5; i < ListMoneys.Count; i++)
                {
                    startTweenFall(i);
                }
            }
        }
        else
        {
            // Without an effect, every object snaps straight to its slot with no tween.
            foreach (GameObject obj in ListMoneys)
            {
                int index = ListMoneys.IndexOf(obj);

                obj.transform.localPosition = ListMoneyPosition[index];
            }
        }

        StartCoroutine(playSound(5));
    }

    public void onMove(Vector3 end_pos)
    {
        MONEY_END_POSTION = end_pos;

        PanelValue.SetActive(false);

        for (int i = ListMoneys.Count - 1; i >= 0; i--)
        {
            startTweenMove(i);
        }
    }

    public void onMoveFinished()
    {
        this.gameObject.SetActive(false);
    }

    public void onPooled(Vector3 start_pos, Vector3 end_pos, System.Action callback = null)
    {
        MONEY_END_POSTION = end_pos;

        this.gameObject.SetActive(true);
        PanelValue.SetActive(false);

        for (int i = ListMoneys.Count - 1; i >= 0; i--)
        {
            // Every object starts from the same world point, so the pile seems to fly out of it.
            ListMoneys[i].gameObject.transform.position = start_pos;

            startTweenMove(i);
        }

        StartCoroutine(playSound(5));
        // The callback runs right after the tweens start, not when they finish.
        if (callback != null)
            callback();
    }

    public void onPay(Vector3 to, Vector3 from = new Vector3())
    {
        MONEY_END_POSTION = to;

        this.gameObject.SetActive(true);

        // An omitted from is the zero vector, which keeps the current position. A real origin at
        // world zero therefore cannot be requested here, while onPay2 always moves the object.
        if (from != new Vector3())
        {
            this.gameObject.transform.position = from;
        }
        StartCoroutine(tweenMoneyEffect());

        StartCoroutine(playSound(5));
    }

    public void onPay2(Vector3 from, Vector3 to)
    {
        MONEY_END_POSTION = to;

        this.gameObject.SetActive(true);

        this.gameObject.transform.position = from;

        StartCoroutine(tweenMoneyEffect());
        StartCoroutine(playSound(5));
    }

    IEnumerator tweenMoneyEffect()
    {
        for (int i = 0; i < ListMoneys.Count; i++)
        {
            startTweenFall(i);
        }

        // Waits one second for the fall, then one more second for the move before deactivating.
        yield return new WaitForSeconds(1);

        for (int i = 0; i < ListMoneys.Count; i++)
        {
            startTweenMove(i);
        }

        yield return new WaitForSeconds(1);

        this.gameObject.SetActive(false);
    }

    void startTweenFall(int index)
    {
        ListMoneys[index].GetComponents<TweenPosition>()[0].enabled = false;
        ListMoneys[index].GetComponents<TweenPosition>()[1].enabled = false;
        Vector3 pos = ListMoneyPosition[index];

        var positionTween = ListMoneys[index].GetComponents<TweenPosition>()[0];

        if (positionTween == null)
        {
            return;
        }
        positionTween.ResetToBeginning();
        // The fall starts MONEY_START_Y units above the slot and ends in it, with z at 0 at both
        // ends.
        positionTween.from.Set(pos.x, pos.y + MONEY_START_Y, 0);
        positionTween.to.Set(pos.x, pos.y, 0);

        positionTween.PlayForward();
    }

    void startTweenMove(int index)
    {
        ListMoneys[index].GetComponents<TweenPosition>()[0].enabled = false;
        ListMoneys[index].GetComponents<TweenPosition>()[1].enabled = false;

        // The move begins from the current world position, which matches the worldSpace flag set
        // below.
        Vector3 pos = ListMoneys[index].transform.position;

        var positionTween = ListMoneys[index].GetComponents<TweenPosition>()[1];

        if (positionTween == null)
        {
            return;
        }
        positionTween.ResetToBeginning();
        positionTween.worldSpace = true;
        // Lower indices take longer: with 13 objects, index 0 takes 0.86 s and index 12 takes 0.5
        // s, so they arrive one after another.
        positionTween.duration = 0.5f + 0.03f * (ListMoneys.Count - index - 1);

        positionTween.from.Set(pos.x, pos.y, 0);
        positionTween.to.Set(MONEY_END_POSTION.x, MONEY_END_POSTION.y, 0);

        positionTween.PlayForward();
    }

    IEnumerator playSound(int time = 5)
    {
        for (int i = 0; i < time; i++)
        {
            SoundController.play(SoundController.Instance.CoinFalling, 1f, 1f);
            yield return new WaitForSeconds(0.08f);
        }
    }

}
