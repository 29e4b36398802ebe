/// <summary>
/// A notification message as the scrolling NotificationContent shows it: Time is the message's
/// display duration in seconds, and SpendTime counts how long it has been shown.
/// </summary>
public class NotiMsg : NotificationMessage
{
    public float ElapsedTime;

    public NotiMsg() { }

    public NotiMsg(NotificationMessage notify) : base(notify) { }

    public float Time
    {
        get { return DisplayDuration; }
        set { DisplayDuration = (int)value; }
    }

    public void SpendTime(float deltaTime)
    {
        ElapsedTime += deltaTime;
    }
}
