/*
 * Stores a station identifier taken from text and writes it back unchanged.
 */
using System;
using System.Runtime.Serialization;
using App.Naming;

namespace GalveVio.Weather
{
	[DataContract]
	public class Station : IWeatherItem
	{
		#region Properties

		[DataMember]
		public string Icao { get; set; }

		#endregion //Properties

		#region Public Methods

		/// <summary>
		/// Keeps the text before the first '&amp;' and never reports failure.
		/// </summary>
		public bool Parse(string str)
		{
			var srlz = str.Split('&');
			Icao = srlz[0];
			return true;
		}

		public string Format(FormatMode storage)
		{
			return Icao;
		}

		#endregion //Public methods
	}
}
