using System;

/// <summary>
/// Returned by Subscribe; Unsubscribe removes that one handler, and a second call does nothing.
/// </summary>
public class Subscription
{
    Action unsubscribeAction;

    public Subscription(Action unsubscribeAction)
    {
        this.unsubscribeAction = unsubscribeAction;
    }

    public void Unsubscribe()
    {
        if (unsubscribeAction != null)
        {
            unsubscribeAction();
            unsubscribeAction = null;
        }
    }
}
