using System;

/// <summary>
/// An event without a payload, with the same ordering rules as BaseEvent&lt;T&gt;.
/// </summary>
public class BaseEvent
{
    BaseEvent<bool> payloadEvent = new BaseEvent<bool>();

    public Subscription Subscribe(Action action)
    {
        return payloadEvent.Subscribe(value => action());
    }

    public void Publish()
    {
        payloadEvent.Publish(true);
    }
}
