/*
 * Gathers cloud layers near the aircraft through FSUIPC offsets. SplitIcon is called repeatedly
 * and keeps a list of airports within 120 of the position. For one airport at a time it writes the
 * ICAO code and a signature, then polls until the timestamp offset changes and reads the returned
 * layers. Results are stored per ICAO with their read time in dictionaries guarded by a lock on
 * clouds. ExtractEmulator flattens them into a CloudReport, processSlow prunes old entries, and
 * CleanProcess clears the data and forces a fresh airport list.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using System.Xml.Serialization;
using FSUIPC;
using Newtonsoft.Json.Linq;
using BeldaLor;
using ObdeTro;
using CyvoTor;

namespace ZenreVio
{
	sealed class ImageLayout : CyvoTor.Element
	{
		private Dictionary<string, Cloud[]> clouds = new Dictionary<string, Cloud[]>();

		private Dictionary<string, DateTime> readTime = new Dictionary<string, DateTime>();

		private List<CyvoTor.Airport> airports;

		private double listLat;
		
		private double listLon;
		
		private int airportLoop;
		
		private bool writePhase;
		
		private bool clearWeather;

		private FSUIPC.Offset<byte[]> oIcao = new FSUIPC.Offset<byte[]>(NetworkConverter.AttachTemplate(24077), 52232, 4);

		private FSUIPC.Offset<int> oSignature = new FSUIPC.Offset<int>(NetworkConverter.AttachTemplate(24077), 52228);

		private FSUIPC.Offset<uint> oTimeStamp = new FSUIPC.Offset<uint>(NetworkConverter.AttachTemplate(24077), 52260);

		private uint timestamp;

		/// <summary>
		/// Fixed value written with each request; if it no longer reads back, SplitIcon resends the
		/// request.
		/// </summary>
		private int signature = 626979;
		
		private string ICAO;

		private FSUIPC.Offset<byte[]> oBuffer = new FSUIPC.Offset<byte[]>(NetworkConverter.AttachTemplate(24077), 52864, 256);

		private FSUIPC.Offset<double> oLat = new FSUIPC.Offset<double>(NetworkConverter.AttachTemplate(24077), 52240);

		private FSUIPC.Offset<double> oLon = new FSUIPC.Offset<double>(NetworkConverter.AttachTemplate(24077), 52248);
		
		private FSUIPC.Offset<int> oNumCloudLayers = new FSUIPC.Offset<int>(NetworkConverter.AttachTemplate(24077), 52860);

		public static ushort lastSync;
		
		private DateTime lastWeather = DateTime.Now;

		private PrerenderedCloudIntensity prerenderedData;
		
		public ImageLayout()
		{
			
		}

		public void CleanProcess()
		{
			lock (clouds)
			{
				clouds.Clear();
			}
			// readTime is left as is. The flag makes the next SplitIcon reset the airport list.
			clearWeather = true;
		}

		/// <summary>
		/// Each layer takes 16 bytes. Two uint16 altitudes in metres at 0 and 2 are converted to
		/// feet, so 1000 becomes 3280. Bytes 4-5 are skipped, coverage, type and turbulence sit at
		/// 6-8, bytes 9-11 are skipped, and precipitation type and rate sit at 12-13.
		/// </summary>
		private Cloud ReadCloud(byte[] buffer, int offset, double lat, double lon)
		{
			Cloud cloud = new Cloud();
			cloud.lat = lat;
			cloud.lon = lon;
			cloud.UpperAlt = (int)(BitConverter.ToUInt16(buffer, offset) * 3.2808399);
			cloud.LowerAlt = (int)(BitConverter.ToUInt16(buffer, offset += 2) * 3.2808399);
			offset += 4;
			cloud.Coverage = buffer[offset++];
			cloud.Type = buffer[offset++];
			cloud.Turbulence = buffer[offset++];
			offset += 3;
			cloud.PrecipType = buffer[offset++];
			cloud.PrecipRate = buffer[offset++];
			return cloud;
		}
		
		internal CloudReport ExtractEmulator()
		{
			CloudReport cloudReport = new CloudReport();
			cloudReport.lat = listLat;
			cloudReport.lon = listLon;
			if (prerenderedData != null)
			{
				cloudReport.prerenderedCloudIntensity = prerenderedData;
			}
			lock (clouds)
			{
				List<Cloud> list = new List<Cloud>();
				foreach (Cloud[] value in clouds.Values)
				{
					Cloud[] array = value;
					foreach (Cloud item in array)
					{
						list.Add(item);
					}
				}
				cloudReport.clouds = list.ToArray();
			}
			return cloudReport;
		}

		public void SplitIcon()
		{
			try
			{
				double latitude = PathTree.EditClient.latitude;
				double longitude = PathTree.EditClient.longitude;
				// Moving more than 0.5 degrees in latitude or longitude, a list older than one
				// minute, or CleanProcess resets airports. If the reset value is null, the list is
				// rebuilt below.
				if (Math.Abs(latitude - listLat) > 0.5 || Math.Abs(longitude - listLon) > 0.5 || lastWeather.AddMinutes(1.0).CompareTo(DateTime.Now) < 0 || clearWeather)
				{
					airports = TextFileEventArgs.parentVersion;
					clearWeather = false;
				}
				if (AspectEditor.FormatXmlFile)
				{
					airports = TextFileEventArgs.parentVersion;
				}
				else
				{
					if (airports == null)
					{
						airports = CyvoTor.Airport.closest(latitude, longitude, 1).Where(airport => util.distance(airport.lat, airport.lon, latitude, longitude) <= 120.0).ToList();
						listLat = latitude;
						listLon = longitude;
						lastWeather = DateTime.Now;
						airportLoop = 0;
						writePhase = true;
					}
					if (writePhase)
					{
						// Once airportLoop passes the end, nothing is requested until the list is
						// reset.
						if (airportLoop < airports.Count)
						{
							ICAO = airports[airportLoop].icao;
							// Codes that are not four characters long are skipped, since oIcao is
							// a 4-byte offset.
							if (ICAO.Length == 4)
							{
								oIcao.Value = Encoding.ASCII.GetBytes(ICAO);
								oSignature.Value = signature;
								FSUIPCConnection.Process(NetworkConverter.AttachTemplate(24077));
								timestamp = oTimeStamp.Value;
								writePhase = false;
							}
							else
							{
								airportLoop++;
							}
						}
					}
					else
					{
						FSUIPCConnection.Process(NetworkConverter.AttachTemplate(24077));
						// A new timestamp means the reply for the current airport is ready;
						// otherwise the next call polls again.
						if (oTimeStamp.Value != timestamp)
						{
							List<Cloud> list = new List<Cloud>();
							for (int i = 0; i < oNumCloudLayers.Value; i++)
							{
								double num = oLat.Value;
								double num2 = oLon.Value;
								// A latitude of 0.0 is taken as unset and replaced by the
								// airport's own position.
								if (num == 0.0)
								{
									num = airports[airportLoop].lat;
									num2 = airports[airportLoop].lon;
								}
								Cloud item = ReadCloud(oBuffer.Value, i * 16, num, num2);
								// A zero upper altitude ends the layer list early.
								if (item.UpperAlt == 0)
								{
									break;
								}
								list.Add(item);
							}
							lock (clouds)
							{
								clouds[airports[airportLoop].icao] = list.ToArray();
								readTime[airports[airportLoop].icao] = DateTime.Now;
							}
							writePhase = true;
							airportLoop++;
						}
						else if (oSignature.Value != signature)
						{
							// The signature no longer reads back, so the request is repeated for
							// the same airport.
							writePhase = true;
						}
					}
				}
			}
			catch (FSUIPCException ex)
			{
				BeldaLor.Log.log(NetworkConverter.AttachTemplate(100899), ex);
			}
		}

		public override void processSlow(double elapsed)
		{
			lock (clouds)
			{
				// Entries for which TextFileService.DisableDisk(read time, three minutes ago) is
				// true are removed from both dictionaries. ToList copies the keys first, because
				// removing from readTime while enumerating the query would throw.
				DateTime threshold = DateTime.Now.AddMinutes(-3.0);
				IEnumerable<string> collection = from entry in readTime
					where TextFileService.DisableDisk(entry.Value, threshold)
					select entry.Key;
				foreach (string item in collection.ToList())
				{
					clouds.Remove(item);
					readTime.Remove(item);
				}
			}
		}
	}
}
