/*
 * Four null-handling modes numbered 0 to 3, with Default as the zero value.
 */
namespace AlteLin
{
	internal enum NullHandling
	{
		Default = 0,
		AllowNull = 1,
		Always = 2,
		DisallowNull = 3
	}
}
