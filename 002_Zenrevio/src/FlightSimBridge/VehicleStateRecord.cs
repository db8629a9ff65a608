/*
 * Byte-packed record: two vectors, then a timestamp, two ints and five floats. These last eight
 * fields take 32 bytes.
 */
namespace FlightSimBridge {
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
	internal struct VehicleStateRecord {
		public Vector3D PositionVector;
		public DoubleVector3 OrientationVector;
		public uint TimeStamp;
		public int IndexA;
		public int IndexB;
		public float ValueA;
		public float ValueB;
		public float ValueC;
		public float ValueD;
		public float ValueE;
	}
}
