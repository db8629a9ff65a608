/*
 * Holds the settings of one board-type hardware configurator, saves and loads them as XML, and
 * lists the ports each I/O element type can bind to. A byte level and two flags live in static
 * fields, so every instance and every call (loadConfig, doAdvanced, createConfig) reads and writes
 * the same values. The nested PluginDictionary registry tracks modules, and each module keeps a
 * committed enabled flag and a pending one. loadConfig fills that registry through
 * InitializeModules before it applies the saved module list, and createConfig writes back only the
 * committed modules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace ZenreVio
{
    internal sealed class GroupResolver : CyvoTor.CheckBoxConfigurator
    {
        /// <summary>
        /// Returned by Family. Being static, it is shared by all instances.
        /// </summary>
        public static string parentNames = NetworkConverter.AttachTemplate(177035);
        /// <summary>
        /// Starts at 15 and keeps that value until loadConfig reads the attribute or the advanced
        /// dialog changes it. createConfig writes it back out.
        /// </summary>
        public static byte activeMessage = 15;
        public static bool categoryCollection = true;
        public static bool nextLock = true;
        /// <summary>
        /// Gives no implementor while the inherited enabled flag is off. Otherwise it returns the
        /// one shared ToolbarDictionary value, so the instance argument has no effect.
        /// </summary>
        public override CyvoTor.IHardwareImplementor createImplementor(int instance)
        {
            if (!enabled)
            {
                return null;
            }
            return ToolbarDictionary.DisableActivity;
        }
        private void InitializeModules()
        {
            // Builds the registry only while it is empty, so calling loadConfig again does not
            // register each module a second time. The PluginDictionary constructor adds itself to
            // the static list, which is why the created object is not stored here.
            if (PluginDictionary.AddMenu == 0)
            {
                foreach (var boardType in ToolbarDictionary.DeploymentConverter.uri.Keys)
                {
                    var modules = ToolbarDictionary.DeploymentConverter.uri[boardType];
                    // The loop bound is the int cast of what DeviceLoader.DisableDisk returns for
                    // this board type's module collection.
                    for (int index = 0; index < (int)DeviceLoader.DisableDisk(modules); index++)
                    {
                        var module = modules[index];
                        new PluginDictionary(boardType, module);
                    }
                }
            }
        }
        public override string xmlName
        {
            get { return NetworkConverter.AttachTemplate(176867); }
        }
        public override string Family
        {
            get
            {
                return parentNames;
            }
        }
        public override string configDescription
        {
            get { return NetworkConverter.AttachTemplate(176892); }
        }
        public override CyvoTor.GateSelectorEnum needGateSelector(CyvoTor.HardwareEntry entry)
        {
            return CyvoTor.GateSelectorEnum.SELECTOR_BOARD_TYPE;
        }
        public override bool hasAdvanced
        {
            get
            {
                return true;
            }
        }
        public override void doAdvanced()
        {
            // Saves the three values first, because the dialog callback changes activeMessage live
            // while the user edits it.
            var savedBrightness = activeMessage;
            var savedCaptain = nextLock;
            var savedFirstOfficer = categoryCollection;
            // Each change in the dialog is written straight into activeMessage and then
            // ToolbarDictionary.JoinVector runs, so the new level takes effect before the user
            // confirms.
            var dialog = new NetworkContext(nextLock, categoryCollection, activeMessage, value =>
            {
                activeMessage = value;
                ToolbarDictionary.JoinVector();
            });
            // On any result other than OK, all three values go back to their saved copies, and
            // CheckActivator turns each module's pending flag back to its committed one.
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                activeMessage = savedBrightness;
                categoryCollection = savedFirstOfficer;
                nextLock = savedCaptain;
                PluginDictionary.CheckActivator();
                return;
            }
            // On OK, the values are read again from the dialog controls, and LoadMethod commits
            // the pending module flags.
            activeMessage = (byte)dialog.brightness.Value;
            nextLock = dialog.chkEfisCpt.Checked;
            categoryCollection = dialog.chkEfisFo.Checked;
            PluginDictionary.LoadMethod();
        }
        public override void loadConfig(XElement element)
        {
            base.loadConfig(element);
            // The registry has to exist before ToggleProject further down can set module flags by
            // name.
            InitializeModules();
            var brightnessAttribute = element.Attribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(46497)));
            if (brightnessAttribute != null)
            {
                // If parsing fails, TryParse writes 0 into the field, so a malformed attribute
                // overrides the default of 15. A missing attribute leaves the field as it was.
                Byte.TryParse(brightnessAttribute.Value, out activeMessage);
            }
            var efisElement = element.Element(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(52526)));
            if (efisElement != null)
            {
                var captainAttribute = efisElement.Attribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(176951)));
                if (captainAttribute != null)
                {
                    // A value that does not parse leaves false here, in the same way as with the
                    // byte above.
                    Boolean.TryParse(captainAttribute.Value, out nextLock);
                }
                var firstOfficerAttribute = efisElement.Attribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(176972)));
                if (firstOfficerAttribute != null)
                {
                    Boolean.TryParse(firstOfficerAttribute.Value, out categoryCollection);
                }
            }
            var modulesElement = element.Element(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(176991)));
            if (modulesElement != null)
            {
                var modulesAttribute = modulesElement.Attribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(177006)));
                if (modulesAttribute != null)
                {
                    var separators = TextFileConverter.DisableDisk(1);
                    separators[0] = ',';
                    // Split always returns at least one element. For example, an empty value gives
                    // one empty name, so ToggleProject turns every module off.
                    var moduleNames = modulesAttribute.Value.Split(separators);
                    if (moduleNames.Count() > 0)
                    {
                        PluginDictionary.ToggleProject(moduleNames);
                    }
                }
            }
        }
        public override IEnumerable<XElement> createConfig()
        {
            // The base element is updated in place. Because this method is an iterator, the base
            // call runs only when the sequence is enumerated.
            var config = base.createConfig().FirstOrDefault();
            config.SetAttributeValue(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(46497)), activeMessage);
            var efisElement = new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(52526)));
            efisElement.Add(new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(176951)), nextLock));
            efisElement.Add(new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(176972)), categoryCollection));
            config.Add(efisElement);
            var modulesElement = new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(176991)));
            // Only committed modules are written, joined by enum name. loadConfig splits the list
            // on commas.
            modulesElement.Add(new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(177006)), string.Join(NetworkConverter.AttachTemplate(24807), PluginDictionary.SortDeployment().Select(module => module.dataAvailable.ToString()).ToArray())));
            config.Add(modulesElement);
            yield return config;
        }
        public override IEnumerable<CyvoTor.PortOption> getPortOptions(CyvoTor.HardwareEntry entry, bool isInput, CyvoTor.IOElementType type)
        {
            // Loops over 192 indices, 64 for each of modules 0 to 2. The port packs the module
            // into bits 8 and up and the pin into the low bits: index 70 gives module 1, pin 6,
            // port 262, and the label number 7.
            if (type == CyvoTor.IOElementType.GOODOKBAD || type == CyvoTor.IOElementType.GOODOKBADACT)
            {
                var optionIndex = 0;
                for (int index = 0; index < 192; index++)
                {
                    var port = index / 64 << 8 | index % 64;
                    var module = port >> 8;
                    // Only the ACT variant hides modules 1 and 2 when InsertOptions rejects them.
                    // Plain GOODOKBAD always lists all 192 ports, and module 0 is never filtered.
                    if (type == CyvoTor.IOElementType.GOODOKBADACT && module > 0 && !ToolbarDictionary.InsertOptions(entry, module))
                    {
                        continue;
                    }
                    var kind = type == CyvoTor.IOElementType.GOODOKBAD ? NetworkConverter.AttachTemplate(228149) : NetworkConverter.AttachTemplate(228189);
                    var side = module == 1 ? NetworkConverter.AttachTemplate(230431) : (module == 0 ? NetworkConverter.AttachTemplate(230464) : NetworkConverter.AttachTemplate(230398));
                    // optionIndex counts only the options that are actually yielded, so the list
                    // stays contiguous when modules are skipped.
                    yield return new CyvoTor.PortOption(ReferenceTable.DisableDisk(side, kind, 1 + index % 64), port, optionIndex++);
                }
            }
            else if (type == CyvoTor.IOElementType.MODULE)
            {
                var optionIndex = 0;
                // Uses 32 even pins for each module. Each pin pair gives three options that differ
                // only in bit 16 or bit 17. For example, index 33 gives module 1, pin 2, labels 3
                // and 4, and values 258, 65794 and 131330.
                for (int index = 0; index < 96; index++)
                {
                    var module = index / 32;
                    var pin = index % 32 * 2;
                    if (module > 0 && !ToolbarDictionary.InsertOptions(entry, module))
                    {
                        continue;
                    }
                    var port = module << 8 | pin;
                    var number = pin + 1;
                    var side = module == 1 ? NetworkConverter.AttachTemplate(230431) : (module == 0 ? NetworkConverter.AttachTemplate(230464) : NetworkConverter.AttachTemplate(230398));
                    yield return new CyvoTor.PortOption(NetworkConverter.AttachTemplate(230489) + side + NetworkConverter.AttachTemplate(230522) + number + NetworkConverter.AttachTemplate(221578) + (number + 1), port, optionIndex++);
                    yield return new CyvoTor.PortOption(NetworkConverter.AttachTemplate(230533) + side + NetworkConverter.AttachTemplate(230522) + number + NetworkConverter.AttachTemplate(221578) + (number + 1), port | 65536, optionIndex++);
                    yield return new CyvoTor.PortOption(NetworkConverter.AttachTemplate(230566) + side + NetworkConverter.AttachTemplate(230522) + number + NetworkConverter.AttachTemplate(221578) + (number + 1), port | 131072, optionIndex++);
                }
            }
            else if (type == CyvoTor.IOElementType.INDICATOR)
            {
                // Indicators are listed only when InsertOptions accepts 4. In that case the 16
                // options use the same number for value and order.
                if (!ToolbarDictionary.InsertOptions(entry, 4))
                {
                    yield break;
                }
                for (int index = 0; index < 16; index++)
                {
                    yield return new CyvoTor.PortOption(DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(221701), index + 1), index, index);
                }
            }
            else if (type == CyvoTor.IOElementType.SWITCH)
            {
                var optionIndex = 0;
                for (int index = 0; index < 32; index++)
                {
                    // The first group of 32 switches, at 256 to 287, is always listed. The groups
                    // at 512 and 768 depend on InsertOptions with 8 and with 64, each checked on
                    // its own.
                    yield return new CyvoTor.PortOption(DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(230599), index + 1), 256 | index, optionIndex++);
                }
                if (ToolbarDictionary.InsertOptions(entry, 8))
                {
                    for (int index = 0; index < 32; index++)
                    {
                        yield return new CyvoTor.PortOption(DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(230670), index + 1), 512 | index, optionIndex++);
                    }
                }
                // The optionIndex count carries across the groups. If 8 is rejected but 64 is
                // accepted, this group gets option indices 32 to 63.
                if (!ToolbarDictionary.InsertOptions(entry, 64))
                {
                    yield break;
                }
                for (int index = 0; index < 32; index++)
                {
                    yield return new CyvoTor.PortOption(DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(230729), index + 1), 768 | index, optionIndex++);
                }
            }
            else if (type == CyvoTor.IOElementType.EVENT)
            {
                var optionIndex = 0;
                // The first five events are always listed. Indices 5 to 14 need InsertOptions to
                // accept 32, and their numbering starts again at 1: index 7 gives number 3.
                for (int index = 0; index < 15; index++)
                {
                    var name = index < 5 ? NetworkConverter.AttachTemplate(230827) : NetworkConverter.AttachTemplate(230788);
                    if (index >= 5 && !ToolbarDictionary.InsertOptions(entry, 32))
                    {
                        continue;
                    }
                    var number = index < 5 ? index + 1 : index - 4;
                    // Each event gives a pair of options, for example ports 7 and 263 for index 7.
                    // The second one sets bit 8.
                    yield return new CyvoTor.PortOption(ReferenceTable.DisableDisk(name, NetworkConverter.AttachTemplate(230854), number), index, optionIndex++);
                    yield return new CyvoTor.PortOption(name + NetworkConverter.AttachTemplate(230854) + number + NetworkConverter.AttachTemplate(220797), index | 256, optionIndex++);
                }
            }
        }
        /// <summary>
        /// One entry per board-type module. propStoreLength is the committed enabled state, which
        /// is saved and queried, and parentNames is the pending state set from the checkbox. The
        /// static list is shared by every configurator instance.
        /// </summary>
        internal sealed class PluginDictionary
        {
            internal ToolbarDictionary.DeploymentConverter.boardTypesEnum keywordsMap;
            internal ToolbarDictionary.DeploymentConverter.availableModulesEnum dataAvailable;
            internal CheckBox activePath;
            internal EventHandler managerLength;
            internal bool propStoreLength = true;
            internal bool parentNames = true;
            internal PluginDictionary(ToolbarDictionary.DeploymentConverter.boardTypesEnum boardType, ToolbarDictionary.DeploymentConverter.availableModulesEnum module)
            {
                keywordsMap = boardType;
                dataAvailable = module;
                activePath = new CheckBox();
                modules.Add(this);
                // The handler copies the sender's checked state into the pending flag only.
                // Nothing is committed until LoadMethod runs.
                managerLength = new EventHandler(CheckBoxChanged);
            }
            static List<PluginDictionary> modules = new List<PluginDictionary>();
            internal static int AddMenu
            {
                get
                {
                    return modules.Count;
                }
            }
            internal static List<PluginDictionary> SearchConnection
            {
                get
                {
                    return modules;
                }
            }
            /// <summary>
            /// Commits each pending flag into the committed flag. It runs when the dialog is
            /// confirmed and after ToggleProject.
            /// </summary>
            internal static void LoadMethod()
            {
                modules.ForEach(module =>
                {
                    if (module.propStoreLength != module.parentNames)
                        module.propStoreLength = module.parentNames;
                });
            }
            /// <summary>
            /// Turns each pending flag back to the committed value. This undoes checkbox changes
            /// when the dialog is cancelled.
            /// </summary>
            internal static void CheckActivator()
            {
                modules.ForEach(module =>
                {
                    if (module.propStoreLength != module.parentNames)
                        module.parentNames = module.propStoreLength;
                });
            }
            internal static Boolean InsertNode(string name)
            {
                // A name that is not a member of the enum gives false instead of throwing.
                ToolbarDictionary.DeploymentConverter.availableModulesEnum module;
                if (Enum.TryParse(name, out module))
                {
                    return InsertNode(module);
                }
                return false;
            }
            internal static Boolean InsertNode(ToolbarDictionary.DeploymentConverter.availableModulesEnum module)
            {
                // Checks only the committed flag, so a module that was ticked but not yet
                // confirmed counts as absent.
                return modules.Any(entry => entry.dataAvailable == module && entry.propStoreLength);
            }
            internal static PluginDictionary[] SortDeployment()
            {
                var enabledModules = modules.Where(module => module.propStoreLength).ToArray();
                return enabledModules ?? new PluginDictionary[0];
            }
            internal static void ToggleProject(string[] names)
            {
                // Every module that is not named is turned off, and duplicate names have no extra
                // effect. LoadMethod then commits the result right away.
                modules.ForEach(module => module.parentNames = names.Contains(module.dataAvailable.ToString()));
                LoadMethod();
            }
            void CheckBoxChanged(object sender, EventArgs e)
            {
                parentNames = OptionsConverter.DisableDisk(sender).Checked;
            }
        }
    }
}
