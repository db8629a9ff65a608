/*
 * Abstract panel base that holds a slot index and address and port text boxes, and derives
 * connection state from the inherited RemoteEndPoint.
 */
using System.Windows.Forms;
using System.Net.Sockets;

public abstract partial class NetworkConfigPanel : HardwareModuleBase
{
	private int slotIndex;
    public int SlotIndex { get => slotIndex; set => slotIndex = value; }


    public bool IsConnected
    {
        get
        {
            // Connected means only that RemoteEndPoint is set; no socket state is checked here.
            return RemoteEndPoint != null;
        }
    }
    
    private string addressText;
    private string portText;

    public TextBox AddressTextBox = new TextBox();
    public TextBox PortTextBox = new TextBox();

    public NetworkConfigPanel()
    {
        AddressTextBox.Width = 100;
        PortTextBox.Width = 38;
        AddressTextBox.KeyPress += new KeyPressEventHandler((sender, e) => this.OnAddressKeyPress(sender, e));
    }
}
