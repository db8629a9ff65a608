namespace AsyncStateMachines
{
    /// <summary>
    /// None is 0, so an unset field reads as None.
    /// </summary>
    internal enum ContainerKind
    {
        None,
        Object,
        Array,
        Constructor
    }
}
