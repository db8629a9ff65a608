/*
 * Decodes fixed 10-byte import records from a BinaryReader as five little-endian 16-bit fields,
 * appending each entry to the inherited Records list before returning it; Imports returns those
 * entries as a new array.
 */
using System;
using System.Linq;
using System.IO;

namespace App.Naming
{
    class ImportTable : RecordSerializerBase<ImportEntry>
    {
        public override ImportEntry Read(BinaryReader reader)
        {
            ImportEntry entry = new ImportEntry();
            entry.ModuleName = new NameOffset(reader.ReadUInt16());
            entry.Kind = (RecordKind)reader.ReadUInt16();
            // Ordinal is the only field read as signed.
            entry.Ordinal = reader.ReadInt16();
            entry.SymbolName = new NameOffset(reader.ReadUInt16());
            entry.Flags = (ImportFlags)reader.ReadUInt16();
            Records.Add(entry);
            return entry;
        }

        public override void Write(BinaryWriter writer, ImportEntry entry) { }

        public override int RecordSize
        {
            get { return 10; }
        }

        public ImportEntry[] Imports
        {
            get { return Records.ToArray(); }
        }
    }
}
