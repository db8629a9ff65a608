/*
 * Chooses how to handle invalid characters, with Replace (0) as the default.
 */
namespace Interop
{
	public enum InvalidCharHandling
	{
		Replace,
		Ignore,
		Error
	}
}
