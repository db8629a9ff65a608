namespace ZenreVio
{
    /// <summary>Text constants whose texts are in no file: each holds its own name (a key, not a text).</summary>
    internal static class ProSimProperties
    {
        public const string REQ_RELEASE_DOWNLOAD_V3_4_URL = "REQ_RELEASE_DOWNLOAD_V3_4_URL";
        public const string REQ_RELEASE_UPDATE_V3_4_URL = "REQ_RELEASE_UPDATE_V3_4_URL";
    }
}
