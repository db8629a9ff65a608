namespace BeldaLor
{
    /// <summary>
    /// Shared text keys of the server (route segment and drawing markers, CDU text markers, the audio
    /// folder). Their texts are in no file: each constant holds its own name.
    /// </summary>
    internal static class common
    {
        public const string DRAW_PROPOSED = "DRAW_PROPOSED";
        public const string FMS_SEGMENT_FPL_TMP = "FMS_SEGMENT_FPL_TMP";
        public const string FUTURE_VOICE = "FUTURE_VOICE";
        public const string PAST_VOICE = "PAST_VOICE";
        public const string PATH_AUDIO = "PATH_AUDIO";
    }
}
