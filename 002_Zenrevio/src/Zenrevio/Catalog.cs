namespace ZenreVio
{
    /// <summary>
    /// The user strings of the current language, by system id ("SN_EIOC", "DV_EROEM" ...). Their
    /// texts are in no file, so each id gives itself (a key, not a text).
    /// </summary>
    internal sealed class Catalog
    {
        private static readonly Catalog current = new Catalog();

        public static Catalog getCurrent()
        {
            return current;
        }

        public string GetUserStringFromSystemId(string id)
        {
            return id;
        }
    }
}
