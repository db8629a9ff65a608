/*
 * Converts values and assigns them to a target object, with both sides typed only as object.
 */
using System;
namespace FlightSimInterop
{
	internal interface IValueConverter
	{
		void Assign(object target, object value);
		object Convert(object value);
	}
}
