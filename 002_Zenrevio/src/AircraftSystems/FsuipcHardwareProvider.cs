/*
 * Describes an FSUIPC hardware provider as fixed data: one shared static client, a static root
 * tree node and eight entries covering integer and float value widths, which callers read through
 * the enumeration and tree methods. The display, binding, refresh and shutdown methods have empty
 * bodies, so the provider's observable state is whatever its fields hold at construction.
 * OffsetRegistration instances add themselves to a shared static registry keyed by string, which
 * ClearRegistry empties.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CyvoTor;

namespace AircraftSystems
{
	internal partial class FsuipcHardwareProvider : IHardwareProvider, IHardwareRegistry
	{
		/// <summary>
		/// Returns the single static client created at type initialization, so every provider
		/// instance and every caller shares one client.
		/// </summary>
		public static FsuipcClient Instance => client;

		// ReSharper disable once InconsistentNaming
		public const string ProviderKey = "fsuipc";
		static bool isOpen;

		public TreeNode CreateTreeNode()
		{
			return RootNode;
		}

		public IEnumerable<HardwareEntry> EnumerateEntries()
		{
			return entries;
		}

		/// <summary>
		/// Unconditionally reports enabled; nothing in this class can turn the provider off.
		/// </summary>
		public bool IsEnabled()
		{
			return true;
		}

		public void SetIndicatorColors(Dictionary<BeldaLor.IndicatorColor, int[]> colors)
		{
		}

		public void SetVisible(bool visible)
		{
		}

		public void SetAvailability(bool available)
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string ProviderName()
		{
			return ProviderKey;
		}

        public void BindHardware(HardwareAddress address, bool enabled, bool refresh)
        {
        }

		public void Refresh()
		{
		}

		public void Shutdown()
		{
		}

		internal class OffsetRegistration
		{
			private int size;

			private int dataType;

			private int offset;

			private bool writable;

			private static readonly Dictionary<string, FsuipcHardwareProvider.OffsetRegistration> registry = new Dictionary<string, FsuipcHardwareProvider.OffsetRegistration>();

			public OffsetRegistration(string key, int size, int dataType, bool writable = true)
			{
				this.size = size;
				this.dataType = dataType;
				this.writable = writable;
				// The indexer assignment means a second registration under an existing key
				// replaces the first instead of throwing.
				registry[key] = this;
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			public static void ClearRegistry()
			{
				// Empties the shared registry; instances already constructed stay usable by any
				// code still holding them.
				registry.Clear();
			}
		}

		/// <summary>
		/// Static, so CreateTreeNode hands the same node to every provider instance.
		/// </summary>
		public static TreeNode RootNode = new TreeNode("FSUIPC support");

		private static readonly FsuipcClient client = new FsuipcClient();

		public static bool isPolling = false;

		public static TimeSpan Timeout = TimeSpan.FromSeconds(5d);

		public static Stopwatch PollStopwatch = new Stopwatch();

		private Dictionary<int, object> offsetCache = new Dictionary<int, object>();

		/// <summary>
		/// The three signed integer types pass 1 as the last argument while unsigned and float
		/// types pass 0, and both float entries pass 0 rather than 65535 as the fourth argument.
		/// </summary>
		private HardwareEntry[] entries = new HardwareEntry[8]
		{
			new HardwareEntry("FSUIPC", "fsuipc", "8 bit U", 65535, 65535, true, false, true, 1, 0),
			new HardwareEntry("FSUIPC", "fsuipc", "8 bit S", 65535, 65535, true, false, true, 1, 1),
			new HardwareEntry("FSUIPC", "fsuipc", "16 bit S", 65535, 65535, true, false, true, 1, 1),
			new HardwareEntry("FSUIPC", "fsuipc", "16 bit U", 65535, 65535, true, false, true, 1, 0),
			new HardwareEntry("FSUIPC", "fsuipc", "32 bit S", 65535, 65535, true, false, true, 1, 1),
			new HardwareEntry("FSUIPC", "fsuipc", "32 bit U", 65535, 65535, true, false, true, 1, 0),
			new HardwareEntry("FSUIPC", "fsuipc", "Float 32", 0, 65535, true, false, true, 1, 0),
			new HardwareEntry("FSUIPC", "fsuipc", "Float 64", 0, 65535, true, false, true, 1, 0)
		};
	}
}
