using System.Collections.Generic;

namespace ZenreVio
{
    /// <summary>
    /// The source of the licensed products (ToolboxQueue.LoadMethod registers one). No provider is
    /// in the source, so the product list stays unavailable.
    /// </summary>
    internal abstract class StubFactory
    {
        /// <summary>
        /// Set when the evaluation period has run out.
        /// </summary>
        internal static bool EvalutationPeriodEnded;

        internal abstract IEnumerable<ToolboxQueue> NavigateConnection();
    }
}
