/*
 * Builds the AutoFlight binding around an AircraftBridge host: it always stores the host and
 * creates one toggle command with true and one with false. When a settings profile is set, it
 * creates speedbrake and flaps state objects from that profile, routes their Changed events to
 * OnStateChanged, and links both to a shared PanelController. It then sets up devices and nodes,
 * builds a tree with the status and hardware nodes, and starts refreshing.
 */
using System;
using System.Collections.Generic;

namespace Aircraft_Systems
{
	internal partial class SolriRiaPlugin : EntityBinding
	{
		internal SolriRiaPlugin(AircraftBridge host) : base("AutoFlight")
		{
			Host = host;
			ToggleCommands = new ToggleCommand[] { new ToggleCommand(true, host), new ToggleCommand(false, host) };
			// Without a profile the constructor returns here, so CurrentProfile, Controller, both
			// state objects and RootNode stay unassigned.
			if (!CacheRegistry.Settings.Profile.IsSet)
			{
				return;
			}
			CurrentProfile = CacheRegistry.Settings.Profile.Value;
			_speedbrakeState = new SpeedbrakeState(CacheRegistry.Settings.Profile.Value);
			_speedbrakeState.Changed += new SpeedbrakeState.ChangedHandler(OnStateChanged);
			_flapsState = new FlapsState(CacheRegistry.Settings.Profile.Value);
			_flapsState.Changed += new FlapsState.ChangedHandler(OnStateChanged);
			// The controller takes both states, and each state gets it back through SetController
			// afterwards, so they cannot reach it before these lines.
			Controller = new PanelController(host, _speedbrakeState, _flapsState);
			_speedbrakeState.SetController(Controller);
			_flapsState.SetController(Controller);
			SetupDevices();
			SetupNodes();
			// SetupNodes runs first.
			RootNode = new System.Windows.Forms.TreeNode("SolriRia", new System.Windows.Forms.TreeNode[] { _statusNode, _hardwareNode });
			StartRefresh();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static SolriRiaPlugin()
		{
		}

		/// <summary>
		/// True once Session has been assigned.
		/// </summary>
		public bool HasSession
		{
			get
			{
				return Session != null;
			}
		}

		private void HandleRefresh()
		{
			Refresh();
		}

		private void HandleStateChanged()
		{
			OnStateChanged();
		}

		internal PanelController Controller;

		internal AircraftBridge Host;

		internal ToggleCommand[] ToggleCommands;

		internal McpSession Session;

		public System.Windows.Forms.TreeNode RootNode;

		public static SettingsProfile CurrentProfile;

		private SpeedbrakeState _speedbrakeState;

		private FlapsState _flapsState;

		private bool _isActive;

		private System.Windows.Forms.Form _form;

		internal static SolriRiaPlugin.LogHandler LogWriter;

		private RefreshTimer _refreshTimer;

		private ClientState _clientState;

		public ObdeTro.SpeedbrakeController Speedbrake = new ObdeTro.SpeedbrakeController();

		private System.Windows.Forms.TreeNode _statusNode = new System.Windows.Forms.TreeNode();

		private System.Windows.Forms.TreeNode _hardwareNode = new System.Windows.Forms.TreeNode("Hardware");

		private System.Collections.Generic.List<IDriveController> _drives = new System.Collections.Generic.List<IDriveController>();

		private System.DateTime _lastUpdate = System.DateTime.Now;

		internal delegate void LogHandler(string line);
	}
}
