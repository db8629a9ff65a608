namespace ZenreVio
{
    /// <summary>
    /// Names of panel elements and their states. Their texts are in no file: each constant holds
    /// its own name, a key rather than a text.
    /// </summary>
    internal static class P2L
    {
        public const string ID076 = "ID076";
        public const string ID080 = "ID080";
        public const string ID081 = "ID081";
        public const string ID084 = "ID084";
        public const string ID100 = "ID100";
        public const string ID167 = "ID167";
        public const string ID198 = "ID198";
        public const string ID200 = "ID200";
        public const string ID202 = "ID202";
        public const string ID204 = "ID204";
        public const string ID513 = "ID513";
        public const string ID556 = "ID556";
        public const string ID560 = "ID560";
        public const string ID564 = "ID564";
        public const string ID568 = "ID568";
        public const string ID572 = "ID572";
        public const string ID573 = "ID573";
        public const string ID577 = "ID577";
        public const string ID581 = "ID581";
        public const string ID585 = "ID585";
        public const string ID586 = "ID586";
        public const string ID587 = "ID587";
        public const string ID746 = "ID746";
        public const string ID747 = "ID747";
        public const string ID748 = "ID748";
    }
}
