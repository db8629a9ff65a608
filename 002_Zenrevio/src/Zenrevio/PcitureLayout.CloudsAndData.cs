/*
 * Connects this aircraft adapter to the SimConnect session held in nextValues, and reads or writes
 * values through the structs kept in fields such as currentId, outputHandle and nameAvailable.
 * DriveContext keeps a static list of events, and on each FindSelection pass it sends an event
 * when its two probes disagree. TextFileSet asks for cloud state one grid cell at a time and joins
 * the returned 64×64 tiles into a single intensity image. The public setters first update the
 * local struct and then, if nextValues is set, send it to the sim, logging any exception. When
 * nextValues is null, the getters still read their cached fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using LockheedMartin.Prepar3D.SimConnect;
using ObdeTro;
using BeldaLor;

namespace ZenreVio
{
    internal sealed partial class PcitureLayout : ImageType
    {
		/// <summary>
		/// Sequential layout with Pack = 1 makes the memory image exactly four consecutive doubles
		/// (32 bytes) with no padding, in declaration order.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		private struct ReferenceHelper
		{
			public double parentVersion;

			public double propStoreLength;

			public double keywordsMap;

			public double dataAvailable;

			public ReferenceHelper(ServerAttribute data)
			{
				// The source fields are taken in a different order from the target fields:
				// dataAvailable, generatorAvailable, parentNames, managerLength fill slots one to
				// four.
				parentVersion = data.dataAvailable;
				propStoreLength = data.generatorAvailable;
				keywordsMap = data.parentNames;
				dataAvailable = data.managerLength;
			}
		}

		/// <summary>
		/// Each instance pairs one sim event with two bool probes and adds itself to a static
		/// registry. FindSelection walks that registry and sends the event for each entry whose
		/// probes disagree. CloseDisk empties the registry.
		/// </summary>
		private sealed class DriveContext
		{
			internal delegate bool MenuSet();

			/// <summary>
			/// Holds the SimConnect handle so that List.ForEach can take a one-argument method for
			/// each registered context.
			/// </summary>
			private sealed class FileList
			{
				public SimConnect DownloadSetting;

				internal void DefineMenu(DriveContext context)
				{
					context.BatchBuildStub(DownloadSetting);
				}
			}

			/// <summary>
			/// Shared by all instances; an entry stays here until CloseDisk clears the whole list.
			/// </summary>
			private static List<DriveContext> DownloadIfMissing = new List<DriveContext>();

			private SIM_EVENTS DownloadSetting;

			private MenuSet GenerateOptions;

			private MenuSet CreateDataSource;

			public static void CloseDisk()
			{
				DownloadIfMissing.Clear();
			}

			/// <summary>
			/// Registering happens in the constructor, so building two contexts with the same event
			/// makes one pass send that event twice.
			/// </summary>
			internal DriveContext(SIM_EVENTS effect, MenuSet getA, MenuSet getB)
			{
				DownloadSetting = effect;
				GenerateOptions = getA;
				CreateDataSource = getB;
				DownloadIfMissing.Add(this);
			}

			/// <summary>
			/// getB is called first and getA second, and both are called on every pass. The event
			/// is sent only when they differ: for example getA true and getB false sends it, while
			/// both true sends nothing.
			/// </summary>
			private void BatchBuildStub(SimConnect sim)
			{
				bool arg = CreateDataSource();
				if (GenerateOptions() != arg)
				{
					// Object 0, data 0; with GROUPID_IS_PRIORITY the group argument is read as a
					// priority, here Highest.
					sim.TransmitClientEvent(0u, DownloadSetting, 0u, Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
				}
			}

			internal static void FindSelection(SimConnect sim)
			{
				FileList fileLists = new FileList();
                fileLists.DownloadSetting = sim;
				DownloadIfMissing.ForEach(fileLists.DefineMenu);
			}
		}

		/// <summary>
		/// Scans a square grid of mid2×mid2 cells around a centre point, one cloud-state request
		/// per cell, and keeps the joined image. high1 receives the responses; SearchConnection
		/// reports from high2.
		/// </summary>
		private sealed class TextFileSet
		{
			/// <summary>
			/// There is a single request id, so one request at a time is assumed; ContextDesigner
			/// keeps to this with its pending flag.
			/// </summary>
			private enum requestid
			{
				weather
			}

			/// <summary>
			/// Holds the scan state for one grid: the centre (d1, d2), the current cell (x column,
			/// y row), the tiles received so far in arrival order, and a flag that is true while a
			/// request is pending.
			/// </summary>
			private sealed class ContextDesigner
			{
				private TextFileSet parent;

				public double d1;

				public double d2;

				public int x;

				public int y;

				private int longLatOffX;

				private int longLatOffY;

				/// <summary>
				/// Stays null until the last cell's response has been processed.
				/// </summary>
				public PrerenderedCloudIntensity generatedPoints;

				private List<byte[]> CheckActivator;

				private bool DisableProject;

				/// <summary>
				/// Side length of one cell, which is the 20-unit grid span divided by the cell
				/// count; with mid2 = 7 it is 20/7 ≈ 2.857 in the distance unit util.translate
				/// uses.
				/// </summary>
				private double DisableOutput
				{
					get
					{
						return 20.0 / parent.mid2;
					}
				}

				internal ContextDesigner(TextFileSet parent, double d1, double d2)
				{
					this.parent = parent;
					this.d1 = d1;
					this.d2 = d2;
					// Index of the centre cell: 7 / 2 = 3, so cell offsets run from -3 to 3.
					longLatOffX = parent.mid2 / 2;
					longLatOffY = parent.mid2 / 2;
					CheckActivator = new List<byte[]>();
				}

				/// <summary>
				/// True once the row counter has gone past the last row, which means the scan is
				/// complete.
				/// </summary>
				private bool InsertNode()
				{
                    return y >= parent.mid2;
                }

				/// <summary>
				/// Does nothing while a request is pending or the scan is complete, so calling it
				/// repeatedly does no harm. Otherwise it moves from the grid centre to the current
				/// cell's centre and requests the box half a cell around it. For example, x=0, y=0
				/// passes -3×2.857 = -8.57 at 90° (east) and at 180° (south), as-is.
				/// </summary>
				public void SortDeployment(SimConnect sim)
				{
					if (InsertNode() || DisableProject)
					{
						return;
					}
					double latCenter = d1;
					double lonCenter = d2;
					int diffX = x - longLatOffX;
					int diffY = y - longLatOffY;
					// A zero offset skips the translate call; increasing x moves east and
					// increasing y moves south.
					if (diffX != 0)
					{
						BeldaLor.util.translate(latCenter, lonCenter, 90.0, diffX * DisableOutput, out latCenter, out lonCenter);
					}
					if (diffY != 0)
					{
						BeldaLor.util.translate(latCenter, lonCenter, 180.0, diffY * DisableOutput, out latCenter, out lonCenter);
					}
					double minLat;
					double minLon;
					double maxLat;
					double maxLon;
					// Each box edge needs only one coordinate from its move; the other goes into
					// scratch.
					double scratch;
					BeldaLor.util.translate(latCenter, lonCenter, 0.0, DisableOutput / 2.0, out maxLat, out scratch);
					BeldaLor.util.translate(latCenter, lonCenter, 180.0, DisableOutput / 2.0, out minLat, out scratch);
					BeldaLor.util.translate(latCenter, lonCenter, 270.0, DisableOutput / 2.0, out scratch, out minLon);
					BeldaLor.util.translate(latCenter, lonCenter, 90.0, DisableOutput / 2.0, out scratch, out maxLon);

					// Cloud state is requested from altitude 0 to 4000, with flags 0, under the
					// single weather request id.
					sim.WeatherRequestCloudState(requestid.weather, (float)minLat, (float)minLon, 0f, (float)maxLat, (float)maxLon, 4000f, 0u);
					DisableProject = true;
				}

				/// <summary>
				/// Keeps the tile and moves to the next cell in row-major order; with mid2 = 7, the
				/// 49th response sets y to 7 and the image is built. Tiles are placed by arrival
				/// order, so responses must come back in request order. Clearing the pending flag
				/// lets the next SortDeployment send the next cell.
				/// </summary>
				public void ToggleProject(SimConnect sim, SIMCONNECT_RECV_CLOUD_STATE data)
				{
					// Copies the response bytes into a new array so the tile does not depend on
					// the received struct.
					byte[] array = data.rgbData.Cast<byte>().ToArray();
					CheckActivator.Add(array);

					x++;
					if (x >= parent.mid2)
					{
						x = 0;
						y++;
					}
					if (InsertNode())
					{
						generatedPoints = GenerateStream();
					}
					DisableProject = false;
				}

				/// <summary>
				/// Builds a square one-byte-per-pixel image 64×mid2 wide (448×448 = 200704 bytes
				/// for mid2 = 7). Each tile is taken as 64 rows of 64 bytes, and every output row
				/// gets one 64-byte strip from each tile column.
				/// </summary>
				private PrerenderedCloudIntensity GenerateStream()
				{
					int pwidth = 64 * parent.mid2;
					int pheight = 64 * parent.mid2;

                    byte[] data = new byte[pwidth * pheight];
					for (int i = 0; i < pheight; i++)
					{
						for (int j = 0; j < parent.mid2; j++)
						{
							// img_x is the row inside the tile, and i / 64 is the tile row. For
							// example i=130, j=2 gives tile 2+7×2 = 16, source offset 128,
							// destination offset 130×448+128.
							int img_x = i % 64;
							int curInd = j + parent.mid2 * (i / 64);
							try
							{
								Array.Copy(CheckActivator[curInd], 64 * img_x, data, i * pwidth + 64 * j, 64);
							}
							catch (Exception e )
							{
								// A failed copy is written to the console and that 64-byte strip
								// stays zero, so the image is still returned.
								Console.WriteLine(e);
							}
						}
					}

					return new PrerenderedCloudIntensity
					{
						lat = d1,
						lon = d2,
						data = data,
						trueHeading = 0.0,
						width = pwidth,
						height = pheight,
						pixelsPerMile = 20f,
						sync = parent.low1++
					};
                }
			}

			private const int low = 20;

			private const int high = 20;

			private const int mid = 400;

			private const int mid1 = 400;

			private ushort low1;

			private ContextDesigner high1;

			private ContextDesigner high2;

			/// <summary>
			/// Math.Ceiling(6.25) gives 7, the number of cells per side.
			/// </summary>
			private int mid2 = (int)Math.Ceiling(6.25);

			/// <summary>
			/// Returns null while high2 is unset. Otherwise it returns high2's centre together with
			/// its image, which is null until that grid is finished.
			/// </summary>
			public ObdeTro.CloudReport SearchConnection()
			{
				if (high2 == null)
				{
					return null;
				}
				return new CloudReport
				{
					lat = high2.d1,
					lon = high2.d2,
					prerenderedCloudIntensity = high2.generatedPoints
				};
			}

			/// <summary>
			/// Replaces any scan in progress with a new one at the given centre, starting from cell
			/// (0,0) with no tiles.
			/// </summary>
			private void LoadMethod(double default1, double default2)
			{
                high1 = new ContextDesigner(this, default1, default2);
			}

			private void CheckActivator()
			{
            }

			internal void InsertNode(SimConnect sim, double lat, double lon)
			{
			}

			/// <summary>
			/// Responses that arrive before LoadMethod has created high1 are dropped.
			/// </summary>
			internal void SortDeployment(SimConnect sim, SIMCONNECT_RECV_CLOUD_STATE data)
			{
				if (high1 != null)
				{
                    high1.ToggleProject(sim, data);
				}
			}
		}

		[Serializable]
		private sealed partial class ClientInstance
		{
			/// <summary>
			/// Shared instance whose methods can be bound to the static delegate fields below.
			/// </summary>
			public static readonly ClientInstance DownloadFile = new ClientInstance();

			public static Func<KeyValuePair<uint, DateTime>, bool> LinkConnection;

			public static Func<KeyValuePair<uint, DateTime>, uint> ToggleUnused;

			public static Func<KeyValuePair<uint, Tuple<DateTime, Network>>, uint> LoadRenderer;

			public static Func<KeyValuePair<uint, Tuple<DateTime, Network>>, string> AttachTemplate;

			public static Func<Tuple<string, double>, bool> RebuildDatabase;

			public static Func<Tuple<string, double>, bool> BuildAsRenderer;

			/// <summary>
			/// True when the stored time is at least one minute before DateTime.Now; an entry 61
			/// seconds old qualifies. The stored time must be local time for this to hold.
			/// </summary>
			internal bool CreateMenu(KeyValuePair<uint, DateTime> entry)
			{
				DateTime now = DateTime.Now;
				return now.Subtract(entry.Value).TotalMinutes >= 1.0;
			}

			internal uint NavigateOptions(KeyValuePair<uint, DateTime> entry)
			{
				return entry.Key;
			}

			internal uint OrderClient(KeyValuePair<uint, Tuple<DateTime, Network>> entry)
			{
				return entry.Key;
			}

			internal string QueryView(KeyValuePair<uint, Tuple<DateTime, Network>> entry)
			{
				// The key as a decimal string.
				return entry.Key.ToString();
			}

			/// <summary>
			/// A null Item1 gives false; otherwise it checks for the text returned by
			/// AttachTemplate(100840). Item2 is not used.
			/// </summary>
			internal bool InsertNode(Tuple<string, double> entry)
			{
				if (entry.Item1 != null)
				{
					return entry.Item1.Contains(NetworkConverter.AttachTemplate(100840));
				}
				return false;
			}
		}

		/// <summary>
		/// Any value other than 1 is stored as 0, so only 0 or 1 is kept: val 2 stores 0. num 0
		/// selects parentNames, and any other num selects generatorAvailable.
		/// </summary>
		public void PrintProcess(int num, ushort val)
		{
			if (val != 1)
			{
				val = 0;
			}
			if (num == 0)
			{
				outputHandle.parentNames = val;
			}
			else
			{
                outputHandle.generatorAvailable = val;
			}
		}

		/// <summary>
		/// NaN is ignored and leaves fontMap unchanged. A positive value is divided by 100: 75
		/// stores 0.75. A negative value is first multiplied by -namePosition/100: -50 with
		/// namePosition 80 becomes 40 and stores 0.4.
		/// </summary>
		public void UnregisterEditor(int num, double val)
		{
			if (double.IsNaN(val))
			{
				return;
			}
			if (val < 0.0)
			{
				val *= -currentId.namePosition / 100.0;
			}
			if (num == 0)
			{
				firstLine.parentVersion = val / 100.0;
			}
			else
			{
                firstLine.propStoreLength = val / 100.0;
			}
			fontMap = true;
		}

		/// <summary>
		/// Sends the observation as METAR text with 5u as the seconds argument. The
		/// ActionConverter.DisableDisk check on the station ICAO then chooses global or custom
		/// weather mode, and the choice is logged. Nothing is sent without a connection.
		/// </summary>
		public void BuildDockingPane(GalveVio.Weather.Observation newMetarDef)
		{
			if (nextValues == null)
			{
				return;
			}
			try
			{
				string value = newMetarDef.ToString(GalveVio.Weather.MetarFormat.Idle);
				nextValues.WeatherSetObservation(5u, value);
				if (ActionConverter.DisableDisk(newMetarDef.Station.Icao, NetworkConverter.AttachTemplate(65681)))
				{
					BeldaLor.Log.log(NetworkConverter.AttachTemplate(64918), ComponentInfo.DisableDisk(NetworkConverter.AttachTemplate(65690), value), false);
					nextValues.WeatherSetModeGlobal();
				}
				else
				{
					BeldaLor.Log.log(NetworkConverter.AttachTemplate(64918), ComponentInfo.DisableDisk(NetworkConverter.AttachTemplate(65729), value), false);
					nextValues.WeatherSetModeCustom();
				}
			}
			catch (Exception exc)
			{
				BeldaLor.Log.log(NetworkConverter.AttachTemplate(65768), exc);
			}
		}

		public void ClonePane(LineTree webReturn)
		{
			if (nextValues != null)
			{
				try
				{
                    nextValues.WeatherSetModeTheme(webReturn.keywordsMap);
                }
				catch (Exception exc)
				{
                    BeldaLor.Log.log(NetworkConverter.AttachTemplate(65811), exc);
                }
			}
		}

		/// <summary>
		/// num 0–8 selects one field of nameAvailable, and any other num changes nothing. The local
		/// struct is updated even without a connection, and the whole struct is sent, so a later
		/// call sends all earlier changes too.
		/// </summary>
		public void ChangeAction(int num, Weight val)
		{
			switch (num)
			{
			case 0:
				nameAvailable.parentVersion = val.kg;
				break;
			case 1:
				nameAvailable.propStoreLength = val.kg;
				break;
			case 2:
				nameAvailable.keywordsMap = val.kg;
				break;
			case 3:
				nameAvailable.dataAvailable = val.kg;
				break;
			case 4:
				nameAvailable.activePath = val.kg;
				break;
			case 5:
				nameAvailable.managerLength = val.kg;
				break;
			case 6:
				nameAvailable.parentNames = val.kg;
				break;
			case 7:
				nameAvailable.generatorAvailable = val.kg;
				break;
			case 8:
				nameAvailable.namesAvailable = val.kg;
				break;
			}
			if (nextValues == null)
			{
				return;
			}
			try
			{
				nextValues.SetDataOnSimObject(DEFINITIONS.PayloadControlStruct, 0u, SIMCONNECT_DATA_SET_FLAG.DEFAULT, nameAvailable);
			}
			catch (Exception exc)
			{
				BeldaLor.Log.log(NetworkConverter.AttachTemplate(65842), exc);
			}
		}

		public bool UpdateContext()
		{
			return currentId.parentColor != 0;
		}

		public double QuoteStream()
		{
			return currentId.syncObject;
		}

		public double ExitCommand()
		{
			return currentId.namesAvailable;
		}

		public double GenerateDockingPane()
		{
			return currentId.namesHandle;
		}

		/// <summary>
		/// Takes the same three inputs that ToggleOptions passes to throttleToN1, with the value
		/// 104.0.
		/// </summary>
		public double PublishComponent()
		{
			return BeldaLor.N1Prediction.N1ToThrottle(104.0, RegisterActivator(), PathTree.EditClient.SearchEditor(), CloseWindow());
		}

		/// <summary>
		/// num 0 reads parentQuery, and any other num reads urlCount; the ×100 here is undone by
		/// ToggleOptions.
		/// </summary>
		public double EnableResource(int num)
		{
			double num2 = 100.0;
			double num3;
			switch (num)
			{
			default:
				num3 = currentId.urlCount;
				break;
			case 0:
				num3 = currentId.parentQuery;
				break;
			}
			return num2 * num3;
		}

		public double EditMenu()
		{
			return currentId.messageHandle;
		}

		public double ConnectDrive(int num)
		{
			switch (num)
			{
			case 0:
				return currentId.idHeader;
			default:
				return currentId.queryCount;
			}
		}

		public double QuoteLine()
		{
			return CloneServer() - TestNetwork();
		}

		public double CloneServer()
		{
			return currentId.colorLength;
		}

		public double UnregisterXmlFile()
		{
			return currentId.outputHandle;
		}

		public double RebuildTextFile()
		{
			return currentId.logDisposed * 0.5925;
		}

		public double SearchPane()
		{
			return currentId.queryEnabled;
		}

		/// <summary>
		/// Only the hour and minute parts of the span are sent; days and seconds are dropped, so 1
		/// day 2 h 30 min sets 02:30.
		/// </summary>
		public void ProcessSymbol(TimeSpan ts)
		{
			if (nextValues != null)
			{
				try
				{
					nextValues.TransmitClientEvent(0u, SIM_EVENTS.SETZULU_HOURS, (uint)ts.Hours, Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
					nextValues.TransmitClientEvent(0u, SIM_EVENTS.SETZULU_MINUTES, (uint)ts.Minutes, Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
				}
				catch (Exception exc)
				{
					BeldaLor.Log.log(NetworkConverter.AttachTemplate(65861), exc);
				}
			}
		}

		/// <summary>
		/// The reply is expected under the REQUEST_AIRCRAFT_DATA request id.
		/// </summary>
		private void JoinVector()
		{
			if (nextValues != null)
			{
				try
				{
					nextValues.RequestSystemState(DATA_REQUESTS.REQUEST_AIRCRAFT_DATA, NetworkConverter.AttachTemplate(65878));
				}
				catch (Exception exc)
				{
					BeldaLor.Log.log(NetworkConverter.AttachTemplate(65907), exc);
				}
			}
		}

		/// <summary>
		/// Runs under a lock on lastPropStore. The mapping is removed even if the sim call threw,
		/// so a failed removal does not leave the entry behind.
		/// </summary>
		public void FindAssistant(SolutionContext webReturn)
		{
			if (nextValues == null)
			{
				return;
			}
			lock (lastPropStore)
			{
				if (lastPropStore.ContainsKey(webReturn))
				{
					try
					{
						nextValues.WeatherRemoveThermal(lastPropStore[webReturn]);
					}
					catch (Exception exc)
					{
						BeldaLor.Log.log(NetworkConverter.AttachTemplate(65940), exc);
					}
					lastPropStore.Remove(webReturn);
				}
			}
		}

		public void SelectDatabase(SolutionContext kws)
		{
			if (nextValues == null)
			{
				return;
			}
			// kws is stored in uri before the create call, so it stays set even if the call
			// throws.
			uri = kws;
			try
			{
				// generatorAvailable and namesAvailable go in as latitude and longitude; every
				// other thermal argument is a fixed constant.
				nextValues.WeatherCreateThermal(DATA_REQUESTS.REQUEST_CREATEWINDSHEAR, (float)kws.generatorAvailable, (float)kws.namesAvailable, 50f, 200f, 1000f, -8f, 16f, 8f, 8f, 200f, 5f, 0f, 0f);
			}
			catch (Exception exc)
			{
				BeldaLor.Log.log(NetworkConverter.AttachTemplate(65969), exc);
			}
		}

		/// <summary>
		/// Returns nine values in this order: negated namesCache, generatorEnabled, scaled
		/// parentVersion, lastGenerator, firstOutput, previousCaption, lockAvailable,
		/// managerInitialized, nextPath.
		/// </summary>
		public double[] DisableActivity()
		{
			double parentVersion = currentId.versionInitialized;
			// Positive and non-positive inputs use different factors: 0.5 gives 1.146, while -0.5
			// gives -1.432.
			if (parentVersion > 0.0)
			{
				parentVersion *= 2.291831180523293;
			}
			else
			{
				parentVersion *= 2.864788975654116;
			}
			double activePath = currentId.lastGenerator;
			double namesCache = currentId.optionsLength * 180.0 / 59.56459671206248;
			double generatorEnabled = currentId.reasonSet * 180.0 / 59.56459671206248;
			// Both values start as x×180/59.5646, so 1 becomes 3.022. namesCache uses 1.266 when
			// negative, while generatorEnabled uses 1.266 when positive. Thus optionsLength 1
			// gives 3.580 (output -3.580), and reasonSet 1 gives 2.387.
			namesCache /= namesCache < 0.0 ? 1.266 : 0.844;
			generatorEnabled /= generatorEnabled > 0.0 ? 1.266 : 0.844;
			double containerWindow = currentId.firstOutput;
			double pwobj = currentId.previousCaption;
			return new double[9]
			{
				0.0 - namesCache,
				generatorEnabled,
				parentVersion,
				activePath,
				containerWindow,
				pwobj,
				currentId.lockAvailable,
				currentId.managerInitialized,
				currentId.nextPath
			};
		}

		/// <summary>
		/// Multiplies by 8 and truncates toward zero: 0.37 gives 2.96, which becomes 2.
		/// </summary>
		public int ExitDialog()
		{
			return (int)(currentId.childAddress * 8.0);
		}

		/// <summary>The flap detent, the same for both sides (as the other adapters give it).</summary>
		public double Enable(int index)
		{
			return ExitDialog();
		}

		/// <summary>
		/// The three inputs are read once and shared by both engines. EnableResource's percentage
		/// is divided back into a fraction.
		/// </summary>
		public double[] ToggleOptions()
		{
			double parentVersion = RegisterActivator();
			double propStoreLength = PathTree.EditClient.SearchEditor();
			double keywordsMap = CloseWindow();
			return new double[2]
			{
                BeldaLor.N1Prediction.throttleToN1(EnableResource(0) / 100.0, parentVersion, propStoreLength, keywordsMap),
                BeldaLor.N1Prediction.throttleToN1(EnableResource(1) / 100.0, parentVersion, propStoreLength, keywordsMap)
			};
		}

		public bool DisconnectComponent(int num)
		{
			switch (num)
			{
			case 0:
				return outputHandle.namesAvailable != 0.0;
			default:
				return outputHandle.namesInitialized != 0.0;
			}
		}

		/// <summary>
		/// Picks two mode codes by priority: data.JoinEditor() first, then data.EditClient(), then
		/// the two RegisterDeployment levels against 0.1. For example, JoinEditor() true,
		/// JoinEditor(0) false, JoinEditor(1) true and EditClient() false give 2 and 6. The codes
		/// are worked out even without a connection but only sent when one exists.
		/// </summary>
		public void ViewToolbox(DeploymentProvider data)
		{
			int num;
			int num2;
			if (data.JoinEditor())
			{
				num = ((!data.JoinEditor(0) && !data.EditClient()) ? 2 : 6);
				num2 = ((!data.JoinEditor(1) && !data.EditClient()) ? 3 : 6);
			}
			else if (data.EditClient())
			{
				if (data.EnableEditor() && data.EditFunction())
				{
					num = 16;
					num2 = 16;
				}
				else
				{
					num = (data.EditFunction() ? 3 : 2);
					num2 = (data.EnableEditor() ? 2 : 3);
				}
			}
			else if (RegisterDeployment(0) > 0.1 && RegisterDeployment(1) > 0.1)
			{
				num = (num2 = 16);
			}
			else if (RegisterDeployment(0) > 0.1)
			{
				num = (num2 = 2);
			}
			else
			{
				// This case also covers side 1 above 0.1 with side 0 at or below it.
				num = (num2 = 3);
			}
			if (nextValues == null)
			{
				return;
			}
			try
			{
				PathAttribute pathLayout = default(PathAttribute);
				pathLayout.parentVersion = num;
				pathLayout.propStoreLength = num2;
				nextValues.SetDataOnSimObject(DEFINITIONS.fuelModeControlStruct, 0u, SIMCONNECT_DATA_SET_FLAG.DEFAULT, pathLayout);
			}
			catch (Exception exc)
			{
				BeldaLor.Log.log(NetworkConverter.AttachTemplate(66000), exc);
			}
		}

		public double[] DetachConnection()
		{
			return new double[4]
			{
                currentId.timerAvailable.Latitude,
                currentId.timerAvailable.Longitude,
                currentId.childPath.Latitude,
                currentId.childPath.Longitude
			};
		}

		public double ConnectClient(int num)
		{
			// Scales by 2.5/119: a raw 119 gives 2.5.
			return ((num == 0) ? currentId.activeTimer : currentId.generatorEnabled) * 2.5 / 119.0;
		}

		/// <summary>
		/// Returns 0 when FreePane sets bit 0x08 or clears bit 0x80. Otherwise it adds a correction
		/// to the distance to the chosen position. The tangent's angle is π·v/32768: v 8192 gives
		/// tan 1 and adds 0.00329, v near 16384 adds about 0, and v 0 divides by 0 and gives
		/// infinity.
		/// </summary>
		public double DetachClient(int num)
		{
			byte num2 = FreePane(num);
			if ((num2 & 8) != 0 || (num2 & 0x80) == 0)
			{
				return 0.0;
			}
			var d1 = num == 0 ? currentId.timerAvailable.Latitude : currentId.childPath.Latitude;
			var d2 = num == 0 ? currentId.timerAvailable.Longitude : currentId.childPath.Longitude;
			var aLat = TestPciture();
			var aLon = SelectAction();
			var num3 = 0.0032915742282904224 / Math.Tan(Math.PI * (num == 0 ? currentId.outputInitialized : currentId.namesCache) * 360.0 / 11796480.0);
			return BeldaLor.util.distance(aLat, aLon, d1, d2) + num3;
		}

		public bool ListAspect(int num)
		{
			return (num == 0) ? (currentId.addressLength != 0) : (currentId.nameInitialized != 0);
		}

		public float NavigateDatabase(int num)
		{
			switch (num)
			{
			case 0:
				return (float)(currentId.versionID - TestNetwork());
			default:
				return (float)(currentId.namesCount - TestNetwork());
			}
		}

		/// <summary>
		/// Turns a heading to its reciprocal: 90 gives 270 and 270 gives 90. C# % keeps the sign,
		/// so -200 gives -20.
		/// </summary>
		public int InsertOptions(int num)
		{
			switch (num)
			{
			case 0:
				return (queryHandle.parentVersion + 180) % 360;
			default:
				return (queryHandle.propStoreLength + 180) % 360;
			}
		}

		public double[] OrderResource(int num)
		{
			return new double[2]
			{
				(num == 0) ? currentId.timerAvailable.Altitude : currentId.childPath.Altitude,
				(num == 0) ? currentId.outputInitialized : currentId.namesCache
			};
		}

		public double FindBuilder()
		{
			// Falls back to 1013.0 while OpenOptions is false.
			return OpenOptions ? currentId.handlerHeader : 1013.0;
		}

		public void ListAssistant(double val)
		{
			outputHandle.pathDisposed = val;
		}

		public double RemoveMenu()
		{
			return 0.0 - currentId.containerPosition;
		}

		public double ReduceForm()
		{
			return 0.0 - currentId.firstOptions;
		}

		public float JoinTemplate()
		{
			return currentId.cancelEnabled;
		}

		/// <summary>
		/// The setter writes activeMessage, while the getter of the same name reads
		/// currentId.cancelEnabled, so a value set here is not read back.
		/// </summary>
		public void JoinTemplate(int val)
		{
			activeMessage = val;
		}

		/// <summary>
		/// A transmit switch counts as on only when its side's flag is 1. A receive volume counts
		/// as on when its side's flag or firstName is 1.
		/// </summary>
		public bool ProcessNetwork(GlobalEntityEnum data)
		{
			switch (data)
			{
			case GlobalEntityEnum.MIP_COM1_SWITCH_B737:
				if (currentId.childHandler != 1)
				{
					return false;
				}
				return true;
			case GlobalEntityEnum.MIP_COM1_VOL_IN:
				if (currentId.childHandler != 1 && currentId.firstName != 1)
				{
					return false;
				}
				return true;
			case GlobalEntityEnum.MIP_COM2_VOL_IN:
				if (currentId.dataCount != 1 && currentId.firstName != 1)
				{
					return false;
				}
				return true;
			case GlobalEntityEnum.MIP_COM2_SWITCH_B737:
				if (currentId.dataCount != 1)
				{
					return false;
				}
				return true;
			default:
				return false;
			}
		}

		/// <summary>
		/// There is no null check on nextValues, so without a connection the first call throws and
		/// the catch logs it. The transmit selects are only ever sent as 1, while receive-all is
		/// always sent: 1 when both volumes are listed, 0 otherwise.
		/// </summary>
		public void SavePage(List<GlobalEntityEnum> data)
		{
			try
			{
				if (data.Contains(GlobalEntityEnum.MIP_COM1_SWITCH_B737))
				{
					nextValues.TransmitClientEvent(0u, SIM_EVENTS.COM1_TRANSMIT_SELECT, 1u, Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
				}
				if (data.Contains(GlobalEntityEnum.MIP_COM2_SWITCH_B737))
				{
					nextValues.TransmitClientEvent(0u, SIM_EVENTS.COM2_TRANSMIT_SELECT, 1u, Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
				}
				if (data.Contains(GlobalEntityEnum.MIP_COM1_VOL_IN) && data.Contains(GlobalEntityEnum.MIP_COM2_VOL_IN))
				{
					nextValues.TransmitClientEvent(0u, SIM_EVENTS.COM_RECEIVE_ALL_SET, 1u, Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
				}
				else
				{
					nextValues.TransmitClientEvent(0u, SIM_EVENTS.COM_RECEIVE_ALL_SET, 0u, Priority.Highest, SIMCONNECT_EVENT_FLAG.GROUPID_IS_PRIORITY);
				}
			}
			catch (Exception exc)
			{
				BeldaLor.Log.log(NetworkConverter.AttachTemplate(66023), exc);
			}
		}

		public double DisableVector()
		{
			return cancelHandle.parentVersion;
		}

		public double EnableMenu()
		{
			return cancelHandle.propStoreLength;
		}

		public double CloseOptions()
		{
			return cancelHandle.keywordsMap;
		}

		public string RemoveSolution()
		{
			return "";
		}

		public double ViewServer()
		{
			return 0.0;
		}

		public void ReduceAspect(string webReturn)
		{
		}

		public double FreePackage()
		{
			return 0.0;
		}

		public void ListSelection(bool data, bool options)
		{
		}

		public void LoadProject()
		{
		}

		public void SortAssembly(bool webReturn)
		{
		}

		public void ConnectForm(double webReturn)
		{
		}

		public string UpdateSolution()
		{
			return "";
		}

		public bool ExtractStream()
		{
			return false;
		}

		public void UnregisterComponent(bool data, bool options)
		{
		}

		public void ClearRegistry(bool data)
		{
		}

		public void ProcessPciture(double webReturn)
		{
		}

		public void BuildEmulator(bool webReturn)
		{
		}

		public double TestSymbol()
		{
			return 0.0;
		}

		private bool ReplaceVector()
		{
			return currentId.lastCancel != 0;
		}

		private bool RebuildDirectory()
		{
			return outputMap[0];
		}

		private bool SortGroup()
		{
			return currentId.containerEnabled != 0;
		}

		private bool AddPane()
		{
			return outputMap[1];
		}

		private bool AddDockingPane()
		{
			return currentId.windowInstance != 0;
		}

		/// <summary>
		/// A null colorLength reads as false instead of throwing; when the array is present, it
		/// must have index 7. AttachAction and LoadEditor both read index 5.
		/// </summary>
		private bool ToggleEditor()
		{
            return colorLength != null && colorLength[7];
		}

		/// <summary>
		/// ViewPage reads the same parentOutput field.
		/// </summary>
		private bool LoadVector()
		{
			return currentId.parentOutput != 0;
		}

		private bool AttachAction()
		{
			return colorLength != null && colorLength[5];
		}

		private bool ShowDomain()
		{
			return currentId.activeGenerator != 0;
		}

		private bool AttachPath()
		{
            return colorLength != null && colorLength[0];
		}

		private bool DisconnectAction()
		{
			return currentId.lastCategory != 0;
		}

		private bool CleanDirectory()
		{
            return colorLength != null && colorLength[3];
		}

		private bool ViewPage()
		{
			return currentId.parentOutput != 0;
		}

		private bool LoadEditor()
		{
            return colorLength != null && colorLength[5];
		}

		private bool ViewControl()
		{
			return currentId.childOutput != 0;
		}

		private bool CleanDeployment()
		{
            return colorLength != null && colorLength[6];
		}

		private bool InsertRegistry()
		{
			return currentId.nextSyncObject != 0;
		}

		private bool ShowConnection()
		{
			return colorLength != null && colorLength[4];
		}

		/// <summary>
		/// Builds a traffic entry from the Network tuple item, converting five values to float and
		/// the sixth to short. Its distance runs from this aircraft's position (currentId
		/// propStoreLength, keywordsMap) to the entry's (parentVersion, propStoreLength).
		/// </summary>
		private TCASAircraft CheckGroup(KeyValuePair<uint, Tuple<DateTime, Network>> entry)
		{
            Network item = entry.Value.Item2;
            float d1 = (float)item.parentVersion;
            Network item2 = entry.Value.Item2;
            float d2 = (float)item2.propStoreLength;
            Network item3 = entry.Value.Item2;
            float d3 = (float)item3.keywordsMap;
            Network item4 = entry.Value.Item2;
            float d4 = (float)item4.dataAvailable;
			Network item5 = entry.Value.Item2;
			float d5 = (float)item5.activePath;
			Network item6 = entry.Value.Item2;
			short d6 = (short)item6.managerLength;
			double aLat = currentId.propStoreLength;
			double aLon = currentId.keywordsMap;
			Network item7 = entry.Value.Item2;
			double bLat = item7.parentVersion;
			Network item8 = entry.Value.Item2;
			return new TCASAircraft(d1, d2, d3, d4, d5, d6, (float)BeldaLor.util.distance(aLat, aLon, bLat, item8.propStoreLength), false, MenuItemDesigner.parentVersion);
		}
	}
}
