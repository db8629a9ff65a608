/*
 * Contract to write an object as text, given a SerializerContext.
 */
using System.IO;

namespace Dispatch;

internal interface IObjectWriter
{
    void WriteObject(SerializerContext context, object value, TextWriter writer);
}
