namespace FlightSimInterop
{
    /// <summary>The notes of one release, as ReleaseInfo builds them from the exported catalogue.</summary>
    [System.Serializable]
    internal class ReleaseNote
    {
        public string Content;
        public string Text;
        public string Version;
    }
}
