namespace AsyncStateMachines
{
    internal enum MergeArrayHandling
    {
        /// <summary>
        /// Concat is 0, so it is the value when none is set.
        /// </summary>
        Concat,
        Union,
        Replace,
        Merge
    }
}
