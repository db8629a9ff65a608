/*
 * Holds a font family name with an optional byte array and spread value. Equality and hashing use
 * Name alone, so families with one name but different Data or Direct2DSpread are equal.
 */
using System;

namespace TorviTix
{
	public struct RemoteFontFamily : IEquatable<RemoteFontFamily>
	{
		public string Name { get; }

		public byte[] Data { get; }

		public float Direct2DSpread { get; }

		public RemoteFontFamily(string name, byte[] data, float direct2DSpread = 0)
		{
			Name = name;
			Data = data;
			Direct2DSpread = direct2DSpread;
		}

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj))
				return false;

			return obj is RemoteFontFamily && Equals((RemoteFontFamily)obj);
		}

		public bool Equals(RemoteFontFamily other)
		{
			return string.Equals(Name, other.Name);
		}

		public override int GetHashCode()
		{
			// A default instance has a null Name and hashes to 0, which agrees with Equals, where
			// two null names compare equal.
			return (Name != null) ? Name.GetHashCode() : 0;
		}

		public static bool operator ==(RemoteFontFamily left, RemoteFontFamily right)
		{
			return left.Equals(right);
		}

		public static bool operator !=(RemoteFontFamily left, RemoteFontFamily right)
		{
			return !left.Equals(right);
		}
	}
}
