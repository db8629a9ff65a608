/*
 * Takes log4net LoggingEvents through Append and is shut down by Close.
 */
using log4net.Core;
namespace App.Codec
{
    interface Item
    {
        void
        Close();
        void
        Append(
            LoggingEvent loggingEvent
        );
    }
}
