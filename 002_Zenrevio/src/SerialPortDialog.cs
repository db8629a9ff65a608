/*
 * Shows a form for editing serial-port settings. The constructor fills the baud-rate, parity,
 * stop-bits and data-bits lists, then selects the entry that matches each argument and writes the
 * port number and a handshake index. Callers read the results from the public controls. Control
 * setup, the closing handler and disposal run through delegates fetched by number from
 * Module1.Invoke.Invoke.
 */
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows.Forms;

public class SerialPortDialog : Form
{
    private IContainer components;
    private Label baudRateLabel;
    private Label dataBitsLabel;
    private Label parityLabel;
    private Label stopBitsLabel;
    private Button okButton;
    private Button cancelButton;
    public ComboBox BaudRateComboBox;
    public ComboBox DataBitsComboBox;
    public ComboBox ParityComboBox;
    public ComboBox StopBitsComboBox;
    private GroupBox settingsGroupBox;
    private GroupBox portGroupBox;
    public TextBox PortNameTextBox;
    private Label portLabel;
    private Label handshakeLabel;
    public ComboBox HandshakeComboBox;

    public SerialPortDialog(int baudRate, Parity parity, StopBits stopBits, int dataBits,
        int portNumber, bool firstHandshake, bool secondHandshake)
    {
        InitializeComponent();
        // These are boxed ints, and the baud-rate and data-bits loops below unbox them with (int),
        // so adding an item of any other type would make that cast throw.
        BaudRateComboBox.Items.AddRange(new object[] { 300, 600, 1200,
            2400, 4800, 9600, 19200, 38400, 57600, 115200 });
        // Parity and stop bits are listed as enum name strings, so the matching loops compare the
        // argument's ToString() with each item's text. For example, Parity.Even matches "Even".
        ParityComboBox.Items.AddRange(Enum.GetNames(typeof(Parity)));
        StopBitsComboBox.Items.AddRange(Enum.GetNames(typeof(StopBits)));
        DataBitsComboBox.Items.AddRange(new object[] { 7, 8 });
        // This is a linear search for the baud rate. If no entry equals baudRate (say 14400), the
        // loop ends without changing SelectedIndex.
        for (int index = 0; index < BaudRateComboBox.Items.Count; index++)
        {
            if ((int)BaudRateComboBox.Items[index] == baudRate)
            {
                BaudRateComboBox.SelectedIndex = index;
                break;
            }
        }
        for (int index = 0; index < ParityComboBox.Items.Count; index++)
        {
            if (parity.ToString() == ParityComboBox.Items[index].ToString())
            {
                ParityComboBox.SelectedIndex = index;
                break;
            }
        }
        for (int index = 0; index < StopBitsComboBox.Items.Count; index++)
        {
            if (stopBits.ToString() == StopBitsComboBox.Items[index].ToString())
            {
                StopBitsComboBox.SelectedIndex = index;
                break;
            }
        }
        for (int index = 0; index < DataBitsComboBox.Items.Count; index++)
        {
            if ((int)DataBitsComboBox.Items[index] == dataBits)
            {
                DataBitsComboBox.SelectedIndex = index;
                break;
            }
        }
        PortNameTextBox.Text = portNumber.ToString();
        // The index is 2 whenever secondHandshake is true, whatever firstHandshake is. Otherwise
        // it is 1 for firstHandshake and 0 when neither is set. For example, (true, false) gives
        // 1.
        HandshakeComboBox.SelectedIndex = secondHandshake ? 2 : firstHandshake ? 1 : 0;
    }

    /// <summary>
    /// It receives a CancelEventArgs, so the handler behind it can set e.Cancel to keep the form
    /// open.
    /// </summary>
    private void HandleClosing(object sender, CancelEventArgs e)
    {
        try
        {
            ((FormClosingInvoker)Module1.Invoke.Invoke(5345))(this, sender, e);
        }
        catch
        {
            throw;
        }
    }

    protected override void Dispose(bool disposing)
    {
        try
        {
            ((DisposeInvoker)Module1.Invoke.Invoke(5346))(this, disposing);
        }
        catch
        {
            throw;
        }
    }

    private void InitializeComponent()
    {
        try
        {
            ((InitializeInvoker)Module1.Invoke.Invoke(5347))(this);
        }
        catch
        {
            throw;
        }
    }
    private delegate void FormClosingInvoker(SerialPortDialog dialog, object sender, CancelEventArgs e);
    private delegate void DisposeInvoker(SerialPortDialog dialog, bool disposing);
    private delegate void InitializeInvoker(SerialPortDialog dialog);
}
