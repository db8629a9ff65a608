/*
 * Collects hardware data for callers by walking its registered panels, per-device providers,
 * config modules and indicator sources, then appending what HardwareHostService returns for the
 * same query. Each enumerating method is an iterator, so no work runs until the caller enumerates,
 * and the shared collections are read at that moment; changing a List or Dictionary while it is
 * being enumerated makes its enumerator throw. Static state holds profiles and an enabled flag
 * shared by every instance, while the string-keyed dictionaries hold cached values, update times
 * and held addresses.
 */
using CyvoTor;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Xml.Linq;

namespace AlteLin
{
	public partial class HardwareManager : IHardwareImplementor, IIndicatorFinder, IHardwareReporter
	{
		/// <summary>
		/// Pairs an address with its creation time and a hold counter; expiry depends only on the
		/// counter, never on createdAt.
		/// </summary>
		private class TimedAddressEntry
		{
			public int holdCount = 0;

			public DateTime createdAt;

			public HardwareAddress Address;

			public TimedAddressEntry(HardwareAddress address)
			{
				Address = address;
				createdAt = DateTime.Now;
			}

			public bool IsExpired()
			{
				// Expired once holdCount reaches 9; for example, a count of 8 still counts as
				// live.
				return holdCount > 8;
			}
		}

		public delegate void IntValueChangedHandler(HardwareAddress address, int value);

		public delegate void LinkValueChangedHandler(HardwareAddress address, HardwareAddress addressReverse, double value);

		private static HardwareManager instance;

		private static List<AircraftSystems.StorageProvider> profiles;

		private static bool isEnabled;

		private Dictionary<string, List<INormalHardwareImplementor>> providersByDevice = new Dictionary<string, List<INormalHardwareImplementor>>();

		private Dictionary<string, IHardwareModule> modules = new Dictionary<string, IHardwareModule>();

		private List<IGlobalHardwareImplementor> notifiers = new List<IGlobalHardwareImplementor>();

		private List<IIndicatorFinder> addressSources = new List<IIndicatorFinder>();

		public Dictionary<string, XElement[]> configElements = new Dictionary<string, XElement[]>();

		private List<IHardwareImplementor> panels = new List<IHardwareImplementor>();

		/// <summary>
		/// GetValueCache hands out this same dictionary, so edits made by callers change this
		/// instance's cache directly.
		/// </summary>
		private Dictionary<string, double> valueCache = new Dictionary<string, double>();

		private Dictionary<string, DateTime> lastUpdateTimes = new Dictionary<string, DateTime>();

		private Dictionary<string, TimedAddressEntry> timedEntries = new Dictionary<string, TimedAddressEntry>();

		public event Action Refreshed;

		public event IntValueChangedHandler IndicatorChanged;

		public event LinkValueChangedHandler LinkChanged;

		[DllImport("kernel32.dll", EntryPoint = "LoadLibrary")]
		private static extern IntPtr LoadLibrary(string dllToLoad);

		[DllImport("kernel32.dll", EntryPoint = "FreeLibrary")]
		private static extern bool FreeLibrary(IntPtr hModule);

		/// <summary>
		/// Static, so every HardwareManager reads and replaces the same list; the setter swaps the
		/// reference and accepts null.
		/// </summary>
		public static List<AircraftSystems.StorageProvider> Profiles
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return profiles;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				profiles = value;
			}
		}

		public static bool IsEnabled
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return isEnabled;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				isEnabled = value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Dictionary<string, double> GetValueCache()
		{
			return valueCache;
		}

		/// <summary>
		/// Entries from panels come first, in panel list order, followed by the entries from the
		/// host service.
		/// </summary>
		public IEnumerable<HardwareEntry> GetEntries()
		{
			foreach (IHardwareImplementor panel in panels)
			{
				// Only panels that also implement INormalHardwareImplementor contribute entries; other
				// panels are skipped rather than cast, which would throw.
				if (!(panel is INormalHardwareImplementor))
				{
					continue;
				}
				foreach (HardwareEntry item in ((INormalHardwareImplementor)panel).getHardwareEntries())
				{
					yield return item;
				}
			}
			foreach (HardwareEntry item2 in HardwareHostService.GetEntries())
			{
				yield return item2;
			}
		}

		public IEnumerable<HardwareEntry> GetEntries(string deviceName)
		{
			// Null is checked first because Dictionary.ContainsKey throws on a null key; an
			// unknown device yields nothing at all, so the host service is not asked for its
			// device entries either.
			if (deviceName == null || !providersByDevice.ContainsKey(deviceName))
			{
				yield break;
			}
			foreach (INormalHardwareImplementor provider in providersByDevice[deviceName])
			{
				foreach (HardwareEntry item in provider.getHardwareEntries())
				{
					yield return item;
				}
			}
			foreach (HardwareEntry item2 in HardwareHostService.GetDeviceEntries(deviceName))
			{
				yield return item2;
			}
		}

		/// <summary>
		/// Unlike GetEntries, every panel contributes names here, with no interface filter applied.
		/// </summary>
		public IEnumerable<string> buildHardwareList()
		{
			foreach (IHardwareImplementor panel in panels)
			{
				foreach (string item in panel.buildHardwareList())
				{
					yield return item;
				}
			}
			foreach (string item2 in HardwareHostService.GetNames())
			{
				yield return item2;
			}
		}

		public IEnumerable<XElement> GetConfigElements()
		{
			foreach (IHardwareModule module in modules.Values)
			{
				IEnumerable<XElement> elements = module.createConfig();
				// A module returning null means it has no config to add; skipping it keeps one
				// module from ending the whole enumeration. The order across modules follows the
				// dictionary's enumeration order.
				if (elements == null)
				{
					continue;
				}
				foreach (XElement item in elements)
				{
					yield return item;
				}
			}
		}

		public IEnumerable<HardwareAddress> getAllIndicator()
		{
			// Sources are read in registration order before host indicators, and addresses
			// repeated across sources are passed through unchanged.
			foreach (IIndicatorFinder source in addressSources)
			{
				foreach (HardwareAddress item in source.getAllIndicator())
				{
					yield return item;
				}
			}
			foreach (HardwareAddress item2 in HardwareHostService.GetIndicatorAddresses())
			{
				yield return item2;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public string GetKind()
		{
			return "HAL";
		}
	}
}
