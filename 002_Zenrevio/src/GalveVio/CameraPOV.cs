/*
 * Holds a camera position (X, Y, Z) and orientation (pitch, roll, yaw) as six doubles, in a form
 * that DataContract serializers can read and write.
 */
using System.Runtime.Serialization;

namespace GalveVio
{
	/// <summary>
	/// Only members marked DataMember are serialized. The private fields are reached through their
	/// properties. When the serializer deserializes, it does not run the constructor, so a member
	/// missing from the input keeps the field's default of 0.0.
	/// </summary>
	[DataContract]
	public class CameraPov
	{
		private double x;

		private double y;

		private double z;

		private double pitch;

		private double roll;

		private double yaw;

		/// <summary>
		/// Every parameter is optional, so new CameraPov() gives the origin with no rotation. new
		/// CameraPov(z: 5) gives X 0, Y 0, Z 5 and all three angles at 0. The values are stored
		/// through the properties, not by writing the fields directly.
		/// </summary>
		public CameraPov (double x = 0.0, double y = 0.0, double z = 0.0, double pitch = 0.0, double roll = 0.0, double yaw = 0.0)
		{
			X = x;
			Y = y;
			Z = z;
			Pitch = pitch;
			Roll = roll;
			Yaw = yaw;
		}

		/// <summary>
		/// The attribute is on the property, so the serializer gets and sets X through these
		/// accessors, and the member name in serialized output is X.
		/// </summary>
		[DataMember]
		public double X {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return x;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				x = value;
			}
		}

		[DataMember]
		public double Y {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return y;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				y = value;
			}
		}

		[DataMember]
		public double Z {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return z;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				z = value;
			}
		}

		[DataMember]
		public double Pitch {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return pitch;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				pitch = value;
			}
		}

		[DataMember]
		public double Roll {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return roll;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				roll = value;
			}
		}

		[DataMember]
		public double Yaw {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return yaw;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				yaw = value;
			}
		}
	}
}
