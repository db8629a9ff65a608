namespace AsyncStateMachines
{
    internal enum JitKind
    {
        /// <summary>
        /// Explicit values keep numbers fixed; Default is 0, the unset value.
        /// </summary>
        Default = 0,
        LegacyJit = 1,
        RyuJit = 2,
        Llvm = 3
    }
}
