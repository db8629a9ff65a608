/*
 * Configures one hardware family from six settings: two strings, two integers that default to 50
 * and two flags. loadConfig and createConfig carry these settings to and from XML attributes, and
 * doAdvanced lets the user edit them in a dialog. Both createImplementor and doAdvanced push the
 * settings onto the static OutlineFactory.DisableActivity. The class also lists the selectable
 * ports for encoders, buttons and analog inputs, and parses "a/b" modifier strings into two
 * integers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

using CyvoTor;

namespace ZenreVio
{
    sealed class Command : CheckBoxConfigurator
    {
        /// <summary>
        /// speed2x and speed4x are ORed into the encoder index in getPortOptions, so any encoder
        /// index of 0x40 or more would overlap those bits.
        /// </summary>
        public enum encoderOptionEnum
        {
            speedNormal = 0x00, address = 0x1f, speed2x = 0x40, speed4x = 0x80
        }

        /// <summary>
        /// Both integer settings start at 50 until loadConfig or doAdvanced replaces them.
        /// </summary>
        public int firstWindow = 50;
        public int parentWrapper = 50;

        public string categoryMap;
        public string parentFilter;

        public bool childCancel;
        public bool logCache;

        public Command(): base()
        {
        }

        /// <summary>
        /// The instance argument is not used. Each call reapplies the stored settings to
        /// OutlineFactory.DisableActivity and returns that object, or null when the configurator is
        /// disabled.
        /// </summary>
        public override IHardwareImplementor createImplementor(int instance)
        {
            if (!enabled)
                return null;

            OutlineFactory result = OutlineFactory.DisableActivity;

            result.ViewIcon(categoryMap);
            result.PublishComponent(parentFilter);
            result.lockSet = firstWindow;
            result.userDataCollection = parentWrapper;
            result.pathHandle = childCancel;
            result.sessionList = logCache;

            return result;
        }

        public override string Family
        {
            get
            {
                return "ZenreVio";
            }
        }

        public override string xmlName
        {
            get
            {
                return "ZenreVio";
            }
        }

        public override string configDescription
        {
            get 
            {
                return "ProSim B737 MCP, Overhead and EFIS";
            }
        }

        public override bool hasAdvanced
        {
            get
            {
                return true;
            }
        }

        public override GateSelectorEnum needGateSelector(HardwareEntry entry)
        {
            // A dropdown is offered when the entry has at least one input or output.
            return entry.inputs > 0 || entry.outputs > 0 ? GateSelectorEnum.DROPDOWN : GateSelectorEnum.NONE;
        }

        public override bool needModifier(HardwareAddress address, IOElementType elementType)
        {
            // Only ports with nonzero bits above the low byte need a modifier, and analog elements
            // never do. For example, port 0x0100 gives 1 after the shift.
            return (address.port >> 8) != 0 && elementType != IOElementType.ANALOG;
        }

        public override bool parseModifier(HardwareAddress address)
        {
            return Command.EnablePath(address);  
        }

        /// <summary>
        /// A null modifierString counts as valid and leaves modifier unchanged. "3/7" sets modifier
        /// to {3, 7}. "3", "3/7/9" or "3/x" return false without touching modifier.
        /// </summary>
        public static bool EnablePath(HardwareAddress parentVersion)
        {
            if (parentVersion.modifierString == null)
                return true;

            string[] parameters = parentVersion.modifierString.Split('/');

            if (parameters.Length != 2)
                return false;

            int result;

            if (!int.TryParse(parameters[0], out result))
                return false;

            int result2;

            if (!int.TryParse(parameters[1], out result2))
                return false;

            parentVersion.modifier = new int[] { result, result2 };

            return true;
        }
               
        /// <summary>
        /// The option index counts up across all yielded options. The value carries the encoder
        /// number plus any speed bits.
        /// </summary>
        public override IEnumerable<PortOption> getPortOptions(HardwareEntry entry, bool isInput, IOElementType type) 
        {
            if (type == IOElementType.ENCODER) 
            {
                int index = 0;

                for (int i = 0; i < entry.encoders; ++i)
                {
                    // With no plain inputs, each encoder gets a single option named after its own
                    // number.
                    if (entry.inputs == 0)
                    {
                        yield return new PortOption("Encoder " + i, i, index++);
                    }
                    else
                    {
                        // Otherwise each encoder gets three options named after its input pair.
                        // For i = 1 these are "Encoder 2/3" (value 1), "Encoder x2 2/3" (value
                        // 0x41) and "Encoder x4 2/3" (value 0x81).
                        int first = i * 2;
                        int second = first + 1;

                        yield return new PortOption("Encoder " + first + "/" + second, i, index++);
                        yield return new PortOption("Encoder x2 " + first + "/" + second, i | (int)encoderOptionEnum.speed2x, index++);
                        yield return new PortOption("Encoder x4 " + first + "/" + second, i | (int)encoderOptionEnum.speed4x, index++);
                    }
                }

                yield break;
            } 

            // Analog elements always take this branch even when isInput is false.
            if (isInput || type == IOElementType.ANALOG) // input only from here
            {
                int index = 0;

                // Buttons are listed only for non-analog types, so an analog request yields analog
                // channels alone.
                if (type != IOElementType.ANALOG) 
                {
                    for (int i = 0; i < entry.inputs; ++i)
                        yield return new PortOption("Button " + i, i, index++) ;
                }
                
                // Analog value (i + 1) << 8 keeps the low byte zero and the high byte nonzero.
                // Channel 0 becomes 256, which never clashes with a button number below 256.
                for (int i = 0; i < entry.analog; ++i)
                    yield return new PortOption("Analog " + i, (i + 1) << 8, index++) ;

                yield break;
            }

            // output only from here
            if (type == IOElementType.GATE && !entry.gauge)
                yield break;
            
            // All other outputs come from the base configurator.
            foreach (PortOption option in  base.getPortOptions(entry, isInput, type))
                yield return option;
        }

        /// <summary>
        /// A missing attribute keeps the current value. Malformed numbers or booleans make
        /// int.Parse or bool.Parse throw.
        /// </summary>
        public override void loadConfig(XElement element)
        {
            base.loadConfig(element);

            XAttribute att;

            att = element.Attribute("categoryMap");
            if (att != null) categoryMap = att.Value;

            att = element.Attribute("parentFilter");
            if (att != null) parentFilter = att.Value;

            att = element.Attribute("firstWindow");
            if (att != null) firstWindow = int.Parse(att.Value);

            att = element.Attribute("parentWrapper");
            if (att != null) parentWrapper = int.Parse(att.Value);

            att = element.Attribute("childCancel");
            if (att != null) childCancel = bool.Parse(att.Value);

            att = element.Attribute("logCache");
            if (att != null) logCache = bool.Parse(att.Value);
        }

        public override void doAdvanced()
        {
            // The dialog is seeded with the current settings. Cancelling leaves every field
            // unchanged.
            ActionSite ActionSite = new ActionSite(categoryMap, parentFilter, firstWindow, parentWrapper, childCancel, logCache);

            if (ActionSite.ShowDialog() != DialogResult.OK) {
                return;
            }

            this.categoryMap = ActionSite.voltageList.Items[ActionSite.voltageList.SelectedIndex].ToString();
            this.parentFilter = ActionSite.currentList.Items[ActionSite.currentList.SelectedIndex].ToString();
            this.firstWindow = ActionSite.motorSpeed.Value;
            this.parentWrapper = ActionSite.motorSpeed2.Value;
            this.childCancel = ActionSite.reverse1.Checked;
            this.logCache = ActionSite.reverse2.Checked;
            // The new values are also written straight onto OutlineFactory.DisableActivity, so
            // they reach that object without waiting for another createImplementor call.
            OutlineFactory.DisableActivity.lockSet = firstWindow;
            OutlineFactory.DisableActivity.userDataCollection = parentWrapper;
            OutlineFactory.DisableActivity.pathHandle = childCancel;
            OutlineFactory.DisableActivity.sessionList = logCache;
            OutlineFactory.DisableActivity.ViewIcon(categoryMap);
            OutlineFactory.DisableActivity.PublishComponent(parentFilter);
        }

        public override IEnumerable<XElement> createConfig()
        {
            // Only the first element from the base configuration is extended and returned.
            XElement ActionSite = base.createConfig().FirstOrDefault();

            // Null strings are written as empty, so after a reload these fields hold "" instead of
            // null.
            ActionSite.SetAttributeValue("categoryMap", categoryMap ?? string.Empty);
            ActionSite.SetAttributeValue("parentFilter", parentFilter ?? string.Empty);
            ActionSite.SetAttributeValue("firstWindow", firstWindow);
            ActionSite.SetAttributeValue("parentWrapper", parentWrapper);
            ActionSite.SetAttributeValue("childCancel", childCancel);
            ActionSite.SetAttributeValue("logCache", logCache);
            yield return ActionSite;
        }
    }
}
