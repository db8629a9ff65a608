/*
 * Chooses whether a non-public parameterless constructor may be used; Default is zero.
 */
namespace Dispatch
{
	public enum ConstructorPolicy
	{
		Default,
		AllowNonPublicDefaultConstructor
	}
}
