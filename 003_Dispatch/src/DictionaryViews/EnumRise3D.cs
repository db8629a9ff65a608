/*
 * Delegate type for callbacks that take an object, a StreamingContext and error details.
 */
namespace DictionaryViews
{
    internal delegate void SerializationErrorHandler(object o, System.Runtime.Serialization.StreamingContext context, _tHMPe4qB0Icmw2tvckzdFnXhMiQ errorContext);
}
