/*
 * Scrolls a notification's text leftward across the screen for the message's duration. Each frame
 * it reports the elapsed time to the NotiMsg, and when the time runs out it snaps back to the
 * start position. init fixes the start at x 660 and caches the label, so StartMove needs init to
 * have run first.
 */
using UnityEngine;

public class NotificationContent : MonoBehaviour {

	private UILabel contentText;
    private NotiMsg notifyMsg;
    public bool isMoving;
    private float speedMove;
    private float timeMove, countTime;
    private Vector3 startPos = Vector3.zero;
	// Use this for initialization
	void Awake () {
        init();

    }

    public void init()
    {
        startPos = transform.localPosition = new Vector3(660, 0, 0);

        contentText = GetComponent<UILabel>();
    }
	
	// Update is called once per frame
	void Update () {
		if(isMoving)
		{
            notifyMsg.SpendTime(Time.deltaTime);

			transform.localPosition -= new Vector3(speedMove * Time.deltaTime, 0, 0);

            countTime -= Time.deltaTime;
            if(countTime <= 0)
                StopMove();
		}
	}

	public void StartMove(NotiMsg notify)
	{
        notifyMsg = notify;
		contentText.text = notify.Message;
		contentText.MakePixelPerfect ();

        countTime = timeMove = notify.Time;
        // The label covers 1320 units plus its own width in timeMove seconds. For a 200-wide label
        // over 8 seconds, that is 1520 / 8 = 190 units per second. A Time of zero divides by zero.
        speedMove = (1320 + contentText.width) / timeMove;

		transform.localPosition = startPos;
        isMoving = true;
    }

    public void StopMove()
    {
        isMoving = false;
        transform.localPosition = startPos;
    }
}
