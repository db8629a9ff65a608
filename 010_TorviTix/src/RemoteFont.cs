/*
 * Describes a font as an immutable value of family, em size, style and unit, with value equality
 * so separately built instances compare and hash alike. Every constructor ends in the one taking a
 * RemoteFontFamily, and the unit defaults to Point. Family equality is decided by
 * RemoteFontFamily, which compares names only.
 */
using System;

namespace TorviTix
{
	public struct RemoteFont : IEquatable<RemoteFont>
	{
		public RemoteFont(string familyName, float emSize, RemoteGraphicsUnit unit = RemoteGraphicsUnit.Point)
			: this(familyName, emSize, RemoteFontStyle.Regular, unit) { }

		public RemoteFont(RemoteFontFamily family, float emSize, RemoteGraphicsUnit unit = RemoteGraphicsUnit.Point)
			: this(family, emSize, RemoteFontStyle.Regular, unit) { }

		public RemoteFont(RemoteFontFamily family, float emSize, RemoteFontStyle style, RemoteGraphicsUnit unit = RemoteGraphicsUnit.Point)
		{
			FontFamily = family;
			Size = emSize;
			Style = style;
			Unit = unit;
		}

		public RemoteFont(string familyName, float emSize, RemoteFontStyle style, RemoteGraphicsUnit unit = RemoteGraphicsUnit.Point)
			: this(familyName, null, emSize, style, unit) { }

		/// <summary>
		/// The public name-based overloads pass null for data here, so a font made from a name
		/// alone has a family with null Data.
		/// </summary>
		private RemoteFont(string familyName, byte[] data, float emSize, RemoteFontStyle style, RemoteGraphicsUnit unit = RemoteGraphicsUnit.Point)
			: this(new RemoteFontFamily(familyName, data), emSize, style, unit) { }

		public RemoteFontFamily FontFamily { get; }

		public float Size { get; }

		public RemoteFontStyle Style { get; }

		public RemoteGraphicsUnit Unit { get; }

		public override bool Equals(object obj)
		{
			if (ReferenceEquals(null, obj))
				return false;

			return obj is RemoteFont && Equals((RemoteFont)obj);
		}

		public bool Equals(RemoteFont other)
		{
			return FontFamily.Equals(other.FontFamily) && Size.Equals(other.Size) && Style == other.Style && Unit == other.Unit;
		}

		public override int GetHashCode()
		{
			unchecked
			{
				var hashCode = FontFamily.GetHashCode();
				// Multiplying the running hash by 397 before each XOR keeps equal values in
				// different fields from cancelling out, and unchecked lets the multiply wrap
				// instead of throwing.
				hashCode = (hashCode * 397) ^ Size.GetHashCode();
				hashCode = (hashCode * 397) ^ (int)Style;
				hashCode = (hashCode * 397) ^ (int)Unit;
				return hashCode;
			}
		}

		public static bool operator ==(RemoteFont left, RemoteFont right)
		{
			return left.Equals(right);
		}

		public static bool operator !=(RemoteFont left, RemoteFont right)
		{
			return !left.Equals(right);
		}
	}
}
