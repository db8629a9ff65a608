/*
 * Declares a formatter that writes an object value to a TextWriter using a FormatContext.
 */
using System.IO;

namespace FlightSimInterop
{
    internal interface IValueFormatter
    {
        void Format(FormatContext context, object value, TextWriter writer);
    }
}
