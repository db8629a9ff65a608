/*
 * A Wind whose Depth is another name for the inherited Extension.
 */
using System.Runtime.Serialization;

namespace GalveVio.Weather
{
	[DataContract]
	public class SurfaceWind : Wind
	{
		#region Constants

		public const string SurfaceMarker = "D";

		#endregion //Constants

		#region Properties

		[DataMember]
		public int Depth
		{
			get { return Extension; }
			set { Extension = value; }
		}

		#endregion //Properties

		#region Constructors

		public SurfaceWind()
		{
			// Depth therefore reads 305 until it is set.
			Extension = 305;
		}

		#endregion
	}
}
