/*
 * Holds lookup tables that turn display characters into sets of lit segments. The keypad table
 * also maps numeric codes to pairs of small integers. SegmentTableBase supplies a default
 * character table for digits and a few capital letters, plus two empty tables keyed by int.
 * KeypadSegmentTable fills both int-keyed tables in its constructor. The character map it stores
 * under index 0 knows only a blank and '1'.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;

namespace FlightSimBridge
{
	internal partial class EntityBridge : IPanelDevice, IDisplayOutput
	{
		private partial class SegmentTableBase
		{
			/// <summary>
			/// The underlying values follow declaration order, so Top is 0, Dot is 7 and Special1
			/// through Special5 are 8 to 12.
			/// </summary>
			protected enum Segment
			{
				Top,
				UpperRight,
				LowerRight,
				Bottom,
				LowerLeft,
				UpperLeft,
				Middle,
				Dot,
				Special1,
				Special2,
				Special3,
				Special4,
				Special5
			}

			private string message = "";

			/// <summary>
			/// All five entries start out false.
			/// </summary>
			private bool[] segmentStates = new bool[5];

			/// <summary>
			/// A character with no entry here has no segment list at all, which is different from
			/// the blank, whose empty array lights nothing. Lowercase letters are absent, and 'S'
			/// lists the same segments as '5'.
			/// </summary>
			protected Dictionary<char, Segment[]> CharacterSegments = new Dictionary<char, Segment[]>
			{
				{
					' ',
					new Segment[0]
				},
				{
					'0',
					new Segment[6]
					{
						Segment.Top,
						Segment.Bottom,
						Segment.LowerLeft,
						Segment.UpperLeft,
						Segment.UpperRight,
						Segment.LowerRight
					}
				},
				{
					'1',
					new Segment[2]
					{
						Segment.UpperRight,
						Segment.LowerRight
					}
				},
				{
					'2',
					new Segment[5]
					{
						Segment.Top,
						Segment.UpperRight,
						Segment.Middle,
						Segment.LowerLeft,
						Segment.Bottom
					}
				},
				{
					'3',
					new Segment[5]
					{
						Segment.Top,
						Segment.UpperRight,
						Segment.Middle,
						Segment.LowerRight,
						Segment.Bottom
					}
				},
				{
					'4',
					new Segment[4]
					{
						Segment.UpperLeft,
						Segment.Middle,
						Segment.UpperRight,
						Segment.LowerRight
					}
				},
				{
					'5',
					new Segment[5]
					{
						Segment.Top,
						Segment.UpperLeft,
						Segment.Middle,
						Segment.LowerRight,
						Segment.Bottom
					}
				},
				{
					'6',
					new Segment[6]
					{
						Segment.Top,
						Segment.UpperLeft,
						Segment.Middle,
						Segment.LowerRight,
						Segment.Bottom,
						Segment.LowerLeft
					}
				},
				{
					'7',
					new Segment[3]
					{
						Segment.Top,
						Segment.UpperRight,
						Segment.LowerRight
					}
				},
				{
					'8',
					new Segment[7]
					{
						Segment.Top,
						Segment.UpperRight,
						Segment.LowerRight,
						Segment.Bottom,
						Segment.LowerLeft,
						Segment.UpperLeft,
						Segment.Middle
					}
				},
				{
					'9',
					new Segment[6]
					{
						Segment.Top,
						Segment.UpperRight,
						Segment.LowerRight,
						Segment.Bottom,
						Segment.UpperLeft,
						Segment.Middle
					}
				},
				{
					'S',
					new Segment[5]
					{
						Segment.Top,
						Segment.UpperLeft,
						Segment.Middle,
						Segment.LowerRight,
						Segment.Bottom
					}
				},
				{
					'E',
					new Segment[5]
					{
						Segment.Top,
						Segment.Bottom,
						Segment.LowerLeft,
						Segment.UpperLeft,
						Segment.Middle
					}
				},
				{
					'A',
					new Segment[6]
					{
						Segment.Top,
						Segment.UpperRight,
						Segment.LowerRight,
						Segment.LowerLeft,
						Segment.UpperLeft,
						Segment.Middle
					}
				}
			};

			/// <summary>
			/// Holds separate character maps keyed by int, so each index can have its own glyph
			/// set. It starts out empty in the base class.
			/// </summary>
			protected Dictionary<int, Dictionary<char, Segment[]>> SegmentMapsByIndex = new Dictionary<int, Dictionary<char, Segment[]>>();

			/// <summary>
			/// Starts out empty in the base class. A subclass may assign a whole new dictionary to
			/// it.
			/// </summary>
			protected Dictionary<int, int[]> KeyPositions = new Dictionary<int, int[]>();
		}

		private class KeypadSegmentTable : SegmentTableBase
		{
			public KeypadSegmentTable()
			{
				// The local is an alias for the inherited dictionary, so the Add below changes the
				// instance's own table.
				Dictionary<int, Dictionary<char, Segment[]>> segmentMaps = SegmentMapsByIndex;
				int num = 0;
				Dictionary<char, Segment[]> d = new Dictionary<char, Segment[]>();
				d.Add(' ', new Segment[0]);
				d.Add('1', new Segment[1]
				{
					Segment.Special1
				});
				// Dictionary.Add throws on a duplicate key. It succeeds here because the inherited
				// table is still empty when the constructor runs.
				segmentMaps.Add(num, d);
				KeypadSegmentTable obj = this;
				// Codes come in blocks of eight with a shared first value: 24–31 use 4, 32–39 use
				// 3, 40–47 use 2 and 48–55 use 1. Within a block, the second values run 3, 2, 1,
				// 0, then 4, 6, 5 for the last three codes. For example, code 30 is five places
				// into the 24 block and gives {4, 6}. Codes 28 and 44 have no entry.
				Dictionary<int, int[]> dictionary = new Dictionary<int, int[]>();
				dictionary.Add(24, new int[2]
				{
					4,
					3
				});
				dictionary.Add(25, new int[2]
				{
					4,
					2
				});
				dictionary.Add(26, new int[2]
				{
					4,
					1
				});
				dictionary.Add(27, new int[2]
				{
					4,
					0
				});
				dictionary.Add(29, new int[2]
				{
					4,
					4
				});
				dictionary.Add(30, new int[2]
				{
					4,
					6
				});
				dictionary.Add(31, new int[2]
				{
					4,
					5
				});
				dictionary.Add(32, new int[2]
				{
					3,
					3
				});
				dictionary.Add(33, new int[2]
				{
					3,
					2
				});
				dictionary.Add(34, new int[2]
				{
					3,
					1
				});
				dictionary.Add(35, new int[2]
				{
					3,
					0
				});
				// Here the block pattern breaks: code 36 gives {2, 7} instead of a value starting
				// with 3.
				dictionary.Add(36, new int[2]
				{
					2,
					7
				});
				dictionary.Add(37, new int[2]
				{
					3,
					4
				});
				dictionary.Add(38, new int[2]
				{
					3,
					6
				});
				dictionary.Add(39, new int[2]
				{
					3,
					5
				});
				dictionary.Add(40, new int[2]
				{
					2,
					3
				});
				dictionary.Add(41, new int[2]
				{
					2,
					2
				});
				dictionary.Add(42, new int[2]
				{
					2,
					1
				});
				dictionary.Add(43, new int[2]
				{
					2,
					0
				});
				dictionary.Add(45, new int[2]
				{
					2,
					4
				});
				dictionary.Add(46, new int[2]
				{
					2,
					6
				});
				dictionary.Add(47, new int[2]
				{
					2,
					5
				});
				dictionary.Add(48, new int[2]
				{
					1,
					3
				});
				dictionary.Add(49, new int[2]
				{
					1,
					2
				});
				dictionary.Add(50, new int[2]
				{
					1,
					1
				});
				dictionary.Add(51, new int[2]
				{
					1,
					0
				});
				// Here the block pattern breaks again: code 52 gives {0, 8}.
				dictionary.Add(52, new int[2]
				{
					0,
					8
				});
				dictionary.Add(53, new int[2]
				{
					1,
					4
				});
				dictionary.Add(54, new int[2]
				{
					1,
					6
				});
				dictionary.Add(55, new int[2]
				{
					1,
					5
				});
				// This replaces the base class's empty dictionary outright rather than merging
				// into it.
				obj.KeyPositions = dictionary;
			}
		}
	}
}
