/*
 * Declares an empty internal class that has no members or behavior.
 */
namespace App.Codec
{
	internal class WmiQueries
	{
	}
}
