/*
 * Two error-handling choices, where Ignore is 0 and therefore the default value.
 */
namespace Annotations
{
	internal enum ErrorHandling
	{
		Ignore,
		Error
	}
}
