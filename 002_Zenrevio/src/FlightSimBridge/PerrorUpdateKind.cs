/*
 * Byte-backed enum with three members valued 0, 1 and 2.
 */
namespace FlightSimBridge
{

    enum PerrorUpdateKind : byte
    {
        PERROR_ADVANCED_UPDATE,

        PERROR_BASIC_UPDATE,

        PERROR_PERIOD

    };
}
