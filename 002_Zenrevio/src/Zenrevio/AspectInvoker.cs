/*
 * Stores up to five weather presets in a static slot table. Each preset is either a named theme
 * backed by a LineTree or a list of weather observations. Observation presets are sorted once, at
 * construction, by distance from the aircraft position that PathTree.EditClient holds at that
 * moment. Slots are numbered from 1, and FindSelection turns a slot into a display label.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using GalveVio.Weather;

namespace ZenreVio
{
	internal sealed class AspectInvoker
	{
		private sealed class FileHelper
		{
			/// <summary>
			/// Latitude, then longitude, of the reference point, copied from the aircraft position
			/// before sorting.
			/// </summary>
			public double parentVersion;

			public double propStoreLength;

			public FileHelper()
			{
			}

			/// <summary>
			/// Sort key: the distance from the stored point to the airport of the observing
			/// station. A station whose ICAO code finds no airport gets the fixed key 1000.0
			/// instead.
			/// </summary>
			internal double FormatContext(Observation parentVersion)
			{
				CyvoTor.Airport byIcao = CyvoTor.Airport.getByIcao(parentVersion.Station.Icao);
				if (byIcao == null)
				{
					return 1000.0;
				}
				return BeldaLor.util.distance(this.parentVersion, this.propStoreLength, byIcao.lat, byIcao.lon);
			}
		}		

		public enum WeatherPresetTypeEnum
		{
			Theme,
			Local,
			Global,
			// Lost member: a stored preset asked for by name (the weather page's request type).
			Fetched
		}

		public WeatherPresetTypeEnum propStoreLength;

		/// <summary>
		/// Slot table. Slot numbers 1 to 5 map to indices 0 to 4, so slot 0 or slot 6 throws
		/// IndexOutOfRangeException.
		/// </summary>
		public static AspectInvoker[] parentVersion = new AspectInvoker[5];

		public List<Observation> keywordsMap;

		public LineTree dataAvailable;

		/// <summary>
		/// Theme presets keep keywordsMap null, so only the LineTree describes them.
		/// </summary>
		public AspectInvoker(LineTree parentVersion)
		{
			propStoreLength = WeatherPresetTypeEnum.Theme;
			dataAvailable = parentVersion;
		}

		public AspectInvoker(List<Observation> parentVersion, WeatherPresetTypeEnum propStoreLength)
		{
			this.propStoreLength = propStoreLength;
			keywordsMap = parentVersion;
			// The sort runs here and is not repeated, so a later change of aircraft position
			// leaves the order as it was. OrderBy is stable, so stations at equal distance keep
			// their input order.
			CloseDisk();
		}

		private void CloseDisk()
		{
			AspectInvoker.FileHelper fileHelper = new AspectInvoker.FileHelper();
			fileHelper.parentVersion = PathTree.EditClient.latitude;
			fileHelper.propStoreLength = PathTree.EditClient.longitude;
			keywordsMap = System.Linq.Enumerable.ToList<GalveVio.Weather.Observation>(System.Linq.Enumerable.OrderBy<GalveVio.Weather.Observation, double>(keywordsMap, new Func<GalveVio.Weather.Observation, double>(fileHelper.FormatContext)));
		}

		internal static AspectInvoker BatchBuildStub(int parentVersion)
		{
			return AspectInvoker.parentVersion[parentVersion - 1];
		}

		internal static string FindSelection(int parentVersion)
		{
			AspectInvoker preset =BatchBuildStub(parentVersion);
			if (preset != null)
			{
				switch (preset.propStoreLength)
				{
				case WeatherPresetTypeEnum.Global:
					return NetworkConverter.AttachTemplate(128545);
				case WeatherPresetTypeEnum.Local:
					return NetworkConverter.AttachTemplate(129059);
				case WeatherPresetTypeEnum.Theme:
					// Fetched presets match no case and fall through, so they yield null just as
					// an empty slot does.
					return preset.dataAvailable.propStoreLength;
				}
			}
			return null;
		}

		internal void AddMenu()
		{
			GroupStack.instance.FormatContext(this);
		}

		internal static void SearchConnection(int parentVersion, AspectInvoker propStoreLength)
		{
			AspectInvoker.parentVersion[parentVersion - 1] = propStoreLength;
		}

		internal static void SearchConnection( string parentVersion, AspectInvoker propStoreLength)
		{
			new LineTree(parentVersion, propStoreLength.keywordsMap);
		}
	}
}
