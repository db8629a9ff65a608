/*
 * Reads four-byte mapping records, each a 16-bit kind then a 16-bit index, keeps them, and then
 * turns each index into an instrument or sample reference according to its kind. Resolving only
 * affects entries already read, so all records must be read first.
 */
using System.IO;

namespace App.Naming
{
    internal class MappingSerializer : RecordSerializerBase<MappingEntry>
    {
        public override MappingEntry ReadRecord(BinaryReader a)
        {
            MappingEntry b;
            b = new MappingEntry();
            b.Kind = (RecordKind)a.ReadUInt16();
            b.Index = a.ReadUInt16();
            // Kept so the Resolve methods can later fill in references.
            entries.Add(b);
            return b;
        }

        public override void WriteRecord(BinaryWriter a, MappingEntry b)
        {
        }

        public override int RecordSize
        {
            // Two UInt16 fields, 2 + 2 bytes.
            get { return 0x4; }
        }

        public MappingEntry[] Entries
        {
            get { return entries.ToArray(); }
        }

        public void ResolveInstruments(InstrumentDefinition[] a)
        {
            foreach (MappingEntry b in Entries)
            {
                if (b.Kind == RecordKind.Instrument)
                {
                    // Index is a direct array position: Index 3 takes a[3].
                    b.Instrument = a[(int)b.Index];
                }
            }
        }

        public void ResolveSamples(SampleData[] a)
        {
            foreach (MappingEntry b in Entries)
            {
                if (b.Kind == RecordKind.SampleID)
                {
                    b.Sample = a[(int)b.Index];
                }
            }
        }
    }
}
