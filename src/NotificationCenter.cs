/*
 * The game's message bus: observers register a Selector for a notification id and every post of
 * that id reaches them, with the posted info, in the order they registered.
 */
using System.Collections.Generic;

public delegate void Selector(Notification notification);

/// <summary>One posted message: its id and what was sent with it.</summary>
public class Notification
{
	public int id;
	public object info;

	public Notification(int id, object info)
	{
		this.id = id;
		this.info = info;
	}
}

public class NotificationCenter
{
	class Observer
	{
		public object owner;
		public Selector selector;
		public int id;
	}

	static NotificationCenter defaultCenter;

	public static NotificationCenter Default
	{
		get { return defaultCenter ?? (defaultCenter = new NotificationCenter()); }
	}

	/// <summary>Drops every observer (stage change).</summary>
	public static void Release()
	{
		defaultCenter = null;
	}

	readonly List<Observer> observers = new List<Observer>();

	public void AddObserver(object observer, Selector selector, int notificationId)
	{
		observers.Add(new Observer { owner = observer, selector = selector, id = notificationId });
	}

	/// <summary>Removes every registration of observer.</summary>
	public void RemoveObserver(object observer)
	{
		observers.RemoveAll(o => o.owner == observer);
	}

	public void PostNotification(int notificationId)
	{
		PostNotification(notificationId, null);
	}

	/// <summary>Observers added or removed while it is posted take effect from the next post.</summary>
	public void PostNotification(int notificationId, object info)
	{
		Notification notification = new Notification(notificationId, info);
		foreach (Observer o in observers.ToArray())
			if (o.id == notificationId && observers.Contains(o))
				o.selector(notification);
	}
}
