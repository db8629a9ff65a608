/*
 * Reads and writes a temperature and dew point pair with an optional altitude, and orders items by
 * altitude.
 */
using System;
using System.Runtime.Serialization;
using App.Naming;

namespace GalveVio.Weather
{
	[DataContract]
	public class Temperature : IComparable, IWeatherItem
	{
		#region Properties

		[DataMember]
		public int Temp { get; set; }

		[DataMember]
		public int DewPoint { get; set; }

		[DataMember]
		public int? Altitude { get; set; }

		#endregion //Properties

		#region Public Methods

		public bool Parse(string str)
		{
			var srlz = str.Split('&');

			// M marks a negative value, so "M05/M10&A0300" gives -5, -10 and altitude 300.
			srlz[0] = srlz[0].Replace('M', '-');
			var bri = srlz[0].Split('/');
			if (bri.Length == 2 && int.TryParse(bri[0], out var temp) && int.TryParse(bri[1], out var dew))
			{
				Temp = temp;
				DewPoint = dew;
			}
			else
				return false;

			// Without a second segment Altitude becomes 0 rather than null, so a parsed item still
			// formats with "&A0000".
			if (srlz.Length > 1)
			{
				if (!srlz[1].StartsWith("A") || !int.TryParse(srlz[1].Substring(1), out var parsed))
					return false;
				Altitude = parsed;
			}
			else
				Altitude = 0;

			return true;
		}

		public string Format(FormatMode storage)
		{
			var retval = $"{Temp:00}/{DewPoint:00}";
			// Byte mode keeps minus signs and drops the altitude; otherwise -5 is written as
			// "M05".
			if (storage == FormatMode.Byte)
				return retval;

			retval = retval.Replace("-", "M");
			if (Altitude != null)
				retval += $"&A{Altitude.Value:0000}";

			return retval;
		}

		#endregion //Public methods

		#region IComparable Interface

		/// <summary>
		/// Items without an altitude sort first, and only the sign of the extreme return values
		/// matters.
		/// </summary>
		public int CompareTo(Object obj)
		{
			var ot = (Temperature)obj;
			if (Altitude == null && ot.Altitude == null)
				return 0;
			else if (Altitude == null)
				return int.MinValue;
			else if (ot.Altitude == null)
				return int.MaxValue;

			return Altitude.Value.CompareTo(ot.Altitude.Value);
		}

		#endregion //IComparable Interface
	}
}
