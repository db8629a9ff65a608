/*
 * Four nullability choices; Default is the zero value.
 */
namespace Dispatch
{
	internal enum NullabilityPolicy
	{
		Default,
		AllowNull,
		Always,
		DisallowNull
	}
}
