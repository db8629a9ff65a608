/*
 * Has the same shape as RemoteFont but with settable properties and the family held as an int.
 * Equality compares all four properties, and hashing uses the same 397 multiply-and-XOR scheme.
 */
using System;

namespace TorviTix
{
	public struct RemoteFontRaw : IEquatable<RemoteFontRaw>
	{
		/// <summary>
		/// Setting any property changes the hash, so an instance changed while it is a dictionary
		/// key or set member can no longer be found there.
		/// </summary>
		public int FontFamily { get; set; }

		public float Size { get; set; }
		public RemoteFontStyle Style { get; set; }
		public RemoteGraphicsUnit Unit { get; set; }

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj))
				return false;

			return obj is RemoteFontRaw && Equals((RemoteFontRaw)obj);
		}

		public bool Equals(RemoteFontRaw other)
		{
			return FontFamily == other.FontFamily && Size.Equals(other.Size) && Style == other.Style && Unit == other.Unit;
		}

		public override int GetHashCode()
		{
			unchecked
			{
				// The int family value seeds the hash directly.
				var hashCode = FontFamily;
				hashCode = (hashCode * 397) ^ Size.GetHashCode();
				hashCode = (hashCode * 397) ^ (int)Style;
				hashCode = (hashCode * 397) ^ (int)Unit;
				return hashCode;
			}
		}

		public static bool operator ==(RemoteFontRaw left, RemoteFontRaw right)
		{
			return left.Equals(right);
		}

		public static bool operator !=(RemoteFontRaw left, RemoteFontRaw right)
		{
			return !left.Equals(right);
		}
	}
}
