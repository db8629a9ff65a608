/*
 * Three security modes; Rsa is zero, so it is the default value.
 */
namespace Dispatch
{
	internal enum SecurityMode
	{
		Rsa,
		Compatible,
		None
	}
}
