/*
 * A mutable point made of two floats; Equality compares two points through the struct's own
 * Equals.
 */
using System;

namespace Dispatch
{
	internal partial struct PointF2 : IEquatable<PointF2>
	{
		private float _x;
		private float _y;

		public float X
		{
			get => _x;
			set => _x = value;
		}

		public float Y
		{
			get => _y;
			set => _y = value;
		}

		public PointF2(float e, float f) : this()
		{
			X = e;
			Y = f;
		}

		public static bool Equality(PointF2 e, PointF2 f)
		{
			return e.Equals(f);
		}
	}
}
