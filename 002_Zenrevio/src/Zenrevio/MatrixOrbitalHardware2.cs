/*
 * Presents one device to the host through a lazily created shared instance, which reports one
 * fixed hardware entry and a fixed list of element names. It reports itself active, but every
 * lookup and read returns null. Every setter, indicator and lifecycle call returns without doing
 * anything.
 */
using CyvoTor;
using BeldaLor;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ZenreVio
{
	internal class MatrixOrbitalHardware2 : IPanelView, IHardwareProvider
	{
		public const string DriverName = "matrixorbital";

		/// <summary>
		/// Created on the first read of Instance and reused after that.
		/// </summary>
		private static MatrixOrbitalHardware2 instance;

		private HardwareEntry hardwareEntry;

		private Dictionary<int, SerialConnection> connections = new Dictionary<int, SerialConnection>();

		/// <summary>
		/// The private constructor means every caller shares the object from Instance. The entry is
		/// built once, here, and GetHardwareEntries hands out that same object.
		/// </summary>
		private MatrixOrbitalHardware2()
		{
			this.hardwareEntry = new HardwareEntry("MatrixOrbital", "matrixorbital", "0", 0, 0, false, true, false, 0, 0);
		}

		public static MatrixOrbitalHardware2 Instance
		{
			get
			{
				// Only the first access constructs the object. Later reads return it unchanged, so
				// all callers see the same entry.
				if (instance == null)
				{
					instance = new MatrixOrbitalHardware2();
				}
				return instance;
			}
		}

		public IEnumerable<HardwareEntry> GetHardwareEntries()
		{
			// Yields exactly one item, the same entry object on every enumeration.
			yield return this.hardwareEntry;
			yield break;
		}

		public TreeNode CreateTreeNode()
		{
			return null;
		}

		public IEnumerable<string> GetNames()
		{
			// A new array is built on each call: "host" followed by six key names.
			return new string[]
			{
				"host",
				"key(u)",
				"key(d)",
				"key(l)",
				"key(r)",
				"key(L)",
				"key(R)"
			};
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool IsActive()
		{
			return true;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetBacklight(bool backlight)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetIndicatorColors(Dictionary<IndicatorColor, int[]> colors)
		{
		}

		public void SetPowered(bool powered)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Shutdown()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OnStop()
		{
		}

		public void SetHardwareMap(Dictionary<DeviceElement, HardwareAddress[]> map)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int? FindHardwareIndex(HardwareAddress address)
		{
			// Every address gets null, so no address maps to an index.
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public bool? GetHardwareState(HardwareAddress address)
		{
			return null;
		}

		public void SetIndicator(HardwareAddress address, IndicatorSetting setting)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetIndicator(HardwareAddress address, IndicatorState state, IndicatorColor color)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetIndicator(HardwareAddress address, bool value)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetIndicator(HardwareAddress address, double value)
		{
		}

		public void Refresh4()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int? ReadValue(HardwareAddress address, int minimum, int maximum)
		{
			// The minimum and maximum are ignored, and the result is null for every address and
			// range.
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int? ReadIndex(HardwareAddress address)
		{
			return null;
		}

		public string DisplayName
		{
			get
			{
				return "MaxtrixOrbital";
			}
		}
	}
}
