/*
 * Formats a log4net LoggingEvent into an object; its converter type is RawLayoutConverter.
 */
using log4net.Core;
namespace App.Codec
{
    [ConverterType(typeof(RawLayoutConverter))]
    interface IRawLayout
    {
        object
        Format(
            LoggingEvent loggingEvent
        );
    }
}
