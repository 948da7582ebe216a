/*
 * Timers on a clock of their own: CreateEvent schedules an action delayTime seconds ahead and
 * OrderUpdate advances the clock (by the owner's scaled delta) and runs what fell due, in due
 * order. Nothing runs between Stop and Start; Stop drops what is pending. Delete cancels one.
 */
using System;
using System.Collections.Generic;

/// <summary>A scheduled action of a TimeEventManager; TimeEventManager.Delete cancels it.</summary>
public class TimeEventHandler
{
	internal TimeEventManager manager;
	internal Action action;
	internal double dueTime;
}

public class TimeEventManager
{
	readonly List<TimeEventHandler> events = new List<TimeEventHandler>();
	double now;
	bool running;

	public void Start()
	{
		running = true;
	}

	public void Stop()
	{
		running = false;
		events.Clear();
	}

	public TimeEventHandler CreateEvent(Action action, double delayTime)
	{
		TimeEventHandler handler = new TimeEventHandler { manager = this, action = action, dueTime = now + delayTime };
		events.Add(handler);
		return handler;
	}

	public static void Delete(TimeEventHandler handler)
	{
		if (handler != null && handler.manager != null)
			handler.manager.events.Remove(handler);
	}

	public void OrderUpdate(float deltaTime)
	{
		if (!running)
			return;
		now += deltaTime;
		while (running)
		{
			TimeEventHandler next = null;
			foreach (TimeEventHandler e in events)
				if (e.dueTime <= now && (next == null || e.dueTime < next.dueTime))
					next = e;
			if (next == null)
				return;
			events.Remove(next);
			next.action();
		}
	}
}
