using System.Runtime.CompilerServices;

namespace Electrical
{
    /// <summary>
    /// What a panel category does for the elements of the network (Breaker calls it on
    /// ElementCategory.ThrustLevers every frame while it is closed).
    /// </summary>
    public static class ElementCategoryExtensions
    {
        /// <summary>
        /// A closed breaker reports its name to the thrust levers' manual lock. The call is its only
        /// trace: what the lock does with the name is in no file, so nothing is done with it here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ManualLeverLockState(this ElementCategory category, string name)
        {
        }
    }
}
