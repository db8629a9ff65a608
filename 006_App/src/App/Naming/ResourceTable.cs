/*
 * Reads 38-byte resource records in file order and later hands each its slice of a shared chunk
 * array. Each record stores only its first chunk index; reading the next record sets the previous
 * one's LastIndex, so every Read must precede AssignChunks, which treats the last record as an end
 * marker.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;

namespace App.Naming
{
    class ResourceTable : RecordSerializerBase<ResourceEntry>
    {
        ResourceEntry previousEntry;

        public override ResourceEntry Read(BinaryReader reader)
        {
            ResourceEntry entry = new ResourceEntry();

            // Fixed 20-byte NUL-padded UTF-8 name; text from the first NUL on is dropped.
            String name = System.Text.Encoding.UTF8.GetString(reader.ReadBytes(20), 0, 20);
            if (name.IndexOf('\0') >= 0)
                name = name.Substring(0, name.IndexOf('\0'));
            entry.Name = name;

            entry.Type = reader.ReadUInt16();
            entry.Id = reader.ReadUInt16();
            entry.FirstIndex = reader.ReadUInt16();

            entry.Offset = reader.ReadUInt32();
            entry.Size = reader.ReadUInt32();
            entry.Flags = reader.ReadUInt32();

            if (previousEntry != null)
                previousEntry.LastIndex = (ushort)(entry.FirstIndex - 1);

            Records.Add(entry);
            previousEntry = entry;
            return entry;
        }

        public override void Write(BinaryWriter writer, ResourceEntry entry) { }

        public override int RecordSize
        {
            get { return 38; }
        }

        public void AssignChunks(Chunk[] chunks)
        {
            for (int i = 0; i < Records.Count - 1; i++)
            {
                ResourceEntry entry = Records[i];

                // Starts 0, 4, 9 give the first entry chunks 0–3 and the second 4–8; the third
                // only bounds the second.
                entry.Chunks = new Chunk[(ushort)(entry.LastIndex + 1) - entry.FirstIndex];

                Array.Copy(chunks, entry.FirstIndex, entry.Chunks, 0, entry.Chunks.Length);
            }

            Records.RemoveAt(Records.Count - 1);
        }

        public ResourceEntry[] Resources
        {
            get { return Records.ToArray(); }
        }
    }
}
