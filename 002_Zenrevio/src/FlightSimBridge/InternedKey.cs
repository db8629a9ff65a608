/*
 * Wraps a string key by interning its text and caching its hash code, so GetHashCode is cheap and
 * stable; equality is delegated elsewhere.
 */
namespace FlightSimBridge
{
	internal sealed class InternedKey
	{
		private readonly string _value;

		private readonly int _hashCode;

		internal InternedKey(string name)
		{
			// A null name throws here, before any hash is taken.
			_value = string.Intern(name);
			// The hash is taken from the argument, which has the same text as the interned copy.
			_hashCode = name.GetHashCode();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			return _hashCode;
		}

		public override bool Equals(object obj)
		{
			try
			{
				// A handler obtained through Module1.Invoke decides equality, and its exceptions
				// reach the caller unchanged.
				return ((EqualsHandler)Module1.Invoke.Invoke(7538))(this, obj);
			}
			catch
			{
				throw;
			}
		}

		private delegate bool EqualsHandler(InternedKey key, object obj);
	}
}
