using System;
using System.Threading.Tasks;
using System.Security;
using System.IO;
using System.ServiceModel;
using System.IO.Compression;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Runtime.CompilerServices;


		public class UpdateInfo
		{
				[MethodImpl(MethodImplOptions.NoInlining)]
				public UpdateInfo() { }
				public string Location;
		}
		public partial class PackageUpdater : BeldaLor.IUpdaterCallback
		{
				private BeldaLor.IUpdater _updater;
				private BeldaLor.PackageEnum _package;
				private Task _updateTask;

				private bool _isConnected;
				private bool _completed;
				private string _address;
				private int _port;
				private byte[] _updaterBytes;
				private byte[] _packageBytes;
				private UpdateInfo _updateInfo;

				public PackageUpdater(BeldaLor.PackageEnum package, string address, int port, UpdateInfo updateInfo)
				{
						_address = address;
						_port = port;
						_package = package;
						_updateInfo = updateInfo;

						// Leftovers from an earlier update are removed from the working directory,
						// and any failure is ignored so the update still starts.
						try {
								if (File.Exists("update.zip")) File.Delete("update.zip");
								if (File.Exists("updater.exe")) File.Delete("updater.exe");
						} catch { }

						// The update starts right away, so every field it may read must be
						// assigned above this line.
						_updateTask = Task.Run(new Func<Task>(RunAsync));
				}

				[MethodImpl(MethodImplOptions.NoInlining)]
				private void OnChannelClosed(object sender, System.EventArgs e) { _isConnected = false; }
		}
