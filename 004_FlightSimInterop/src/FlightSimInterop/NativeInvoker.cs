/*
 * Resolves a delegate from Module1.Invoke by numeric key and casts it to a typed signature that
 * maps a string to an unsigned integer.
 */
namespace FlightSimInterop
{
    internal sealed class NativeInvoker
    {
        internal static uint InvokeStringToUint(string b)
        {
            try
            {
                return ((NativeInvoker.StringToUintHandler)Module1.Invoke.Invoke(0x167b)).Invoke(b);
            }
            catch
            {
                throw;
            }
        }

        private delegate uint StringToUintHandler(string p0);
    }
}
