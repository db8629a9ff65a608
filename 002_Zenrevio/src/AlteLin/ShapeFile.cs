/*
 * Loads polygon records from shape files under the web directory into three scale buckets the
 * first time the class is used, and answers rectangle queries from the bucket that matches a map
 * scale. Each file keeps one BinaryReader that all its records share, and records are found by
 * walking the stream from byte 100 and seeking to each record's NextOffset.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace AlteLin
{
	internal partial class ShapeFile
	{
		private abstract partial class ShapeRecord : RectangleSplitter
		{
			internal long recordOffset;

			internal uint recordLength;

			/// <summary>
			/// Takes the stream position before the header, so recordOffset marks the start of the
			/// record; the first header value is read only to move past it.
			/// </summary>
			public ShapeRecord(BinaryReader reader)
			{
				recordOffset = reader.BaseStream.Position;
				ReadHeaderValue(reader);
				recordLength = ReadHeaderValue(reader);
			}

			public abstract bool Intersects(Rect bounds);
		}

		private class PolygonRecord : ShapeRecord
		{
			public Rect Bounds;

			public uint PartCount;

			public uint PointCount;

			private BinaryReader reader;

			public PolygonRecord(BinaryReader reader)
				: base(reader)
			{
				this.reader = reader;
				// Every record of the file shares this reader, so the type check and the field
				// reads run under its lock.
				lock (reader)
				{
					// Only shape type 5 fills these fields; for any other type, Bounds, PartCount
					// and PointCount keep their defaults.
					if (reader.ReadUInt32() == 5)
					{
						Bounds = new Rect(reader);
						PartCount = reader.ReadUInt32();
						PointCount = reader.ReadUInt32();
					}
				}
			}

			public override bool Intersects(Rect bounds)
			{
				return Bounds.Contains(bounds);
			}
		}

		private static List<ShapeFile> smallScaleFiles;

		private static List<ShapeFile> mediumScaleFiles;

		private static List<ShapeFile> largeScaleFiles;

		private BinaryReader reader;

		public int ShapeType;

		private List<ShapeRecord> records = new List<ShapeRecord>();

		public ShapeFile(string path)
		{
			// Any open or read failure is swallowed, and the records read before it are kept.
			try
			{
				reader = new BinaryReader(File.OpenRead(path));
				// If the leading value does not match, the file keeps no records.
				if (reader.ReadInt32() != 170328064)
				{
					return;
				}
				reader.BaseStream.Seek(32L, SeekOrigin.Begin);
				ShapeType = reader.ReadInt32();
				reader.BaseStream.Seek(100L, SeekOrigin.Begin);
				while (reader.BaseStream.Position < reader.BaseStream.Length)
				{
					ShapeRecord record = null;
					if (ShapeType == 5)
					{
						record = new PolygonRecord(reader);
					}
					// Any shape type other than 5 ends the scan at the first record, so the file
					// stays empty.
					if (record == null)
					{
						break;
					}
					records.Add(record);
					reader.BaseStream.Seek(record.NextOffset, SeekOrigin.Begin);
				}
			}
			catch
			{
			}
		}

		static ShapeFile()
		{
			smallScaleFiles = new List<ShapeFile>();
			mediumScaleFiles = new List<ShapeFile>();
			largeScaleFiles = new List<ShapeFile>();
			smallScaleFiles.AddRange(Directory.GetFiles("web", "*_1.shp", SearchOption.AllDirectories).Cast<string>().Select(path => new ShapeFile(path)));
			mediumScaleFiles.AddRange(Directory.GetFiles("web", "*_2.shp", SearchOption.AllDirectories).Cast<string>().Select(path => new ShapeFile(path)));
			largeScaleFiles.AddRange(Directory.GetFiles("web", "*_3.shp", SearchOption.AllDirectories).Cast<string>().Select(path => new ShapeFile(path)));
		}

		public static IEnumerable<RectangleSplitter> QueryShapes(RectangleSplitter.Rect bounds, double scale)
		{
			// A scale above 13000 picks the large-scale files and one below 1000 picks the
			// small-scale files, so 1000 and 13000 both use the medium-scale files.
			List<ShapeFile> files = (scale > 13000.0) ? largeScaleFiles : ((scale < 1000.0) ? smallScaleFiles : mediumScaleFiles);
			foreach (ShapeFile file in files)
			{
				foreach (ShapeRecord record in file.records.Where(shape => shape.Intersects(bounds)))
				{
					yield return record;
				}
			}
		}
	}
}
