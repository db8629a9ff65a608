/*
 * Models the cockpit pedestal's windshield wiper selectors and the cockpit setup profiles, which
 * store one integer value per setup item. A wiper gets power from the first panel of its input
 * bridge's air data. Its four-position selector reports changes to SetRange, and each non-Park
 * position gets a gate whose state callback asks whether that position is set. Setup items
 * register themselves in a static keyed registry when constructed. A profile built from an XML
 * element reads one value for each item that GetAll returns. Many operations fetch a delegate by
 * number from Module1.Invoke, cast it to a private delegate type declared at the end of the class,
 * and call it.
 */
using ObdeTro;
using SharpDX;
using SharpDX.DirectInput;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;

namespace Dispatch
{
    /// <summary>
    /// One instance per side; the side decides the base name and every entity ID picked below.
    /// </summary>
    public class WindshieldWiper : IPanelHost
    {
        /// <summary>
        /// Four-position selector; its change handler is SetRange.
        /// </summary>
        private DiscreteInput selector;
        private IPanelHost powerSource;
        /// <summary>
        /// Overwritten on each loop pass in the constructor, so afterwards it holds the last
        /// callback created there.
        /// </summary>
        private WiperGate.StateSource gateState;
        private PilotInputBridge bridge;
        private bool isLeft;
        private bool positionChanged;

        /// <summary>
        /// Reads the selector on every access; nothing is cached.
        /// </summary>
        private int SelectorPosition => selector.GetPosition();

        /// <summary>
        /// Reflects the power panel's IsActive at the moment of reading.
        /// </summary>
        private bool HasPower => powerSource.IsActive();
        internal WindshieldWiper(PilotInputBridge inputBridge, bool left) : base("Wiper " + (left ? "left" : "right"))
        {
            bridge = inputBridge;
            isLeft = left;
            // Power comes from the first panel of the bridge's air data.
            powerSource = inputBridge.AirData.Panels[0];

            // Position order sets the numbering used everywhere below: Park=0, Int=1, Low=2,
            // High=3.
            selector = new DiscreteInput("Wiper " + (left ? "left" : "right"),
                EntityIds.Get(left ? GlobalEntityEnum.Wiper_Left_Selector_Position : GlobalEntityEnum.Wiper_Right_Selector_Position),
                Categories.Pedestal,
                new DiscreteInput.DiscreteInputHandler(SetRange),
                new string[] { "Park", "Int", "Low", "High" });

            string[] positions = selector.GetPositionNames();
            // The loop index is the same position number that the Is…Selected callbacks pass to
            // IsPositionSet.
            for (int i = 0; i < positions.Length; i++)
            {
                GlobalEntityEnum gateEntity;
                switch (i)
                {
                    case 1:
                        gateEntity = left ? GlobalEntityEnum.Wiper_Left_Selector_Int_Event : GlobalEntityEnum.Wiper_Right_Selector_Int_Event;
                        gateState = new WiperGate.StateSource(IsIntSelected);
                        break;

                    case 2:
                        gateEntity = left ? GlobalEntityEnum.Wiper_Left_Selector_Low_Event : GlobalEntityEnum.Wiper_Right_Selector_Low_Event;
                        gateState = new WiperGate.StateSource(IsLowSelected);
                        break;

                    case 3:
                        gateEntity = left ? GlobalEntityEnum.Wiper_Left_Selector_High_Event : GlobalEntityEnum.Wiper_Right_Selector_High_Event;
                        gateState = new WiperGate.StateSource(IsHighSelected);
                        break;

                    // Index 0 (Park) and any index above 3 get no gate.
                    default:
                        continue;
                }
                // The gate is not kept in a field. For the left Int position the name becomes
                // "Wiper left " + "Int" + "gate", giving "Wiper left Intgate".
                new WiperGate("Wiper " + (left ? "left " : "right ") + positions[i] + "gate", Categories.Pedestal, EntityIds.Get(gateEntity), gateState);
            }
        }

        /// <summary>
        /// Fetches delegate 945, casts it to SetPositionDelegate and calls it with this wiper; if
        /// the fetched object has another type, the cast throws InvalidCastException.
        /// </summary>
        private void SetPosition(int position)
        {
            ((SetPositionDelegate)Module1.Invoke.Invoke(945)).Invoke(this, position);
        }

        /// <summary>
        /// Backs the three gate callbacks; the result comes from delegate 946.
        /// </summary>
        private bool IsPositionSet(int position)
        {
            return ((IsPositionSetDelegate)Module1.Invoke.Invoke(946)).Invoke(this, position);
        }

        public override void SetAngle(double angle)
        {
            ((SetAngleDelegate)Module1.Invoke.Invoke(947)).Invoke(this, angle);
        }

        /// <summary>
        /// Selector change handler; the new position comes before the old one, matching the
        /// handler's argument order.
        /// </summary>
        private void SetRange(int newPosition, int oldPosition)
        {
            ((SetRangeDelegate)Module1.Invoke.Invoke(948)).Invoke(this, newPosition, oldPosition);
        }

        /// <summary>
        /// State callback for the Int gate, position 1.
        /// </summary>
        private bool IsIntSelected()
        {
            return IsPositionSet(1);
        }

        /// <summary>
        /// State callback for the Low gate, position 2.
        /// </summary>
        private bool IsLowSelected()
        {
            return IsPositionSet(2);
        }

        /// <summary>
        /// State callback for the High gate, position 3.
        /// </summary>
        private bool IsHighSelected()
        {
            return IsPositionSet(3);
        }

        /// <summary>
        /// Each signature takes the instance as its first parameter, so the fetched code can act on
        /// this object.
        /// </summary>
        private delegate void SetPositionDelegate(WindshieldWiper wiper, int position);
        private delegate bool IsPositionSetDelegate(WindshieldWiper wiper, int position);
        private delegate void SetAngleDelegate(WindshieldWiper wiper, double angle);
        private delegate void SetRangeDelegate(WindshieldWiper wiper, int newPosition, int oldPosition);
    }

    /// <summary>
    /// A named set of integer values keyed by setup item; profiles are also kept in a static
    /// dictionary by name.
    /// </summary>
    internal class CockpitSetupProfile
    {
        private string name;
        public string Name { get => name; private set => name = value; }
        /// <summary>
        /// Exact, case-sensitive comparison with "Default"; a null Name gives false.
        /// </summary>
        private bool IsDefault => Name == "Default";

        internal static void ResetToDefault()
        {
            ((ResetToDefaultDelegate)Module1.Invoke.Invoke(949)).Invoke();
        }

        internal static CockpitSetupProfile FromName(string profileName)
        {
            return ((FromNameDelegate)Module1.Invoke.Invoke(950)).Invoke(profileName);
        }

        internal void Rename(string newName)
        {
            ((RenameDelegate)Module1.Invoke.Invoke(951)).Invoke(this, newName);
        }

        /// <summary>
        /// Builds the whole document first, then writes it to "cockpitsetup.xml" relative to the
        /// current working directory, replacing any existing file.
        /// </summary>
        internal static void SaveToFile()
        {
            ToDocument().Save("cockpitsetup.xml");
        }

        internal static IEnumerable<string> GetProfileNames()
        {
            return ((GetProfileNamesDelegate)Module1.Invoke.Invoke(952)).Invoke();
        }

        internal static string GetDefaultName()
        {
            return ((GetDefaultNameDelegate)Module1.Invoke.Invoke(953)).Invoke();
        }

        internal int GetItemCount()
        {
            return ((GetItemCountDelegate)Module1.Invoke.Invoke(954)).Invoke(this);
        }

        internal int GetItemValue(CockpitSetupItemsEnum item)
        {
            return ((GetItemValueDelegate)Module1.Invoke.Invoke(955)).Invoke(this, item);
        }

        internal Dictionary<CockpitSetupItemsEnum, int> GetItemValues()
        {
            return ((GetItemValuesDelegate)Module1.Invoke.Invoke(956)).Invoke(this);
        }

        private static XDocument ToDocument()
        {
            return ((ToDocumentDelegate)Module1.Invoke.Invoke(957)).Invoke();
        }

        private XElement ToElement()
        {
            return ((ToElementDelegate)Module1.Invoke.Invoke(958)).Invoke(this);
        }

        /// <summary>
        /// Initialized inline, so it exists before any constructor body runs, including the copying
        /// constructor.
        /// </summary>
        private Dictionary<CockpitSetupItemsEnum, int> itemValues = new Dictionary<CockpitSetupItemsEnum, int>();

        /// <summary>
        /// A missing "name" attribute leaves Name null because of the ?. operator. If GetAll yields
        /// two items with the same key, the later value wins.
        /// </summary>
        private CockpitSetupProfile(XElement element)
        {
            Name = element.Attribute("name")?.Value;
            foreach (CockpitSetupItem item in CockpitSetupItem.GetAll())
            {
                int value = item.ReadValue(element);
                itemValues[item.itemKey] = value;
            }
        }

        /// <summary>
        /// Builds from an empty "default" element, so Name is null and each item reads from an
        /// element with no attributes or children.
        /// </summary>
        private CockpitSetupProfile() : this(new XElement("default"))
        {
        }

        /// <summary>
        /// Copies each value into this profile's own dictionary, so later changes to either profile
        /// do not affect the other.
        /// </summary>
        internal CockpitSetupProfile(CockpitSetupProfile source)
        {
            foreach (CockpitSetupItemsEnum key in source.itemValues.Keys)
            {
                itemValues[key] = source.itemValues[key];
            }
        }

        internal static CockpitSetupProfile LoadDefault()
        {
            return ((LoadDefaultDelegate)Module1.Invoke.Invoke(959)).Invoke();
        }

        internal void ApplyOverrides(Dictionary<string, string> overrides)
        {
            ((ApplyOverridesDelegate)Module1.Invoke.Invoke(960)).Invoke(this, overrides);
        }

        internal void SetItemValue(CockpitSetupItem item, int value)
        {
            ((SetItemValueDelegate)Module1.Invoke.Invoke(961)).Invoke(this, item, value);
        }

        internal static void RemoveProfile(string profileName)
        {
            ((RemoveProfileDelegate)Module1.Invoke.Invoke(962)).Invoke(profileName);
        }

        /// <summary>
        /// Shared by all instances and keyed by profile name.
        /// </summary>
        private static Dictionary<string, CockpitSetupProfile> profiles = new Dictionary<string, CockpitSetupProfile>();

        private delegate void ResetToDefaultDelegate();
        private delegate CockpitSetupProfile FromNameDelegate(string profileName);
        private delegate void RenameDelegate(CockpitSetupProfile profile, string newName);
        private delegate IEnumerable<string> GetProfileNamesDelegate();
        private delegate string GetDefaultNameDelegate();
        private delegate int GetItemCountDelegate(CockpitSetupProfile profile);
        private delegate int GetItemValueDelegate(CockpitSetupProfile profile, CockpitSetupItemsEnum item);
        private delegate Dictionary<CockpitSetupItemsEnum, int> GetItemValuesDelegate(CockpitSetupProfile profile);
        private delegate XDocument ToDocumentDelegate();
        private delegate XElement ToElementDelegate(CockpitSetupProfile profile);
        private delegate CockpitSetupProfile LoadDefaultDelegate();
        private delegate void ApplyOverridesDelegate(CockpitSetupProfile profile, Dictionary<string, string> overrides);
        private delegate void SetItemValueDelegate(CockpitSetupProfile profile, CockpitSetupItem item, int value);
        private delegate void RemoveProfileDelegate(string profileName);
    }

    /// <summary>
    /// A setup item that registers itself by its enum key when constructed.
    /// </summary>
    internal class CockpitSetupItem : SetupItemBase
    {
        /// <summary>
        /// Profiles use this key for their value dictionaries.
        /// </summary>
        internal CockpitSetupItemsEnum itemKey;

        internal static IEnumerable<string> GetAllNames()
        {
            return ((GetNamesDelegate)Module1.Invoke.Invoke(963)).Invoke();
        }

        internal static IEnumerable<CockpitSetupItem> FindByName(string itemName)
        {
            return ((FindByNameDelegate)Module1.Invoke.Invoke(964)).Invoke(itemName);
        }

        internal static IEnumerable<CockpitSetupItem> GetAll()
        {
            return ((GetAllDelegate)Module1.Invoke.Invoke(965)).Invoke();
        }

        /// <summary>
        /// The key's ToString text is passed as the second base argument. Constructing a second
        /// item with the same key replaces the first one in the registry.
        /// </summary>
        public CockpitSetupItem(string title, string section, string description, CockpitSetupItemsEnum key, int range) : base(title, key.ToString(), section, description, range)
        {
            itemKey = key;
            // Locks the static registry because item construction may happen on several threads.
            lock (items)
            {
                items[key] = this;
            }
        }

        /// <summary>
        /// The chained constructor registers the item first; the labels are set only afterwards.
        /// </summary>
        internal CockpitSetupItem(string title, string section, string description, CockpitSetupItemsEnum key, int range, params string[] labels) : this(title, section, description, key, range)
        {
            OptionLabels = labels;
        }

        internal string DisplayName
        {
            get
            {
                return ((GetDisplayNameDelegate)Module1.Invoke.Invoke(966)).Invoke(this);
            }
        }

        internal string GetOptionLabel(int option)
        {
            return ((GetOptionLabelDelegate)Module1.Invoke.Invoke(967)).Invoke(this, option);
        }

        /// <summary>
        /// Static registry of every constructed item; writes to it hold a lock on this dictionary.
        /// </summary>
        private static Dictionary<CockpitSetupItemsEnum, CockpitSetupItem> items = new Dictionary<CockpitSetupItemsEnum, CockpitSetupItem>();

        private delegate IEnumerable<string> GetNamesDelegate();
        private delegate IEnumerable<CockpitSetupItem> FindByNameDelegate(string itemName);
        private delegate IEnumerable<CockpitSetupItem> GetAllDelegate();
        private delegate string GetDisplayNameDelegate(CockpitSetupItem item);
        private delegate string GetOptionLabelDelegate(CockpitSetupItem item, int option);
    }
}
