using System.Windows.Forms;

namespace ZenreVio
{
    /// <summary>
    /// Settings dialog of the multi-port serial configurator FunctionManager: one choice of two,
    /// the second of which sets FunctionManager.urlCount. The texts are in no source, so the
    /// choices show the value they set.
    /// </summary>
    internal sealed class DomainDesigner : Form
    {
        internal ComboBox altType;
        private Button OKButton;
        private Button CancelButton;

        public DomainDesigner(bool second)
        {
            altType = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new System.Drawing.Point(12, 12), Width = 200 };
            altType.Items.AddRange(new object[] { false.ToString(), true.ToString() });
            altType.SelectedIndex = second ? 1 : 0;
            OKButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new System.Drawing.Point(56, 48) };
            CancelButton = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new System.Drawing.Point(137, 48) };
            Controls.AddRange(new Control[] { altType, OKButton, CancelButton });
            AcceptButton = OKButton;
            base.CancelButton = CancelButton;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ClientSize = new System.Drawing.Size(224, 83);
        }
    }
}
