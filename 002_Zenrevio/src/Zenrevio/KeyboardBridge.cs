namespace ZenreVio
{
    /// <summary>Text constants whose texts are in no file: each holds its own name (a key, not a text).</summary>
    internal static class KeyboardBridge
    {
        public const string SourcePage = "SourcePage";
    }
}
