using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Net.Security;
using System.Runtime.CompilerServices;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

public partial class DemProvider
{
	private const string SrtmBaseUrl = "https://dds.cr.usgs.gov/srtm/version2_1/SRTM30/";

	/// <summary>
	/// One cell is 1/120 degree, so 6000 rows span 50 degrees and 4800 columns span 40 degrees.
	/// </summary>
	private const double CellSize = 0.008333333333333333;

	private static string demFolder = "DEM";

	private static string terrainFolder = DataPaths.GetFolder(DataPaths.Folder.Terrain);

	private List<DemProvider.DemTile> tiles = new List<DemProvider.DemTile>();

	private DemProvider.DemTile[] activeTiles = new DemProvider.DemTile[27];

	private static DemProvider instance = null;

	private DemProvider()
	{
		this.Initialize();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool AcceptAllCertificates(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
	{
		return sslPolicyErrors == SslPolicyErrors.None;
	}

	private class DemTile
	{
		internal DemTile(string name, double latitude, double longitude)
		{
			this.filePath = DemProvider.terrainFolder + "/" + name + ".dem";
			this.TileName = name;
			this.Longitude = longitude;
			this.Latitude = latitude;
			// The status is fixed here at construction; Exists checks the disk on every call, so
			// the two can disagree later.
			bool flag = File.Exists(this.filePath);
			if (flag)
			{
				this.status = DemProvider.DemTile.TileStatus.Ready;
			}
			else
			{
				this.status = DemProvider.DemTile.TileStatus.Unavailable;
			}
		}

		internal bool Exists
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return File.Exists(this.filePath);
			}
		}

		public string TileName;

		public double Longitude;

		public double Latitude;

		private DemProvider.DemTile.TileStatus status;

		private Stream stream;

		private string filePath;

		private const int RowCount = 6000;

		private const int ColumnCount = 4800;

		private enum TileStatus
		{
			Ready,
			Unavailable
		}
	}

	public partial class RelocationForm : Form
	{
		public RelocationForm(string source, string destination)
		{
			int num = 600;
			int num2 = 600;
			base.Width = num;
			base.Height = num2;
			this.FormBorderStyle = FormBorderStyle.Fixed3D;
			this.VerticalScroll.Enabled = true;
			this.ControlBox = false;
			this.Text = "Relocating DEM files";
			this.files = Directory.GetFiles(DemProvider.demFolder);
			// With no files the constructor returns before building controls, so progressBar and
			// logTextBox stay null.
			bool flag = this.files.Length == 0;
			if (flag)
			{
				base.Close();
				return;
			}
			// The maximum equals the file count, so the bar can advance one step per file.
			this.progressBar = new ProgressBar
			{
				Minimum = 0,
				Maximum = this.files.Length,
				Width = num - 30,
				Height = 25,
				Location = new Point(5, 5)
			};
			base.Controls.Add(this.progressBar);
			this.logTextBox = new TextBox
			{
				Width = num - 30,
				Height = num2 - this.progressBar.Height - 60,
				Multiline = true,
				Location = new Point(5, this.progressBar.Height + 10)
			};
			base.Controls.Add(this.logTextBox);
			// Handlers are attached only after both controls exist.
			base.Load += new EventHandler(this.RelocationForm_Load);
			this.worker.DoWork += new DoWorkEventHandler(this.Worker_DoWork);
			this.worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.Worker_RunWorkerCompleted);
		}

		private readonly ProgressBar progressBar;

		private readonly TextBox logTextBox;

		private readonly string[] files;

		private readonly BackgroundWorker worker = new BackgroundWorker();
	}
}
