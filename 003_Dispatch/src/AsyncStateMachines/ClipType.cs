namespace AsyncStateMachines
{
    internal enum ClipType
    {
        /// <summary>
        /// None is 0, the value of a clip never assigned.
        /// </summary>
        None,
        Rectangle,
        Path
    }
}
