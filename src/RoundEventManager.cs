/*
 * Round-counted timers of a battle (the round twin of TimeEventManager). CreateEvent(callBack, n)
 * calls callBack in the Update that brings the rounds passed since its creation to n (n <= 0: the
 * next Update). Events fire in the order they were created; an event created by a callback is
 * first counted in the next Update.
 */
using System;
using System.Collections.Generic;

public class RoundEnentHandler
{
    public Action callBack;
    public int remainRound;
    public bool isDone;
}

public class RoundEventManager
{
    private List<RoundEnentHandler> handlers = new List<RoundEnentHandler>();

    public void Start()
    {
        handlers.Clear();
    }

    public RoundEnentHandler CreateEvent(Action callBack, int round)
    {
        RoundEnentHandler handler = new RoundEnentHandler();
        handler.callBack = callBack;
        handler.remainRound = round;
        handlers.Add(handler);
        return handler;
    }

    public void Delete(RoundEnentHandler handler)
    {
        if (handler == null)
        {
            return;
        }
        handler.isDone = true;
        handlers.Remove(handler);
    }

    public void Update(int round)
    {
        List<RoundEnentHandler> current = new List<RoundEnentHandler>(handlers);
        foreach (RoundEnentHandler handler in current)
        {
            if (handler.isDone)
            {
                continue;
            }
            handler.remainRound -= round;
            if (handler.remainRound <= 0)
            {
                Delete(handler);
                handler.callBack();
            }
        }
    }
}
