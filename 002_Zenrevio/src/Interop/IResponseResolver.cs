/*
 * Converts an IWebResponse into a result type chosen by the caller.
 */
namespace Interop
{
	internal interface IResponseResolver
	{
		T Resolve<T>(IWebResponse response);
	}
}
