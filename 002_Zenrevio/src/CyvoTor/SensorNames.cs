namespace CyvoTor
{
    /// <summary>
    /// Names of the air data sensors. Their texts are in no file: each constant holds its own name,
    /// a key rather than a text.
    /// </summary>
    public static class Database
    {
        public const string AoA_Sensor = "AoA_Sensor";
        public const string Pitot_Tube = "Pitot_Tube";
        public const string Static_Port = "Static_Port";
    }
}
