/*
 * Six doubles laid out back to back with no padding, 48 bytes in all, in order from Component1 to
 * Component6.
 */
namespace Annotations
{
	[global::System.Runtime.InteropServices.StructLayout(
		global::System.Runtime.InteropServices.LayoutKind.Sequential, Pack = 1)]
	internal struct DoubleSextet
	{
		public double Component1;

		public double Component2;

		public double Component3;

		public double Component4;

		public double Component5;

		public double Component6;
	}
}
