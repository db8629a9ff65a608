/*
 * Casts an object to TcpClient; any other type throws InvalidCastException.
 */
using System.Net.Sockets;

namespace ZenreVio
{
	internal sealed class ActivatorSet
	{
		internal static TcpClient DisableDisk(object value)
		{
			return (TcpClient)value;
		}
	}
}
