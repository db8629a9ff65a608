/*
 * Auto and Pipe share the value 1, so both names map to the same number.
 */
namespace App.Sequences;
internal enum ConnectionProtocol
{
	Auto = 1,
	Pipe = 1,
	IPv4 = 2,
	IPv6 = 23
}
