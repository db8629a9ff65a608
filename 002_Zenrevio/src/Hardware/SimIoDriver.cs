/*
 * Lists the addressable points of devices registered under the "SIMIO" name and exposes them as a
 * hardware provider and address source. The private constructor registers Open and Close callbacks
 * with the device registry. DeviceStream objects, kept per device handle in streams, start an
 * asynchronous read and build their command tables as soon as they are constructed. GetAddresses
 * walks those streams, while most panel-view and provider methods are empty and IsActive always
 * reports true.
 */
using BeldaLor;
using CyvoTor;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Hardware
{
	internal partial class SimIoDriver : IPanelView, IHardwareProvider, IAddressSource
	{
		/// <summary>
		/// Registration happens as a side effect of construction, and the constructor is private,
		/// so only code inside this class can trigger it.
		/// </summary>
		private SimIoDriver()
		{
			DeviceHost.DeviceRegistry.RegisterDevice("SIMIO", "vid_04d8", "pid_ddd0", new DeviceHost.OpenCallback(this.Open), new DeviceHost.CloseCallback(this.Close));
		}

		public void SetIndicator(HardwareAddress t, IndicatorConfig u)
		{
		}

		public TreeNode CreateTreeNode()
		{
			return new TreeNode("SimIO driver enabled");
		}

		public string GetDriverName()
		{
			return "SimIO";
		}

		public bool IsActive()
		{
			return true;
		}

		public void SetPowered(bool t)
		{
		}

		public void SetBacklight(bool t)
		{
		}

		public void Shutdown()
		{
		}

		public void SetColorMap(Dictionary<IndicatorColor, int[]> t)
		{
		}

		public IEnumerable<HardwareAddress> GetAddresses()
		{
			int i;
			// Streams whose board number is still null are skipped entirely, so they contribute no
			// addresses.
			foreach (SimIoDriver.DeviceStream stream in from p in this.streams.Values
			where p.boardNumber.HasValue
			select p)
			{
				// Every board first yields 16 fixed addresses, 65280|i, which gives 65280 through
				// 65295.
				for (i = 0; i < 16; i++)
				{
					HardwareAddress hwa2 = new HardwareAddress(SimioBoardDefinition.BoardName, stream.boardNumber.Value.ToString(), 65280 | i, null, null, null);
					yield return hwa2;
				}
				// The code goes in the high byte and the index in the low byte. Codes 5 to 9 yield
				// 64 addresses and codes 10 to 14 yield 32; for code 10 that is 2560 through 2591.
				// Any other active code yields nothing.
				foreach (int num in stream.activeCodes)
				{
					if (num >= 5 && num <= 9)
					{
						for (i = 0; i < 64; i++)
						{
							HardwareAddress hwa3 = new HardwareAddress(SimioBoardDefinition.BoardName, stream.boardNumber.Value.ToString(), num << 8 | i, null, null, null);
							yield return hwa3;
						}
					}
					else if (num >= 10 && num <= 14)
					{
						for (i = 0; i < 32; i++)
						{
							HardwareAddress hwa4 = new HardwareAddress(SimioBoardDefinition.BoardName, stream.boardNumber.Value.ToString(), num << 8 | i, null, null, null);
							yield return hwa4;
						}
					}
				}
			}
		}

		private Dictionary<DeviceElement, CyvoTor.HardwareAddress[]> hardwareMap;

		private List<CyvoTor.HardwareAddress> addressList;

		private List<CyvoTor.HardwareAddress> filteredAddresses;

		private static SimIoDriver instance;

		/// <summary>
		/// Holds one stream per opened device handle; GetAddresses reads only this map.
		/// </summary>
		private Dictionary<DeviceHost.DeviceHandle, SimIoDriver.DeviceStream> streams = new Dictionary<DeviceHost.DeviceHandle, DeviceStream>();

		private Dictionary<string, SimIoDriver.DeviceStream> streamsByName = new Dictionary<string, DeviceStream>();

		private partial class DeviceStream
		{
			internal DeviceStream(DeviceHost.DeviceHandle t)
			{
				this.fileStream = t.Stream;
				// Byte zero of the write buffer is set once here and is not touched again in this
				// constructor.
				this.writeBuffer[0] = 1;
				try
				{
					// The read starts before the command tables are built, and OnReadComplete is
					// passed the file stream as its state.
					this.fileStream.BeginRead(this.readBuffer, 0, this.readBuffer.Length, new AsyncCallback(this.OnReadComplete), this.fileStream);
					this.BuildCommandTables();
				}
				catch
				{
					// If starting the read or building the tables throws, the stream is dropped by
					// nulling the field.
					this.fileStream = null;
				}
			}

			internal void SetInputStates(Dictionary<int, bool[]> t)
			{
				this.inputStates = t;
			}

			internal void Close()
			{
				this.fileStream.Close();
			}

			private FileStream fileStream;

			internal HardwareEntry entry;

			internal int? boardNumber;

			internal bool isEnabled;

			internal Dictionary<int, bool[]> inputStates;

			private byte[] readBuffer = new byte[128];

			private byte[] outputReport = new byte[64];

			internal List<int> activeCodes = new List<int>();

			private Dictionary<int, bool[]> inputCache = new Dictionary<int, bool[]>();

			private Dictionary<int, ushort[]> outputValues = new Dictionary<int, ushort[]>();

			private byte[] writeBuffer = new byte[64];

			private Dictionary<int, byte[]> outputCommands = new Dictionary<int, byte[]>();

			private Dictionary<int, byte[]> displayCommands = new Dictionary<int, byte[]>();

			private Queue<byte[]> writeQueue = new Queue<byte[]>();

			private Dictionary<int, PlaybackSpeedControl> controls = new Dictionary<int, PlaybackSpeedControl>();
		}
	}
}
