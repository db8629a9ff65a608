/*
 * Runs the main window of an audio client that links to a server over a duplex WCF net.tcp
 * channel, shows sound players, crew positions and intercom devices in one grid, and routes
 * intercom capture and playback. A background guard thread connects, retries every 5 seconds after
 * a loss, pulls missing sound data in 64 KiB chunks and calls the server's guard operation once a
 * second, marshalling grid work onto the UI thread. The server calls back into this form with
 * intercom state, radio beacons, mute, intercom client changes and sound triggers. The selected
 * crew position is shared state: it picks which intercom state drives local captures, sets the
 * position sent when subscribing, and shapes every device's playback volume. Enabled flags and
 * volumes are saved to settings as soon as they change.
 */
using Intercom.Core;
using BeldaLor;
using ObdeTro;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Naming
{
    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Reentrant, UseSynchronizationContext = true)]
    public partial class AudioMainForm : System.Windows.Forms.Form, BeldaLor.IAudioReceiver, IIntercomClient
    {
        /// <summary>
        /// Builds the fixed rows, starts the intercom devices and the guard thread. The three crew
        /// rows get channels 0, 1 and 2, the values SelectedIntercomPosition takes when one of them
        /// is enabled; the eleven device rows cover boom, mask and hand mic for each position plus
        /// the two VHF radios. The grid itself is filled later, on the first successful connection.
        /// </summary>
        public AudioMainForm()
        {
            InitializeComponent();
            Instance = this;
            settings = Settings.Load();

            try
            {
                // If creating the audio output throws, the error is shown and Application.Exit
                // asks the message loop to end.
                audioOutput = settings.CreateAudioSource();
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Unable to initialize audio output: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                System.Windows.Forms.Application.Exit();
            }

            var resourceName = "RalteTec.static.wav";
            // GetManifestResourceStream returns null when no embedded resource has this name.
            StaticSoundStream = System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);

            var captainName = "Captain NAV";
            var firstOfficerName = "F/O NAV";
            var observerName = "Observer NAV";
            captainRows.Add(new CaptainIntercomRow(0,
                captainName, settings, audioOutput));
            captainRows.Add(new CaptainIntercomRow(1,
                firstOfficerName, settings, audioOutput));
            captainRows.Add(new CaptainIntercomRow(2,
                observerName, settings, audioOutput));

            intercomChannelRows.Add(new IntercomChannelRow(
                new IntercomDevice(IntercomPosition.Captain, IntercomCaptureType.Boom),
                "Captain Boom",
                settings));
            intercomChannelRows.Add(new IntercomChannelRow(
                new IntercomDevice(IntercomPosition.Captain, IntercomCaptureType.Mask),
                "Captain Mask",
                settings));
            intercomChannelRows.Add(new IntercomChannelRow(
                new IntercomDevice(IntercomPosition.Captain, IntercomCaptureType.HandMic),
                "Captain Hand Mic",
                settings));

            // Both radio rows are keyed under the Captain position; GetDeviceVolume matches rows
            // by device, so VHF volumes come from these two rows.
            intercomChannelRows.Add(new IntercomChannelRow(
                new IntercomDevice(IntercomPosition.Captain, IntercomCaptureType.VHF1),
                "VHF 1",
                settings));
            intercomChannelRows.Add(new IntercomChannelRow(
                new IntercomDevice(IntercomPosition.Captain, IntercomCaptureType.VHF2),
                "VHF 2",
                settings));

            intercomChannelRows.Add(new IntercomChannelRow(
                new IntercomDevice(IntercomPosition.FO, IntercomCaptureType.Boom),
                "F/O Boom",
                settings));
            intercomChannelRows.Add(new IntercomChannelRow(
                new IntercomDevice(IntercomPosition.FO, IntercomCaptureType.Mask),
                "F/O Mask",
                settings));
            intercomChannelRows.Add(new IntercomChannelRow(
                new IntercomDevice(IntercomPosition.FO, IntercomCaptureType.HandMic),
                "F/O Hand Mic",
                settings));

            intercomChannelRows.Add(new IntercomChannelRow(
                new IntercomDevice(IntercomPosition.Observer, IntercomCaptureType.Boom),
                "Observer Boom",
                settings));
            intercomChannelRows.Add(new IntercomChannelRow(
                new IntercomDevice(IntercomPosition.Observer, IntercomCaptureType.Mask),
                "Observer Mask",
                settings));
            intercomChannelRows.Add(new IntercomChannelRow(
                new IntercomDevice(IntercomPosition.Observer, IntercomCaptureType.HandMic),
                "Observer Hand Mic",
                settings));

            // Runs before the guard thread starts, so intercomHub already exists when Connect
            // subscribes captures and attaches them to it.
            InitIntercom();

            if (settings.StartMinimized)
            {
                WindowState = FormWindowState.Minimized;
            }

            // The guard thread owns connecting; the constructor returns without waiting for the
            // server.
            guardThread = new Thread(GuardLoop);
            guardThread.Name = "Guard";
            guardThread.Start();

            // The form is not yet visible here, so no label update is posted; only the connection
            // flag is recorded.
            UpdateConnectionStatus();
            var package = PackageEnum.GalbeRiaAudio;
            updateReceiver = new UpdateReceiver(package, settings.ServerAddress,
                settings.Port, ProtocolData.version);
            new ConfigReporter().Run();
        }

        /// <summary>
        /// Index of the crew position this client acts as: 0 to 2 when set from a crew row, -1
        /// before one is chosen. Changing it while connected drops the link and rebuilds the
        /// intercom, so the guard loop reconnects and resubscribes the captures under the new
        /// position.
        /// </summary>
        public int SelectedIntercomPosition
        {
            get => selectedIntercomPosition;
            set
            {
                selectedIntercomPosition = value;
                if (serverConnected)
                {
                    RestartIntercom();
                }
            }
        }

        /// <summary>
        /// Set by notifyAudio to cut short the guard loop's 100 ms wait; as an AutoResetEvent, one
        /// Set releases one wait.
        /// </summary>
        public AutoResetEvent wakeEvent = new AutoResetEvent(false);

		/// <summary>
		/// Crew rows in channel order; setRadio and setMasterVolume index this list directly.
		/// </summary>
		internal List<CaptainIntercomRow> captainRows =
			new List<CaptainIntercomRow>();

		internal List<IntercomChannelRow> intercomChannelRows =
			new List<IntercomChannelRow>();

		/// <summary>
		/// After the base class scales the controls, the grid layout is scaled by the same factor.
		/// </summary>
		protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
		{
			base.ScaleControl(factor, specified);

			ScalingExtensions
				.ScaleLayout(dataGridView, factor);
		}

		private int selectedIntercomPosition = -1;

		/// <summary>
		/// Last intercom state the server reported for each channel, replaced whole by setIntercom.
		/// Volume decisions read both the speaking channel's entry and the own position's entry.
		/// </summary>
		private readonly Dictionary<int, IntercomStateDescriptor> intercomStates =
			new Dictionary<int, IntercomStateDescriptor>();

		/// <summary>
		/// Creates a new stream hub, giving it GetIntercomVolume as its volume callback, then
		/// initializes every configured capture and playback. A device that fails only shows a
		/// message; the rest still start.
		/// </summary>
		private void InitIntercom()
		{
			intercomHub = new IntercomStreamHub(GetIntercomVolume,
				settings.IntercomPlaybacks.Cast<AudioSource>()
					.ToList());

			foreach (var capture in settings.IntercomCaptures)
			{
				try
				{
					capture.Initialize();
				}
				catch (Exception ex)
				{
					System.Windows.Forms.MessageBox.Show(
						$"Unable to initialize intercom capture for position {capture.Type}, please check config" +
						ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}


			foreach (var playback in settings.IntercomPlaybacks)
			{
				try
				{
					playback.Initialize();
				}
				catch (Exception ex)
				{
					System.Windows.Forms.MessageBox.Show(
						$"Unable to initialize intercom playback for position {playback.Type}, please check config" +
						ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Gives the playback volume for audio coming from a device. The channel is the device
		/// position minus one, the inverse of the plus one in GetSubscriptionDescription. Audio
		/// from the own position plays at its row volume. Audio from another position needs stored
		/// state for both that channel and the own position, otherwise it is silent.
		/// </summary>
		private int GetIntercomVolume(IntercomDevice device)
		{
			var channel = (int)device.Position - 1;
			if (channel == SelectedIntercomPosition)
			{
				return GetDeviceVolume(device);
			}

			IntercomStateDescriptor channelState;
			if (!intercomStates.TryGetValue(
				channel, out channelState))
			{
				return 0;
			}

			IntercomStateDescriptor ownState;
			if (!intercomStates.TryGetValue(
				SelectedIntercomPosition, out ownState))
			{
				return 0;
			}

			// Intercom wins over radio: a channel with IntercomOn is judged only by these rules,
			// even if it is also on radio.
			if (channelState.IntercomOn)
			{
				// Own positions of 3 or more hear no intercom from others; so does an own position
				// whose intercom panel is disabled.
				if (SelectedIntercomPosition >= 3)
				{
					return 0;
				}

				if (!ownState.intEnabled)
				{
					return 0;
				}

				return GetDeviceVolume(device,
					ownState.intVol);
			}

			// The scale is the listener's own panel volume for the radio the speaking channel
			// transmits on; with no transmit radio it is 0.
			if (channelState.RadioTalk || channelState.handMic)
			{
				return GetDeviceVolume(device,
					GetRadioVolume(ownState,
						channelState.transmit));
			}

			return 0;
		}

		/// <summary>
		/// Scales a row volume by a panel percentage with integer division: row 80 and panel 50
		/// give 80 * 50 / 100 = 40, while panel 33 gives 26.
		/// </summary>
		private int GetDeviceVolume(IntercomDevice device, int panelVolume)
		{
			return GetDeviceVolume(device) * panelVolume / 100;
		}

		/// <summary>
		/// Uses the first row whose device equals the given one; no matching row, or a disabled
		/// one, gives 0, so a device is heard only once its row is enabled.
		/// </summary>
		private int GetDeviceVolume(IntercomDevice device)
		{
			var targetDevice = device;
			bool MatchesDevice(IntercomChannelRow row)
			{
				return IntercomDevice.OperatorEquals(row.Device, targetDevice);
			}

			var channelRow = intercomChannelRows.FirstOrDefault(MatchesDevice);
			return channelRow?.Enabled != true ? 0 : channelRow.Volume;
		}

		/// <summary>
		/// Maps a transmit radio to the listener's panel volume: COM1 to VHF1 and COM2 to VHF2,
		/// each only while that panel is enabled; no radio or any other value gives 0.
		/// </summary>
		private int GetRadioVolume(IntercomStateDescriptor state, RadioIDEnum? radio)
		{
			if (!radio.HasValue)
			{
				return 0;
			}

			switch (radio.Value)
			{
				case RadioIDEnum.COM1:
					if (!state.vhf1Enabled)
					{
						return 0;
					}

					return state.vhf1Vol;
				case RadioIDEnum.COM2:
					if (!state.vhf2Enabled)
					{
						return 0;
					}

					return state.vhf2Vol;
				default:
					return 0;
			}
		}

		/// <summary>
		/// Only a real change refreshes the status display, so repeated false sets from the guard
		/// loop's error path post no extra UI work.
		/// </summary>
		public bool ServerConnected
		{
			get => serverConnected;
			set
			{
				if (serverConnected != value)
				{
					serverConnected = value;
					UpdateConnectionStatus();
				}
			}
		}

		private void quitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			System.Windows.Forms.Application.Exit();
		}

		/// <summary>
		/// Settings change only when the dialog closes with OK; they are then saved and the
		/// intercom rebuilt so new device choices take effect.
		/// </summary>
		private void configToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var configForm = new ConfigForm(settings);
			if (configForm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
			{
				return;
			}

			settings.LoadFromForm(configForm);
			settings.Save();
			RestartIntercom();
		}

		/// <summary>
		/// Closing the channel and clearing ServerConnected hands reconnection to the guard loop,
		/// whose Connect resubscribes the captures and attaches them to the hub created here by
		/// InitIntercom. When not connected the channel is left alone.
		/// </summary>
		private void RestartIntercom()
		{
			if (ServerConnected)
			{
				communicationObject.Close();
				ServerConnected = false;
			}

			StopIntercom();
			InitIntercom();
		}

		/// <summary>
		/// Reached from the guard thread as well, so the label work is posted to the UI thread with
		/// BeginInvoke; nothing is posted while the form is hidden. wasConnected stays true once
		/// any connection has been seen.
		/// </summary>
		private void UpdateConnectionStatus()
		{
			if (ServerConnected)
			{
				wasConnected = true;
			}

			if (Visible)
			{
				BeginInvoke(new System.Windows.Forms.MethodInvoker(ShowConnectionStatus));
			}
		}

		/// <summary>
		/// Server request to run ShutdownHandler.ShutdownHost, honoured only when AllowShutdown is
		/// set.
		/// </summary>
		public void shutdown()
		{
			if (settings.AllowShutdown)
			{
				ShutdownHandler.ShutdownHost();
			}
		}

		/// <summary>
		/// Runs until stopping is set. Each pass waits up to 100 ms for wakeEvent unless the
		/// previous pass loaded sound data, runs ManagedAudioPlayer.UpdateAll synchronously on the
		/// UI thread, then either services the connection or, when disconnected, sleeps 5 seconds
		/// and tries Connect again.
		/// </summary>
		private void GuardLoop()
		{
			var nextGuard = DateTime.Now;
			Connect();

			var busy = false;
			while (!stopping)
			{
				try
				{
					// After a pass that loaded a player the wait is skipped, so queued downloads
					// follow each other without pauses.
					if (!busy)
					{
						wakeEvent.WaitOne(100);
					}

					// Checked again after the wait so a close that happened meanwhile ends the
					// loop before more work is done.
					if (stopping)
					{
						break;
					}

					Invoke(new System.Windows.Forms.MethodInvoker(ManagedAudioPlayer.UpdateAll));

					if (ServerConnected)
					{
						ManagedAudioPlayer player = null;
						// ActiveChannels is locked only while a candidate is picked; the slow
						// downloads run outside the lock.
						lock (ManagedAudioPlayer.ActiveChannels)
						{
							// An enabled player without a Source has not been loaded yet; one
							// player is loaded per pass.
							player = ManagedAudioPlayer.ActiveChannels
								.FirstOrDefault(candidate => candidate.Enabled && candidate.Source == null);
						}

						if (player != null)
						{
							// Parts 0, 1 and 2 fill the start, loop and stop data in that order.
							LoadAudioPart(player, 0);
							LoadAudioPart(player, 1);
							LoadAudioPart(player, 2);
						}

						busy = player != null;

						// CompareTo greater than 0 means the current time is past nextGuard, which
						// limits guard calls to one a second.
						if (DateTime.Now.CompareTo(nextGuard) > 0)
						{
							audioProvider.guard();
							nextGuard = DateTime.Now.AddSeconds(1);
						}
					}
					else
					{
						// Reconnect attempts are spaced 5 seconds apart; a failed Connect leaves
						// ServerConnected false, so the next pass sleeps again.
						Thread.Sleep(5000);
						Connect();
					}
				}
				catch
				{
					// The link is marked lost (the channel does not always fault), so the loop links again.
					busy = false;
					ServerConnected = false;
				}
			}
		}

		/// <summary>
		/// Opens a fresh duplex channel with this form as the callback object. The order matters:
		/// create the channel, load audio descriptions on the first success only, subscribe the
		/// captures, and only then mark the link connected. An exception is logged and leaves
		/// ServerConnected false, so the guard loop retries.
		/// </summary>
		private void Connect()
		{
			try
			{
				// Closing a previous channel can throw, for example when it has faulted; that is
				// ignored so a new channel can still be made.
				communicationObject?.Close();
			}
			catch
			{
				// ignored
			}

			try
			{
				string addr = "net.tcp://" + settings.ServerAddress + ":" +
				              settings.Port +
				              "/Audio";
				// Messages up to 102400 bytes are accepted, enough for one 65536 byte audio chunk
				// plus message overhead; the array and read quotas are lifted so those byte arrays
				// are not rejected.
				var binding = new NetTcpBinding(SecurityMode.None)
				{
					MaxReceivedMessageSize = 102400,
					ReaderQuotas =
					{
						MaxArrayLength = Int32.MaxValue,
						MaxBytesPerRead = Int32.MaxValue
					}
				};
				// Server calls on the receiver and intercom-client contracts land on this form;
				// the class's CallbackBehavior dispatches them through the UI synchronization
				// context.
				DuplexChannelFactory<IAudioProvider> factory = new DuplexChannelFactory<IAudioProvider>(this,
					binding, new EndpointAddress(addr));
				// Each operation's serializer may handle object graphs of any size, so long
				// description lists are not stopped by the default item limit.
				foreach (OperationDescription op in factory.Endpoint.Contract.Operations)
				{
					DataContractSerializerOperationBehavior dataContractBehavior =
						op.Behaviors.Find<DataContractSerializerOperationBehavior>() as
							DataContractSerializerOperationBehavior;
					if (dataContractBehavior != null)
					{
						dataContractBehavior.MaxItemsInObjectGraph = int.MaxValue;
					}
				}

				audioProvider = factory.CreateChannel();
				communicationObject = (ICommunicationObject)audioProvider;
				// A fault flips ServerConnected, which the guard loop sees on its next pass.
				communicationObject.Faulted += Channel_Faulted;

				// The grid is built once per process from the first connection's audio list; later
				// reconnects keep it.
				if (firstConnect)
				{
					LoadAudioDescriptions();
				}

				firstConnect = false;

				SubscribeIntercom();

				ServerConnected = true;
			}
			catch (Exception ex)
			{
				StartupController.Log(ex);
			}
		}

		/// <summary>
		/// Registers every enabled capture with the server under the current position and gets back
		/// one handle per capture. If the server returns null the user is told and no capture is
		/// attached.
		/// </summary>
		private void SubscribeIntercom()
		{
            var descriptions = settings.IntercomCaptures
                .Where(capture => capture.IsEnabled).Select(GetSubscriptionDescription).ToList();
            var handles = audioProvider.subscribe(descriptions);
            if (handles == null)
            {
                System.Windows.Forms.MessageBox.Show("Unable to register intercom capture", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The handles are applied by index to the enabled captures, in the same order as the
            // request that held only the enabled captures.
            var enabledCaptures = settings.IntercomCaptures
                .Where(capture => capture.IsEnabled).ToList();
            for (int i = 0; i < handles.Count; i++)
            {
                enabledCaptures[i].SetHandle(handles[i]);
                enabledCaptures[i].AttachHub(intercomHub);
            }
            // The hub gets the same descriptions that were sent to the server.
            var clientDescriptions = settings.IntercomCaptures
                .Where(capture => capture.IsEnabled).Select(GetClientDescription).ToList();
            intercomHub.UpdateDevices(clientDescriptions);
        }

        /// <summary>
        /// Fetches one part of a sound in 65536 byte requests, appending each chunk and advancing
        /// the offset by its length. Any shorter chunk, empty included, ends the download: a 150000
        /// byte part arrives as 65536, 65536 and 18928 bytes. A null chunk at any point discards
        /// what was read and returns null.
        /// </summary>
        private byte[] DownloadAudioContent(string name, int part)
        {
            List<Byte> content = new List<byte>();
            var offset = 0;
            var chunkSize = 1024 * 64;
            for (;;)
            {
                byte[] chunk =
                    audioProvider.getAudioContent(name, part,
                        offset, chunkSize);
                if (chunk == null)
                {
                    return null;
                }

                content.AddRange(chunk);
                offset += chunk.Length;
                if (chunk.Length != chunkSize)
                {
                    break;
                }
            }

            return content.ToArray();
		}

		/// <summary>
		/// Fills one part of a player's sound. The source is fetched on first use, and once set it
		/// keeps the guard loop from choosing this player again. A missing loop part disables the
		/// player; missing start or stop parts are skipped. Errors are logged, not thrown, so the
		/// guard loop keeps running.
		/// </summary>
		private void LoadAudioPart(ManagedAudioPlayer player, int part)
		{
			try
			{
				if (player.Source == null)
				{
					player.Source =
						audioProvider.getAudio(player.Name);
				}

				var data =
					DownloadAudioContent(player.Name, part);
				if (data == null)
				{
					if (part == 1)
					{
						player.Enabled = false;
					}

					return;
				}

				// Any part number other than 0 or 1 is stored as the stop data.
				if (part == 0)
				{
					player.Source.StartData = data;
				}
				else if (part == 1)
				{
					player.Source.LoopData = data;
				}
				else
				{
					player.Source.StopData = data;
				}
			}
			catch (Exception ex)
			{
				StartupController.Log(ex);
			}
		}

		/// <summary>
		/// Adds the crew row's own grid row with cells in column order: unchecked Enabled box,
		/// name, the Test caption and the saved volume for the row's Key. The Tag lets click and
		/// edit handlers find the row object.
		/// </summary>
		private void AddCaptainRow(CaptainIntercomRow audioClientDescriptor)
		{
			new DataGridViewButtonCell();

			int volume =
				settings.GetVolume(audioClientDescriptor.Key);

			audioClientDescriptor.Row.CreateCells(dataGridView, false,
				audioClientDescriptor.Name, "Test", volume);
			audioClientDescriptor.Row.Tag = audioClientDescriptor;
			dataGridView.Rows.Add(audioClientDescriptor.Row);
		}

		/// <summary>
		/// Device rows get a new grid row whose Enabled box shows the current state, and the row
		/// object keeps a reference to it.
		/// </summary>
		private void AddIntercomChannelRow(IntercomChannelRow intercomDeviceDescriptor)
		{
			var row = new DataGridViewRow();
			row.CreateCells(dataGridView,
				intercomDeviceDescriptor.Enabled,
				intercomDeviceDescriptor.Name, "Test",
				intercomDeviceDescriptor.Volume);
			row.Tag = intercomDeviceDescriptor;
			dataGridView.Rows.Add(row);
			intercomDeviceDescriptor.Row = row;
		}

		/// <summary>
		/// Runs on the UI thread through Invoke from LoadAudioDescriptions. Rows go in as crew
		/// rows, device rows, then server sounds sorted by name, each sound getting a
		/// ManagedAudioPlayer in its Tag. Saved enabled names are then matched against a player
		/// first, then a crew row Key, then a device row Key; the first kind that matches wins and
		/// unknown names are skipped.
		/// </summary>
		private void PopulateGrid()
		{
			foreach (var audioClientDescriptor in captainRows)
			{
				AddCaptainRow(audioClientDescriptor);
			}

			foreach (var channelRow in intercomChannelRows)
			{
				AddIntercomChannelRow(channelRow);
			}

			var sortedAudio = audioDescriptions.OrderBy(audio =>
				audio.name);

			foreach (var audio in sortedAudio)
			{
				var row = new DataGridViewRow();
				var volume =
					settings.GetVolume(audio.name);
				row.CreateCells(dataGridView, false,
					audio.name, "Test", volume);
				row.Tag = new ManagedAudioPlayer(audio.name,
					volume, row, audioOutput);
				dataGridView.Rows.Add(row);
			}

			foreach (var enabledName in settings.EnabledAudio)
			{
				var player = ManagedAudioPlayer.FindByName(enabledName);
				if (player != null)
				{
					player.Enabled = true;
					continue;
				}

				bool MatchesCaptainRow(CaptainIntercomRow row)
				{
					return row.Key == enabledName;
				}

				// Enabling a crew row also makes it the own position; if several crew rows are
				// saved as enabled, the last one in EnabledAudio decides.
				var captainRow = captainRows.FirstOrDefault(MatchesCaptainRow);
				if (captainRow != null)
				{
					captainRow.Enabled = true;
					SelectedIntercomPosition = captainRow.Channel;
					continue;
				}

				bool MatchesChannelRow(IntercomChannelRow row)
				{
						return row.Key == enabledName;
				}

				var channelRow = intercomChannelRows.FirstOrDefault(MatchesChannelRow);

				if (channelRow != null)
				{
					channelRow.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Column 0 is the read-only Enabled box, so toggling happens here; column 2 is the Test
		/// button. Enable changes are saved at once, and header clicks (row -1) are ignored.
		/// </summary>
		private void dataGridView_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0 ||
			    e.RowIndex >= dataGridView.Rows.Count)
			{
				return;
			}

			var tag = dataGridView.Rows[e.RowIndex].Tag;

			switch (tag)
			{
				case ManagedAudioPlayer player:
					switch (e.ColumnIndex)
					{
						case 0:
							player.ToggleEnabled();
							settings.RefreshEnabledAudio();
							settings.Save();
							break;
						case 2:
							player.NotifyPlayRequested();
							break;
					}

					break;
				case CaptainIntercomRow captainRow:
					switch (e.ColumnIndex)
					{
						case 0:
							// The position is set before toggling, so clicking a crew row's box
							// selects that position whether it turns on or off.
							SelectedIntercomPosition = captainRow.Channel;
							captainRow.ToggleEnabled();
							settings.RefreshEnabledAudio();
							settings.Save();
							break;
						case 2:
							captainRow.NotifyPlayRequested();
							break;
					}

					break;
				case IntercomChannelRow channelRow:
					switch (e.ColumnIndex)
					{
						case 0:
							channelRow.ToggleEnabled();
							settings.RefreshEnabledAudio();
							settings.Save();
							break;
						case 2:
							channelRow.NotifyPlayRequested();
							break;
					}

					break;
			}
		}

		/// <summary>
		/// Stores an edited Volume cell (column 3) once it parses as an integer; CellValidating has
		/// already kept it to 0 to 100. Players are saved under Name, crew and device rows under
		/// Key.
		/// </summary>
		private void dataGridView_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0 ||
			    e.RowIndex >= dataGridView.Rows.Count)
			{
				return;
			}

			var captainRow = dataGridView.Rows[e.RowIndex].Tag as CaptainIntercomRow;
			var channelRow =
				dataGridView.Rows[e.RowIndex].Tag as IntercomChannelRow;
			var player =
				dataGridView.Rows[e.RowIndex].Tag as ManagedAudioPlayer;
			if (player == null && captainRow == null &&
			    channelRow == null)
			{
				return;
			}

			if (e.ColumnIndex == 3
				&& int.TryParse(dataGridView.Rows[e.RowIndex]
					.Cells[e.ColumnIndex].Value as string, out var volume))
			{
				if (player != null)
				{
					player.Volume = volume;
					settings.SetVolume(player.Name, volume);
				}
				else if (captainRow != null)
				{
					captainRow.Volume = volume;
					settings.SetVolume(captainRow.Key, volume);
				}
				else
				{
					channelRow.Volume = volume;
					settings.SetVolume(channelRow.Key, volume);
				}

				settings.Save();
			}
		}

		/// <summary>
		/// Runs on the guard thread during the first connect. Sounds the server marks default-on
		/// are enabled only when their name is not in AudioNames; the grid is then built
		/// synchronously on the UI thread.
		/// </summary>
		private void LoadAudioDescriptions()
		{
			audioDescriptions = audioProvider.getAudioDescription();

			var defaultOnNames = audioDescriptions.Where(audio =>
				audio.defaultOn && !settings.AudioNames.Contains(audio.name))
				.Select(audio => audio.name).ToList();

			settings.EnabledAudio.AddRange(defaultOnNames);

			Invoke(new System.Windows.Forms.MethodInvoker(PopulateGrid));
		}

		private void Channel_Faulted(object sender, EventArgs e)
		{
			ServerConnected = false;
		}

		/// <summary>
		/// Captures are stopped before the hub they feed is closed.
		/// </summary>
		private void StopIntercom()
		{
			foreach (var capture in settings.IntercomCaptures)
			{
				capture.Stop();
			}

			intercomHub.Close();
		}

		/// <summary>
		/// Setting stopping ends the guard loop at its next check, after at most the 100 ms wait or
		/// the 5 second reconnect sleep.
		/// </summary>
		private void AudioMainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			stopping = true;
			StopIntercom();
			DisposeAudio();
		}

		private void DisposeAudio()
		{
			foreach (var player in ManagedAudioPlayer.ActiveChannels)
			{
				player.Dispose();
			}

			foreach (var captainRow in captainRows)
			{
				captainRow.Dispose();
			}

			audioOutput.Dispose();
		}

		/// <summary>
		/// Server callback to start or stop a sound. Unknown or disabled sounds are ignored;
		/// otherwise the flags are set and the guard loop is woken so its UpdateAll call runs
		/// without waiting out the 100 ms timeout.
		/// </summary>
		public void notifyAudio(string name, bool stop, bool immediate)
		{
            var player = ManagedAudioPlayer.FindByName(name);
            if (player == null || !player.Enabled)
            {
                return;
            }
            player.StopRequested = stop;
            player.ImmediateStop = immediate;
            
            wakeEvent.Set();
        }

        /// <summary>
        /// Accepts a Volume entry only as a whole number from 0 to 100 inclusive; "100" passes,
        /// "101" and "abc" are refused and the cell stays in edit mode.
        /// </summary>
        private void dataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex != 3)
            {
                return;
            }

            if (!int.TryParse(e.FormattedValue as string, out int volume) ||
                volume < 0 || volume > 100
                )
            {
                e.Cancel = true;
                System.Windows.Forms.MessageBox.Show("Enter a number between 0 and 100",
                    "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
        }

        private void toolStripButton1_Click(object sender, EventArgs e)
        {
            dataGridView.SelectAll();
        }

        /// <summary>
        /// Flips the enabled state of every selected player and crew row; device rows keep their
        /// state. Settings are refreshed and saved once after the loop.
        /// </summary>
        private void toolStripButton2_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dataGridView.SelectedRows)
            {
                var player = row.Tag as ManagedAudioPlayer;
                var captainRow = row.Tag as CaptainIntercomRow;
                player?.ToggleEnabled();
                if (captainRow == null)
                {
                    continue;
                }

                captainRow.ToggleEnabled();
            }
            settings.RefreshEnabledAudio();
            settings.Save();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var aboutForm = new AboutForm(PackageEnum.GalbeRiaAudio, ObdeTro.ProtocolData.version);
            aboutForm.ShowDialog();
        }

        /// <summary>
        /// Each beacon's channel indexes the crew rows; channels of 3 or more are skipped.
        /// </summary>
        public void setRadio(params BeldaLor.BeaconDescriptor[] radio)
        {
            foreach (var beacon in radio)
            {
                int channel = beacon.channel;
                if (channel >= captainRows.Count())
                {
                    continue;
                }

                captainRows[channel].SetBeacon(beacon);
            }
        }

        /// <summary>
        /// Volumes held while muted, keyed by player Name, crew row Name or device row Key, and
        /// read back on unmute.
        /// </summary>
        private Dictionary<String, int> savedVolumes = new Dictionary<string, int>();
        /// <summary>
        /// Lets descriptions load and the grid fill only on the first successful connection.
        /// </summary>
        private Boolean firstConnect = true;
        private Boolean muted;

        /// <summary>
        /// Server callback that zeroes or restores every row's volume. A repeat of the current
        /// state returns early, so saved volumes are never overwritten with zeros. A row whose Tag
        /// is none of the three row types ends the pass.
        /// </summary>
        public void setMute(Boolean muted)
        {
            if (muted == this.muted)
            {
                return;
            }

            this.muted = muted;
            ManagedAudioPlayer.IsMuted = muted;

            foreach (DataGridViewRow row in dataGridView.Rows)
            {
                var captainRow = row.Tag as CaptainIntercomRow;
                var channelRow = row.Tag as IntercomChannelRow;
                var player = row.Tag as ManagedAudioPlayer;
                if (player == null && captainRow == null && channelRow == null)
                {
                    return;
                }

                if (player != null)
                {
                    if (muted)
                    {
                        savedVolumes[player.Name] =
                            player.Volume;
                        player.Volume = 0;
                    }
                    else
                    {
                        // Unmute reads the value stored under the same key by the matching mute.
                        player.Volume =
                            savedVolumes[player.Name];
                    }
                }
                else if (captainRow != null)
                {
                    if (muted)
                    {
                        savedVolumes[captainRow.Name] =
                            captainRow.Volume;
                        captainRow.Volume = 0;
                    }
                    else
                    {
                        captainRow.Volume =
                            savedVolumes[captainRow.Name];
                    }
                }
                else
                {
                    if (muted)
                    {
                        savedVolumes[channelRow.Key] =
                            channelRow.Volume;
                        channelRow.Volume = 0;
                    }
                    else
                    {
                        channelRow.Volume =
                            savedVolumes[channelRow.Key];
                    }
                }
            }
        }

        /// <summary>
        /// true selects crew row 0, false row 1; the third row is not reached from here.
        /// </summary>
        public void setMasterVolume(bool captain, double vol)
        {
            captainRows[captain ? 0 : 1].MasterVolume = vol;
        }

        public void NotifyNewClients(List<IntercomDescription> clients)
        {
            intercomHub.UpdateDevices(clients);
        }

        public void NotifyRemoveClients(List<int> handles)
        {
            intercomHub.RemoveDevices(handles);
        }

        /// <summary>
        /// Server callback that starts intercom streaming to the configured server address on the
        /// port it names, under the given handle; the await continues off the UI thread.
        /// </summary>
        public async void BeginHandshake(int handle, int serverPort)
        {
            await intercomHub.StartAsync(settings.ServerAddress, serverPort, handle).ConfigureAwait(false);
        }

        /// <summary>
        /// Every channel's state is kept for volume decisions, but only the own position's state
        /// drives local captures and playback.
        /// </summary>
        public void setIntercom(BeldaLor.IntercomStateDescriptor state)
        {
            intercomStates[state.channel] = state;

            if (state.channel == SelectedIntercomPosition)
            {
                ApplyIntercomState(state);
            }
        }

        /// <summary>
        /// Turns the own position's state into capture and playback settings. Mask and boom capture
        /// only while talking on radio or intercom and while their flag is set; the hand mic
        /// follows its flag alone. A VHF capture runs when its panel is enabled, it is the transmit
        /// radio and RadioTalk is off; during RadioTalk the matching VHF playback goes to 100 and
        /// the other to 0. The speaker plays at its panel volume, or 0 when disabled.
        /// </summary>
        private void ApplyIntercomState(IntercomStateDescriptor state)
        {
            var talking = state.RadioTalk || state.IntercomOn;
            SetCaptureActive(talking && state.mask,
                IntercomCaptureType.Mask);
            SetCaptureActive(talking && state.boom,
                IntercomCaptureType.Boom);
            SetCaptureActive(state.handMic, IntercomCaptureType.HandMic);
            SetCaptureActive(
                state.vhf1Enabled && !state.RadioTalk &&
                state.transmit == RadioIDEnum.COM1, IntercomCaptureType.VHF1);
            SetCaptureActive(
                state.vhf2Enabled && !state.RadioTalk && state.transmit == RadioIDEnum.COM2,
                IntercomCaptureType.VHF2);

            var speakerVolume = state.spkrEnabled ? state.spkrVol : 0;

            // Only speaker and VHF playbacks are touched; other playback types keep their volume.
            foreach (var playback in settings.IntercomPlaybacks.Where(candidate =>
                         candidate.Type == IntercomPlaybackType.Speaker ||
                         candidate.Type == IntercomPlaybackType.VHF1 ||
                         candidate.Type == IntercomPlaybackType.VHF2))
            {
                if (playback.Type == IntercomPlaybackType.Speaker)
                {
                    playback.Volume = speakerVolume;
                }
                else if (playback.Type == IntercomPlaybackType.VHF1)
                {
                    playback.Volume =
                        state.RadioTalk &&
                        state.transmit == RadioIDEnum.COM1
                            ? 100
                            : 0;
                }
                else
                {
                    playback.Volume =
                        state.RadioTalk &&
                        state.transmit == RadioIDEnum.COM2
                            ? 100
                            : 0;
                }
            }
        }

        /// <summary>
        /// Starts or stops every configured capture of the given type, whether or not it is marked
        /// enabled.
        /// </summary>
        private void SetCaptureActive(bool active, IntercomCaptureType captureType)
        {
            bool MatchesType(CaptureDeviceRow row)
            {
                return row.Type == captureType;
            }

            var captures = settings.IntercomCaptures
                .Where(MatchesType);

            foreach (var capture in captures)
            {
                if (active)
                {
                    capture.StartCapture();
                }
                else
                {
                    capture.StopCapture();
                }
            }
        }

		/// <summary>
		/// Holding the Intercom Test button runs every enabled capture; releasing it stops them,
		/// even ones the current intercom state had running.
		/// </summary>
		private void toolStripButton3_MouseDown(object sender, MouseEventArgs e)
		{
			bool IsTestable(CaptureDeviceRow capture)
			{
				return capture.IsEnabled;
			}

			void Start(CaptureDeviceRow capture)
			{
				capture.StartCapture();
			}

			ListSelectionHelper.ForEach(settings.IntercomCaptures.Where(IsTestable), Start);
		}

		private void toolStripButton3_MouseUp(object sender, MouseEventArgs e)
		{
			bool IsTestable(CaptureDeviceRow capture)
			{
				return capture.IsEnabled;
			}

			void Stop(CaptureDeviceRow capture)
			{
				capture.StopCapture();
			}

			ListSelectionHelper.ForEach(settings.IntercomCaptures.Where(IsTestable), Stop);
		}

		private readonly Settings settings;
		private readonly Thread guardThread;
		private BeldaLor.IAudioProvider audioProvider;
		public static Stream StaticSoundStream;
		private Boolean serverConnected;
		private Boolean stopping;
		private Boolean wasConnected;
		private AudioData[] audioDescriptions;
		private readonly ChannelConfig audioOutput;
		public static AudioMainForm Instance;
		private UpdateReceiver updateReceiver;
		private IntercomStreamHub intercomHub;
		private ICommunicationObject communicationObject;

		/// <summary>
		/// Runs on the UI thread; the status bar label and the Status submenu item show the same
		/// text, and both menu items turn green or red.
		/// </summary>
		private void ShowConnectionStatus()
		{
			connectionLabel.Text =
				serverConnectionToolStripMenuItem.Text =
					"Server connection: " +
					(ServerConnected ? "Connected" : "Not connected");
			serverConnectionToolStripMenuItem.BackColor =
				ServerConnected ? Color.Green : Color.Red;
			statusToolStripMenuItem.BackColor =
				ServerConnected ? Color.Green : Color.Red;
		}

		/// <summary>
		/// The position value is the selected index plus one: index 0 becomes 1, and -1 (none
		/// selected) becomes 0. GetIntercomVolume subtracts the one again.
		/// </summary>
		private IntercomDescription GetSubscriptionDescription(CaptureDeviceRow capture)
		{
			return capture.GetDescription((IntercomPosition) (SelectedIntercomPosition + 1));
		}

		/// <summary>
		/// Builds the same description as GetSubscriptionDescription, for the hub's list of local
		/// devices.
		/// </summary>
		private IntercomDescription GetClientDescription(CaptureDeviceRow capture)
		{
			return capture.GetDescription((IntercomPosition) (SelectedIntercomPosition + 1));
		}

	}
}
