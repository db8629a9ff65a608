/*
 * Reads 22-byte segment records, each a NUL-padded 20-byte UTF-8 name and a 16-bit first chunk
 * index, then slices a shared chunk array among them. A record's LastIndex is set only when the
 * next one is read, so all reads must precede AssignChunks.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace App.Naming
{
    class SegmentTable : RecordSerializerBase<InstrumentDefinition>
    {
        InstrumentDefinition previousEntry;

        public override InstrumentDefinition Read(BinaryReader reader)
        {
            InstrumentDefinition entry = new InstrumentDefinition();

            String name = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(20), 0, 20);
            if (name.IndexOf('\0') >= 0)
                name = name.Substring(0, name.IndexOf('\0'));
            entry.Name = name;

            entry.FirstIndex = reader.ReadUInt16();

            if (previousEntry != null)
                previousEntry.LastIndex = (ushort)(entry.FirstIndex - 1);

            Records.Add(entry);
            previousEntry = entry;
            return entry;
        }

        public override void Write(BinaryWriter writer, InstrumentDefinition entry) { }

        public override int RecordSize
        {
            // 20 name bytes plus the 2-byte start index.
            get { return 22; }
        }

        public void AssignChunks(Chunk[] chunks)
        {
            for (int i = 0; i < Records.Count - 1; i++)
            {
                InstrumentDefinition entry = Records[i];

                entry.Chunks = new Chunk[(ushort)(entry.LastIndex + 1) - entry.FirstIndex];

                Array.Copy(chunks, entry.FirstIndex, entry.Chunks, 0, entry.Chunks.Length);
            }

            // The final record only supplied the end bound for the one before it, so it is
            // removed; this needs at least one record.
            Records.RemoveAt(Records.Count - 1);
        }

        public InstrumentDefinition[] Segments
        {
            get { return Records.ToArray(); }
        }
    }
}
