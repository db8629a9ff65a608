/*
 * Holds 23 integers and two fixed-length strings, in the default sequential struct layout used for
 * marshalling.
 */
using System.Runtime.InteropServices;

namespace Interop
{
	internal struct BoardCapabilities
	{
		public int Value01;

		public int Value02;

		public int Value03;

		public int Value04;

		public int Value05;

		public int Value06;

		public int Value07;

		public int Value08;

		public int Value09;

		public int Value10;

		public int Value11;

		public int Value12;

		public int Value13;

		public int Value14;

		public int Value15;

		public int Value16;

		public int Value17;

		public int Value18;

		public int Value19;

		public int Value20;

		public int Value21;

		/// <summary>
		/// ByValTStr lengths include the terminating null, so Code carries at most 4 characters and
		/// Identifier at most 8.
		/// </summary>
		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 5)]
		public string Code;

		[MarshalAs(UnmanagedType.ByValTStr, SizeConst = 9)]
		public string Identifier;

		/// <summary>
		/// Without an explicit Pack, default alignment can insert padding before Value22, after the
		/// odd-sized strings.
		/// </summary>
		public int Value22;

		public int Value23;
	}
}
