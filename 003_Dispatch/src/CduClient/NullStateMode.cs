/*
 * Four null-handling modes, where Default is zero, AllowNull is one and DisallowNull is three.
 */
using CduClient;

namespace CduClient;

internal enum NullStateMode
{
	Default,
	AllowNull,
	Always,
	DisallowNull
}
