/*
 * Lists connection protocols as explicit integer codes.
 */
namespace Interop
{
	public enum ConnectionProtocol
	{
		/// <summary>
		/// Auto and Pipe both equal 1, IPv4 follows as 2, and IPv6 is 23.
		/// </summary>
		Auto = 1,
		Pipe = 1,
		IPv4,
		IPv6 = 23
	}
}
