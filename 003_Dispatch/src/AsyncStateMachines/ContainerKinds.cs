namespace AsyncStateMachines
{
    [System.Flags]
    internal enum ContainerKinds
    {
        /// <summary>
        /// All equals Objects | Arrays; keep it in step if a flag is added.
        /// </summary>
        None = 0,
        Objects = 1,
        Arrays = 2,
        All = 3
    }
}
