namespace ZenreVio
{
    /// <summary>Text constants whose texts are in no file: each holds its own name (a key, not a text).</summary>
    internal static class common
    {
        public const string PAST_VOICE = "PAST_VOICE";
        public const string FUTURE_VOICE = "FUTURE_VOICE";
        public const string FMS_SEGMENT_FPL_TMP = "FMS_SEGMENT_FPL_TMP";
        public const string DRAW_PROPOSED = "DRAW_PROPOSED";
        public const string PATH_AUDIO = "PATH_AUDIO";
    }
}
