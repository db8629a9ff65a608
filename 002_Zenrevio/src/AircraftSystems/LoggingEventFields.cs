/*
 * Flags selecting which log event fields apply.
 */
namespace AircraftSystems {
    [System.Flags]
    internal enum LoggingEventFields : int {
        [System.Obsolete("Replaced by composite Properties")]
        Mdc = 1,
        Ndc = 2,
        Message = 4,
        ThreadName = 8,
        LocationInfo = 16,
        UserName = 32,
        Domain = 64,
        Identity = 128,
        Exception = 256,
        Properties = 512,
        None = 0,
        All = 268435455,
        /// <summary>
        /// Partial = 4 + 8 + 64 + 256 + 512 = 844, which leaves out Mdc, Ndc, LocationInfo,
        /// UserName and Identity.
        /// </summary>
        Partial = ((((Message | ThreadName) | Domain) | Exception) | Properties),
    }
}
