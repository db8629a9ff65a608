namespace ZenreVio
{
    /// <summary>
    /// The serial driver's texts (labels, log messages, display formats). Their texts are in no file:
    /// each constant holds its own name as a key.
    /// </summary>
    internal static class Resources
    {
        internal const string BLANKHEADING = "BLANKHEADING";
        internal const string BLANKTRACK = "BLANKTRACK";
        internal const string CMS = "CMS";
        internal const string CONNECTMSG = "CONNECTMSG";
        internal const string CONTEXT = "CONTEXT";
        internal const string COUNT_CLOSE = "COUNT_CLOSE";
        internal const string COUNT_OPEN = "COUNT_OPEN";
        internal const string DEGREESIGN = "DEGREESIGN";
        internal const string DEGREESIGN_TRACK = "DEGREESIGN_TRACK";
        internal const string DISCONNECTMSG = "DISCONNECTMSG";
        internal const string ERROR3 = "ERROR3";
        internal const string FLIGHTNO__D4 = "FLIGHTNO__D4";
        internal const string FSTRING_FMCFQ = "FSTRING_FMCFQ";
        internal const string GUARANTEE2 = "GUARANTEE2";
        internal const string HEADING = "HEADING";
        internal const string IO = "IO";
        internal const string MODEMSG_S = "MODEMSG_S";
        internal const string PORTS = "PORTS";
        internal const string RUN = "RUN";
        internal const string SER = "SER";
        internal const string SERDRIVER_PROSIMSERIALDRIVER = "SERDRIVER_PROSIMSERIALDRIVER";
        internal const string SERIAL_PARAM_MASTER = "SERIAL_PARAM_MASTER";
        internal const string SERIAL_THREAD_PREFIX = "SERIAL_THREAD_PREFIX";
        internal const string SERIAL_THREAD_SUFFIX = "SERIAL_THREAD_SUFFIX";
        internal const string STRING_FREQUENCY = "STRING_FREQUENCY";
        internal const string STRING_FREQUENCY_INTEGRAL = "STRING_FREQUENCY_INTEGRAL";
        internal const string STRING_FREQUENCY_RMP = "STRING_FREQUENCY_RMP";
        internal const string STRING_INCREMENT = "STRING_INCREMENT";
        internal const string STRING_SPEED_TENTHS = "STRING_SPEED_TENTHS";
        internal const string TENTHSIGN = "TENTHSIGN";
        internal const string US = "US";
        internal const string VHP_63 = "VHP_63";
    }
}
