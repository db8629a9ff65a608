/*
 * Holds one EFIS control panel's settings as a data contract: display mode, map options, zoom,
 * minimums, barometric setting and the two selector positions. The pressure setting is stored once
 * in qnh, in millibars. qnhInch and qnhMillibar are serialized views over that one field. The
 * altitude helpers apply qnhStd by using 1013 in place of the set value.
 */
using System.Runtime.Serialization;
using System.Collections.Concurrent;
using BeldaLor;

namespace ObdeTro
{
	[DataContract]
	public class EFIS
	{
		public enum EfisModeEnum
		{
			APP,
			VOR,
			MAP,
			PLN
		};

		public enum EfisSelectorEnum
		{
			OFF,
			VOR,
			ADF,
			// Lost member the server reads; it takes the next free number.
			ILS
		};

		// the EFIS mode selector ie. MAP, PLN, VOR or APP
		[DataMember]
		public EfisModeEnum mode = EfisModeEnum.MAP;

		// the active map options is an array of bool 
		[DataMember]
		public bool[] mapOptions = new bool[7];

		[DataMember]
		public bool FPV;

		[DataMember]
		public bool meters;

		// the EFIS zoom level
		[DataMember]
		public int zoom = 40;

		[DataMember]
		public bool centerMode;

		[DataMember]
		public bool verticalTrack;

		[DataMember]
		public bool traffic = true;

		[DataMember]
		public bool minimumsIsRadio;

		[DataMember]
		public int minimumsBaro;

		[DataMember]
		public int minimumRadio;

		[DataMember]
		public bool qnhStd;

		[DataMember]
		public bool qnhInches;

		[DataMember]
		public float qnh = 1013;

		[DataMember]
		public float qnhInch
		{
			// Converts by a fixed factor. The default 1013 reads as about 29.91, and setting 29.92
			// stores about 1013.2.
			get { return qnh * 0.02953f; }
			set { qnh = value / 0.02953f; }
		}

		[DataMember]
		public float qnhMillibar
		{
			get { return qnh; }
			set { qnh = value; }
		}

		[DataMember]
		public bool showQNH;

		[DataMember]
		public EfisSelectorEnum[] efisSelectors = new EfisSelectorEnum[2];

		[DataMember]
		public int update;

		public double indicatedToPressureAlt(double indicatedAlt, double trueQnh, double setQnh)
		{
			double usedQnh = qnhStd ? 1013 : setQnh;
			// Shifts the altitude by 27 per millibar of difference between the used and the true
			// setting. With usedQnh 1013 and trueQnh 1003, 1270 becomes 1000, which undoes
			// indicatedAlt for the same arguments.
			return indicatedAlt - 27 * (usedQnh - trueQnh);
		}

		public double indicatedAlt(double trueAlt, double trueQnh, double setQnh)
		{
			double usedQnh = qnhStd ? 1013 : setQnh;
			return trueAlt + 27 * (usedQnh - trueQnh);
		}

		public double effectiveQNHMillibar()
		{
			return qnhStd ? 1013 : qnhMillibar;
		}
	}
}
