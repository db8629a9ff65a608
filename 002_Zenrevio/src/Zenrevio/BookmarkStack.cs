/*
 * Runs a small TCP hub that passes named values between this process and other instances. One
 * listener takes input connections: each line of the form name=value is stored as an integer under
 * that name and passed on unchanged to the other input connections. A second listener takes reader
 * connections, and each reader gets the stored output values, sent only when they change. The
 * hardware setters store outputs by entity name, and getGlobalInput reads stored inputs, with
 * nameProvider turning an entity id into a name both ways. One instance is created on first access
 * of DisableActivity.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Net.Sockets;
using System.Net;
using BeldaLor;
using System.Windows.Forms;
using CyvoTor;

namespace ZenreVio
{
	/// <summary>
	/// Diese Klasse ist Teil des ProSim Enterprise Kernels. Über sie werden alle Knopfdrücke und LED-Änderungen
	/// aus allen Hardwaregruppen "verteilt". Da diese Klasse immer Bestandteil des Kernels ist, kann z.B. das Panel 
	/// aber auch die Hardware unabhängig vom Simulator weiterhin genutzt werden.
	/// </summary>
	sealed class BookmarkStack : IGlobalHardwareImplementor, IHardwareImplementor
	{
		#region Private Felder, Konstruktor

		// Über diese Ports wird Enterprise mit anderen Instanzen verbunden.
		private TcpListener clientListener = null, rwListener = null;
		/// <summary>
		/// Input connections that have sent at least one line, so a connection that only connects
		/// gets no relayed lines; every access locks on this object.
		/// </summary>
		private List<TcpClient> clients = new List<TcpClient>();

		/// <summary>
		/// Latest output per entity name as text, written by StoreValue and read by each SendValues
		/// loop while holding a lock on this dictionary.
		/// </summary>
		private Dictionary<string, string> outputValues = new Dictionary<string, string>();

		/// <summary>
		/// Last integer received per name from input connections, read by getGlobalInput.
		/// </summary>
		private Dictionary<string, int> inputValues = new Dictionary<string, int>();

		private IEntityNameProvider nameProvider = new StubDesigner();

		/// <summary>
		/// Set by close and checked by both accept loops before each accept.
		/// </summary>
		private bool stopRequested = false;

		private static BookmarkStack Instance = null;

		/// <summary>
		/// Socket-Handling-Thread.
		/// </summary>
		private Thread thrClient = null, thrRW = null;

		/// <summary>
		/// Private, so only DisableActivity creates it. Each listener is started before its thread,
		/// because the threads call AcceptTcpClient at once; if a step throws, the error is logged
		/// and the later steps are skipped.
		/// </summary>
		private BookmarkStack(int clientPort, int rwPort)
		{
			// DocString: Aufbau der Netzwerkkommunikation.

			stopRequested = false;
			try
			{
				clientListener = new TcpListener(IPAddress.Any, clientPort);
				clientListener.Start();
				rwListener = new TcpListener(IPAddress.Any, rwPort);
				rwListener.Start();
				thrClient = new Thread(new ThreadStart(AcceptClients));
				thrClient.Name = NetworkConverter.AttachTemplate(23956);
				thrClient.IsBackground = true;
				thrClient.Start();
				thrRW = new Thread(new ThreadStart(AcceptReaders));
				thrRW.Name = NetworkConverter.AttachTemplate(23985);
				thrRW.IsBackground = true;
				thrRW.Start();
			}
			catch (Exception ex)
			{
				Log.log(driver, ex);
			}
		}

		#endregion Private Felder, Konstruktor

		#region Thread-Methoden

		/// <summary>
		/// Each accepted input connection gets its own background thread running ReceiveInputs; an
		/// accept error is logged and the loop goes on.
		/// </summary>
		private void AcceptClients ()
		{
			while (!stopRequested)
			{
				try
				{
					TcpClient client = clientListener.AcceptTcpClient();
					new Thread(new ParameterizedThreadStart(ReceiveInputs)) { Name = NetworkConverter.AttachTemplate(23776), IsBackground = true }.Start(client);
				}
				catch (Exception ex)
				{
					Log.log(driver, NetworkConverter.AttachTemplate(23813), ex, false);
				}
			}
		}

		/// <summary>
		/// Same as AcceptClients, but each reader connection gets a SendValues thread.
		/// </summary>
		private void AcceptReaders ()
		{
			while (!stopRequested)
			{
				try
				{
					TcpClient client = rwListener.AcceptTcpClient();
					new Thread(new ParameterizedThreadStart(SendValues)) { Name = NetworkConverter.AttachTemplate(23846), IsBackground = true }.Start(client);
				}
				catch (Exception ex)
				{
					Log.log(driver, NetworkConverter.AttachTemplate(23813), ex, false);
				}
			}
		}

		/// <summary>
		/// Every 200 ms, sends each entry whose value differs from what this reader was last sent.
		/// Example: X is stored as "3", sent once, skipped while it stays "3", sent again when it
		/// becomes "4". The entry is recorded before the write, so a value whose write fails is not
		/// resent until it changes.
		/// </summary>
		private void SendValues (object args)
		{
			TcpClient cl = args as TcpClient;
			StreamWriter writer = new StreamWriter(cl.GetStream());
			// klapprig aber es geht zuverlässig...
			// Each reader keeps what it last sent, so every value reaches every reader.
			Dictionary<string, string> sent = new Dictionary<string, string>();

			while (true)
			{
				lock (outputValues)
				{
					foreach (KeyValuePair<string, string> kvp in outputValues)
					{
						string last;
						if (sent.TryGetValue(kvp.Key, out last) && last == kvp.Value) continue;
						sent[kvp.Key] = kvp.Value;
						try
						{
							// msg: Name=Wert
							writer.WriteLine(NetworkConverter.AttachTemplate(23910), kvp.Key, kvp.Value);
							writer.Flush();
						}
						catch (Exception ex)
						{
							Log.log(driver, NetworkConverter.AttachTemplate(23929), ex, false);
						}
					}
				}
				System.Threading.Thread.Sleep(200);
			}
		}

		private void ReceiveInputs(object args)
		{
			TcpClient cl = args as TcpClient;
			StreamReader reader = new StreamReader(cl.GetStream());
			// DocString: wartet auf die Eingabeereignisse im Cockpit-Modul und sammelt diese im inputValues-Dikt.
			string line = null;
			try 
			{
				while ((line = reader.ReadLine()) != null)
				{
					lock (this)
						if (!clients.Contains(cl)) clients.Add(cl);

					// Lines with exactly one '=' are stored, such as "A=5" giving A = 5; "A=5=6"
					// is not stored but is still relayed below.
					string[] pro = line.Split('=');
					if (pro.Length == 2)
						lock (inputValues)
							if (!inputValues.ContainsKey(pro[0])) inputValues.Add(pro[0], null == pro[1] ? 0 : Int32.Parse(pro[1]));
							else inputValues[pro[0]] = null == pro[1] ? 0 : Int32.Parse(pro[1]);

					lock (this)
						foreach (TcpClient ocl in clients)
						{
							if (ocl != cl)
							{
								try
								{
									// The raw line goes to every other registered connection; a
									// write failure is logged and does not stop the others.
									StreamWriter writer = new StreamWriter(ocl.GetStream());
									writer.WriteLine(line);
									writer.Flush();
								}
								catch (Exception wex)
								{
									Log.log(driver, NetworkConverter.AttachTemplate(23924), wex, false);
								}
							}
                        }

					lock (this)
					{
						// Runs backwards so RemoveAt does not shift entries that are not yet
						// checked.
						for (int i = clients.Count - 1; i >= 0; i--)
						{
							if (!clients[i].Connected)
							{
								clients.RemoveAt(i);
							}
						}
					}
				}
			}
			catch (Exception ex)
			{
				Log.log(driver, NetworkConverter.AttachTemplate(23924), ex, false);

				try
				{
					// After an error the connection is dropped from the relay list.
					lock(this) clients.Remove(cl);
				}
				catch (Exception ex2)
				{
					Log.log(driver, NetworkConverter.AttachTemplate(23943), ex2, false);
				}
			}

		}

		private void StoreValue (GlobalEntityId id, double value)
		{
			lock(outputValues)
				outputValues[nameProvider.getName(id)] = value.ToString();
		}

		private void StoreValue (GlobalEntityId id, IndicatorState state)
		{
			// BRIGHT is stored as 2, OFF as 0, any other state as 1.
			StoreValue(id, state == IndicatorState.BRIGHT ? 2 : state == IndicatorState.OFF ? 0 : 1);
		}

        #endregion Thread-Methoden

        #region IGlobalHardwareImplementor Members

        /// <summary>
        /// Returns null until a value for this entity's name has arrived.
        /// </summary>
        public int? getGlobalInput(GlobalEntityId entity)
		{
			string idstr = nameProvider.getName(entity);
			lock(inputValues)
				return inputValues.ContainsKey(idstr) ? new int?(inputValues[idstr]) : null;
		}

		public void setGlobalOutput(GlobalEntityId entity, IndicatorState state)
		{
			StoreValue(entity, state);
		}

		public void setGlobalGate(GlobalEntityId entity, bool value)
		{
			// true is stored as 1 and false as 0.
			StoreValue(entity, value ? 1 : 0);
		}

		public void setGlobalGauge(GlobalEntityId entity, double value)
		{
			StoreValue(entity, value);
		}

		public void setGlobalOutput(GlobalEntityId entity, double value)
		{
			StoreValue(entity, value);
		}

		public void setGlobalGaugePower(GlobalEntityId entity, bool hasPower, bool backLight)
		{
		}

		#endregion

		#region IHardwareImplementor Members

		public string driver
		{
			get { return NetworkConverter.AttachTemplate(23715); }
		}

		#endregion

		#region Singleton Members

		/// <summary>
		/// Creates the instance on first access, with ReferenceSite.parentVersion as the input port
		/// and ReferenceSite.propStoreLength as the reader port.
		/// </summary>
		public static BookmarkStack DisableActivity
		{
			get
			{
				if (null == Instance)
					Instance = new BookmarkStack(ReferenceSite.parentVersion, ReferenceSite.propStoreLength);
				return Instance;
			}
		}

        #endregion

        #region IHardwareImplementor Members

        public TreeNode identification()
		{
			return new TreeNode (driver);
		}

		public IEnumerable<string> buildHardwareList()
		{
			return AddinStack.DisableDisk(0);
		}

		public bool hardwareReady()
		{
			return true;
		}

		public void setIndicatorIntensities (Dictionary<IndicatorColor, int[]> indicatorIntensities)
		{
		}

		public void setDimMode (bool mode)
		{
		}

		public void setPowerEnable (HardwareAddress address, bool power, bool backLight)
		{
		}

		public void setLightTest (bool test)
		{
		}

		/// <summary>
		/// Only sets the flag. The accept loops see it after their current accept returns, and the
		/// per-connection threads do not read it.
		/// </summary>
		public void close ()
    {
		// DocString: fährt Netzwerkthreads runter.
		stopRequested = true;
    }
    
    public void process()
    {
    }
    
    public void fastProcess()
    {
    }
    #endregion
    
  }
}
