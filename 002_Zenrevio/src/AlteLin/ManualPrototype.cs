/*
 * Defines a record writer that only stores the BinaryWriter it is given, and a named handler group
 * that keeps a save formatter plus child formatters and registers itself under its name in a
 * shared registry when constructed.
 */
namespace AlteLin
{
    public class BinaryRecordWriter : ChangeArgs
    {
        private System.IO.BinaryWriter w;
        public BinaryRecordWriter(System.IO.BinaryWriter w)
        {
            this.w = w;
        }
    }

    public class XmlElementGroup : Handler
    {
        private Formatter[] childGroup;
        private Formatter saveJob;

        public string childName { get; set; }

        public XmlElementGroup(string s, Formatter e, params Formatter[] e2)
        {
            this.Name = s;
            this.childGroup = e2;
            saveJob = e;
            // Storing happens under a lock on the shared table, so two groups being constructed at
            // once do not write into it concurrently.
            lock (HardwareRegistry.resourcesByName)
            {
                HardwareRegistry.resourcesByName[s] = (Handler)this;
            }
        }
    }
}
