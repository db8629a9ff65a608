/*
 * Runs a settings dialog that binds device pickers, checkboxes and the EFIS key table to values
 * the caller passes in, listing device ids from StubLoader.ActionContext.EditPane grouped by
 * deviceTypeEnum. The constructor builds all the lists, applies the initial selections, then
 * enables each control by how many devices of its type exist, and only after that attaches the
 * event handlers. EfisKeyChanged and SideChanged read and write the shared maps array for the side
 * chosen by the radio buttons. A detect button sets detectMode and disables one picker until
 * DisableDisk, reached through the static instance, supplies the id or the button is pressed
 * again. The identify handlers format one string per output for each panel of a type and send it
 * to deviceDriver.toErrorListener.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZenreVio
{
	public sealed partial class CommandSerializer : Form
	{
		/// <summary>
		/// Assigned as the last step of the constructor so that outside code can reach the open
		/// dialog, for example to call DisableDisk.
		/// </summary>
		public static CommandSerializer instance;

		/// <summary>
		/// True from a detect button press until a second press or a DisableDisk call; while it is
		/// true, _combo stays disabled.
		/// </summary>
		private bool detectMode;

		/// <summary>
		/// The picker that a pending detection will fill in; EFIS and ASP detection share this
		/// field and detectMode.
		/// </summary>
		private ComboBox _combo;

		/// <summary>
		/// Indexed as [side][row][0 = key held in a combo Tag, 1 = selected index]; side 0 is used
		/// when rdoCPT is checked, 1 otherwise. Because the caller's array is stored rather than
		/// copied, edits made by EfisKeyChanged show up in the caller's data.
		/// </summary>
		private int[][][] maps;

		/// <summary>
		/// The use100Hz entries 0 to 4 set the checkboxes and propId entries 0 to 13 set the picker
		/// texts. brightness1 must lie within 0 to 100, or setting TrackBar.Value throws.
		/// newBrightness is called on every later slider change.
		/// </summary>
		public CommandSerializer(bool[] use100Hz, int[] propId, int[][][] keywordsMap, int brightness1, CommandSerializer.StubSettings newBrightness)
		{
			// This must run first, since every designer control used below is created here.
			InitializeComponent();
			maps = keywordsMap;
			pictureBox1.BackgroundImage = new System.Drawing.Bitmap((Image)DiskOptions.opencockpits_efis);
			pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			// Layout of the EFIS key row: y = 270, first x = 33, width 50 and gap 13, so each box
			// sits 63 px to the right of the last one; for i = 6, x = 33 + 6 * 63 = 411, and the
			// box ends at 461, inside the 496 px tab.
			int num = 270;
			int num2 = 33;
			int num3 = 50;
			int num4 = 13;
			string[] array = ResourceSettings.lastGenerator;
			// Reads maps[0][0] through maps[0][6], so side 0 needs at least seven rows, each with
			// two entries.
			for (int i = 0; i < 7; i++)
			{
				ComboBox comboBox = new ComboBox();
				comboBox.Width = num3;
				comboBox.Location = new Point(num2, num);
				num2 += num3 + num4;
				comboBox.DataSource = LineDesigner.DisableDisk(array.Clone());
				// The key in Tag ties this box to its maps row for EfisKeyChanged and SideChanged.
				comboBox.Tag = maps[0][i][0];
				// The handler is attached before SelectedIndex is set, so the initial assignment
				// can already run EfisKeyChanged; it writes the same index back to side 0.
				comboBox.TextChanged += EfisKeyChanged;
				tabEFIS.Controls.Add(comboBox);
				// pictureBox1 fills most of the tab and covers y = 270, so the box must be raised
				// above it to stay visible and clickable.
				comboBox.BringToFront();
				comboBox.SelectionStart = 0;
				comboBox.SelectedIndex = maps[0][i][1];
			}
			// Each list starts with a 0 entry, followed by the parentNames of the matching devices
			// in the order the dictionary enumerates them.
			List<int> list = new List<int>
			{
				0
			};
			foreach (StubLoader.ActionContext actionContext in StubLoader.ActionContext.EditPane.Values.Where((StubLoader.ActionContext x) => x.propStoreMap == StubLoader.ActionContext.deviceTypeEnum.EFIS737))
			{
				list.Add(actionContext.parentNames);
			}
			List<int> list2 = new List<int>
			{
				0
			};
			foreach (StubLoader.ActionContext actionContext2 in StubLoader.ActionContext.EditPane.Values.Where((StubLoader.ActionContext x) => x.propStoreMap == StubLoader.ActionContext.deviceTypeEnum.COM))
			{
				list2.Add(actionContext2.parentNames);
			}
			List<int> list3 = new List<int>
			{
				0
			};
			foreach (StubLoader.ActionContext actionContext3 in StubLoader.ActionContext.EditPane.Values.Where((StubLoader.ActionContext x) => x.propStoreMap == StubLoader.ActionContext.deviceTypeEnum.NAV))
			{
				list3.Add(actionContext3.parentNames);
			}
			List<int> list4 = new List<int>
			{
				0
			};
			foreach (StubLoader.ActionContext actionContext4 in StubLoader.ActionContext.EditPane.Values.Where((StubLoader.ActionContext x) => x.propStoreMap == StubLoader.ActionContext.deviceTypeEnum.ADF))
			{
				list4.Add(actionContext4.parentNames);
			}
			List<int> list5 = new List<int>
			{
				0
			};
			foreach (StubLoader.ActionContext actionContext5 in StubLoader.ActionContext.EditPane.Values.Where((StubLoader.ActionContext x) => x.propStoreMap == StubLoader.ActionContext.deviceTypeEnum.USBAudioPanel))
			{
				list5.Add(actionContext5.parentNames);
			}
			List<int> list6 = new List<int>
			{
				0
			};
			foreach (StubLoader.ActionContext actionContext6 in StubLoader.ActionContext.EditPane.Values.Where((StubLoader.ActionContext x) => x.propStoreMap == StubLoader.ActionContext.deviceTypeEnum.USBServos))
			{
				list6.Add(actionContext6.parentNames);
			}
			List<int> list7 = new List<int>
			{
				0
			};
			foreach (StubLoader.ActionContext actionContext7 in StubLoader.ActionContext.EditPane.Values.Where((StubLoader.ActionContext x) => x.propStoreMap == StubLoader.ActionContext.deviceTypeEnum.USBExpansion))
			{
				list7.Add(actionContext7.parentNames);
			}
			List<int> list8 = new List<int>
			{
				0
			};
			// The CDU picker merges two device types into one list.
			foreach (StubLoader.ActionContext actionContext8 in StubLoader.ActionContext.EditPane.Values.Where((StubLoader.ActionContext x) => x.propStoreMap == StubLoader.ActionContext.deviceTypeEnum.FMC737 || x.propStoreMap == StubLoader.ActionContext.deviceTypeEnum.USBKeys))
			{
				list8.Add(actionContext8.parentNames);
			}
			// The use100Hz index order differs from the screen order: 0 and 1 are the top
			// checkboxes, 2 is the forward overhead, 3 is MIP and 4 is the aft overhead.
			emptyScript.Checked = use100Hz[0];
			chkASPIDC.Checked = use100Hz[1];
			cboEFISCpt.DataSource = list;
			// Text is set after DataSource so that it selects the matching bound item.
			cboEFISCpt.Text = propId[0].ToString();
			cboCOMCpt.DataSource = list2;
			cboCOMCpt.Text = propId[1].ToString();
			cboNAVCpt.DataSource = list3;
			cboNAVCpt.Text = propId[2].ToString();
			cboADFCpt.DataSource = list4;
			cboADFCpt.Text = propId[3].ToString();
			cboASPCpt.DataSource = list5;
			cboASPCpt.Text = propId[4].ToString();
			// list6 and list7 feed several pickers. Each picker gets its own array copy, because
			// WinForms pickers bound to the same object share one CurrencyManager and would move
			// their selections together.
			cboPedestalServo.DataSource = list6.ToArray().Clone();
			cboPedestalServo.Text = propId[5].ToString();
			chkOverheadFWDEnabled.Checked = use100Hz[2];
			cboOverheadFWDBoard.DataSource = list7.ToArray().Clone();
			cboOverheadFWDBoard.Text = propId[6].ToString();
			cboOverheadFWDServo1.DataSource = list6.ToArray().Clone();
			cboOverheadFWDServo1.Text = propId[7].ToString();
			cboOverheadFWDServo2.DataSource = list6.ToArray().Clone();
			cboOverheadFWDServo2.Text = propId[8].ToString();
			chkOverheadAFTEnabled.Checked = use100Hz[4];
			cboOverheadAFTBoard.DataSource = list7.ToArray().Clone();
			cboOverheadAFTBoard.Text = propId[9].ToString();
			cboOverheadAFTServo.DataSource = list6.ToArray().Clone();
			cboOverheadAFTServo.Text = propId[10].ToString();
			chkMIPEnabled.Checked = use100Hz[3];
			cboMIPBoard.DataSource = list7.ToArray().Clone();
			cboMIPBoard.Text = propId[11].ToString();
			cboMIPServo.DataSource = list6.ToArray().Clone();
			cboMIPServo.Text = propId[12].ToString();
			cboCDUCpt.DataSource = list8;
			cboCDUCpt.Text = propId[13].ToString();
			// The value is set before the ValueChanged subscription, so the initial value does not
			// call newBrightness.
			brightness.Value = brightness1;
			brightness.ValueChanged += delegate(object sender, EventArgs e)
			{
				newBrightness(brightness.Value);
			};
			// These counts repeat the list filters. A picker and its button are enabled only with
			// more than one device of the type; with one or none there is nothing to choose
			// between.
			int num5 = StubLoader.ActionContext.EditPane.Values.Where((StubLoader.ActionContext x) => x.propStoreMap == StubLoader.ActionContext.deviceTypeEnum.EFIS737).Count<StubLoader.ActionContext>();
			int num6 = StubLoader.ActionContext.EditPane.Values.Where((StubLoader.ActionContext x) => x.propStoreMap == StubLoader.ActionContext.deviceTypeEnum.COM).Count<StubLoader.ActionContext>();
			int num7 = StubLoader.ActionContext.EditPane.Values.Where((StubLoader.ActionContext x) => x.propStoreMap == StubLoader.ActionContext.deviceTypeEnum.NAV).Count<StubLoader.ActionContext>();
			int num8 = StubLoader.ActionContext.EditPane.Values.Where((StubLoader.ActionContext x) => x.propStoreMap == StubLoader.ActionContext.deviceTypeEnum.ADF).Count<StubLoader.ActionContext>();
			int num9 = StubLoader.ActionContext.EditPane.Values.Where((StubLoader.ActionContext x) => x.propStoreMap == StubLoader.ActionContext.deviceTypeEnum.USBAudioPanel).Count<StubLoader.ActionContext>();
			int num10 = StubLoader.ActionContext.EditPane.Values.Where((StubLoader.ActionContext x) => x.propStoreMap == StubLoader.ActionContext.deviceTypeEnum.FMC737 || x.propStoreMap == StubLoader.ActionContext.deviceTypeEnum.USBKeys).Count<StubLoader.ActionContext>();
			bool flag = StubLoader.ActionContext.EditPane.Values.Any((StubLoader.ActionContext x) => x.propStoreMap == StubLoader.ActionContext.deviceTypeEnum.USBPedestal737);
			bool flag2 = StubLoader.ActionContext.EditPane.Values.Any((StubLoader.ActionContext x) => x.propStoreMap == StubLoader.ActionContext.deviceTypeEnum.USBExpansion);
			cboEFISCpt.Enabled = (btnDetectEFIS.Enabled = (num5 > 1));
			cboCOMCpt.Enabled = (btnComIdentify.Enabled = (num6 > 1));
			cboNAVCpt.Enabled = (btnNavIdentify.Enabled = (num7 > 1));
			cboADFCpt.Enabled = (btnAdfIdentify.Enabled = (num8 > 1));
			cboASPCpt.Enabled = (btnAspDetect.Enabled = (num9 > 1));
			cboCDUCpt.Enabled = (btnCduDetect.Enabled = (num10 > 1));
			// Enabled only when exactly one audio panel exists.
			chkASPIDC.Enabled = (num9 == 1);
			tabPedestal.Enabled = flag;
			tabMIP.Enabled = flag2;
			tabOverhead.Enabled = flag2;
			// The EFIS tab needs at least one EFIS device; the captain and first-officer switch
			// needs two.
			tabEFIS.Enabled = (num5 > 0);
			rdoCPT.Enabled = (rdoFO.Enabled = (num5 > 1));
			btnComIdentify.Click += IdentifyCom;
			// These handlers are attached after the Text assignments, so the setup does not light
			// any panels; later, a new selection relights them.
			cboCOMCpt.SelectedValueChanged += IdentifyCom;
			btnNavIdentify.Click += IdentifyNav;
			cboNAVCpt.SelectedValueChanged += IdentifyNav;
			btnAdfIdentify.Click += IdentifyAdf;
			cboADFCpt.SelectedValueChanged += IdentifyAdf;
			btnAspDetect.Click += DetectAspClicked;
			btnDetectEFIS.Click += DetectEfisClicked;
			rdoFO.CheckedChanged += SideChanged;
			rdoCPT.CheckedChanged += SideChanged;
			lblInfo.Text = "";
			CommandSerializer.instance = this;
		}

		/// <summary>
		/// Finishes a pending detection. A selectedId that is not in the list leaves the text
		/// unchanged but still ends detect mode. Items are boxed ints, and Contains compares them
		/// with Equals, so an int id matches.
		/// </summary>
		public void DisableDisk(int selectedId)
		{
			if (detectMode)
			{
				if (this._combo != null)
				{
					if (this._combo.Items.Contains(selectedId))
					{
						this._combo.Text = selectedId.ToString();
					}
					detectMode = false;
					this._combo.Enabled = true;
					lblInfo.Text = "";
				}
			}
		}

		/// <summary>
		/// Switching sides raises CheckedChanged on both buttons; only the event from the button
		/// that is now checked reloads the indices. The side comes from whether the button text
		/// contains "cpt" in any case.
		/// </summary>
		private void SideChanged(object sender, EventArgs e)
		{
			if (sender.GetType() != typeof(RadioButton))
			{
				return;
			}
			RadioButton radioButton = (RadioButton)sender;
			int num = (radioButton.Text.ToLower().Contains("cpt")) ? 0 : 1;
			// Every ComboBox on this tab was added in the constructor with an int Tag, so the cast
			// to int below holds.
			foreach (Control control in tabEFIS.Controls)
			{
				if (control.GetType() == typeof(ComboBox))
				{
					ComboBox comboBox = (ComboBox)control;
					comboBox.SelectionStart = 0;
					for (int i = 0; i < maps[num].Length; i++)
					{
						if (maps[num][i][0] == (int)comboBox.Tag)
						{
							if (radioButton.Checked)
							{
								// Setting SelectedIndex raises TextChanged, so EfisKeyChanged
								// stores the index back into the side picked by rdoCPT.
								comboBox.SelectedIndex = maps[num][i][1];
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Writes the new index into every row of the current side whose key equals the Tag. For
		/// example, with CPT checked and Tag 5, a row [5, x] becomes [5, SelectedIndex], and that
		/// value is -1 when nothing is selected.
		/// </summary>
		private void EfisKeyChanged(object sender, EventArgs e)
		{
			ComboBox comboBox = (ComboBox)sender;
			int num = (rdoCPT.Checked) ? 0 : 1;
			int num2 = (int)comboBox.Tag;
			for (int i = 0; i < maps[num].Length; i++)
			{
				if (maps[num][i][0] == num2)
				{
					maps[num][i][1] = comboBox.SelectedIndex;
				}
			}
		}

		/// <summary>
		/// Toggles detection for cboEFISCpt. If ASP detection is pending, this press cancels it and
		/// re-enables that picker instead.
		/// </summary>
		private void DetectEfisClicked(object sender, EventArgs e)
		{
			if (detectMode)
			{
				detectMode = false;
				this._combo.Enabled = true;
				this._combo = null;
				lblInfo.Text = "";
				return;
			}
			lblInfo.Text = "Try to change SELCAL on the first office";
			detectMode = true;
			this._combo = cboEFISCpt;
			this._combo.Enabled = false;
		}

		private void IdentifyCom(object sender, EventArgs e)
		{
			// This reads RegisterReference rather than EditPane, and every COM panel found there
			// is lit.
			StubLoader.ActionContext[] source = StubLoader.ActionContext.RegisterReference;
			source.Where((StubLoader.ActionContext x) => x.propStoreMap == StubLoader.ActionContext.deviceTypeEnum.COM).ToList<StubLoader.ActionContext>().ForEach(new Action<StubLoader.ActionContext>(LightComPanel));
		}

		private void IdentifyNav(object sender, EventArgs e)
		{
			StubLoader.ActionContext[] source = StubLoader.ActionContext.RegisterReference;
			source.Where((StubLoader.ActionContext x) => x.propStoreMap == StubLoader.ActionContext.deviceTypeEnum.NAV).ToList<StubLoader.ActionContext>().ForEach(new Action<StubLoader.ActionContext>(LightNavPanel));
		}

		private void IdentifyAdf(object sender, EventArgs e)
		{
			StubLoader.ActionContext[] source = StubLoader.ActionContext.RegisterReference;
			source.Where((StubLoader.ActionContext x) => x.propStoreMap == StubLoader.ActionContext.deviceTypeEnum.ADF).ToList<StubLoader.ActionContext>().ForEach(new Action<StubLoader.ActionContext>(LightAdfPanel));
		}

		private void DetectAspClicked(object sender, EventArgs e)
		{
			if (detectMode)
			{
				detectMode = false;
				this._combo.Enabled = true;
				this._combo = null;
				lblInfo.Text = "";
				return;
			}
			lblInfo.Text = "Try to change SELCAL on the CP office";
			detectMode = true;
			this._combo = cboASPCpt;
			this._combo.Enabled = false;
		}

		/// <summary>
		/// Each message has the form "{parentNames}[{index}].{suffix}"; with parentNames 3 the
		/// first message is "3[0].IsDir". The code sends one IsDir message per output from 0 to
		/// initialDigitalOutput + digitalOutputs - 1, BrightnessLevel messages for 0 to 11, and two
		/// final messages.
		/// </summary>
		private void LightComPanel(StubLoader.ActionContext panel)
		{
			for (int i = 0; i < panel.namesHandle.initialDigitalOutput + panel.namesHandle.digitalOutputs; i++)
			{
				StubLoader.deviceDriver.toErrorListener(string.Format("{0}[{1}].{2}", panel.parentNames, i, "IsDir"));
			}
			for (int j = 0; j < 12; j++)
			{
				StubLoader.deviceDriver.toErrorListener(string.Format("{0}[{1}].{2}", panel.parentNames, j, "BrightnessLevel"));
			}
			StubLoader.deviceDriver.toErrorListener(string.Format("{0}[{1}].{2}", panel.parentNames, 0, panel.parentNames));
			// The value is 1 when the picker text equals this panel's id, -1 when the text is
			// "IsDir", and 2 otherwise.
			StubLoader.deviceDriver.toErrorListener(string.Format("{0}[{1}].{2}", panel.parentNames, 6, (cboCOMCpt.Text == panel.parentNames.ToString()) ? 1 : ((cboCOMCpt.Text == "IsDir") ? -1 : 2)));
		}

		/// <summary>
		/// Works like LightComPanel, but with ten brightness indices and the final value at index
		/// 5.
		/// </summary>
		private void LightNavPanel(StubLoader.ActionContext panel)
		{
			for (int i = 0; i < panel.namesHandle.initialDigitalOutput + panel.namesHandle.digitalOutputs; i++)
			{
				StubLoader.deviceDriver.toErrorListener(string.Format("{0}[{1}].{2}", panel.parentNames, i, "IsDir"));
			}
			for (int j = 0; j < 10; j++)
			{
				StubLoader.deviceDriver.toErrorListener(string.Format("{0}[{1}].{2}", panel.parentNames, j, "BrightnessLevel"));
			}
			StubLoader.deviceDriver.toErrorListener(string.Format("{0}[{1}].{2}", panel.parentNames, 0, panel.parentNames));
			StubLoader.deviceDriver.toErrorListener(string.Format("{0}[{1}].{2}", panel.parentNames, 5, (cboNAVCpt.Text == panel.parentNames.ToString()) ? 1 : ((cboNAVCpt.Text == "IsDir") ? -1 : 2)));
		}

		/// <summary>
		/// Sends the brightness messages before the output messages, the reverse of the COM and NAV
		/// order.
		/// </summary>
		private void LightAdfPanel(StubLoader.ActionContext panel)
		{
			for (int i = 0; i < 10; i++)
			{
				StubLoader.deviceDriver.toErrorListener(string.Format("{0}[{1}].{2}", panel.parentNames, i, "BrightnessLevel"));
			}
			for (int j = 0; j < panel.namesHandle.initialDigitalOutput + panel.namesHandle.digitalOutputs; j++)
			{
				StubLoader.deviceDriver.toErrorListener(string.Format("{0}[{1}].{2}", panel.parentNames, j, "IsDir"));
			}
			StubLoader.deviceDriver.toErrorListener(string.Format("{0}[{1}].{2}", panel.parentNames, 0, panel.parentNames));
			StubLoader.deviceDriver.toErrorListener(string.Format("{0}[{1}].{2}", panel.parentNames, 5, (cboADFCpt.Text == panel.parentNames.ToString()) ? 1 : ((cboADFCpt.Text == "IsDir") ? -1 : 2)));
		}

		/// <summary>
		/// Called with each new slider value, from 0 to 100.
		/// </summary>
		public delegate void StubSettings(int brightness);
	}
}
