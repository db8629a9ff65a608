/*
 * Turns a byte array into a DisplayList by reading it in sequence. A 12-byte header comes first,
 * then resource sections in a fixed order, then a list of draw commands. Each list begins with a
 * 32-bit count. ReadCount checks that count against the bytes still left before anything is
 * allocated. Records whose layout is fixed are copied straight from raw bytes into a type picked
 * from a tag-to-type table. Records with variable-length parts, such as point arrays, strings and
 * nested paths, are read field by field.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;

namespace App.Naming
{
	internal static class DisplayListReader
	{
		/// <summary>
		/// Returns null when the input is too short for the header or shorter than its declared
		/// length. Throws ArgumentException when the first word is not the fixed magic value or the
		/// second word is not zero. The sections must be read in this order because each reader
		/// starts where the previous one stopped.
		/// </summary>
		public static DisplayList Read(byte[] a)
		{
			if (a.Length < 12)
			{
				return null;
			}
			BinaryReader binaryReader = new BinaryReader(new MemoryStream(a, false), Encoding.UTF8);
			if (binaryReader.ReadInt32() != 1178882640 || binaryReader.ReadInt32() != 0)
			{
				throw new ArgumentException();
			}
			int num = binaryReader.ReadInt32();
			// The third header word is a payload length. It must not exceed the bytes after the
			// 12-byte header, for example 100 bytes of input allows a declared length of at most
			// 88.
			if (a.Length - 12 < num)
			{
				return null;
			}
			return new DisplayList
			{
				Images = ReadImages(binaryReader),
				Blobs = ReadBlobs(binaryReader),
				Fonts = ReadStructList<FontEntry>(binaryReader),
				Pens = ReadPens(binaryReader),
				Brushes = ReadTaggedList<Brush2>(binaryReader, BrushTypes),
				Regions = ReadStructList<RegionEntry>(binaryReader),
				Paths = ReadPaths(binaryReader),
				Commands = ReadCommands(binaryReader)
			};
		}

		private static List<byte[]> ReadBlobs(BinaryReader a)
		{
			// Each blob needs at least its 4-byte length word, so the count is checked at 4 bytes
			// per entry. Each blob length is then checked at 1 byte per byte.
			int num = ReadCount(a, 4);
			List<byte[]> list = new List<byte[]>(num);
			for (int i = 0; i < num; i++)
			{
				int count = ReadCount(a, 1);
				list.Add(a.ReadBytes(count));
			}
			return list;
		}

		/// <summary>
		/// Rejects a negative count, then requires count times b bytes to remain. Here b is the
		/// smallest size one element can take. For example, a count of 3 with b = 8 needs 24 bytes.
		/// The long multiply keeps large counts from overflowing.
		/// </summary>
		private static int ReadCount(BinaryReader a, int b)
		{
			int num = a.ReadInt32();
			if (num < 0)
			{
				throw new InvalidDataException();
			}
			EnsureAvailable(a, (long)num * b);
			return num;
		}

		private static void EnsureAvailable(BinaryReader a, long b)
		{
			if (b > a.BaseStream.Length - a.BaseStream.Position)
			{
				throw new EndOfStreamException();
			}
		}

		/// <summary>
		/// Checks the length first so a short stream throws EndOfStreamException instead of
		/// returning fewer bytes.
		/// </summary>
		private static byte[] ReadExact(BinaryReader a, int b)
		{
			EnsureAvailable(a, b);
			return a.ReadBytes(b);
		}

		private static List<DrawCommand> ReadCommands(BinaryReader a)
		{
			int num = ReadCount(a, 4);
			List<DrawCommand> list = new List<DrawCommand>(num);
			for (int i = 0; i < num; i++)
			{
				list.Add(ReadCommand(a));
			}
			return list;
		}

		private static List<PathSpec> ReadPaths(BinaryReader a)
		{
			int num = ReadCount(a, 4);
			List<PathSpec> list = new List<PathSpec>(num);
			for (int i = 0; i < num; i++)
			{
				list.Add(ReadPath(a));
			}
			return list;
		}

		private static PathSpec ReadPath(BinaryReader a)
		{
			int num = ReadCount(a, 4);
			List<PathSegment> list = new List<PathSegment>(num);
			for (int i = 0; i < num; i++)
			{
				list.Add(ReadSegment(a));
			}
			return new PathSpec(list);
		}

		private static DrawCommand ReadCommand(BinaryReader a)
		{
			// The opcode is read here. The custom readers in the listed cases expect it to be
			// already consumed.
			int num = a.ReadInt32();
			switch ((DrawOpcode)num)
			{
			case DrawOpcode.DrawLines:
				return ReadDrawCurve(a);
			case DrawOpcode.DrawString:
				return ReadDrawText(a);
			case DrawOpcode.FillPolygon:
				return ReadFillPolygon(a);
			case DrawOpcode.SetClip:
				return ReadClipCommand(a);
			default:
			{
				// Rewinds over the opcode because the marshaled command type holds the opcode as
				// its first field. An opcode missing from CommandTypes makes the dictionary
				// indexer throw KeyNotFoundException.
				a.BaseStream.Position -= 4L;
				Type type = CommandTypes[num];
				return ReadMarshaled<DrawCommand>(a, type);
			}
			}
		}

		private static DrawCommand ReadClipCommand(BinaryReader a)
		{
			// Reads the clip kind that follows the opcode, then rewinds 8 bytes so the marshaled
			// struct starts at the opcode.
			int key = a.ReadInt32();
			a.BaseStream.Position -= 8L;
			Type type = ClipTypes[key];
			return ReadMarshaled<DrawCommand>(a, type);
		}

		private static DrawCommand ReadFillPolygon(BinaryReader a)
		{
			int index = a.ReadInt32();
			// Reads a brush or pen index, then count points of 8 bytes each, two floats for x then
			// y.
			int num = ReadCount(a, 8);
			PointF2[] array = new PointF2[num];
			for (int i = 0; i < num; i++)
			{
				float num2 = a.ReadSingle();
				float num3 = a.ReadSingle();
				array[i] = new PointF2(num2, num3);
			}
			return new FillPolygonCommand(index, array);
		}

		private static DrawCommand ReadDrawText(BinaryReader a)
		{
			// BinaryReader.ReadString reads a 7-bit-encoded length prefix followed by UTF-8 bytes,
			// as set up in Read.
			string text = a.ReadString();
			int index = a.ReadInt32();
			int fontIndex = a.ReadInt32();
			float x = a.ReadSingle();
			float y = a.ReadSingle();
			float width = a.ReadSingle();
			float height = a.ReadSingle();
			int format = a.ReadInt32();
			bool flag = a.ReadBoolean();
			return new DrawTextCommand(text, index, fontIndex, x, y, width, height, format, flag);
		}

		private static DrawCommand ReadDrawCurve(BinaryReader a)
		{
			int index = a.ReadInt32();
			int num = ReadCount(a, 8);
			PointF2[] array = new PointF2[num];
			for (int i = 0; i < num; i++)
			{
				float num2 = a.ReadSingle();
				float num3 = a.ReadSingle();
				array[i] = new PointF2(num2, num3);
			}
			return new DrawCurveCommand(index, array);
		}

		private static PathSegment ReadSegment(BinaryReader a)
		{
			// Works like ReadCommand. The kinds in the cases are read field by field, and all
			// others are rewound and marshaled through SegmentTypes.
			int num = a.ReadInt32();
			switch ((SegmentKind)num)
			{
			case SegmentKind.AddLines:
				return ReadLinesSegment(a);
			case SegmentKind.AddPath:
				return ReadPathRefSegment(a);
			default:
			{
				a.BaseStream.Position -= 4L;
				Type type = SegmentTypes[num];
				return ReadMarshaled<PathSegment>(a, type);
			}
			}
		}

		private static PathSegment ReadPathRefSegment(BinaryReader a)
		{
			// The nested path is read recursively. Its segments are therefore fully consumed
			// before the parent path reads its next segment.
			bool loopping = a.ReadBoolean();
			PathSpec value = ReadPath(a);
			return new PathRefSegment(value, loopping);
		}

		private static PathSegment ReadLinesSegment(BinaryReader a)
		{
			int num = ReadCount(a, 8);
			PointF2[] array = new PointF2[num];
			for (int i = 0; i < num; i++)
			{
				float num2 = a.ReadSingle();
				float num3 = a.ReadSingle();
				array[i] = new PointF2(num2, num3);
			}
			return new LinesSegment(array);
		}

		private static List<T0> ReadStructList<T0>(BinaryReader a)
		{
			// Math.Max keeps the size check at least one byte per element, even for a type whose
			// native size is zero.
			int num = ReadCount(a, Math.Max(1, NativeMemory.SizeOf<T0>()));
			List<T0> list = new List<T0>(num);
			for (int i = 0; i < num; i++)
			{
				list.Add(ReadStruct<T0>(a));
			}
			return list;
		}

		private static T0 ReadStruct<T0>(BinaryReader a)
		{
			int size = NativeMemory.SizeOf<T0>();
			// Copies exactly the native size of T0 into a fresh buffer and reads the value from
			// its first byte.
			return NativeMemory.Read<T0>(ref ReadExact(a, size)[0]);
		}

		private static List<T0> ReadTaggedList<T0>(BinaryReader a, Dictionary<int, Type> b)
		{
			int num = ReadCount(a, 4);
			List<T0> list = new List<T0>(num);
			for (int i = 0; i < num; i++)
			{
				list.Add(ReadMarshaled<T0>(a, b));
			}
			return list;
		}

		private static T0 ReadMarshaled<T0>(BinaryReader a, Dictionary<int, Type> b)
		{
			// Peeks at the leading tag to choose the concrete type, then rewinds so the tag stays
			// part of the marshaled record.
			int key = a.ReadInt32();
			a.BaseStream.Position -= 4L;
			Type type = b[key];
			return ReadMarshaled<T0>(a, type);
		}

		private static T0 ReadMarshaled<T0>(BinaryReader a, Type b)
		{
			// Marshal.SizeOf gives the unmanaged size of the chosen type, and exactly that many
			// bytes are read. The buffer is pinned while PtrToStructure fills a new instance.
			int cb = Marshal.SizeOf(b);
			unsafe
			{
				fixed (byte* ptr = ReadExact(a, cb))
				{
					object obj = Activator.CreateInstance(b);
					Marshal.PtrToStructure(new IntPtr((void*)ptr), obj);
					return (T0)obj;
				}
			}
		}

		private static List<ImageResource> ReadImages(BinaryReader a)
		{
			// The smallest image is 5 bytes: a one-byte length prefix for an empty name plus the
			// 4-byte data length.
			int num = ReadCount(a, 5);
			List<ImageResource> list = new List<ImageResource>(num);
			for (int i = 0; i < num; i++)
			{
				list.Add(ReadImage(a));
			}
			return list;
		}

		private static List<Pen2> ReadPens(BinaryReader a)
		{
			// Every pen has six 4-byte fields (index, width, two colors, dash style, dash count)
			// before any dash values, so 24 bytes is its minimum.
			int num = ReadCount(a, 24);
			List<Pen2> list = new List<Pen2>(num);
			for (int i = 0; i < num; i++)
			{
				list.Add(ReadPen(a));
			}
			return list;
		}

		private static Pen2 ReadPen(BinaryReader a)
		{
			int index = a.ReadInt32();
			float width = a.ReadSingle();
			int num = a.ReadInt32();
			int num2 = a.ReadInt32();
			int num3 = a.ReadInt32();
			int num4 = a.ReadInt32();
			float[] array = null;
			// A dash count of zero or less leaves DashPattern null. A positive count is checked
			// against the remaining bytes at 4 bytes per float.
			if (num4 > 0)
			{
				EnsureAvailable(a, (long)num4 * 4);
				array = new float[num4];
				for (int i = 0; i < num4; i++)
				{
					array[i] = a.ReadSingle();
				}
			}
			return new Pen2(index, width)
			{
				Color = (ColorValue)num,
				AltColor = (ColorValue)num2,
				DashStyle = (DashKind)num3,
				DashPattern = array
			};
		}

		private static ImageResource ReadImage(BinaryReader a)
		{
			string name = a.ReadString();
			int num = a.ReadInt32();
			byte[] array = null;
			// A data length of zero or less gives an image with null data and reads nothing more.
			if (num > 0)
			{
				array = ReadExact(a, num);
			}
			return new ImageResource(name, array, 0f);
		}

		/// <summary>
		/// Maps the leading tag of each brush record to the type it is marshaled into. An unknown
		/// tag throws when looked up.
		/// </summary>
		private static readonly Dictionary<int, Type> BrushTypes = new Dictionary<int, Type>
		{
			{
				1,
				typeof(SolidBrushSpec)
			},
			{
				2,
				typeof(HatchBrushSpec)
			},
			{
				3,
				typeof(GradientBrushSpec)
			}
		};

		/// <summary>
		/// Segment tags that reach the default branch of ReadSegment are looked up here.
		/// </summary>
		private static readonly Dictionary<int, Type> SegmentTypes = new Dictionary<int, Type>
		{
			{
				1,
				typeof(ArcSegment)
			},
			{
				3,
				typeof(EllipseSegment)
			},
			{
				4,
				typeof(LineSegment)
			},
			{
				5,
				typeof(LinesSegment)
			},
			{
				6,
				typeof(PathRefSegment)
			},
			{
				7,
				typeof(PieSegment)
			},
			{
				9,
				typeof(RectSegment)
			},
			{
				10,
				typeof(CloseFigureSegment)
			},
			{
				11,
				typeof(StartFigureSegment)
			},
			{
				12,
				typeof(TransformSegment)
			}
		};

		/// <summary>
		/// Opcodes not handled by a case in ReadCommand are looked up here. The initializer order
		/// does not matter, but each key must be unique.
		/// </summary>
		private static readonly Dictionary<int, Type> CommandTypes = new Dictionary<int, Type>
		{
			{
				3,
				typeof(DrawPathCommand)
			},
			{
				1,
				typeof(DrawImageCommand)
			},
			{
				2,
				typeof(FillPathCommand)
			},
			{
				4,
				typeof(DrawPieCommand)
			},
			{
				5,
				typeof(DrawEllipseCommand)
			},
			{
				7,
				typeof(DrawRectangleCommand)
			},
			{
				6,
				typeof(DrawBezierCommand)
			},
			{
				8,
				typeof(DrawCurveCommand)
			},
			{
				9,
				typeof(DrawLineCommand)
			},
			{
				10,
				typeof(DrawArcCommand)
			},
			{
				11,
				typeof(DrawTextCommand)
			},
			{
				12,
				typeof(FillRectangleCommand)
			},
			{
				13,
				typeof(FillRegionCommand)
			},
			{
				14,
				typeof(FillPieCommand)
			},
			{
				15,
				typeof(FillPolygonCommand)
			},
			{
				16,
				typeof(FillEllipseCommand)
			},
			{
				17,
				typeof(SaveStateCommand)
			},
			{
				18,
				typeof(RestoreStateCommand)
			},
			{
				19,
				typeof(TranslateCommand)
			},
			{
				20,
				typeof(RotateCommand)
			},
			{
				21,
				typeof(BeginScopeCommand)
			},
			{
				22,
				typeof(ScaleCommand)
			},
			{
				23,
				typeof(EndScopeCommand)
			},
			{
				24,
				typeof(SetOriginCommand)
			},
			{
				25,
				typeof(SetTextRenderingHintCommand)
			},
			{
				26,
				typeof(SetSmoothingModeCommand)
			},
			{
				27,
				typeof(SetPixelOffsetModeCommand)
			},
			{
				28,
				typeof(SetInterpolationModeCommand)
			},
			{
				29,
				typeof(SetCompositingQualityCommand)
			},
			{
				30,
				typeof(SetCompositingModeCommand)
			}
		};

		/// <summary>
		/// Maps the clip kind, the second word of a SetClip command, to the type it is marshaled
		/// into.
		/// </summary>
		private static Dictionary<int, Type> ClipTypes = new Dictionary<int, Type>
		{
			{
				1,
				typeof(SetClipRectCommand)
			},
			{
				2,
				typeof(SetClipRegionCommand)
			}
		};
	}
}
