/*
 * Lets TypeDescriptor-based code turn strings into Percentage values by handing them to
 * Percentage.Parse.
 */
namespace FlightSimInterop
{
	using System;
	using System.ComponentModel;
	using System.Globalization;

	class PercentageTypeConverter : TypeConverter
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			// Context and culture are ignored. A value that is not a string throws
			// InvalidCastException at the cast.
			return Percentage.Parse((string)value);
		}
	}
}
