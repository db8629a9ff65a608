/*
 * Stores an interned string and its precomputed hash; equality comes from a handler looked up at
 * run time.
 */
using System.Runtime.CompilerServices;

sealed class InternedKey
{
	readonly string value;

	readonly int hashCode;

	delegate bool EqualityHandler(InternedKey instance, object other);

	internal InternedKey(string @string)
	{
		this.value = string.Intern(@string);
		// The argument has the same content as the interned copy, so the cached hash matches it.
		this.hashCode = @string.GetHashCode();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override int GetHashCode()
	{
		return this.hashCode;
	}

	public override bool Equals(object obj)
	{
		try
		{
			return ((EqualityHandler)Module1.Invoke.Invoke(7560))(this, obj);
		}
		catch
		{
			throw;
		}
	}
}
