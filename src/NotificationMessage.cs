/*
 * Notification record holding a message, a direct or scheduled type, an optional display time and
 * timing defaults. The defaults are 8 for display duration, 600 repeat times and 10 for repeat
 * duration.
 */
using System;

public class NotificationMessage
{
    public enum MessageType : byte
    {
        DIRECT,
        SCHEDULE
    }

    public string TAG()
    {
        return "NOTIFICATION";
    }

    public string Message;
    public MessageType Type;
    public DateTime? DisplayTime;
    public int DisplayDuration = 8;
    public int RepeatTimes = 600;
    public int RepeatDuration = 10;

    public NotificationMessage() { }
    /// <summary>
    /// Copies every field from notify, so changing the copy leaves the source untouched; a null
    /// argument throws.
    /// </summary>
    public NotificationMessage(NotificationMessage notify)
    {
        Message = notify.Message;
        Type = notify.Type;
        DisplayTime = notify.DisplayTime;
        DisplayDuration = notify.DisplayDuration;
        RepeatTimes = notify.RepeatTimes;
        RepeatDuration = notify.RepeatDuration;
    }
}
