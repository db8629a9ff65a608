/*
 * Enumerable that also exposes Count; T is covariant (out).
 */
namespace App.Errors
{
	internal interface ICountedEnumerable<out T> : System.Collections.Generic.IEnumerable<T>, System.Collections.IEnumerable
	{
		int Count { get; }
	}
}
