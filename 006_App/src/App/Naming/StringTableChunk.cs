/*
 * Collects numbered strings through AddEntry, then after the base data is written appends them to
 * the end of the stream and updates the size at offset 4.
 */
using System.IO;
using System.Text;

namespace App.Naming
{
    class StringTableChunk : FileSink
    {
        private EntryBuffer _entries;

        public StringTableChunk(string a, AudioFormat b) : base(a, b)
        {
        }

        public void AddEntry(int a, string b)
        {
            // The buffer is created on the first entry, so without entries nothing extra is
            // written.
            if (_entries == null)
            {
                _entries = new EntryBuffer();
            }

            _entries.Add(new StringEntry(a, b));
        }

        private void WriteStringTable(BinaryWriter a)
        {
            if (_entries != null)
            {
                int datalen = _entries.GetBytes().Length;
                a.Seek(0, SeekOrigin.End);
                if ((a.BaseStream.Length % 2) == 1)
                {
                    // if not aligned, pad one byte
                    a.Write((byte)0);
                }
                a.Write(_entries.GetBytes(), 0, datalen);
                // Stores total length minus eight; for example, a 100-byte stream gets 92.
                a.Seek(4, SeekOrigin.Begin);
                a.Write((int)(a.BaseStream.Length - 8));
            }
        }

        protected override void WriteData(BinaryWriter a)
        {
            // The base data goes first, so the table follows it and the size covers both.
            base.WriteData(a);
            WriteStringTable(a);
        }
    }
}
