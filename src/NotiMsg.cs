/// <summary>
/// A notification message as the scrolling NotificationContent shows it: Time is the message's
/// display duration in seconds, and SpendTime counts how long it has been shown.
/// </summary>
public class NotiMsg : NotificationMessage
{
    public float ElapsedTime;

    public float Time
    {
        get { return DisplayDuration; }
    }

    public void SpendTime(float deltaTime)
    {
        ElapsedTime += deltaTime;
    }
}
