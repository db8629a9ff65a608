/*
 * Four naming conventions numbered 0 to 3, from AsIs to PascalCase.
 */
namespace Dispatch
{
	internal enum NamingConvention
	{
		AsIs,
		CamelCase,
		LowerCase,
		PascalCase
	}
}
