/*
 * Fills three pick lists when the form is built: registry hardware elements that are RadioPanel2
 * objects, those that are Gf166Panel objects, and the device names Gf166Panel reports. The two
 * dictionaries passed in are stored as the caller's own instances, not copies.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

public partial class ItemBrowserForm:Form
{
    private IContainer components;

    public Dictionary<int,List<String>> ItemGroups;

    public Dictionary<int, String> ItemNames;

    private Button button1;
    private Button button2;
    private TabControl tabControl;
    private TabPage radioPanelTabPage;
    private ListBox radioPanelListBox;
    private ListBox optionListBox;
    private ListBox entryListBox;
    private Button button3;
    private Button button4;
    private TabPage gf166TabPage;
    private ListBox gf166PanelListBox;
    private ListBox deviceNameListBox;

    public ItemBrowserForm(Dictionary<int,List<string>> itemGroups,Dictionary<int,string> itemNames)
    {
        ItemGroups = itemGroups;
        ItemNames = itemNames;

        // Must run before the loops below, since they add items to list-box fields set up by the
        // form's designer code.
        InitializeComponent();

        foreach(HardwareElement radioPanel in HardwareElement.Registry.Values.Where(element => element is RadioPanel2))
        {
            // Adding the element object itself makes the list box show its ToString text.
            radioPanelListBox.Items.Add(radioPanel);
        }

        foreach (HardwareElement gf166Panel in HardwareElement.Registry.Values.Where(element => element is Gf166Panel))
        {
            gf166PanelListBox.Items.Add(gf166Panel);
        }
        

        // Names are added as plain strings, in the order GetDeviceNames returns them.
        foreach(String deviceName in Gf166Panel.GetDeviceNames())
        {
            deviceNameListBox.Items.Add(deviceName);
        }

    }
}
