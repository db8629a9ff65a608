/*
 * Keeps a TCP link to a local service on a configured port. It turns autopilot panel, speedbrake
 * and trim events into numbered object messages, and turns packets read back into display, control
 * and light updates. The constructor starts a background connect thread and subscribes to the
 * panel events. Connect opens the socket, sends an initial batch of object requests, requests the
 * mode states, resets the displays and then starts ReadLoop on its own background thread. The
 * constructor, the connect thread, the read thread and the update callback all share connection
 * state through IsConnected, Failed, connectThread and readThread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using System.Threading;

internal partial class PanelConnection : IQtgDataSource {
	private string profileName;
	private int port;
	/// <summary>
	/// Reader thread. Connect starts a new one only while this is null, and both the connect
	/// failure path and OnUpdate clear it.
	/// </summary>
	private Thread readThread;
	/// <summary>
	/// Pending background connect thread. It is cleared after a successful Connect or by the first
	/// OnUpdate, and the failure path starts a new one only when this is null or is the current
	/// thread.
	/// </summary>
	private Thread connectThread;
	/// <summary>
	/// Serializes Connect between the background connect thread and OnUpdate, so only one attempt
	/// touches client, reader and writer at a time.
	/// </summary>
	private readonly object connectLock = new object();
	private TcpClient client;
	private BinaryReader reader;
	private BinaryWriter writer;
	private SimulatorSettings config;
	private AutopilotPanel panel;
	/// <summary>
	/// Assigned as the last step of the constructor, so Current stays null until construction,
	/// including any connection wait, has finished.
	/// </summary>
	private static PanelConnection current = null;
	/// <summary>
	/// When true, Send diverts type-128 messages that carry a PanelControl to OnPanelAxis and
	/// writes nothing to the socket.
	/// </summary>
	internal bool Stopped = false;
	private bool isConnected = false;
	/// <summary>
	/// When true, Connect returns at once, ReadLoop stops, and the constructor's connection wait
	/// ends.
	/// </summary>
	internal bool Failed = false;
	private bool initialSyncDone = false;
	/// <summary>
	/// Last observed tiller switch state; UpdateTiller writes to the socket only when the current
	/// state differs from this.
	/// </summary>
	private bool tillerActive = false;
	public string DeviceTag {
		get {
			return "EHID";
		}
	}
	/// <summary>
	/// Stays at MinValue until SyncIfDue first runs; while it is MinValue, ReadLoop reads no
	/// packets even if data is waiting.
	/// </summary>
	private DateTime nextFullSync = DateTime.MinValue;
	private Dictionary<uint, McpPanel.DisplayId> displayInputs = new Dictionary<uint, McpPanel.DisplayId>() {
		{ 1076899841u, McpPanel.DisplayId.COURSE1 },
		{ 1076899842u, McpPanel.DisplayId.SPEED },
		{ 1076899843u, McpPanel.DisplayId.HEADING },
		{ 1076899844u, McpPanel.DisplayId.Alt },
		{ 1076899845u, McpPanel.DisplayId.Vs },
		{ 1076899846u, McpPanel.DisplayId.COURSE2 }
	};
	/// <summary>
	/// RequestModeStates sends a "Get" request for each key of this table.
	/// </summary>
	private Dictionary<uint, McpPanel.AutopilotMode> modeInputs = new Dictionary<uint, McpPanel.AutopilotMode>() {
		{ 1076903937u, McpPanel.AutopilotMode.N1 },
		{ 1076903938u, McpPanel.AutopilotMode.SPEED },
		{ 1076903939u, McpPanel.AutopilotMode.LVLCHANGE },
		{ 1076903940u, McpPanel.AutopilotMode.Vnav },
		{ 1076903941u, McpPanel.AutopilotMode.Co },
		{ 1076903942u, McpPanel.AutopilotMode.HEADINGSEL },
		{ 1076903943u, McpPanel.AutopilotMode.Lnav },
		{ 1076903944u, McpPanel.AutopilotMode.VORLOC },
		{ 1076903945u, McpPanel.AutopilotMode.APPROACH },
		{ 1076903946u, McpPanel.AutopilotMode.ALTHOLD },
		{ 1076903947u, McpPanel.AutopilotMode.VERTICALSPEED },
		{ 1076903948u, McpPanel.AutopilotMode.CMD1 },
		{ 1076903949u, McpPanel.AutopilotMode.Cws1 },
		{ 1076903950u, McpPanel.AutopilotMode.CMD2 },
		{ 1076903951u, McpPanel.AutopilotMode.Cws2 },
		{ 1076903952u, McpPanel.AutopilotMode.SPEEDINTERVENTION },
		{ 1076892161u, McpPanel.AutopilotMode.At },
		{ 1076892162u, McpPanel.AutopilotMode.Fd1 },
		{ 1076892163u, McpPanel.AutopilotMode.Fd2 },
		{ 1076892164u, McpPanel.AutopilotMode.DISENGAGE }
	};
	/// <summary>
	/// ReadLoop resolves codes in the 16385 range through this table and falls back to Fpv when no
	/// key matches.
	/// </summary>
	private Dictionary<uint, McpPanel.ControlId> efisInputs = new Dictionary<uint, McpPanel.ControlId>() {
		{ 16385u, McpPanel.ControlId.Fpv },
		{ 16386u, McpPanel.ControlId.Meters },
		{ 16387u, McpPanel.ControlId.Wxr },
		{ 16388u, McpPanel.ControlId.Stations },
		{ 16389u, McpPanel.ControlId.Waypoints },
		{ 16390u, McpPanel.ControlId.Airports },
		{ 16391u, McpPanel.ControlId.Data },
		{ 16392u, McpPanel.ControlId.Pos },
		{ 16393u, McpPanel.ControlId.Terrain },
		{ 16394u, McpPanel.ControlId.Zoom },
		{ 16395u, McpPanel.ControlId.Traffic },
		{ 16397u, McpPanel.ControlId.MinimumsReset },
		{ 16396u, McpPanel.ControlId.Std }
	};
	/// <summary>
	/// Used by OnKeyStateChanged, Refresh, RequestModeStates and UpdateLights. The indexer lookups
	/// in Refresh and UpdateLights throw if the SPEED, FccMa1 or FccMa2 entry is absent.
	/// </summary>
	private Dictionary<McpPanel.AutopilotMode, uint> modeOutputs = new Dictionary<McpPanel.AutopilotMode, uint>() {
		{ McpPanel.AutopilotMode.ALTHOLD, 1077420299u },
		{ McpPanel.AutopilotMode.APPROACH, 1077420298u },
		{ McpPanel.AutopilotMode.At, 1077420801u },
		{ McpPanel.AutopilotMode.CMD1, 1077420301u },
		{ McpPanel.AutopilotMode.CMD2, 1077420303u },
		{ McpPanel.AutopilotMode.Cws1, 1077420302u },
		{ McpPanel.AutopilotMode.Cws2, 1077420304u },
		{ McpPanel.AutopilotMode.FccMa1, 1077421314u },
		{ McpPanel.AutopilotMode.FccMa2, 1077421329u },
		{ McpPanel.AutopilotMode.HEADINGSEL, 1077420295u },
		{ McpPanel.AutopilotMode.Lnav, 1077420296u },
		{ McpPanel.AutopilotMode.LVLCHANGE, 1077420293u },
		{ McpPanel.AutopilotMode.N1, 1077420291u },
		{ McpPanel.AutopilotMode.SPEED, 1077420292u },
		{ McpPanel.AutopilotMode.VERTICALSPEED, 1077420300u },
		{ McpPanel.AutopilotMode.Vnav, 1077420294u },
		{ McpPanel.AutopilotMode.VORLOC, 1077420297u }
	};
	/// <summary>
	/// Used by both display handlers to address outgoing messages; ReadLoop also scans its values
	/// backwards to find the display for a received code.
	/// </summary>
	private Dictionary<McpPanel.DisplayId, uint> displayOutputs = new Dictionary<McpPanel.DisplayId, uint>() {
		{ McpPanel.DisplayId.COURSE1, 1077424129u },
		{ McpPanel.DisplayId.SPEED, 1077424130u },
		{ McpPanel.DisplayId.HEADING, 1077424131u },
		{ McpPanel.DisplayId.Alt, 1077424132u },
		{ McpPanel.DisplayId.Vs, 1077424133u },
		{ McpPanel.DisplayId.COURSE2, 1077424134u }
	};
	/// <summary>
	/// ResetDisplays calls SetAnnunciator once per entry, so while this is empty it sends no
	/// annunciator messages.
	/// </summary>
	private Dictionary<McpPanel.DisplayId, bool> displayInhibits = new Dictionary<McpPanel.DisplayId, bool>();
	private float lastFloatValue;
	private float lastLevelValue;
	/// <summary>
	/// Index 0 holds the last value passed to SetRatio and index 1 the last value passed to
	/// SetLevel; UpdateLevers compares new lever states against these.
	/// </summary>
	private float[] levels = new float[2];
	public event ConnectedHandler ConnectedChanged;
	internal static PanelConnection Current {
		get {
			return PanelConnection.current;
		}
	}
	public bool IsConnected {
		get {
			return isConnected;
		}
		private set {
			isConnected = value;
		}
	}
	internal PanelConnection(SimulatorSettings settings, AutopilotPanel autopilotPanel, bool waitForConnection, AutoFlightModule autoFlight) {
		// The binding captures the settings and this instance, so its OnSlot and OnDeploy methods
		// can be subscribed as handlers that send through this connection.
		SessionBinding binding = new SessionBinding();
		binding.simulator = settings;
		binding.owner = this;
		profileName = binding.simulator.ProfileName;
		port = binding.simulator.WindowWidth;
		config = binding.simulator;
		panel = autopilotPanel;
		IsConnected = false;
		// The connect thread starts before any event is subscribed, so the connection may already
		// be up, or still retrying, when the first panel event arrives.
		connectThread = new Thread(new ThreadStart(Connect));
		connectThread.IsBackground = true;
		connectThread.Start();
		autopilotPanel.Yoke.OnUpdate += new NavigationController.UpdateCallback(OnUpdate);
		autopilotPanel.McpSwitches.SwitchStateChanged += new McpPanel.SwitchStateHandler(OnSwitchStateChanged);
		autopilotPanel.McpSwitches.KeyStateChanged += new McpPanel.KeyStateHandler(OnKeyStateChanged);
		autopilotPanel.McpSwitches.DisplayInhibitChanged += new McpPanel.DisplayInhibitHandler(OnDisplayInhibitChanged);
		autopilotPanel.McpSwitches.DisplayValueChanged += new McpPanel.DisplayValueHandler(OnDisplayValueChanged);
		// With waitForConnection the constructor polls every 100 ms and blocks until Connect sets
		// IsConnected or Failed is set. The trim and speedbrake handlers below are only subscribed
		// after this wait.
		if (waitForConnection) {
			while (!IsConnected && !Failed) {
				Thread.Sleep(100);
			}
		}
		autopilotPanel.Trim.SpeedChanged += new TargetSpeedSource.SpeedChangedEventHandler(binding.OnSlot);
		autoFlight.Speedbrake.onRestow += new Action(Restow);
		autoFlight.Speedbrake.onDeployFromDown += new Action(binding.OnDeploy);
		autoFlight.Speedbrake.onDeployFromArm += new Action(Deploy);
		current = this;
	}
	/// <summary>
	/// Sends seven fixed codes, then one request per modeOutputs id and one per modeInputs id.
	/// "Update" and "Get" produce the same SendObject call in RequestObject.
	/// </summary>
	private void RequestModeStates() {
		Send(185);
		Send(188);
		Send(194);
		Send(197);
		Send(200);
		Send(203);
		Send(206);
		foreach (KeyValuePair<McpPanel.AutopilotMode, uint> entry in modeOutputs) {
			RequestObject(entry.Value, "Update");
		}
		foreach (KeyValuePair<uint, McpPanel.AutopilotMode> entry in modeInputs) {
			RequestObject(entry.Key, "Get");
		}
	}
	/// <summary>
	/// Carries the settings and owning connection for the trim and speedbrake handlers wired in the
	/// constructor.
	/// </summary>
	private sealed class SessionBinding {
		public PanelConnection owner;
		public SimulatorSettings simulator;
		internal void OnSlot(int slot) {
			// The slot argument is not used; each call sends the elevator setting and then the
			// primary and secondary system states as 1 or 0.
			owner.Send(306, 31, simulator.shrinkElevatorEnabled);
			owner.Send(320, 1, simulator.PrimarySystem.IsActive() ? 1 : 0);
			owner.Send(321, 1, simulator.SecondarySystem.IsActive() ? 1 : 0);
		}
		internal void OnDeploy() {
			owner.Log(DeviceRegistry.LogCategory, "EHID trying to beTurn off all ECAMs");
			foreach (DeviceRegistry.DisplayUnit unit in DeviceRegistry.AllUnits) {
				// Sends true for E_WD_LOWER and false for every other unit in AllUnits, one
				// message per unit.
				owner.SendObject(31237, 0, DeviceRegistry.DisplayUnit.E_WD_LOWER == unit ? true : false, (int)unit);
			}
			owner.Log(DeviceRegistry.LogCategory, "EHID turned off all ECAMs");
		}
	}
	/// <summary>
	/// Each display value change is sent to its output, as are the inhibit changes below.
	/// </summary>
	private void OnDisplayValueChanged(McpPanel.DisplayId display, int value) {
		// Value updates use 0 as the second argument, while OnDisplayInhibitChanged uses 1; a
		// display with no case here sends nothing.
		switch (display) {
			case McpPanel.DisplayId.COURSE1:
				SendObject(displayOutputs[McpPanel.DisplayId.COURSE1], 0, value, 0);
				break;
			case McpPanel.DisplayId.SPEED:
				SendObject(displayOutputs[McpPanel.DisplayId.SPEED], 0, value, 0);
				break;
			case McpPanel.DisplayId.HEADING:
				SendObject(displayOutputs[McpPanel.DisplayId.HEADING], 0, value, 0);
				break;
			case McpPanel.DisplayId.Alt:
				SendObject(displayOutputs[McpPanel.DisplayId.Alt], 0, value, 0);
				break;
			case McpPanel.DisplayId.Vs:
				SendObject(displayOutputs[McpPanel.DisplayId.Vs], 0, value, 0);
				break;
			case McpPanel.DisplayId.COURSE2:
				SendObject(displayOutputs[McpPanel.DisplayId.COURSE2], 0, value, 0);
				break;
			default:
				break;
		}
	}
	/// <summary>
	/// Sends the current value together with the inhibit flag as 1 or 0 in the last argument,
	/// addressed to the same output id as value updates.
	/// </summary>
	private void OnDisplayInhibitChanged(McpPanel.DisplayId display, bool inhibited, int value) {
		switch (display) {
			case McpPanel.DisplayId.COURSE1:
				SendObject(displayOutputs[McpPanel.DisplayId.COURSE1], 1, value, inhibited ? 1 : 0);
				break;
			case McpPanel.DisplayId.SPEED:
				SendObject(displayOutputs[McpPanel.DisplayId.SPEED], 1, value, inhibited ? 1 : 0);
				break;
			case McpPanel.DisplayId.HEADING:
				SendObject(displayOutputs[McpPanel.DisplayId.HEADING], 1, value, inhibited ? 1 : 0);
				break;
			case McpPanel.DisplayId.Alt:
				SendObject(displayOutputs[McpPanel.DisplayId.Alt], 1, value, inhibited ? 1 : 0);
				break;
			case McpPanel.DisplayId.Vs:
				SendObject(displayOutputs[McpPanel.DisplayId.Vs], 1, value, inhibited ? 1 : 0);
				break;
			case McpPanel.DisplayId.COURSE2:
				SendObject(displayOutputs[McpPanel.DisplayId.COURSE2], 1, value, inhibited ? 1 : 0);
				break;
			default:
				break;
		}
	}
	private void OnKeyStateChanged(McpPanel.AutopilotMode mode, bool lit) {
		// Nothing is sent if the mode has no entry in modeOutputs, for example DISENGAGE, which
		// OnSwitchStateChanged also uses.
		uint id;
		if (modeOutputs.TryGetValue(mode, out id)) {
			SendObject(id, 3, 0, lit ? 1 : 0);
		}
	}
	private void OnSwitchStateChanged(bool state) {
		uint id;
		if (modeOutputs.TryGetValue(McpPanel.AutopilotMode.DISENGAGE, out id)) {
			SendObject(id, 3, 0, state ? 1 : 0);
		}
	}
	internal void Refresh() {
		// Reflects the configured dashed-speed state on the SPEED mode output, using the same
		// argument layout as OnKeyStateChanged.
		SendObject(modeOutputs[McpPanel.AutopilotMode.SPEED], 3, 0, config.isSpeedDashed ? 1 : 0);
	}
	/// <summary>
	/// Sends a fixed sequence of display reset codes, then re-applies the annunciator state for
	/// each entry in displayInhibits.
	/// </summary>
	private void ResetDisplays() {
		Send(180);
		Send(183);
		Send(186);
		Send(189);
		Send(190);
		Send(191);
		Send(192);
		Send(193);
		Send(195);
		Send(196);
		Send(198);
		Send(199);
		Send(201);
		Send(202);
		Send(204);
		Send(205);
		foreach (KeyValuePair<McpPanel.DisplayId, bool> entry in displayInhibits) {
			SetAnnunciator(entry.Value);
		}
	}
	/// <summary>
	/// These four setters each send a fixed code with a 1/0 flag. SetValue adds the value and sends
	/// 0 when the value is null.
	/// </summary>
	internal void SetAnnunciator(bool on) {
		Send(301, on ? 1 : 0);
	}
	internal void SetDisplay(bool on) {
		Send(300, on ? 1 : 0);
	}
	internal void SetMaster(bool on) {
		Send(302, on ? 1 : 0);
	}
	internal void SetValue(bool on, int? value) {
		Send(299, on ? 1 : 0, value ?? 0);
	}
	private void OnUpdate() {
		// The first update runs Connect synchronously on the caller's thread, after any
		// background connect attempt in progress has finished.
		if (connectThread != null) {
			Connect();
			connectThread = null;
		}
		// Clears readThread unless another thread replaced it between the read and the exchange,
		// so a later successful Connect may start a fresh reader.
		Interlocked.CompareExchange(ref readThread, null, readThread);
		HardwareInputs.Instance.Poll();
	}
	/// <summary>
	/// Returns immediately if already connected or failed. Otherwise it closes any previous client
	/// and connects with Nagle disabled, then sends the initial requests before starting the
	/// reader. On any exception it waits 5 seconds inside the lock, so a concurrent OnUpdate waits
	/// with it, and then schedules another attempt.
	/// </summary>
	private void Connect() {
		lock (connectLock) {
		try {
			if (Failed || IsConnected) {
				return;
			}
			Console.WriteLine("EHID Attempting to connect to EHIDd");
			client?.Close();
			client = new TcpClient();
			client.NoDelay = true;
			client.Connect("127.0.0.1", port);
			reader = new BinaryReader(client.GetStream());
			writer = new BinaryWriter(client.GetStream());
			Console.WriteLine("EHID Attempting to send the initial payload to EHIDd");
			// Each request in this batch becomes SendObject(id, 0, 0, 0). Several ids match
			// PanelControl values, for example Tiller and the fuel cutoff levers.
			RequestObject(1076887552u, "Update");
			RequestObject(4866u, "Update");
			RequestObject(12290u, "Update");
			RequestObject(12289u, "Update");
			RequestObject(813699585u, "Get");
			RequestObject(813699586u, "Get");
			RequestObject(813699587u, "Get");
			RequestObject(813711361u, "Get");
			RequestObject(813711362u, "Get");
			RequestObject(813716226u, "Get");
			RequestObject(813716227u, "Get");
			RequestObject(813716228u, "Get");
			RequestObject(813716229u, "Get");
			RequestObject(813716230u, "Get");
			RequestObject(813694976u, "Get");
			RequestObject(814236161u, "Get");
			RequestObject(814236162u, "Get");
			RequestObject(814227969u, "Get");
			RequestObject(814252289u, "Get");
			RequestObject(814256129u, "Get");
			RequestObject(814256130u, "Get");
			RequestObject(814256131u, "Get");
			RequestObject(814256132u, "Get");
			RequestObject(814235905u, "Get");
			RequestObject(814236163u, "Get");
			RequestObject(814236164u, "Get");
			RequestObject(1358976001u, "Get");
			// Set before RequestModeStates and ResetDisplays, which send through the same writer.
			IsConnected = true;
			connectThread = null;
			RequestModeStates();
			ResetDisplays();
			if (readThread == null) {
				// The reader thread is named and made a background thread, so it does not keep the
				// process alive.
				readThread = new Thread(new ThreadStart(() => ReadLoop(client)));
				readThread.IsBackground = true;
				readThread.Name = "EHIDComms";
				readThread.Start();
			}
		} catch (Exception ex) {
			// Clearing readThread lets the next successful Connect start a reader for the new
			// client.
			Interlocked.Exchange(ref readThread, null);
			Console.WriteLine("EHID Thread couldn't connect to EHIDd\r\n" + ex.Message + "\r\n" + ex.StackTrace);
			Thread.Sleep(5000);
			// Only a missing connect thread or the connect thread itself schedules a retry, so the
			// constructor thread and the first OnUpdate call do not start duplicates.
			if (connectThread == null || connectThread == Thread.CurrentThread) {
				connectThread = new Thread(new ThreadStart(Connect));
				connectThread.IsBackground = true;
				connectThread.Name = "EHIDConnect";
				connectThread.Start();
			}
		}
		}
	}
	/// <summary>
	/// Reads a big-endian code and then a code-specific payload through the shared reader. The
	/// 9218, 9221 and 9226 codes carry no payload here. Unknown codes are skipped without reading
	/// their payload. End-of-stream and IO exceptions end the loop silently, other exceptions are
	/// logged, and the client is closed only when the loop exits because Failed is set.
	/// </summary>
	private void ReadLoop(TcpClient tcpClient) {
		BinaryReader packetReader;
		uint code;
		try {
			while (!Failed) {
				packetReader = new BinaryReader(tcpClient.GetStream());
				// Nothing is read until SyncIfDue has set nextFullSync and bytes are waiting, so
				// the loop spins without blocking in between.
				if (nextFullSync != DateTime.MinValue && tcpClient.GetStream().DataAvailable) {
					code = ReadUInt32();
					switch (code) {
						case 1076887552: {
							uint value = ReadUInt32();
							OnEfisInput(PanelControl.MCP, "EFIS", "Left", DecodeValue(value));
							break;
						}
						case 4865:
						case 8707:
						case 9217:
						case 10242: {
							uint value = ReadUInt32();
							// COURSE1 is kept when no displayOutputs value equals the received
							// code.
							McpPanel.DisplayId display = McpPanel.DisplayId.COURSE1;
							foreach (KeyValuePair<McpPanel.DisplayId, uint> entry in displayOutputs) {
								if (entry.Value == code) {
									display = entry.Key;
									break;
								}
							}
							CsvReader.csvEncoding encoding = CsvReader.csvEncoding.ForDisplay(display);
							OnDisplayInput(display, ValueDecoder.Decode(value), encoding);
							break;
						}
						case 9218:
						case 9221:
						case 9226:
							break;
						case 16385:
						case 16387:
						case 16388:
						case 16389:
						case 16390:
						case 16391:
						case 16392:
						case 16393:
						case 16394:
						case 16395:
						case 16396:
						case 16397: {
							uint value = ReadUInt32();
							McpPanel.ControlId control = McpPanel.ControlId.Fpv;
							foreach (KeyValuePair<uint, McpPanel.ControlId> entry in efisInputs) {
								if (entry.Key == code) {
									control = entry.Value;
									break;
								}
							}
							OnControlInput(control, ValueDecoder.Decode(value));
							break;
						}
						case 30722:
							// This packet marks the link as connected without reading a payload.
							IsConnected = true;
							break;
						case 30728: {
							uint value = ReadUInt32();
							SetAnnunciator(LightState.Instance.IsOn(LightCode.FromValue(value)));
							break;
						}
						case 30727: {
							uint value = ReadUInt32();
							SetDisplay(LightState.Instance.IsOn(LightCode.FromValue(value)));
							break;
						}
						case 30726: {
							uint value = ReadUInt32();
							SetMaster(LightState.Instance.IsOn(LightCode.FromValue(value)));
							break;
						}
						case 30729: {
							uint value = ReadUInt32();
							// The two floats are read in host byte order through packetReader,
							// unlike the network-order integers from ReadUInt32.
							float low = packetReader.ReadSingle();
							float high = packetReader.ReadSingle();
							// Both floats are truncated to integers and combined as low plus high
							// shifted left by 16; for example low 5.0 and high 2.0 give 5 + 131072
							// = 131077 before decoding.
							SetValue(LightState.Instance.IsOn(LightCode.FromValue(value)), ValueDecoder.Decode((uint)low + (((uint)high) << 16)));
							break;
						}
						default:
							break;
					}
				}
			}
			tcpClient.Close();
		} catch (EndOfStreamException) {
		} catch (IOException) {
		} catch (Exception ex) {
			Console.WriteLine("EHID Thread error in PollPacket loop\r\n" + ex.Message + "\r\n" + ex.StackTrace);
		}
	}
	/// <summary>
	/// Reads two bytes through the shared reader and converts them from big-endian network order to
	/// host order.
	/// </summary>
	private short ReadInt16() {
		return IPAddress.NetworkToHostOrder(reader.ReadInt16());
	}
	private ushort ReadUInt16() {
		return (ushort)ReadInt16();
	}
	private uint ReadUInt32() {
		return (uint)ReadInt32();
	}
	private int ReadInt32() {
		return IPAddress.NetworkToHostOrder(reader.ReadInt32());
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	private void Send(params object[] args) {
		int type = Convert.ToInt32(MessageCodec.Combine(args[0], args[args.Length - 1]));
		if (type == 128) {
			if (args[1] is PanelControl) {
				PanelControl control = (PanelControl)args[1];
				int index = Convert.ToInt32(args[2]);
				bool on = Convert.ToInt32(args[3]) == 1;
				if (Stopped) {
					OnPanelAxis(control, index, on);
					return;
				}
			}
		}
		WriteHeader(0, args.Length * 8);
		writer.Write(IPAddress.HostToNetworkOrder(type));
		for (int i = 0; i < args.Length; i = i + 1) {
			byte[] bytes = BitConverter.GetBytes(Convert.ToInt32(args[i]));
			Array.Reverse(bytes);
			writer.Write(bytes);
		}
	}
	/// <summary>
	/// Runs in a fixed order: levers, lights and tiller, then the status message and the periodic
	/// full sync.
	/// </summary>
	private void OnPanelInput(PanelControl control) {
		UpdateLevers(control);
		UpdateLights(control);
		UpdateTiller();
		SendStatus();
		SyncIfDue();
	}
	/// <summary>
	/// Both known request strings send the same message, and any other string sends nothing. Errors
	/// are logged and rethrown, so Connect's catch sees failures from the initial batch.
	/// </summary>
	internal void RequestObject(uint id, string request) {
		try {
			if (request == "Update") {
				SendObject(id, 0, 0, 0);
			} else if (request == "Get") {
				SendObject(id, 0, 0, 0);
			}
		} catch (Exception ex) {
			Console.WriteLine("EHID Transmit error\r\n" + ex.Message + "\r\n" + ex.StackTrace);
			throw;
		}
	}
	/// <summary>
	/// The second cutoff lever is offset by two; for example FuelCutoff2 with index 1 sends 3.
	/// </summary>
	private void OnPanelAxis(PanelControl control, int index, bool on) {
		if (control == PanelControl.FuelCutoff1) {
			SendObject(18388, index, on ? 1 : 0, 0);
		} else if (control == PanelControl.FuelCutoff2) {
			SendObject(18388, index + 2, on ? 1 : 0, 0);
		}
	}
	private void UpdateLevers(PanelControl control) {
		switch (control) {
			case PanelControl.Reverser1:
			case PanelControl.Reverser2:
			case PanelControl.Throttle1:
			case PanelControl.Throttle2:
				// Subtracting Reverser1 gives 0 to 3. Only Reverser1 and Reverser2 pass the length
				// check, while Throttle1 and Throttle2, at 2 and 3, leave the switch.
				int index = control - PanelControl.Reverser1;
				if (index >= levels.Length) {
					break;
				}
				float level = leverStates[index] ? 1.0f : 0.0f;
				if (level != levels[index]) {
					// Whichever index changed, SetRatio is called, and it stores its value in
					// levels[0].
					SetRatio(level);
					return;
				}
				break;
		}
	}
	private void UpdateLights(PanelControl control) {
		switch (control) {
			case PanelControl.TOGA:
			case PanelControl.ATDisconnect:
			case PanelControl.ParkingBrake:
			case PanelControl.ATPower:
			case PanelControl.ParkingBrakeLight:
				// TOGA writes to the FccMa1 output and the other four controls write to the FccMa2
				// output.
				uint id = modeOutputs[control == PanelControl.TOGA ? McpPanel.AutopilotMode.FccMa1 : McpPanel.AutopilotMode.FccMa2];
				bool lit = HardwareInputs.Instance.IsPressed(control);
				if (control == PanelControl.ParkingBrakeLight) {
					// The parking brake light is also lit while the parking brake itself is on.
					lit = lit || HardwareInputs.Instance.IsOn(PanelControl.ParkingBrake);
				}
				SendObject(id, 0, 0, lit ? 1u : 0u);
				break;
			default:
				break;
		}
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	private void UpdateTiller() {
		bool active = HardwareInputs.Instance.IsOn(PanelControl.Tiller);
		if (active != tillerActive) {
			tillerActive = active;
			active = active && Math.Abs(config.TillerPosition) > 5f;
			WriteHeader(0, 0);
			writer.Write(IPAddress.HostToNetworkOrder(65474));
			writer.Write(active ? 1 : 0);
		}
	}
	private void SendStatus() {
		// An active primary system sends 1 and 100, and an inactive one sends 0 and 1.
		Send(307, config.PrimarySystem.IsActive() ? 1 : 0, config.PrimarySystem.IsActive() ? 100 : 1);
	}
	private void SyncIfDue() {
		// Fires on the first call and then whenever the ten-second deadline has passed. The first
		// call also lets ReadLoop start reading packets.
		if (nextFullSync == DateTime.MinValue || nextFullSync < DateTime.Now) {
			nextFullSync = DateTime.Now.AddSeconds(10.0);
			SendStatus();
			Send(304, config.autoBrake);
			Send(305, config.autoThrottle);
		}
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	private void SendCode(uint code, int value) {
		WriteHeader(0, 5);
		writer.Write(IPAddress.HostToNetworkOrder(770));
		writer.Write(code);
		writer.Write(value);
	}
	[MethodImpl(MethodImplOptions.Synchronized)]
	public void Notify() {
		WriteHeader(0, 5);
		writer.Write(IPAddress.HostToNetworkOrder(641));
		writer.Write(DeviceRegistry.DeviceCodes[Aircraft.GetVariant()]);
	}
	/// <summary>
	/// Index 16385 goes through SetIndexedFloat, which marks negative values, and every other index
	/// goes through SetIndexedLevel.
	/// </summary>
	public void SetFloat(int index, float value) {
		if (index == 16385) {
			SetIndexedFloat(16385, value);
		} else {
			SetIndexedLevel(index, value);
		}
	}
	/// <summary>
	/// Scales by 4096 with rounding, so 0.5 sends 2048; SetLevel applies the same scale to a
	/// different id.
	/// </summary>
	public void SetRatio(float value) {
		levels[0] = value;
		SendObject(813716226, 0, Convert.ToInt32(value * 4096f), 0);
	}
	public void SetLevel(float value) {
		levels[1] = value;
		SendObject(813716227, 0, Convert.ToInt32(value * 4096f), 0);
	}
	public void Restow() {
		SetSpeedbrakeStowed(true);
	}
	public void Deploy() {
		SetSpeedbrakeStowed(false);
	}
	public void SetIndexedFloat(int index, float value) {
		// Only ids from 16385 to 16410 inclusive are sent. Scaling by 1024 truncates toward zero,
		// and negative results get bit 16 set.
		if (index < 16385 || index > 16410) {
			return;
		}
		int scaled = (int)(value * 1024);
		if (scaled < 0) {
			scaled = scaled | 65536;
		}
		SendObject((uint)index, 0, scaled, 0);
	}
	public void SetIndexedLevel(int index, float value) {
		if (index < 16385 || index > 16410) {
			return;
		}
		int scaled = (int)(value * 1024);
		SendObject((uint)index, 0, scaled, 0);
	}
	public float GetFloat(int index) {
		DataRecord record;
		// Returns the float at offset index minus 16385, so 16387 reads position 2, or 0 when the
		// record or its values are missing.
		return DataStore.TryGet(DataKey.Create(false, DataKind.Data), out record) ? record.GetValues()?.GetFloat(index - 16385) ?? 0.0f : 0.0f;
	}
	public int GetCount() {
		// The value read is narrowed to short before being returned as an int.
		short count = (short)DataStore.Read(11337, DataKey.FromDouble(0.0));
		return count;
	}
	/// <summary>
	/// These values double as object ids; many match the ids Connect requests, and MCP also matches
	/// the first case of ReadLoop.
	/// </summary>
	private enum PanelControl : int {
		MCP = 1076887552,
		CaptEFIS = 1074790400,
		FOEFIS = 1075838976,
		ThrottlQuadrant = 813694976,
		Backlight = 814252289,
		Reverser1 = 813716225,
		Reverser2 = 813716226,
		Throttle1 = 813716227,
		Throttle2 = 813716228,
		TOGA = 813711361,
		ATPower = 814256129,
		AtPosition1 = 814236161,
		AtPosition2 = 814236162,
		Flaps = 813716229,
		Spoiler = 813716230,
		ParkingBrake = 813699587,
		ParkingBrakeLight = 814227969,
		ATDisconnect = 813711362,
		FuelCutoff1 = 813699585,
		FuelCutoff2 = 813699586,
		TrimMotorPower = 814256131,
		SpoilerPosition = 814236163,
		SpoilerPower = 814256130,
		TrimMotorDirection = 814235905,
		TrimIndicatorPower = 814256132,
		TrimIndicator = 814236164,
		EFIS_NAV1 = 4865,
		EFIS_NAV2 = 4866,
		EFIS_MODE = 9217,
		EFIS_ZOOM = 10242,
		EFIS_MINIMUMS_MODE = 8707,
		EFIS_BARO_MODE = 8708,
		EFIS_MINIMUMS_ENCODER = 12290,
		EFIS_BARO_ENCODER = 12289,
		Tiller = 1358976001,
	}
	private enum SimMessageType : int {
		RegisterForInput = 257,
		QueryAirplane = 770,
		SetDisplayValue = 2,
		GetObjectValue = 3,
		SetObjectValue = 1,
		InputEvent = 129,
		GetAllObjects = 515,
		DeviceList = 641,
		AddVirtualObject = 1027,
	}
	public delegate void ConnectedHandler();
}
