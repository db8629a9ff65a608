/*
 * Provides weather reports from several desktop weather programs behind one base class. Each
 * subclass sets a provider name and a snapshot file name and answers IsAvailable. FSGRW and REX
 * return false, while ActiveSky gets its answer from a delegate fetched from Module1.Invoke. The
 * base class fetches, refreshes and stores reports through delegates resolved the same way, and
 * its IStringTransformer members return METAR and TAF text.
 */
using System;
using System.Collections.Generic;
using App.Codec;

namespace App.Codec
{
	internal class ActiveSkyWeatherSource : WeatherSource
	{
		private delegate bool IsAvailableProbe(ActiveSkyWeatherSource source);

		/// <summary>
		/// The WeatherSource constructor runs first, so _reports exists before these names are set.
		/// </summary>
		internal ActiveSkyWeatherSource()
		{
			base.ProviderName = "ActiveSky";
			base.SnapshotFileName = "current_wx_snapshot.txt";
		}

		public override bool IsAvailable()
		{
			try
			{
				return ((IsAvailableProbe)Module1.Invoke.Invoke(7251))(this);
			}
			catch
			{
				throw;
			}
		}
	}

	internal class FsgrwWeatherSource : WeatherSource
	{
		internal FsgrwWeatherSource()
		{
			base.ProviderName = "FSGRW";
			base.SnapshotFileName = "current_weather.txt";
		}

		public override bool IsAvailable()
		{
			return false;
		}
	}

	internal class RexWeatherSource : WeatherSource
	{
		internal RexWeatherSource()
		{
			base.ProviderName = "REX";
			base.SnapshotFileName = "metar_report.xml";
		}

		public override bool IsAvailable()
		{
			return false;
		}
	}

	internal abstract class WeatherSource : IStringTransformer
	{

		/// <summary>
		/// One report, made of an Identifier string and its Content text.
		/// </summary>
		internal struct WeatherReport
		{
			internal string Identifier;
			internal string Content;
		}

		/// <summary>
		/// Selects which report GetReport asks for: EncodeName uses Metar and DecodeName uses Taf.
		/// </summary>
		internal enum ReportType
		{
			Metar,
			Taf
		}

		private delegate string FetchHandler(WeatherSource source, string icao, ReportType type);

		private delegate bool AvailabilityHandler(WeatherSource source);

		private delegate void CacheHandler(WeatherSource source, string icao, WeatherReport report);

		internal string ProviderName;

		internal string DataSource;

		internal string Airport;

		internal string SnapshotFileName;

		private DateTime _lastUpdate;

		/// <summary>
		/// Report cache keyed by string, created empty in the constructor.
		/// </summary>
		private readonly Dictionary<string, WeatherReport> _reports;

		internal WeatherSource()
		{
			_reports = new Dictionary<string, WeatherReport>();
		}

		private string GetReport(string icao, ReportType type)
		{
			try
			{
				return ((FetchHandler)Module1.Invoke.Invoke(7252))(this, icao, type);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Returns whatever bool the resolved delegate gives for this source.
		/// </summary>
		internal bool Refresh()
		{
			try
			{
				return ((AvailabilityHandler)Module1.Invoke.Invoke(7253))(this);
			}
			catch
			{
				throw;
			}
		}

		internal void StoreReport(string icao, WeatherReport report)
		{
			try
			{
				((CacheHandler)Module1.Invoke.Invoke(7254))(this, icao, report);
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// In spite of its name, this returns the METAR for the given ICAO code, which is how the
		/// IStringTransformer member is satisfied here; DecodeName gives the TAF the same way.
		/// </summary>
		public string EncodeName(string icao)
		{
			return GetReport(icao, ReportType.Metar);
		}

		public string DecodeName(string icao)
		{
			return GetReport(icao, ReportType.Taf);
		}

		/// <summary>
		/// Each provider subclass decides this on its own, while Refresh goes through a separate
		/// delegate.
		/// </summary>
		public abstract bool IsAvailable();
	}
}
