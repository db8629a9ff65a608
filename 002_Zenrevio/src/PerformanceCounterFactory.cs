/*
 * Creates a PerformanceCounter from a category, counter and instance name by passing all three to
 * a handler from Module1.Invoke and returning whatever it gives back.
 */
using System.Diagnostics;

#region Classes
public class PerformanceCounterFactory {
    public static PerformanceCounter CreateCounter(string categoryName, string counterName, string instanceName) {
        try { return ((CreateCounterHandler)Module1.Invoke.Invoke(16723)).Invoke(categoryName, counterName, instanceName); }
        catch { throw; }
    }
    private delegate PerformanceCounter CreateCounterHandler(string p0, string p1, string p2);
}
#endregion
