/*
 * Holds a mutable pair of double coordinates, X and Y, with no range checks. Both start at 0, and
 * because Position is a class, an instance is shared by reference.
 */
using System.Runtime.CompilerServices;

namespace Dispatch
{
	internal class Position
	{
		public double X
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.x;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.x = value;
			}
		}

		public double Y
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.y;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.y = value;
			}
		}

		private double x;

		private double y;
	}
}
