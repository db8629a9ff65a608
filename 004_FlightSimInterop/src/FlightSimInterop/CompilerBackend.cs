namespace FlightSimInterop
{
    /// <summary>
    /// The type of the Just-In-Time compiler associated with this CLR.
    /// </summary>
    internal enum CompilerBackend
    {
        /// <summary>Default JIT compiler.</summary>
        Default,
        /// <summary>Legacy (old) JIT compiler</summary>
        LegacyJit,
        /// <summary>RyuJIT (new/64-bit JIT compiler)</summary>
        RyuJit,
        /// <summary>
        /// Implicitly 3, following RyuJit.
        /// </summary>
        Llvm
    }
}
