/*
 * Holds a table of OffsetWriter values keyed by int and three byte offsets at 904, 905 and 906 in
 * one FSUIPC group. The writers let callers push a number into an offset without knowing its
 * width.
 */
using System.Collections.Generic;
using FSUIPC;
using log4net;
using CyvoTor;
using BeldaLor;
using System.ServiceModel;
using ObdeTro;

namespace ZenreVio
{
	public sealed class ConfigConverter 
	{
		/// <summary>
		/// Wraps exactly one of three offset types. Each constructor sets one field and nulls the
		/// others, and SetValue checks them in byte, ushort, double order.
		/// </summary>
		private struct OffsetWriter
		{
			private FSUIPC.Offset<byte> byteOffset;

			private Offset<ushort> ushortOffset;

			private Offset<double> doubleOffset;

			public OffsetWriter(Offset<byte> offset)
			{
				byteOffset = offset;
				ushortOffset = null;
				doubleOffset = null;
			}

			public OffsetWriter(Offset<ushort> offset)
			{
				byteOffset = null;
				ushortOffset = offset;
				doubleOffset = null;
			}
			public OffsetWriter(Offset<double> offset)
			{
				byteOffset = null;
				ushortOffset = null;
				doubleOffset = offset;
			}
			
			public void SetValue(uint value)
			{
				if (byteOffset != null)
				{
					// In the default unchecked context the cast keeps only the low bits, so 300 is
					// written as 44.
					byteOffset.Value = (byte)value;
					return;
				}
				if (ushortOffset != null)
				{
					ushortOffset.Value = (ushort)value;
					return;
				}
				doubleOffset.Value = value;
			}
			
			/// <summary>
			/// A double goes only to a double offset; for byte or ushort writers this overload does
			/// nothing.
			/// </summary>
			public void SetValue(double value)
			{
				if (doubleOffset != null)
				{
					doubleOffset.Value = value;
					return;
				}
			}
		}

		private Dictionary<int, OffsetWriter> offsets = new Dictionary<int, OffsetWriter>();

		private FSUIPC.Offset<byte> firstOffset = new FSUIPC.Offset<byte>(NetworkConverter.AttachTemplate(47917), 904, true);

		private Offset<byte> secondOffset = new FSUIPC.Offset<byte>(NetworkConverter.AttachTemplate(47917), 905, true);

		private Offset<byte> thirdOffset = new FSUIPC.Offset<byte>(NetworkConverter.AttachTemplate(47917), 906, true);
		
	}
}
