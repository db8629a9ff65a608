/*
 * Contract for writing a value as text to a writer under a serialization context.
 */
using System.IO;

namespace FlightSimInterop
{
    internal interface ITextSerializer
    {
        void Serialize(SerializationContext context, object value, TextWriter writer);
    }
}
