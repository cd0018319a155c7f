/*
 * A singleton that hands out one-time events. RandomEvent picks a uniformly random entry, removes
 * it from the pool, marks it active and shows its Content as an info message.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class EventManager : ManagerBase<EventManager>
{
    public EventBase ActiveEvent;

    public List<EventBase> Events = new List<EventBase>();

    public bool EventActive
    {
        get { return ActiveEvent != null; }
    }

    public void RandomEvent()
    {
        // Calls do nothing while an event is active or once the pool is empty.
        if (ActiveEvent != null)
            return;

        if (Events.Count == 0)
            return;

        Debug.Log("Event veriyor");

        EventBase chosenEvent = Events[UnityEngine.Random.Range(0, Events.Count)];
        Events.Remove(chosenEvent);
        chosenEvent.EventActive = true;
        MessageManager.Instance.Info(chosenEvent.Content);
        ActiveEvent = chosenEvent;
    }
}
