/*
 * Categories of logging failure; GenericFailure is 0, the enum's default value.
 */
namespace log4net.Core
{
    enum ErrorCode
    {
        GenericFailure,
        WriteFailure,
        FlushFailure,
        CloseFailure,
        FileOpenFailure,
        MissingLayout,
        AddressParseFailure
    }
}
