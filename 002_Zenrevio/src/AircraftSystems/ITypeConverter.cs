/*
 * Pairs a per-Type capability check with an object-to-object conversion.
 */
using System;

namespace AircraftSystems
{
	internal interface ITypeConverter
	{
		bool CanConvert(Type type);

		object Convert(object value);
	}
}
