/*
 * Choices of date text style; IsoDateFormat is zero, so it is the default.
 */
namespace Annotations {
    internal enum DateFormatStyle {
        IsoDateFormat,
        MicrosoftDateFormat,
    }
}
