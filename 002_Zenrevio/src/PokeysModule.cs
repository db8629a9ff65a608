/*
 * Adds PoKeys support to the hardware framework: it returns fixed plugin keys, builds the port
 * choices and labels for each I/O element type, saves and loads module settings as XML, and
 * registers the devices it finds during Reset. The settings udp, fastInterface, pollerEnabled,
 * pokeysLog and inhibitedDevices are static, so every instance shares them. The static constructor
 * sets their starting values, loadConfig overwrites them and createConfig writes them back out.
 * Reset lists the devices and registers one hardware type per device through base-class helpers; a
 * USB device that WMI reports as a COM port gets its own type and a support message instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Management;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using CyvoTor;
using CyvoTor.Sim;
using PoKeysCS;
using IOHardware;

internal partial class PokeysModule : HardwareModule
{
  [MethodImpl(MethodImplOptions.NoInlining)]
  [SpecialName]
  public override string SupportKey()
  {
    return "pokeysSupport";
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  [SpecialName]
  public override string PluginKey()
  {
    return "pokeys";
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  [SpecialName]
  public override string Description()
  {
    return "PoKeys USB and Ethernet support";
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public PokeysModule() : base()
  {
    // Turns auto-configuration on from the start; loadConfig keeps it on unless the config holds
    // an autoConfig value other than "true".
    AutoConfig = true;
  }

  /// <summary>
  /// Creates one panel view per index; the catch only rethrows the exception unchanged.
  /// </summary>
  public override IPanelView createImplementor(int index)
  {
    try
    {
      return new PokeysPanelView(this, index);
    }
    catch
    {
      throw;
    }
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public override CyvoTor.GateSelectorEnum needGateSelector(HardwareEntry entry)
  {
    return CyvoTor.GateSelectorEnum.DROPDOWN;
  }

  /// <summary>
  /// Outside an expansion the label is the element type and index, for example "SWITCH/3". Inside
  /// an expansion, NUMERICAL and GATE elements are named after a MAX7221 board with the number
  /// (index &lt;&lt; 8) + 1, so index 2 gives "MAX7221/513/Digit" or "MAX7221/513/Led"; other types
  /// keep the plain form.
  /// </summary>
  public override string GetElementLabel(bool isExpansion, int index, IOElementType elementType)
  {
    try
    {
      if (!isExpansion)
      {
        return elementType.ToString() + "/" + index.ToString();
      }
      else
      {
        if (elementType != IOElementType.NUMERICAL)
        {
          if (elementType != IOElementType.GATE)
          {
            return elementType.ToString() + "/" + index.ToString();
          }
          else
          {
            return "MAX7221/" + ((index << 8) + 1).ToString() + "/Led";
          }
        }
        else
        {
          return "MAX7221/" + ((index << 8) + 1).ToString() + "/Digit";
        }
      }
    }
    catch
    {
      throw;
    }
  }

  /// <summary>
  /// This is an iterator, so options are built lazily as the caller enumerates them. The second
  /// PortOption argument is the encoded port value, and the third is a running count that starts at
  /// 0 in every branch except the last, where it continues after the base options.
  /// </summary>
  public override IEnumerable<PortOption> GetPortOptions(HardwareEntry entry, bool isInput, IOElementType elementType)
  {
    int index;
    int counter;
    // Pins are paired as (1,2), (3,4) … (49,50), and each pair gives three options, 75 in all. The
    // bits 64 and 128 mark the 2x and 4x modes: pair 3 (pins 7 and 8) yields the values 3, 67 and
    // 131.
    if (elementType == IOElementType.ENCODER)
    {
      index = 0;
      for (counter = 0; counter < 25; counter++)
      {
        int pinA = counter * 2 + 1;
        int pinB = counter * 2 + 2;
        yield return new PortOption("Encoder (1x) on pin " + pinA.ToString() + " & " + pinB.ToString(), counter, index++);
        yield return new PortOption("Encoder (2x) on pin " + pinA.ToString() + " & " + pinB.ToString(), counter | 64, index++);
        yield return new PortOption("Encoder (4x) on pin " + pinA.ToString() + " & " + pinB.ToString(), counter | 128, index++);
      }
    }
    else if (elementType == IOElementType.ANALOG)
    {
      // When entry.analog is 7, ports 41 to 47 are offered (seven options); otherwise ports 43 to
      // 47 (five). The value is one less than the port number, so "Port 43" carries 42, and the
      // count starts at 0 from the first port.
      index = (entry.analog != 7) ? 43 : 41;
      for (counter = index; counter <= 47; counter++)
      {
        yield return new PortOption("Port " + counter.ToString(), counter - 1, counter - index);
      }
    }
    else if (elementType == IOElementType.NUMERICAL)
    {
      index = 0;
      for (counter = 1; counter <= 2; counter++)
      {
        for (int digit = 1; digit <= 8; digit++)
        {
          // The board number sits in the high bits and the digit in the low bits: board 2, digit 3
          // gives 2 + 512 = 514, which is 16 options over two boards of eight digits.
          yield return new PortOption("7Seg expansion board " + counter.ToString() + " digit " + digit.ToString(), digit - 1 + (counter << 8), index++);
        }
      }
    }
    else if (elementType == IOElementType.LCD)
    {
      yield return new PortOption("7Seg expansion board IRS Panel", 0, 0);
    }
    else
    {
      // Counts the options the base class yields, so the matrix entries added after them continue
      // that numbering.
      index = 0;
      foreach (PortOption portOption in base.GetPortOptions(entry, isInput, elementType))
      {
        index++;
        yield return portOption;
      }
      if (elementType == IOElementType.SWITCH)
      {
        for (counter = 0; counter < 128; counter++)
        {
          // Adds 128 matrix-keyboard switches marked with bit 65536, so key 5 has the value 65541.
          yield return new PortOption("Matrix keyboard " + counter.ToString(), counter | 65536, index++);
        }
      }
      else if (elementType == IOElementType.INDICATOR || elementType == IOElementType.GATE)
      {
        for (counter = 0; counter < 128; counter++)
        {
          // Adds 128 matrix LEDs in two groups of 64, marked with bit 131072: counter 70 gives the
          // label "Matrix 2 led 6" and the value 131142.
          yield return new PortOption("Matrix " + (1 + counter / 64).ToString() + " led " + (counter % 64).ToString(), counter | 131072, index++);
        }
      }
    }
  }

  /// <summary>
  /// Adds the module settings to each element that the base class produces. The inhibit element
  /// holds one device per line; when the list is null it is an empty string.
  /// </summary>
  public override IEnumerable<XElement> createConfig()
  {
    foreach (XElement xelement in base.createConfig())
    {
      StringBuilder stringBuilder = new StringBuilder();
      if (PokeysModule.inhibitedDevices != null)
      {
        foreach (string value in PokeysModule.inhibitedDevices)
        {
          stringBuilder.AppendLine(value);
        }
      }
      xelement.Add(new XAttribute(XName.Get("autoConfig"), AutoConfig));
      xelement.Add(new XAttribute(XName.Get("offload"), Offload));
      xelement.Add(new XAttribute(XName.Get("fastInterface"), PokeysModule.fastInterface));
      xelement.Add(new XAttribute(XName.Get("udp"), PokeysModule.udp));
      xelement.Add(new XAttribute(XName.Get("pollerEnabled"), PokeysModule.pollerEnabled));
      xelement.Add(new XAttribute(XName.Get("pokeysLog"), PokeysModule.pokeysLog));
      xelement.Add(new XElement(XName.Get("inhibit"), stringBuilder.ToString()));
      yield return xelement;
    }
  }

  /// <summary>
  /// A setting is true only when its attribute reads "true" (see IsKnownSetting). When the
  /// attribute is missing, autoConfig, pollerEnabled and pokeysLog fall back to true, while
  /// offload, fastInterface and udp fall back to false, which overrides the true values the static
  /// constructor set for udp and fastInterface.
  /// </summary>
  public override void loadConfig(XElement config)
  {
    try
    {
      base.loadConfig(config);
      XAttribute xAttribute = config.Attribute(XName.Get("autoConfig"));
      AutoConfig = xAttribute == null || PokeysModule.IsKnownSetting(xAttribute.Value);
      XAttribute xAttribute2 = config.Attribute(XName.Get("offload"));
      base.Offload = xAttribute2 != null && PokeysModule.IsKnownSetting(xAttribute2.Value);
      XAttribute xAttribute3 = config.Attribute(XName.Get("fastInterface"));
      PokeysModule.fastInterface = xAttribute3 != null && PokeysModule.IsKnownSetting(xAttribute3.Value);
      XAttribute xAttribute4 = config.Attribute(XName.Get("udp"));
      PokeysModule.udp = xAttribute4 != null && PokeysModule.IsKnownSetting(xAttribute4.Value);
      XAttribute xAttribute5 = config.Attribute(XName.Get("pollerEnabled"));
      PokeysModule.pollerEnabled = xAttribute5 == null || PokeysModule.IsKnownSetting(xAttribute5.Value);
      XAttribute xAttribute6 = config.Attribute(XName.Get("pokeysLog"));
      PokeysModule.pokeysLog = xAttribute6 == null || PokeysModule.IsKnownSetting(xAttribute6.Value);
      XElement xElement7 = config.Element(XName.Get("inhibit"));
      string text = (xElement7 != null) ? xElement7.Value : null;
      // The inhibit list is replaced only when the element has text; a missing or empty element
      // leaves the previous list in place. Splitting on '\n' and trimming strips the '\r' that
      // AppendLine writes, so "A\r\nB\r\n" loads as "A", "B" and one empty string from the
      // trailing newline.
      if (!string.IsNullOrEmpty(text))
      {
        IEnumerable<string> array = from line in text.Split(new char[]
        {
          '\n'
        })
        where line != null
        select line;
        PokeysModule.inhibitedDevices = (from line in array
        select line.Trim()).ToArray<string>();
      }
    }
    catch
    {
      throw;
    }
  }

  /// <summary>
  /// Always reports hot-swap support.
  /// </summary>
  public override bool SupportsHotSwap
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    get
    {
      return true;
    }
  }

  /// <summary>
  /// Under Mono the device list comes from FindDevices, otherwise from the library's network
  /// search. The list is sorted before devices are registered, so registration follows the sort
  /// order of PoKeysDevice.
  /// </summary>
  public override void Reset()
  {
    try
    {
      List<PoKeysDevice> list = PoKeysLibraryCS.IsRunningInMono() ? PokeysModule.FindDevices() : PoKeysLibraryCS.findNetworkDevices(0U);
      list.Sort();
      foreach (PoKeysDevice poKeysDevice in list)
      {
        // For connection type 1, WMI searches Win32_PnPEntity for captions that contain the serial
        // number. The last match whose Name contains "(COM" is kept as the port name.
        if (poKeysDevice.connectionType == 1)
        {
          string text = null;
          ManagementObjectSearcher managementObjectSearcher = new ManagementObjectSearcher(new ManagementScope("root\\CIMV2"), new ObjectQuery(string.Format("SELECT * FROM Win32_PnPEntity WHERE Caption like '%{0}%'", poKeysDevice.serialNumber)), null);
          try
          {
            foreach (ManagementBaseObject managementBaseObject in managementObjectSearcher.Get())
            {
              ManagementObject managementObject = (ManagementObject)managementBaseObject;
              string text4 = (string)managementObject["Name"];
              if ((!string.IsNullOrEmpty(text4) && (text4.Contains("(COM") == true)))
              {
                text = text4;
              }
            }
          }
          finally
          {
            // Disposes the searcher even when the query or enumeration throws.
            if (managementObjectSearcher != null)
              ((IDisposable)managementObjectSearcher).Dispose();
          }
          // This branch runs only when a COM-port name was found; otherwise the device goes on to
          // the generic registration below.
          if (!string.IsNullOrEmpty(text))
          {
            // Each entry location gets a value that fits its type; any type not listed throws a
            // not-supported exception that names this plugin and Reset.
            foreach (GalberiaIOHardwareEntryLocation galberiaIOHardwareEntryLocation in this.GetEntryLocations(text, poKeysDevice.serialNumber, 1))
            {
              switch (galberiaIOHardwareEntryLocation.type)
              {
                case GalberiaIOHardwareEntryLocationType.STRING:
                  galberiaIOHardwareEntryLocation.value = string.Format("{0}", text);
                  break;
                case GalberiaIOHardwareEntryLocationType.USB_SERIAL:
                  galberiaIOHardwareEntryLocation.value = string.Format("{0}", poKeysDevice.serialNumber);
                  break;
                case GalberiaIOHardwareEntryLocationType.TCP:
                  galberiaIOHardwareEntryLocation.value = string.Format("{0}:{1}", '4', '4');
                  break;
                case GalberiaIOHardwareEntryLocationType.UDP:
                  galberiaIOHardwareEntryLocation.value = string.Format("{0}:{1}", '4', '4');
                  break;
                default:
                  throw new GalberiaIOHardwareEntryLocationTypeNotSupportedException(galberiaIOHardwareEntryLocation.type, this.PluginKey(), "Reset", false);
              }
            }
            // Registers a fixed PK2 type with three text fields (driver set to "era", deviceId and
            // deviceProtocol left empty) plus a support message. The continue then skips the
            // generic registration, so the device is registered only once.
            GalberiaIOHardwareType galberiaIOHardwareType = new GalberiaIOHardwareType(this, "Pokeys PK2", "Pokeys PK2", "PoRQH", 0, true);
            List<GalberiaIOHardwareData> list2 = new List<GalberiaIOHardwareData>();
            List<GalberiaIOHardwareData> list3 = list2;
            GalberiaIOHardwareData[] array = new GalberiaIOHardwareData[3];
            int num = 0;
            GalberiaIOHardwareData galberiaIOHardwareData = new GalberiaIOHardwareData("driver", "Device driver (era or udp)", GalberiaIOHardwareDataType.TEXT);
            galberiaIOHardwareData.value = "era";
            array[num] = galberiaIOHardwareData;
            int num2 = 1;
            GalberiaIOHardwareData galberiaIOHardwareData2 = new GalberiaIOHardwareData("deviceId", "Device ID, (Retrieve this value from Software)", GalberiaIOHardwareDataType.TEXT);
            galberiaIOHardwareData2.value = "";
            array[num2] = galberiaIOHardwareData2;
            int num3 = 2;
            GalberiaIOHardwareData galberiaIOHardwareData3 = new GalberiaIOHardwareData("deviceProtocol", "Device protocol, (Retrieve this value from Software)", GalberiaIOHardwareDataType.TEXT);
            galberiaIOHardwareData3.value = "";
            array[num3] = galberiaIOHardwareData3;
            list3.AddRange(array);
            galberiaIOHardwareType.data = list2;
            this.AddHardwareType(galberiaIOHardwareType);
            PokeysSupportDataBag pokeysSupportDataBag = new PokeysSupportDataBag();
            pokeysSupportDataBag.Message = $"PoKeys USB Device (if using ERF drivers)\r\nYou need to install drivers for the Windows USB serial port{Environment.NewLine}\r\n\r\nDownload and install the driver from {"[145_2235_2125_2056_2038_2132_1949_2118_2136_2102_2044_2042_2126_2132_2056_2118_2125_2234_2118_2051_2052_2132_2054_2058_2118_2130_2053_2128_2238_2056_2126_2052_2128_2052_2052_2238_2065_2053_2064_2056_2139_2056_2042_2126_2136_2054_2044_2041]"}" + Environment.NewLine + "\r\nOr use the serial number app to add the device in ERA / PK2 manager";
            pokeysSupportDataBag.Details = pokeysSupportDataBag.Message;
            this.AddSupportInfo(pokeysSupportDataBag);
            continue;
          }
        }
        // Generic path: the type is named after the device's type name and uses this module's
        // support key.
        GalberiaIOHardwareType galberiaIOHardwareType2 = new GalberiaIOHardwareType(this, "Pokeys " + poKeysDevice.pokeysDeviceTypeName, poKeysDevice.pokeysDeviceTypeName, this.SupportKey(), 0, true);
        foreach (GalberiaIOHardwareEntryLocation galberiaIOHardwareEntryLocation2 in this.GetEntryLocations(poKeysDevice.serialNumber.ToString(), poKeysDevice.serialNumber, poKeysDevice.connectionType))
        {
          GalberiaIOHardwareEntryLocationType type = galberiaIOHardwareEntryLocation2.type;
          // The first test splits the location types by their enum order. Each branch then checks
          // for an exact value, and any type that matches none of them reaches the throw at the
          // end of the loop.
          if (type <= GalberiaIOHardwareEntryLocationType.TCP)
          {
            if (type == GalberiaIOHardwareEntryLocationType.STRING)
            {
              galberiaIOHardwareEntryLocation2.value = poKeysDevice.serialNumber.ToString();
              continue;
            }
            if (type == GalberiaIOHardwareEntryLocationType.TCP)
            {
              galberiaIOHardwareEntryLocation2.value = string.Format("{0}.{1}.{2}.{3}:{4}", new object[]
              {
                poKeysDevice.IP[0],
                poKeysDevice.IP[1],
                poKeysDevice.IP[2],
                poKeysDevice.IP[3],
                poKeysDevice.tcpPort
              });
              continue;
            }
          }
          else
          {
            if (type == GalberiaIOHardwareEntryLocationType.USB_SERIAL)
            {
              galberiaIOHardwareEntryLocation2.value = string.Format("{0}", poKeysDevice.serialNumber);
              continue;
            }
            if (type == GalberiaIOHardwareEntryLocationType.UDP)
            {
              // UDP locations use the same address and TCP port as TCP locations.
              galberiaIOHardwareEntryLocation2.value = string.Format("{0}.{1}.{2}.{3}:{4}", new object[]
              {
                poKeysDevice.IP[0],
                poKeysDevice.IP[1],
                poKeysDevice.IP[2],
                poKeysDevice.IP[3],
                poKeysDevice.tcpPort
              });
              continue;
            }
          }
          throw new GalberiaIOHardwareEntryLocationTypeNotSupportedException(galberiaIOHardwareEntryLocation2.type, this.PluginKey(), "Reset", false);
        }
        // Adds three text fields: driver set to "ethernet", serial set to "None", and ipaddress
        // built from the first four bytes of the device IP without a port.
        List<GalberiaIOHardwareData> list4 = new List<GalberiaIOHardwareData>();
        List<GalberiaIOHardwareData> list5 = list4;
        GalberiaIOHardwareData[] array2 = new GalberiaIOHardwareData[3];
        int num4 = 0;
        GalberiaIOHardwareData galberiaIOHardwareData4 = new GalberiaIOHardwareData("driver", "Device driver (ethernet or serial)", GalberiaIOHardwareDataType.TEXT);
        galberiaIOHardwareData4.value = "ethernet";
        array2[num4] = galberiaIOHardwareData4;
        int num5 = 1;
        GalberiaIOHardwareData galberiaIOHardwareData5 = new GalberiaIOHardwareData("serial", "Device serial number", GalberiaIOHardwareDataType.TEXT);
        galberiaIOHardwareData5.value = "None";
        array2[num5] = galberiaIOHardwareData5;
        int num6 = 2;
        GalberiaIOHardwareData galberiaIOHardwareData6 = new GalberiaIOHardwareData("ipaddress", "IP Address", GalberiaIOHardwareDataType.TEXT);
        Array array3 = poKeysDevice.IP;
        int index = 0;
        galberiaIOHardwareData6.value = string.Format("{0}.{1}.{2}.{3}", new object[]
        {
          ((byte[])array3)[index],
          ((byte[])array3)[index + 1],
          ((byte[])array3)[index + 2],
          ((byte[])array3)[index + 3]
        });
        array2[num6] = galberiaIOHardwareData6;
        list5.AddRange(array2);
        galberiaIOHardwareType2.data = list4;
        this.AddHardwareType(galberiaIOHardwareType2);
      }
    }
    catch
    {
      throw;
    }
  }

  /// <summary>
  /// Trims the value, lowercases it and compares it with "true", so " TRUE " gives true while "1"
  /// or "yes" give false. A null value throws, which is why callers check for a missing attribute
  /// first.
  /// </summary>
  internal static bool IsKnownSetting(string value)
  {
    try
    {
      return value.Trim().ToLower().Equals("true");
    }
    catch
    {
      throw;
    }
  }

  /// <summary>
  /// Sets the shared defaults once per process, before any instance exists; loadConfig later
  /// replaces all four of them.
  /// </summary>
  [MethodImpl(MethodImplOptions.NoInlining)]
  static PokeysModule()
  {
    udp = true;
    fastInterface = true;
    pollerEnabled = true;
    pokeysLog = false;
  }
}
