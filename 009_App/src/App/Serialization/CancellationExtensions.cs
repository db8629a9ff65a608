/*
 * Declares an empty internal static class with no members.
 */
using System.Runtime.CompilerServices;

namespace App.Serialization
{
	internal static class CancellationExtensions
	{
	}
}
