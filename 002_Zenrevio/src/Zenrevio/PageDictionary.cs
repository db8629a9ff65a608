/*
 * Two checkbox configurators each supply a hardware implementor, but only while enabled.
 * PageDictionary builds a new ToolbarManager per call, while DeviceContext returns the value held
 * in QueueType.DisableActivity. ToolbarManager connects a UdpClient to port 6060, starts a
 * background receive thread and sends one message while it is constructed. After that it reports
 * itself ready, lists no hardware and ignores every output, power and light call.
 */
using BeldaLor;
using CyvoTor;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace ZenreVio
{
	internal sealed class PageDictionary : CheckBoxConfigurator
	{
		public PageDictionary()
			: base()
		{
		}

		public override IHardwareImplementor createImplementor(int instance)
		{
			// When disabled, no implementor is built; the instance number is not used either way.
			if (!enabled)
			{
				return null;
			}
			return new ToolbarManager();
		}

		/// <summary>
		/// xmlName and Family return the same text.
		/// </summary>
		public override string xmlName => NetworkConverter.AttachTemplate(176181);

		public override string Family => NetworkConverter.AttachTemplate(176181);

		public override string configDescription => NetworkConverter.AttachTemplate(176202);

		public override GateSelectorEnum needGateSelector(HardwareEntry entry)
		{
			// Returns the enum's zero value for every entry.
			return default(GateSelectorEnum);
		}
	}
	internal sealed class ToolbarManager : IGlobalHardwareImplementor, IHardwareImplementor
	{
		private UdpClient udpClient;

		private Thread receiveThread;

		internal ToolbarManager()
		{
			try
			{
				// Setup runs inside a catch-all, so an exception ends it early and later steps do
				// not run.
				udpClient = new UdpClient();
				// Connecting fixes the default remote endpoint, which lets SendMessage call Send
				// without one.
				udpClient.Connect(NetworkConverter.AttachTemplate(51696), 6060);
				receiveThread = new Thread(ReceiveLoop);
				// As a background thread it does not keep the process alive on exit.
				receiveThread.IsBackground = true;
				receiveThread.Start();
				SendMessage(DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(176281), int.MaxValue));
			}
			catch
			{
			}
		}

		private void SendMessage(string message)
		{
			byte[] bytes = Encoding.ASCII.GetBytes(message);
			// The length comes from ActivitySerializer.DisableDisk applied to the buffer, not from
			// bytes.Length.
			int sent = udpClient.Send(bytes, (int)ActivitySerializer.DisableDisk(bytes));
		}

		private void ReceiveLoop()
		{
			while (true)
			{
				// Receive overwrites this endpoint with the sender's address, so it is rebuilt on
				// each pass.
				IPEndPoint remoteEndPoint = new IPEndPoint(IPAddress.Any, 6060);
				try
				{
					byte[] received = udpClient.Receive(ref remoteEndPoint);
				}
				catch
				{
					// Pausing 100 ms after a failed receive stops the loop from spinning at full
					// speed.
					Thread.Sleep(100);
				}
			}
		}

		public int? getGlobalInput(GlobalEntityId entity)
		{
			int? result = default(int?);
			// The result is null unless DomainScope.DisableDisk assigns it through the ref.
			DomainScope.DisableDisk(ref result);
			return result;
		}

		public void setGlobalOutput(GlobalEntityId entity, IndicatorState state)
		{
		}

		public void setGlobalGate(GlobalEntityId entity, bool value)
		{
		}

		public void setGlobalGauge(GlobalEntityId entity, double value)
		{
		}

		public void setGlobalOutput(GlobalEntityId entity, double value)
		{
		}

		public void setGlobalGaugePower(GlobalEntityId entity, bool hasPower, bool backLight)
		{
		}

		public TreeNode identification()
		{
			return new TreeNode(NetworkConverter.AttachTemplate(176239));
		}

		public IEnumerable<string> buildHardwareList()
		{
			yield break;
		}

		public string driver => NetworkConverter.AttachTemplate(176260);

		public bool hardwareReady()
		{
			// Reports ready unconditionally.
			return true;
		}

		public void setIndicatorIntensities(Dictionary<IndicatorColor, int[]> indicatorIntensities)
		{
		}

		public void setDimMode(bool mode)
		{
		}

		public void setPowerEnable(HardwareAddress address, bool power, bool backLight)
		{
		}

		public void setLightTest(bool test)
		{
		}

		public void close()
		{
		}

		public void process()
		{
		}

		public void fastProcess()
		{
		}
	}
	internal sealed class DeviceContext : CheckBoxConfigurator
	{
		public DeviceContext()
			: base()
		{
		}

		public override IHardwareImplementor createImplementor(int instance)
		{
			if (!enabled)
			{
				return null;
			}
			// Returns an existing shared value rather than a new instance per call.
			return QueueType.DisableActivity;
		}

		public override string xmlName => NetworkConverter.AttachTemplate(176312);

		public override string Family => NetworkConverter.AttachTemplate(176329);

		public override string configDescription => NetworkConverter.AttachTemplate(176346);

		public override GateSelectorEnum needGateSelector(HardwareEntry entry)
		{
			return default(GateSelectorEnum);
		}
	}
}
