namespace CyvoTor
{
    /// <summary>
    /// Names and descriptions of failures. Their texts are in no file: each constant holds its own
    /// name, a key rather than a text.
    /// </summary>
    public static class Failures
    {
        public const string ADM_FAILED = "ADM_FAILED";
        public const string ADM_FAILED_DESC = "ADM_FAILED_DESC";
        public const string AIRSPEED_DISAGREE = "AIRSPEED_DISAGREE";
        public const string AIRSPEED_DISAGREE_DESC = "AIRSPEED_DISAGREE_DESC";
        public const string AOA_FAILURE = "AOA_FAILURE";
        public const string AOA_FAILURE_DESC = "AOA_FAILURE_DESC";
        public const string PITOT_BLOCKAGE = "PITOT_BLOCKAGE";
        public const string PITOT_BLOCKAGE_DESC = "PITOT_BLOCKAGE_DESC";
        public const string STATIC_PORT_BLOCKAGE = "STATIC_PORT_BLOCKAGE";
        public const string STATIC_PORT_BLOCKAGE_DESC = "STATIC_PORT_BLOCKAGE_DESC";
        public const string TAT_PROBE_FAULT = "TAT_PROBE_FAULT";
    }
}
