using Intercom.Core;
using BeldaLor;
using ObdeTro;
using SharpDX.DirectSound;
using SharpDX.Multimedia;
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
namespace Buffers
{
	[CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Reentrant, UseSynchronizationContext = true)]
	public partial class IntercomForm : Form, IIntercomClient, IAudioReceiver
	{
		private ProxySession session;
		private Thread guardThread;
		private IAudioProvider audioProvider;
		public static SoundStream StaticSound;
		private bool listening;
		private bool muted;
		private bool stopping;
		private AudioData[] audioData;
		private DirectSound directSound;
		public static IntercomForm Instance;
		private RemoteClient remoteClient;
		private ClientRegistry clientRegistry;
		private bool connected;
		private ICommunicationObject channel;
		private System.ComponentModel.IContainer components;
		private ContextMenuStrip gridContextMenu;
		private ToolStripMenuItem contextSelectAllItem;
		private ToolStripMenuItem contextEnableItem;
		private ToolStripMenuItem contextDisableItem;
		private ToolStripSeparator contextSeparator;
		private ToolStripMenuItem contextSettingsItem;
		private MenuStrip mainMenu;
		private ToolStripMenuItem fileMenuItem;
		private ToolStripMenuItem exitMenuItem;
		private ToolStripMenuItem settingsMenuItem;
		private StatusStrip statusStrip;
		private ToolStripStatusLabel statusLabel;
		private ToolStrip toolStrip;
		private DataGridView deviceGrid;
		private DataGridViewCheckBoxColumn enabledColumn;
		private DataGridViewTextBoxColumn nameColumn;
		private DataGridViewButtonColumn deviceButtonColumn;
		private DataGridViewTextBoxColumn levelColumn;
		private DataGridViewTextBoxColumn statusColumn;
		private ToolStripButton refreshButton;
		private ToolStripButton listenButton;
		private ToolStripMenuItem selectAllMenuItem;
		private ToolStripMenuItem aboutMenuItem;
		private ToolStripButton pttButton;
		public AutoResetEvent AudioSignal = new AutoResetEvent(false);
		internal List<CrewChannel> CrewChannels = new List<CrewChannel>();
		internal List<DeviceEntry> Devices = new List<DeviceEntry>();
		/// <summary>
		/// -1 means no row is selected.
		/// </summary>
		private int selectedIndex = -1;
		public int SelectedIndex
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return selectedIndex;
			}
		}
		private readonly Dictionary<int, IntercomStateDescriptor> intercomStates = new Dictionary<int, IntercomStateDescriptor>();
		private bool firstState = true;
		private Dictionary<string, int> audioIndices = new Dictionary<string, int>();
		public IntercomForm()
		{
			InitializeComponent();
			// Set before the sound device and channels are built, so static code reached during
			// the rest of setup already sees this form.
			Instance = this;
			session = ProxySession.Create();
			try
			{
				directSound = session.OpenSoundDevice();
				// Reading Handle forces the window handle to be created, so this has to run after
				// InitializeComponent. Priority level needs a real window to bind the device to.
				directSound.SetCooperativeLevel(Handle, CooperativeLevel.Priority);
			}
			catch (Exception ex3)
			{
				MessageBox.Show("Unable to initialize DirectAudio: " + ex3.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				Application.Exit();
			}
			// The name must match the embedded resource exactly; GetManifestResourceStream returns
			// null when it does not.
			StaticSound = new SoundStream(Assembly.GetExecutingAssembly().GetManifestResourceStream("RalteTec.static.wav"));
			string text = "Captain NAV";
			string text2 = "F/O NAV";
			string text3 = "Observer NAV";
			// The first constructor argument matches each channel's position in CrewChannels (0,
			// 1, 2), so lookups by index and by id agree.
			CrewChannels.Add(new CrewChannel(0, text, session, directSound));
			CrewChannels.Add(new CrewChannel(1, text2, session, directSound));
			CrewChannels.Add(new CrewChannel(2, text3, session, directSound));
			// The grid follows this list order: eleven entries, captain's three mics, then both
			// radios, then F/O and observer. The VHF 1 and VHF 2 radios are filed under the
			// captain position.
			Devices.Add(new DeviceEntry(new IntercomDevice(IntercomPosition.Captain, IntercomCaptureType.Boom), "Captain Boom", session));
			Devices.Add(new DeviceEntry(new IntercomDevice(IntercomPosition.Captain, IntercomCaptureType.Mask), "Captain Mask", session));
			Devices.Add(new DeviceEntry(new IntercomDevice(IntercomPosition.Captain, IntercomCaptureType.HandMic), "Captain Hand Mic", session));
			Devices.Add(new DeviceEntry(new IntercomDevice(IntercomPosition.Captain, IntercomCaptureType.VHF1), "VHF 1", session));
			Devices.Add(new DeviceEntry(new IntercomDevice(IntercomPosition.Captain, IntercomCaptureType.VHF2), "VHF 2", session));
			Devices.Add(new DeviceEntry(new IntercomDevice(IntercomPosition.FO, IntercomCaptureType.Boom), "F/O Boom", session));
			Devices.Add(new DeviceEntry(new IntercomDevice(IntercomPosition.FO, IntercomCaptureType.Mask), "F/O Mask", session));
			Devices.Add(new DeviceEntry(new IntercomDevice(IntercomPosition.FO, IntercomCaptureType.HandMic), "F/O Hand Mic", session));
			Devices.Add(new DeviceEntry(new IntercomDevice(IntercomPosition.Observer, IntercomCaptureType.Boom), "Observer Boom", session));
			Devices.Add(new DeviceEntry(new IntercomDevice(IntercomPosition.Observer, IntercomCaptureType.Mask), "Observer Mask", session));
			Devices.Add(new DeviceEntry(new IntercomDevice(IntercomPosition.Observer, IntercomCaptureType.HandMic), "Observer Hand Mic", session));
			// Runs only once Devices is fully populated, so every entry is set up.
			InitializeDevices();
			// When the session is enabled, the panel opens minimized.
			if (session.IsEnabled)
			{
				base.WindowState = FormWindowState.Minimized;
			}
			// IsBackground is left false, so this is a foreground thread and the process stays
			// alive until GuardLoop returns, even after the form closes.
			guardThread = new Thread(GuardLoop);
			guardThread.Name = "Guard";
			guardThread.Start();
			// Started after the guard thread is running.
			StartAudio();
			PackageEnum packageEnum = PackageEnum.GalbeRiaAudio;
			remoteClient = new RemoteClient(packageEnum, session.Host, session.Port, ProtocolData.version);
			new StartupTask().Run();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ExitMenuItem_Click(object sender, EventArgs e)
		{
			Application.Exit();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void StopListening_Click(object sender, EventArgs e)
		{
			IsListening = false;
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void SelectAllMenuItem_Click(object sender, EventArgs e)
		{
			deviceGrid.SelectAll();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void NotifyNewClients(List<IntercomDescription> clients)
		{
			// The class's CallbackBehavior uses the synchronization context, so these server
			// callbacks run on the UI thread. Reentrant mode lets them call back out to the server
			// without deadlocking.
			clientRegistry.AddClients(clients);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void NotifyRemoveClients(List<int> clientIds)
		{
			clientRegistry.RemoveClients(clientIds);
		}
	}
}
