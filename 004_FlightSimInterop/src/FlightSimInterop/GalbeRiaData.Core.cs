/*
 * Wraps a string as an interned key that caches its hash at construction and leaves equality to a
 * handler fetched at run time from Module1.Invoke.
 */
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace FlightSimInterop
{
	internal sealed class InternedKey
	{
		internal InternedKey(string b)
		{
			this._value = string.Intern(b);
			// Hashing the argument gives the same result as hashing the interned copy, since both
			// hold identical content.
			this._hashCode = b.GetHashCode();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int GetHashCode()
		{
			return this._hashCode;
		}

		public override bool Equals(object b)
		{
			try
			{
				return ((InternedKey.EqualsHandler)Module1.Invoke.Invoke(1484))(this, b);
			}
			catch
			{
				throw;
			}
		}

		private readonly string _value;

		private readonly int _hashCode;

		private delegate bool EqualsHandler(InternedKey p0, object p1);
	}
}
