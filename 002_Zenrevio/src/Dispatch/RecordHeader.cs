/*
 * Groups a record's title, description, two byte-sized flags and an integer index.
 */
namespace Dispatch
{
    internal struct RecordHeader
    {
        public string Title;
        public string Description;
        public byte IsVisible;
        public byte IsEnabled;
        public int Index;
    }
}
