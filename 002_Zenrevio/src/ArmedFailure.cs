/*
 * Represents a set of failures armed through a client, optionally with a condition attached; it
 * tracks whether it is active, exposes trigger and expiry events, and cancels itself by asking the
 * client to remove it.
 */
using System;
using GalveVio;

internal partial class ArmedFailure
{
    private GalbeRiaConnectClient client;
    internal int id;
    private bool latched;
    private bool isActive;
    public Failure[] failures;
    private FailureCondition condition;

    public event ArmedFailureHandler Triggered;

    public event ArmedFailureHandler Expired;

    public static event ArmedFailureHandler Notified;

    public bool IsActive
    {
        get
        {
            return isActive;
        }
        private set
        {
            isActive = value;
        }
    }

    public FailureCondition Condition
    {
        get
        {
            return condition;
        }
        private set
        {
            condition = value;
        }
    }

    internal ArmedFailure(int id, GalbeRiaConnectClient client, FailureCondition condition, bool latched)
    {
        this.id = id;
        Condition = condition;
        Latched = latched;
        IsActive = true;
        this.client = client;
        // A relative delay in seconds is turned into an absolute deadline from the local clock
        // when the object is built, so 30 seconds armed at 10:00:00 gives 10:00:30; this writes
        // into the passed condition object itself.
        if (condition != null && condition.seconds.HasValue)
        {
            condition.time = DateTime.Now.AddSeconds(condition.seconds.Value);
        }
    }

    /// <summary>
    /// Arms the failures with no condition by passing null to the other overload.
    /// </summary>
    public static ArmedFailure Arm(Failure[] failures)
    {
        return Arm(null, failures);
    }

    public void Cancel()
    {
        client.RemoveFailureHandle(this);
    }
}
