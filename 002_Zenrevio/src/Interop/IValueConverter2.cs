/*
 * Reports which types it handles and converts a value to an object.
 */
using System;

namespace Interop
{
	internal interface IValueConverter2
	{
		bool CanConvert(Type type);

		object Convert(object value);
	}
}
