using System;
using System.Collections.Generic;

/// <summary>
/// An event with a payload. Subscribers are called in the order they subscribed; one that is
/// unsubscribed while the event is being published is not called after that.
/// </summary>
public class BaseEvent<T>
{
    List<Action<T>> subscribers = new List<Action<T>>();

    public Subscription Subscribe(Action<T> action)
    {
        // Each subscription gets its own wrapper, so unsubscribing it leaves an equal handler
        // subscribed elsewhere in place.
        Action<T> handler = value => action(value);
        subscribers.Add(handler);
        return new Subscription(() => subscribers.Remove(handler));
    }

    public void Publish(T value)
    {
        foreach (var handler in subscribers.ToArray())
        {
            if (subscribers.Contains(handler))
            {
                handler(value);
            }
        }
    }
}
