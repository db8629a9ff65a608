/*
 * Plain struct holding a host, a port and a label, with the port stored as text rather than a
 * number.
 */
namespace FlightSimInterop
{
	internal struct ConnectionInfo
	{
		public string Host;
		public string Port;
		public string Label;
	}
}
