/*
 * Holds an optional Minimum and Maximum. Accept, Convert, Describe, Render, ToString and Parse
 * each get a delegate from Module1.Invoke, cast it to a matching private delegate type and call
 * it, passing this first. Parse is static and hands back the new Measure through its out
 * parameter.
 */
using System;
using System.Runtime.CompilerServices;

namespace FlightSimInterop
{
	internal class Measure
	{
		/// <summary>
		/// Flags enum: Default is 0 and IASOnly sets bit 1, so options can be combined with bitwise
		/// OR.
		/// </summary>
		[Flags]
		public enum ParseOptions
		{
			Default,
			IASOnly = 1
		}

		private delegate bool AcceptHandler(Measure measure, double? value = null);

		private delegate double ConvertHandler(Measure measure, double value);

		private delegate string DescribeHandler(Measure measure, bool option, double? value);

		private delegate string RenderHandler(Measure measure, bool option1, bool option2, string text1 = null, string text2 = null);

		private delegate string ToStringHandler(Measure measure);

		/// <summary>
		/// Parse returns a string and sets the parsed Measure through the out parameter.
		/// </summary>
		private delegate string ParseHandler(string text, out Measure result, ParseOptions options = ParseOptions.Default);

		/// <summary>
		/// Both bounds start as null and are copied by the copy constructor.
		/// </summary>
		public double? Minimum = null;

		public double? Maximum = null;

		
		public bool Accept(double? value = null)
		{
			return ((AcceptHandler)Module1.Invoke(8894))(this, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private double Normalize(double value)
		{
			// Divides the value by a constant held in another class.
			return value / _VinDEmmF1QNJAHADSUia7ZLsaOqb._k1j8LX99lacXzLGHZ9EAWFN3ZqM._pu4kw1UKTabQAPUflmeFxmdim4AA;
		}

		
		public double Convert(double value)
		{
			return ((ConvertHandler)Module1.Invoke(8895))(this, value);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Measure()
		{
		}

		/// <summary>
		/// double? is a value type, so the new bounds do not change when other's do. A null other
		/// throws NullReferenceException.
		/// </summary>
		public Measure(Measure other)
		{
			Minimum = other.Minimum;
			Maximum = other.Maximum;
		}

		
		public string Describe(bool option, double? value)
		{
			return ((DescribeHandler)Module1.Invoke(8896))(this, option, value);
		}

		
		public string Render(bool option1, bool option2, string text1 = null, string text2 = null)
		{
			return ((RenderHandler)Module1.Invoke(8897))(this, option1, option2, text1, text2);
		}

		
		public override string ToString()
		{
			return ((ToStringHandler)Module1.Invoke(8898))(this);
		}

		
		public static string Parse(string text, out Measure result, ParseOptions options = ParseOptions.Default)
		{
			return ((ParseHandler)Module1.Invoke(8899))(text, out result, options);
		}
	}
}
