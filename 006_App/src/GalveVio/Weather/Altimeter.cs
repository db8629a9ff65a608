using System;
using System.Runtime.Serialization;
using App.Naming;

namespace GalveVio.Weather
{
	/// <summary>
	/// Represents an altimeter setting.
	/// </summary>
	/// <remarks>
	/// Currently, only the millibar unit is supported. All values are converted to
	/// the millibar unit.
	/// </remarks>
	[DataContract]
    public class Altimeter: IWeatherItem
	{
		#region Member declarations

		private int _Millibar = 1013;

		#endregion

		/// <summary>
		/// Gets or sets the value expressed in millibars.
		/// </summary>
		/// <remarks>
		/// The official nominal mean pressures at sea level are 1013 mb or 1013.2 mb.
		/// </remarks>
		[DataMember]
		public int Millibar
		{
			get { return _Millibar; }
			set { _Millibar = value; }
		}

		/// <summary>
		/// Tries parsing a string representation of a <see cref="Altimeter"/> object.
		/// </summary>
		/// <param name="value">
		/// A string containing a value of which an <see cref="Altimeter"/> object was
		/// constructed.
		/// </param>
		/// <returns>
		/// The result of the parse operation.
		/// </returns>
		public bool TryParse(string value)
		{
			// Only Q and A prefixes are accepted. The check is case-sensitive, and a null value
			// throws instead of returning false.
			if (value.StartsWith("Q"))
			{
				int millibar;
				if (int.TryParse(value.Substring(1), out millibar))
				{
					this.Millibar = millibar;
				}
				else
				{
					return false;
				}
			}
			else if (value.StartsWith("A"))
			{
				int inMercury;
				if (int.TryParse(value.Substring(1), out inMercury))
				{
					// An A group gives inches of mercury in hundredths; 33.86 hPa per inch
					// converts it. For example, A2992 gives 33.86 * 2992 / 100 = 1013.09, which
					// rounds to 1013.
					this.Millibar = (int)Math.Round(33.86 * inMercury / 100.0);
				}
				else
				{
					return false;
				}
			}
			else
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Generates the string representation of the altimeter setting.
		/// </summary>
		/// <param name="mode">
		/// The requested format.
		/// </param>
		/// <returns>
		/// A string representation of the current instance.
		/// </returns>
		public string Format(FormatMode mode)
		{
			// The output is always in millibars with a Q prefix whatever the mode, so an A group
			// does not round-trip. 1013 is written as Q1013 and 998 as Q0998.
			return string.Format("Q{0:0000}", this.Millibar);
		}
	}
}
