/*
 * Dialog that narrows the indicator addresses reported by HardwareManager down to one, showing
 * progress as numbered steps; the constructor seeds the candidate set and a 200 ms timer, and
 * confirming hands the current candidates to ProcessAddresses.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using AlteLin;
using CyvoTor;

public partial class IndicatorSearchForm : Form
{
	private int currentStep = 1;
    private Timer searchTimer;
    public HardwareAddress SelectedAddress;
    private bool isFirstHalf = true;
    private int stepCount;
    private HardwareAddress[] remainingAddresses;
    private HardwareAddress[] excludedAddresses;
    private HardwareAddress[] allAddresses;
    private System.ComponentModel.IContainer components;
    private Button staticPortButton;
    private Button continueButton;
    private Button cancelButton;
    private Button noIndicatorButton;
    private Label titleLabel;
    private Label instructionLabel;
    private Label stepLabel;

    public IndicatorSearchForm(string indicatorName)
    {
        InitializeSearch();
        continueButton.Enabled = false;
        titleLabel.Text = "Finding indicator " + indicatorName;
        // allAddresses and remainingAddresses start as the same array instance.
        allAddresses = remainingAddresses = HardwareManager.Current.getAllIndicator().ToArray();
        excludedAddresses = new HardwareAddress[0];
        HardwareManager.Current.SetAddressRange(remainingAddresses, excludedAddresses);
        // The empty case is diverted before Math.Log, which returns negative infinity for zero;
        // otherwise stepCount is ceil(log2 n)+1, so 5 addresses give ceil(2.32)+1 = 4 and one
        // address gives 1.
        if (remainingAddresses.Length == 0) HandleNoAddresses();
        else stepCount = (int) Math.Ceiling(Math.Log(remainingAddresses.Length) / Math.Log(2)) + 1;
        stepLabel.Text = "Step 1/" + stepCount;
        searchTimer = new Timer();
        searchTimer.Interval = 200;
        // The timer is only configured here; this constructor never starts it.
        searchTimer.Tick += new EventHandler((sender, e) => this.OnTimerTick(sender, e));
    }

    private void OnConfirmClicked(object sender, EventArgs e)
    {
        ProcessAddresses(remainingAddresses);
    }
}
