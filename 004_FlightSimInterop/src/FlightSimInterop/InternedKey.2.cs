/*
 * Wraps a string as a key whose interned value and hash are fixed at construction, so GetHashCode
 * is a field read; equality is handed to a delegate fetched by number from Module1, and a null
 * string fails in string.Intern.
 */
using System.Runtime.CompilerServices;

namespace FlightSimInterop;

internal sealed class InternedKey
{
	private delegate bool EqualsHandler(InternedKey key, object obj);

	private readonly string value;

	private readonly int hashCode;

	internal InternedKey(string value)
	{
		this.value = string.Intern(value);
		hashCode = value.GetHashCode();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override int GetHashCode()
	{
		return hashCode;
	}

	public override bool Equals(object obj)
	{
		try
		{
			return ((EqualsHandler)Module1.Invoke(1484)).Invoke(this, obj);
		}
		catch
		{
			throw;
		}
	}
}
