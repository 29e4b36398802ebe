// Stand-in for NGUI's EventDelegate (the UI kit is not available here): a callback kept in a
// widget's event list and run when the widget fires that event.
using System.Collections.Generic;

public class EventDelegate
{
	public delegate void Callback();

	readonly Callback callback;

	public EventDelegate(Callback callback)
	{
		this.callback = callback;
	}

	public void Execute()
	{
		if (callback != null)
			callback();
	}

	// Replaces the list's content with the one callback.
	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		EventDelegate del = new EventDelegate(callback);
		list.Clear();
		list.Add(del);
		return del;
	}

	// Runs every delegate of the list (a copy, so a callback may change the list).
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null)
			return;
		foreach (EventDelegate del in list.ToArray())
			del.Execute();
	}
}
