using System.IO;

namespace AlteLin
{
	/// <summary>
	/// The shape file's other half (in no source): the record header, whose integers are big-endian (the file code
	/// that the constructor checks, 9994, reads as 170328064 little-endian), and where the next record begins.
	/// </summary>
	internal partial class ShapeFile
	{
		private abstract partial class ShapeRecord
		{
			/// <summary>The record number, then the content length in 16-bit words.</summary>
			private static uint ReadHeaderValue(BinaryReader reader)
			{
				byte[] bytes = reader.ReadBytes(4);
				return (uint)(bytes[0] << 24 | bytes[1] << 16 | bytes[2] << 8 | bytes[3]);
			}

			/// <summary>After the 8-byte header and the content.</summary>
			public long NextOffset
			{
				get
				{
					return recordOffset + 8 + recordLength * 2L;
				}
			}
		}
	}
}
