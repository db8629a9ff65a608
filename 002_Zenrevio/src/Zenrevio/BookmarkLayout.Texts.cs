namespace ZenreVio
{
    sealed partial class BookmarkLayout
    {
        /// <summary>
        /// The driver's log texts by number. The texts are in no file, so each gives its key: its
        /// own name and number.
        /// </summary>
        private static string ProsimString(int id)
        {
            return "ProsimString(" + id + ")";
        }

        /// <summary>The keyed text of a log message followed by the value it reports.</summary>
        private static string StringFormatter(int id, object value)
        {
            return "StringFormatter(" + id + ") " + value;
        }
    }
}
