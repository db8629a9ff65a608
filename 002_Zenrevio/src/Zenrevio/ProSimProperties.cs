namespace ZenreVio
{
    /// <summary>
    /// The update server's addresses. Their texts are in no file, so each holds its own name.
    /// </summary>
    internal static class ProSimProperties
    {
        internal const string REQ_RELEASE_UPDATE_V3_4_URL = "REQ_RELEASE_UPDATE_V3_4_URL";
        internal const string REQ_RELEASE_DOWNLOAD_V3_4_URL = "REQ_RELEASE_DOWNLOAD_V3_4_URL";
    }
}
