using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

// DemProvider's other half (in no source), as far as the constructor and the relocation dialog call it: the tile
// grid that Initialize builds and the dialog's handlers, which move the files of the old DEM folder into the
// terrain folder one by one, logging each and advancing the bar one step a file, and close the dialog when done.
public partial class DemProvider
{
	/// <summary>
	/// The 27 tiles of 40 by 50 degrees (4800 by 6000 cells of CellSize) north of 60S: nine columns from 180W,
	/// three rows from 90N, each named by its north-west corner (for example W180N90).
	/// </summary>
	private void Initialize()
	{
		for (int row = 0; row < 3; row++)
		{
			for (int column = 0; column < 9; column++)
			{
				double latitude = 90 - 50 * row;
				double longitude = -180 + 40 * column;
				string name = (longitude < 0 ? "W" : "E") + Math.Abs(longitude).ToString("000") + (latitude < 0 ? "S" : "N") + Math.Abs(latitude).ToString("00");
				this.tiles.Add(new DemProvider.DemTile(name, latitude, longitude));
			}
		}
	}

	public partial class RelocationForm
	{
		private void RelocationForm_Load(object sender, EventArgs e)
		{
			this.worker.RunWorkerAsync();
		}

		private void Worker_DoWork(object sender, DoWorkEventArgs e)
		{
			foreach (string file in this.files)
			{
				string target = Path.Combine(DemProvider.terrainFolder, Path.GetFileName(file));
				this.Invoke((MethodInvoker)delegate { this.logTextBox.AppendText(file + " -> " + target + Environment.NewLine); });
				File.Move(file, target);
				this.Invoke((MethodInvoker)delegate { this.progressBar.Value++; });
			}
		}

		private void Worker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			base.Close();
		}
	}
}
