/*
 * Checks whether a target Type is supported, then converts a value to it.
 */
using System;

namespace FlightSimBridge
{
	internal interface ITypeConverter
	{
		bool CanConvert(Type type);

		object Convert(object value, Type type);
	}
}
