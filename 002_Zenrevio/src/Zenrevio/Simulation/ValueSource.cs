namespace ZenreVio.Simulation
{
    /// <summary>
    /// Base of the simulator's value sources. No file gives it members: SimulatorValueSource, its
    /// one subclass, uses none.
    /// </summary>
    internal abstract class ValueSource
    {
    }

    internal partial class SimulatorValueSource
    {
        /// <summary>
        /// The one instance, made when the class is first touched (EnsureInitialized), like the
        /// numbered Instance fields of the other singletons (SimulatorModule.Instance2,
        /// DefaultTextSource.Instance3, StartupHook.Instance4).
        /// </summary>
        internal static readonly SimulatorValueSource Instance5 = new SimulatorValueSource();
    }
}
