// The half of IndicatorSearchForm that is in no source file: its controls and the search steps. Step 1
// lights every candidate (is the indicator among them at all?); each later step lights half of the
// candidates left, and the answer (lit or not) keeps that half or the other, so the search takes the
// constructor's stepCount steps. The timer sends the lit and dark addresses again every tick while the
// form is shown; closing it sends every output again (HardwareManager.updateCalibration).
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AlteLin;
using CyvoTor;

public partial class IndicatorSearchForm
{
    /// <summary>The candidates that the current step leaves dark.</summary>
    private HardwareAddress[] otherAddresses = new HardwareAddress[0];

    private void InitializeSearch()
    {
        titleLabel = new Label();
        instructionLabel = new Label();
        stepLabel = new Label();
        staticPortButton = new Button();
        noIndicatorButton = new Button();
        continueButton = new Button();
        cancelButton = new Button();
        SuspendLayout();
        titleLabel.AutoSize = true;
        titleLabel.Font = new Font(Font, FontStyle.Bold);
        titleLabel.Location = new Point(12, 9);
        titleLabel.Name = "titleLabel";
        instructionLabel.Location = new Point(12, 34);
        instructionLabel.Name = "instructionLabel";
        instructionLabel.Size = new Size(360, 40);
        instructionLabel.Text = "Is the indicator lit?";
        stepLabel.AutoSize = true;
        stepLabel.Location = new Point(12, 80);
        stepLabel.Name = "stepLabel";
        staticPortButton.Location = new Point(12, 104);
        staticPortButton.Name = "staticPortButton";
        staticPortButton.Size = new Size(85, 23);
        staticPortButton.Text = "Lit";
        staticPortButton.Click += OnConfirmClicked;
        noIndicatorButton.Location = new Point(103, 104);
        noIndicatorButton.Name = "noIndicatorButton";
        noIndicatorButton.Size = new Size(85, 23);
        noIndicatorButton.Text = "Not lit";
        noIndicatorButton.Click += OnNotLitClicked;
        continueButton.DialogResult = DialogResult.OK;
        continueButton.Location = new Point(206, 104);
        continueButton.Name = "continueButton";
        continueButton.Size = new Size(80, 23);
        continueButton.Text = "OK";
        cancelButton.DialogResult = DialogResult.Cancel;
        cancelButton.Location = new Point(292, 104);
        cancelButton.Name = "cancelButton";
        cancelButton.Size = new Size(80, 23);
        cancelButton.Text = "Cancel";
        AcceptButton = continueButton;
        CancelButton = cancelButton;
        ClientSize = new Size(384, 139);
        Controls.Add(titleLabel);
        Controls.Add(instructionLabel);
        Controls.Add(stepLabel);
        Controls.Add(staticPortButton);
        Controls.Add(noIndicatorButton);
        Controls.Add(continueButton);
        Controls.Add(cancelButton);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "IndicatorSearchForm";
        StartPosition = FormStartPosition.CenterParent;
        Text = "Find indicator";
        Shown += (sender, e) => searchTimer.Start();
        FormClosed += OnSearchClosed;
        ResumeLayout(false);
        PerformLayout();
    }

    private void OnNotLitClicked(object sender, EventArgs e)
    {
        ProcessAddresses(otherAddresses);
    }

    /// <summary>Keeps <paramref name="candidates"/> and lights the first half of them for the next step.</summary>
    private void ProcessAddresses(HardwareAddress[] candidates)
    {
        if (candidates.Length == 0)
        {
            HandleNoAddresses();
            return;
        }
        if (candidates.Length == 1)
        {
            SelectedAddress = candidates[0];
            remainingAddresses = candidates;
            otherAddresses = new HardwareAddress[0];
            excludedAddresses = allAddresses.Except(candidates).ToArray();
            HardwareManager.Current.SetAddressRange(remainingAddresses, excludedAddresses);
            instructionLabel.Text = "Indicator found: " + SelectedAddress.niceName;
            staticPortButton.Enabled = noIndicatorButton.Enabled = false;
            continueButton.Enabled = true;
            return;
        }
        int half = (candidates.Length + 1) / 2;
        remainingAddresses = candidates.Take(half).ToArray();
        otherAddresses = candidates.Skip(half).ToArray();
        excludedAddresses = allAddresses.Except(remainingAddresses).ToArray();
        HardwareManager.Current.SetAddressRange(remainingAddresses, excludedAddresses);
        currentStep++;
        stepLabel.Text = "Step " + currentStep + "/" + stepCount;
    }

    private void HandleNoAddresses()
    {
        SelectedAddress = null;
        instructionLabel.Text = "No indicator found";
        staticPortButton.Enabled = noIndicatorButton.Enabled = false;
    }

    private void OnTimerTick(object sender, EventArgs e)
    {
        HardwareManager.Current.SetAddressRange(remainingAddresses, excludedAddresses);
    }

    private void OnSearchClosed(object sender, FormClosedEventArgs e)
    {
        searchTimer.Stop();
        HardwareManager.Current.updateCalibration(true);
    }
}
