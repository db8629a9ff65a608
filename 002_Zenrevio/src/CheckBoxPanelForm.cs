/*
 * Builds a dialog that stacks the given check boxes vertically in its panel, spaced five pixels
 * apart from top to bottom.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public partial class CheckBoxPanelForm : Form
{
	public CheckBoxPanelForm(IEnumerable<CheckBox> checkBoxes)
	{
		this.InitializeComponent();
		int y = 5;
		foreach (CheckBox ctl in checkBoxes)
		{
			ctl.Location = new Point(10, y);
			// Next box starts below this one's height plus a five-pixel gap.
			y += ctl.Height + 5;
			this.checkBoxPanel.Controls.Add(ctl);
		}
	}
	private IContainer components;
	private Label headerLabel;
	private Button okButton;
	private Button cancelButton;
	private Panel checkBoxPanel;
}
