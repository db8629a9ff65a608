/*
 * Two choices; Ignore is 0 and therefore the default.
 */
namespace App.Errors
{
	internal enum LoadOption
	{
		Ignore = 0,
		Load = 1
	}
}
