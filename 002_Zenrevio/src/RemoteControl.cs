using System.Collections.Generic;

public class RemoteControl : GateElement
{
    /// <summary>
    /// Shared across all instances and filled by the constructor; entries are never removed here,
    /// so the registry keeps every control alive.
    /// </summary>
    public static Dictionary<ObdeTro.RemoteControlEnum, RemoteControl> Instances = new Dictionary<ObdeTro.RemoteControlEnum, RemoteControl>();

    private bool remote;
    public void SetRemote(bool value) => remote = value;

    private bool IsRemote() => remote;

    private ObdeTro.RemoteControlEnum controlId;

    public RemoteControl(string name
        , ElementCategory group
        , ObdeTro.GlobalEntityEnum entity
        , ObdeTro.RemoteControlEnum control
    ) : base(name, group
        , EntityResolver.ToEntityId(entity), null)
    {
        controlId = control;
        // Indexer assignment, not Add: a second control built with the same enum value replaces
        // the earlier one in the registry rather than throwing.
        Instances[control] = this;
        // The base element's state query reads the remote flag, so the element's reported state
        // follows SetRemote.
        stateQuery = IsRemote;
    }
}
