/*
 * Keeps every constructed hardware card in one static registry keyed by serial number, and offers
 * static methods that pass a single call on to each registered card: refresh, power, indicator
 * state, XML settings, flags and radio changes. Subclasses override the virtual hooks, whose base
 * versions do nothing or return null or an empty sequence. Only the constructor, EnumerateEntries
 * and EnumerateNames take a lock on the registry; the other loops read it without one.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ZenreVio;
using CyvoTor;
using ObdeTro;
using BeldaLor;

internal abstract class HardwareElement
{
    /// <summary>
    /// A card built with a serial number already present replaces the earlier entry.
    /// </summary>
    public static Dictionary<string, HardwareElement> Registry = new Dictionary<string, HardwareElement>();

    internal int Index;
    internal int Group;
    internal int Code;
    internal ushort port;
    internal string SerialNumber;

    internal abstract string Label { get; }

    public abstract void GetRange(out int? minimum, out int? maximum);

    public HardwareElement(string serialNumber, ushort productId)
    {
        SerialNumber = serialNumber;
        port = productId;
        // Registration runs in the base constructor, before any subclass constructor body, so the
        // card is listed before derived fields are set.
        lock (Registry)
        {
            Registry[serialNumber] = this;
        }
    }

    /// <summary>
    /// One-based form of port, e.g. port 0 gives 1, while GetDisplayName shows the raw port.
    /// </summary>
    public int PortNumber => port + 1;

    public static void Initialize()
    {
        foreach (HardwareElement card in Registry.Values)
        {
            card.Refresh();
        }
    }

    public virtual HardwareEntry CreateEntry() => null;

    public string GetDisplayName() => port.ToString();

    public virtual void SetPowered(bool opened) { }


    public static HardwareElement GetCard(string serialID)
    {
        // Unknown serial numbers yield null rather than throwing.
        if (!Registry.ContainsKey(serialID))
            return null;
        return Registry[serialID];
    }

    public static HardwareElement GetCard(HardwareEntry element)
    {
        return GetCard(element.serialID);
    }

    /// <summary>
    /// Returns the first card whose window from port - 2 to port + guageOffset + 1 (inclusive)
    /// holds productId, e.g. port 10 and offset 3 accept 8 through 14; which card wins on overlap
    /// follows dictionary order, and null means no match.
    /// </summary>
    public static HardwareElement GetCard(int productId, int guageOffset)
    {
        foreach (HardwareElement card in Registry.Values)
        {
            int num = card.port + guageOffset + 1;
            if (productId >= card.port - 2 && productId <= num)
                return card;
        }
        return null;
    }

    public static void SetMasterPower(bool defValues)
    {
        foreach (HardwareElement card in Registry.Values)
        {
            card.SetPowered(defValues);
        }
    }

    public static IEnumerable<HardwareEntry> EnumerateEntries()
    {
        // Because this is an iterator, the lock stays held between yields until the caller
        // finishes or disposes the enumeration, so the caller's loop body runs under it.
        lock (Registry)
        {
            foreach (HardwareElement card in Registry.Values)
            {
                // Cards whose CreateEntry returns null are skipped.
                var element = card.CreateEntry();
                if (element != null)
                    yield return element;
            }
        }
        yield break;
    }

    public static IEnumerable<string> EnumerateNames()
    {
        lock (Registry)
        {
            foreach (HardwareElement card in Registry.Values)
            {
                yield return card.GetDisplayName();
            }
        }
        yield break;
    }

    public virtual IEnumerable<PortOption> GetPortOptions(bool isInput, IOElementType elementType)
    {
        yield break;
    }

    public static int? GetEntityCode(GlobalEntityEnum indicatorState)
    {
        // The indicator's bit value may itself be null, which is passed through.
        return Indevices.GetIndicator(indicatorState).AnnunLightsIDBit;
    }

    internal static void SetIndicatorState(GlobalEntityEnum indicatorState, IndicatorState state)
    {
        foreach (HardwareElement card in Registry.Values)
        {
            card.SetEntityState(indicatorState, state);
        }
    }
     
    public virtual bool? ReadAddressState(HardwareAddress address)
    {
        return null;
    }

    public virtual void WriteAddressColor(HardwareAddress address, bool value, IndicatorColor color) { }

    public virtual void Refresh() { }

    public virtual IEnumerable<HardwareAddress> GetAddresses()
    {
        yield break;
    }

    public static IEnumerable<HardwareAddress> EnumerateAllAddresses()
    {
        foreach (var card in Registry.Values)
        {
            foreach (var address in card.GetAddresses())
                yield return address;
        }
        yield break;
    }

    public virtual int? GetAddressValue(HardwareAddress address)
    {
        return null;
    }

    public virtual int? GetEntityValue(GlobalEntityEnum entity)
    {
        return null;
    }

    public virtual void SetEntityState(GlobalEntityEnum entity, IndicatorState value) { }

    internal static IEnumerable<XElement> EnumerateXml()
    {
        // Concatenates each card's elements in registry order; cards that keep the base BuildXml
        // add nothing.
        foreach (XElement element in Registry.Values.SelectMany(card => card.BuildXml()))
        {
            yield return element;
        }
        yield break;
    }

    protected virtual IEnumerable<XElement> BuildXml()
    {
        return new XElement[0];
    }

    internal static void ApplyXml(XElement element)
    {
        // Every card receives the same element and decides on its own whether it applies.
        foreach (HardwareElement card in Registry.Values)
        {
            card.UpdateCardSettings(element);
        }
    }

    internal virtual void UpdateCardSettings(XElement element) { }

    internal static void SetFlag(bool clear)
    {
        foreach (HardwareElement card in Registry.Values)
        {
            card.OnFlagChanged(clear);
        }
    }

    protected virtual void OnFlagChanged(bool clear) { }

    internal static void ClearDMXOutput(bool clearDMX, RadioIDEnum radioID)
    {
        foreach (var pro737Base in Registry.Values)
        {
            pro737Base.OnRadioChanged(clearDMX, radioID);
        }
    }

    internal virtual void OnRadioChanged(bool clearDMX, RadioIDEnum radioID) { }
}
