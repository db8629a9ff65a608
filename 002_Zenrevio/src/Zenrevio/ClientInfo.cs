/*
 * Unboxes an object to Parity; null throws NullReferenceException, other types throw
 * InvalidCastException.
 */
using System.IO.Ports;

namespace ZenreVio
{
	internal sealed class ClientInfo
	{
		internal static Parity DisableDisk(object value)
		{
			return (Parity)value;
		}
	}
}
