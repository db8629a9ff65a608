/*
 * Builds a fixed list of cockpit set-up items once, registers a read/write pair for each with
 * SDKBinding, and holds the current SetupProfile that those reads and writes go through. The
 * private constructor creates the items, some only when DiskSet.instance license checks pass. It
 * then registers the bindings and loads the profile last, while DetachPciture hands out the
 * single, lazily built instance. LoadMethod, CheckActivator and ToggleProject change or replace
 * the profile and then invoke the propStoreLength callback if one is attached. Item 0's stored
 * value also decides whether weights are read, returned and formatted in pounds (nonzero) or
 * kilograms (zero).
 */
using LogicNP.CryptoLicensing;
using CyvoTor;
using BeldaLor;
using ObdeTro;
using System.Collections.Generic;
using System.Linq;
using System.Text;

///
/// Manager for Cockpit Set up
///
namespace ZenreVio
{
    /// <summary>
    /// Single instance reached through DetachPciture; the constructor is private, so outside code
    /// cannot construct a second set of items and bindings directly.
    /// </summary>
    internal sealed class OptionsOptions
    {
        /// <summary>
        /// Parameterless callback type for propStoreLength; it carries no detail of what changed,
        /// so a handler learns only that a change happened and must query the values itself.
        /// </summary>
        public delegate void ActionResolver();

        /// <summary>
        /// Null until the first DetachPciture get; set once there and returned on every later get.
        /// </summary>
        static private OptionsOptions instance;

        /// <summary>
        /// Change callback invoked after LoadMethod, CheckActivator and ToggleProject, but not
        /// after InsertNode or construction. It stays null when nothing is attached, and each
        /// caller checks for null before invoking. Being a public delegate field, += adds a handler
        /// while = replaces all attached ones.
        /// </summary>
        public OptionsOptions.ActionResolver propStoreLength;

        /// <summary>
        /// Current values of the set-up items. It is null until the last step of the constructor,
        /// and ToggleProject and InsertNode replace the reference, so other code should not cache
        /// it.
        /// </summary>
        private SetupProfile settings;

        /// <summary>
        /// Runs on the first DetachPciture get. Order matters: the items must exist before
        /// CloseDisk enumerates them for the SDK, and the profile is loaded last.
        /// </summary>
        private OptionsOptions()
        {
            // Each call passes three strings, an item id, a 0 or 1 flag and an optional array of
            // choice strings. The created objects are not stored here; the later methods reach
            // items only through MenuItemOptions' static calls. Item 0's second choice comes from
            // the same call as the unit text BatchBuildMethod shows when item 0 is nonzero.
            new MenuItemOptions(NetworkConverter.AttachTemplate(29661), NetworkConverter.AttachTemplate(29674), NetworkConverter.AttachTemplate(29687), (CockpitSetupItemsEnum)0, 0, new string[2]
    {
      NetworkConverter.AttachTemplate(29698),
      NetworkConverter.AttachTemplate(29649)
    });
            new MenuItemOptions(NetworkConverter.AttachTemplate(29703), NetworkConverter.AttachTemplate(20606), NetworkConverter.AttachTemplate(29687), (CockpitSetupItemsEnum)16, 0, new string[3]
    {
      NetworkConverter.AttachTemplate(29712),
      NetworkConverter.AttachTemplate(29733),
      NetworkConverter.AttachTemplate(29740)
    });
            new MenuItemOptions(NetworkConverter.AttachTemplate(29755), NetworkConverter.AttachTemplate(29780), NetworkConverter.AttachTemplate(29687), (CockpitSetupItemsEnum)21, 0, new string[2]
    {
      NetworkConverter.AttachTemplate(29789),
      NetworkConverter.AttachTemplate(29812)
    });
            // The third argument repeats across the list, including inside the gated blocks below;
            // five distinct values appear in that position, and from here on most items use this
            // one.
            new MenuItemOptions(NetworkConverter.AttachTemplate(29825), NetworkConverter.AttachTemplate(21624), NetworkConverter.AttachTemplate(29852), (CockpitSetupItemsEnum)1, 0);
            new MenuItemOptions(NetworkConverter.AttachTemplate(29867), NetworkConverter.AttachTemplate(29894), NetworkConverter.AttachTemplate(29852), (CockpitSetupItemsEnum)18, 0);
            new MenuItemOptions(NetworkConverter.AttachTemplate(29899), NetworkConverter.AttachTemplate(29928), NetworkConverter.AttachTemplate(29852), (CockpitSetupItemsEnum)34, 0);
            new MenuItemOptions(NetworkConverter.AttachTemplate(29947), NetworkConverter.AttachTemplate(18242), NetworkConverter.AttachTemplate(29852), (CockpitSetupItemsEnum)14, 0);
            new MenuItemOptions(NetworkConverter.AttachTemplate(29988), NetworkConverter.AttachTemplate(30029), NetworkConverter.AttachTemplate(29852), (CockpitSetupItemsEnum)26, 0);
            new MenuItemOptions(NetworkConverter.AttachTemplate(30048), NetworkConverter.AttachTemplate(30071), NetworkConverter.AttachTemplate(29852), (CockpitSetupItemsEnum)25, 0, new string[2]
    {
      NetworkConverter.AttachTemplate(30092),
      NetworkConverter.AttachTemplate(30111)
    });
            new MenuItemOptions(NetworkConverter.AttachTemplate(30130), NetworkConverter.AttachTemplate(30155), NetworkConverter.AttachTemplate(29852), (CockpitSetupItemsEnum)15, 1);
            new MenuItemOptions(NetworkConverter.AttachTemplate(30178), NetworkConverter.AttachTemplate(30201), NetworkConverter.AttachTemplate(29852), (CockpitSetupItemsEnum)22, 1);
            new MenuItemOptions(NetworkConverter.AttachTemplate(30222), NetworkConverter.AttachTemplate(30255), NetworkConverter.AttachTemplate(29852), (CockpitSetupItemsEnum)31, 1);
            // Items 19 and 36 are given the same two choice strings, as are items 67 and 68
            // further down.
            new MenuItemOptions(NetworkConverter.AttachTemplate(30284), NetworkConverter.AttachTemplate(30315), NetworkConverter.AttachTemplate(29852), (CockpitSetupItemsEnum)19, 1, new string[2]
    {
      NetworkConverter.AttachTemplate(30338),
      NetworkConverter.AttachTemplate(30355)
    });
            new MenuItemOptions(NetworkConverter.AttachTemplate(30376), NetworkConverter.AttachTemplate(30407), NetworkConverter.AttachTemplate(29852), (CockpitSetupItemsEnum)36, 1, new string[2]
    {
      NetworkConverter.AttachTemplate(30338),
      NetworkConverter.AttachTemplate(30355)
    });
            new MenuItemOptions(NetworkConverter.AttachTemplate(30436), NetworkConverter.AttachTemplate(30449), NetworkConverter.AttachTemplate(29852), (CockpitSetupItemsEnum)27, 0, new string[2]
    {
      NetworkConverter.AttachTemplate(19199),
      NetworkConverter.AttachTemplate(30462)
    });
            new MenuItemOptions(NetworkConverter.AttachTemplate(30471), NetworkConverter.AttachTemplate(30496), NetworkConverter.AttachTemplate(29852), (CockpitSetupItemsEnum)29, 0, new string[2]
    {
      NetworkConverter.AttachTemplate(30519),
      NetworkConverter.AttachTemplate(30540)
    });
            new MenuItemOptions(NetworkConverter.AttachTemplate(30565), NetworkConverter.AttachTemplate(30618), NetworkConverter.AttachTemplate(29852), (CockpitSetupItemsEnum)30, 0);
            new MenuItemOptions(NetworkConverter.AttachTemplate(30625), NetworkConverter.AttachTemplate(30660), NetworkConverter.AttachTemplate(29852), (CockpitSetupItemsEnum)33, 1);
            new MenuItemOptions(NetworkConverter.AttachTemplate(30679), NetworkConverter.AttachTemplate(30710), NetworkConverter.AttachTemplate(29852), (CockpitSetupItemsEnum)60, 1);
            new MenuItemOptions(NetworkConverter.AttachTemplate(30739), NetworkConverter.AttachTemplate(30788), NetworkConverter.AttachTemplate(29852), (CockpitSetupItemsEnum)35, 0);
            new MenuItemOptions(NetworkConverter.AttachTemplate(30811), NetworkConverter.AttachTemplate(30844), NetworkConverter.AttachTemplate(29852), (CockpitSetupItemsEnum)41, 1);
            new MenuItemOptions(NetworkConverter.AttachTemplate(30861), NetworkConverter.AttachTemplate(30920), NetworkConverter.AttachTemplate(29852), (CockpitSetupItemsEnum)45, 1);
            new MenuItemOptions(NetworkConverter.AttachTemplate(30935), NetworkConverter.AttachTemplate(21339), NetworkConverter.AttachTemplate(29852), (CockpitSetupItemsEnum)54, 0);
            new MenuItemOptions(NetworkConverter.AttachTemplate(31012), NetworkConverter.AttachTemplate(31079), NetworkConverter.AttachTemplate(29852), (CockpitSetupItemsEnum)65, 0);
            new MenuItemOptions(NetworkConverter.AttachTemplate(31116), NetworkConverter.AttachTemplate(31175), NetworkConverter.AttachTemplate(29852), (CockpitSetupItemsEnum)72, 0, new string[3]
    {
      NetworkConverter.AttachTemplate(31210),
      NetworkConverter.AttachTemplate(31215),
      NetworkConverter.AttachTemplate(31220)
    });
            new MenuItemOptions(NetworkConverter.AttachTemplate(31223), NetworkConverter.AttachTemplate(31262), NetworkConverter.AttachTemplate(29852), (CockpitSetupItemsEnum)69, 0, new string[2]
    {
      NetworkConverter.AttachTemplate(31285),
      NetworkConverter.AttachTemplate(19199)
    });
            new MenuItemOptions(NetworkConverter.AttachTemplate(31298), NetworkConverter.AttachTemplate(31353), NetworkConverter.AttachTemplate(29852), (CockpitSetupItemsEnum)75, 0, new string[2]
    {
      NetworkConverter.AttachTemplate(31404),
      NetworkConverter.AttachTemplate(31419)
    });
            new MenuItemOptions(NetworkConverter.AttachTemplate(31428), NetworkConverter.AttachTemplate(31483), NetworkConverter.AttachTemplate(29852), (CockpitSetupItemsEnum)78, 0);
            // The third argument switches to a new value here, shared by items 2 through 13, 17,
            // 23 and 24; items 3 through 17 carry flag 1, the rest flag 0.
            new MenuItemOptions(NetworkConverter.AttachTemplate(31518), NetworkConverter.AttachTemplate(31537), NetworkConverter.AttachTemplate(31554), (CockpitSetupItemsEnum)2, 0);
            new MenuItemOptions(NetworkConverter.AttachTemplate(31565), NetworkConverter.AttachTemplate(31584), NetworkConverter.AttachTemplate(31554), (CockpitSetupItemsEnum)3, 1);
            new MenuItemOptions(NetworkConverter.AttachTemplate(31601), NetworkConverter.AttachTemplate(31618), NetworkConverter.AttachTemplate(31554), (CockpitSetupItemsEnum)4, 1);
            new MenuItemOptions(NetworkConverter.AttachTemplate(31633), NetworkConverter.AttachTemplate(31650), NetworkConverter.AttachTemplate(31554), (CockpitSetupItemsEnum)5, 1);
            new MenuItemOptions(NetworkConverter.AttachTemplate(31665), NetworkConverter.AttachTemplate(31682), NetworkConverter.AttachTemplate(31554), (CockpitSetupItemsEnum)6, 1);
            new MenuItemOptions(NetworkConverter.AttachTemplate(31697), NetworkConverter.AttachTemplate(31714), NetworkConverter.AttachTemplate(31554), (CockpitSetupItemsEnum)7, 1);
            new MenuItemOptions(NetworkConverter.AttachTemplate(31729), NetworkConverter.AttachTemplate(31746), NetworkConverter.AttachTemplate(31554), (CockpitSetupItemsEnum)8, 1);
            new MenuItemOptions(NetworkConverter.AttachTemplate(31761), NetworkConverter.AttachTemplate(31776), NetworkConverter.AttachTemplate(31554), (CockpitSetupItemsEnum)9, 1);
            new MenuItemOptions(NetworkConverter.AttachTemplate(31789), NetworkConverter.AttachTemplate(31804), NetworkConverter.AttachTemplate(31554), (CockpitSetupItemsEnum)10, 1);
            new MenuItemOptions(NetworkConverter.AttachTemplate(31817), NetworkConverter.AttachTemplate(31832), NetworkConverter.AttachTemplate(31554), (CockpitSetupItemsEnum)11, 1);
            new MenuItemOptions(NetworkConverter.AttachTemplate(31845), NetworkConverter.AttachTemplate(31860), NetworkConverter.AttachTemplate(31554), (CockpitSetupItemsEnum)12, 1);
            new MenuItemOptions(NetworkConverter.AttachTemplate(31873), NetworkConverter.AttachTemplate(31888), NetworkConverter.AttachTemplate(31554), (CockpitSetupItemsEnum)13, 1);
            new MenuItemOptions(NetworkConverter.AttachTemplate(31901), NetworkConverter.AttachTemplate(31930), NetworkConverter.AttachTemplate(31554), (CockpitSetupItemsEnum)17, 1);
            new MenuItemOptions(NetworkConverter.AttachTemplate(31947), NetworkConverter.AttachTemplate(31980), NetworkConverter.AttachTemplate(31554), (CockpitSetupItemsEnum)23, 0, new string[2]
    {
      NetworkConverter.AttachTemplate(32001),
      NetworkConverter.AttachTemplate(32042)
    });
            new MenuItemOptions(NetworkConverter.AttachTemplate(32059), NetworkConverter.AttachTemplate(32096), NetworkConverter.AttachTemplate(31554), (CockpitSetupItemsEnum)24, 0);
            new MenuItemOptions(NetworkConverter.AttachTemplate(32119), NetworkConverter.AttachTemplate(32144), NetworkConverter.AttachTemplate(32169), (CockpitSetupItemsEnum)32, 0);
            new MenuItemOptions(NetworkConverter.AttachTemplate(32184), NetworkConverter.AttachTemplate(32205), NetworkConverter.AttachTemplate(32169), (CockpitSetupItemsEnum)38, 1, new string[3]
    {
      NetworkConverter.AttachTemplate(32224),
      NetworkConverter.AttachTemplate(32251),
      NetworkConverter.AttachTemplate(32264)
    });
            new MenuItemOptions(NetworkConverter.AttachTemplate(32281), NetworkConverter.AttachTemplate(32308), NetworkConverter.AttachTemplate(32169), (CockpitSetupItemsEnum)37, 1, new string[2]
    {
      NetworkConverter.AttachTemplate(32333),
      NetworkConverter.AttachTemplate(32340)
    });
            new MenuItemOptions(NetworkConverter.AttachTemplate(32347), NetworkConverter.AttachTemplate(32374), NetworkConverter.AttachTemplate(32169), (CockpitSetupItemsEnum)39, 1, new string[2]
    {
      NetworkConverter.AttachTemplate(32399),
      NetworkConverter.AttachTemplate(32414)
    });
            new MenuItemOptions(NetworkConverter.AttachTemplate(32429), NetworkConverter.AttachTemplate(32470), NetworkConverter.AttachTemplate(32169), (CockpitSetupItemsEnum)40, 1, new string[2]
    {
      NetworkConverter.AttachTemplate(32499),
      NetworkConverter.AttachTemplate(32510)
    });
            new MenuItemOptions(NetworkConverter.AttachTemplate(32525), NetworkConverter.AttachTemplate(32568), NetworkConverter.AttachTemplate(32169), (CockpitSetupItemsEnum)42, 1);
            new MenuItemOptions(NetworkConverter.AttachTemplate(32589), NetworkConverter.AttachTemplate(32616), NetworkConverter.AttachTemplate(32169), (CockpitSetupItemsEnum)44, 1, new string[3]
    {
      NetworkConverter.AttachTemplate(32643),
      NetworkConverter.AttachTemplate(32668),
      NetworkConverter.AttachTemplate(32687)
    });
            // Largest choice list in the set: six strings for item 46.
            new MenuItemOptions(NetworkConverter.AttachTemplate(32710), NetworkConverter.AttachTemplate(32743), NetworkConverter.AttachTemplate(32169), (CockpitSetupItemsEnum)46, 0, new string[6]
    {
      NetworkConverter.AttachTemplate(32756),
      NetworkConverter.AttachTemplate(32767),
      NetworkConverter.AttachTemplate(32780),
      NetworkConverter.AttachTemplate(32805),
      NetworkConverter.AttachTemplate(32832),
      NetworkConverter.AttachTemplate(32889)
    });
            new MenuItemOptions(NetworkConverter.AttachTemplate(32948), NetworkConverter.AttachTemplate(33047), NetworkConverter.AttachTemplate(32169), (CockpitSetupItemsEnum)47, 1);
            new MenuItemOptions(NetworkConverter.AttachTemplate(33072), NetworkConverter.AttachTemplate(33125), NetworkConverter.AttachTemplate(32169), (CockpitSetupItemsEnum)48, 0, new string[2]
    {
      NetworkConverter.AttachTemplate(33158),
      NetworkConverter.AttachTemplate(33171)
    });
            new MenuItemOptions(NetworkConverter.AttachTemplate(33184), NetworkConverter.AttachTemplate(33233), NetworkConverter.AttachTemplate(32169), (CockpitSetupItemsEnum)52, 0, new string[2]
    {
      NetworkConverter.AttachTemplate(19199),
      NetworkConverter.AttachTemplate(33264)
    });
            new MenuItemOptions(NetworkConverter.AttachTemplate(33303), NetworkConverter.AttachTemplate(33362), NetworkConverter.AttachTemplate(32169), (CockpitSetupItemsEnum)56, 0);
            new MenuItemOptions(NetworkConverter.AttachTemplate(33395), NetworkConverter.AttachTemplate(33450), NetworkConverter.AttachTemplate(32169), (CockpitSetupItemsEnum)74, 0);
            new MenuItemOptions(NetworkConverter.AttachTemplate(33499), NetworkConverter.AttachTemplate(33536), NetworkConverter.AttachTemplate(32169), (CockpitSetupItemsEnum)76, 0, new string[2]
    {
      NetworkConverter.AttachTemplate(19199),
      NetworkConverter.AttachTemplate(33569)
    });
            new MenuItemOptions(NetworkConverter.AttachTemplate(33580), NetworkConverter.AttachTemplate(33665), NetworkConverter.AttachTemplate(32169), (CockpitSetupItemsEnum)77, 0, new string[2]
    {
      NetworkConverter.AttachTemplate(33712),
      NetworkConverter.AttachTemplate(33717)
    });
            new MenuItemOptions(NetworkConverter.AttachTemplate(33724), NetworkConverter.AttachTemplate(33771), NetworkConverter.AttachTemplate(33788), (CockpitSetupItemsEnum)28, 0);
            new MenuItemOptions(NetworkConverter.AttachTemplate(33803), NetworkConverter.AttachTemplate(33852), NetworkConverter.AttachTemplate(33788), (CockpitSetupItemsEnum)49, 1);
            new MenuItemOptions(NetworkConverter.AttachTemplate(33893), NetworkConverter.AttachTemplate(33918), NetworkConverter.AttachTemplate(33788), (CockpitSetupItemsEnum)61, 1);
            // Item 50 is created only when the license reports the given feature flag or when rd,
            // commercial or academic is set; otherwise it is never constructed here.
            if (DiskSet.instance.hasFeature((LicenseFeatures)256UL) || DiskSet.instance.rd || (DiskSet.instance.commercial || DiskSet.instance.academic))
                new MenuItemOptions(NetworkConverter.AttachTemplate(33939), NetworkConverter.AttachTemplate(33984), NetworkConverter.AttachTemplate(32169), (CockpitSetupItemsEnum)50, 0, new string[2]
        {
          NetworkConverter.AttachTemplate(34011),
          NetworkConverter.AttachTemplate(34026)
        });
            // Item 53 depends on rd or on QueueTree.keywordsCount.isEnabled, both read once during
            // construction, so a later change to either does not add the item.
            if (DiskSet.instance.rd || QueueTree.keywordsCount.isEnabled)
                new MenuItemOptions(NetworkConverter.AttachTemplate(34043), NetworkConverter.AttachTemplate(34076), NetworkConverter.AttachTemplate(32169), (CockpitSetupItemsEnum)53, 0);
            // Items 51, 66 and 70 use the rd/commercial/academic test from item 50 but without the
            // feature-flag alternative.
            if (DiskSet.instance.rd || (DiskSet.instance.commercial || DiskSet.instance.academic))
            {
                new MenuItemOptions(NetworkConverter.AttachTemplate(34107), NetworkConverter.AttachTemplate(34136), NetworkConverter.AttachTemplate(29852), (CockpitSetupItemsEnum)51, 0, new string[3]
        {
          NetworkConverter.AttachTemplate(31419),
          NetworkConverter.AttachTemplate(34157),
          NetworkConverter.AttachTemplate(34170)
        });
                new MenuItemOptions(NetworkConverter.AttachTemplate(34185), NetworkConverter.AttachTemplate(34232), NetworkConverter.AttachTemplate(33788), (CockpitSetupItemsEnum)66, 0);
                new MenuItemOptions(NetworkConverter.AttachTemplate(34271), NetworkConverter.AttachTemplate(34310), NetworkConverter.AttachTemplate(32169), (CockpitSetupItemsEnum)70, 0, new string[2]
        {
          NetworkConverter.AttachTemplate(34345),
          NetworkConverter.AttachTemplate(34370)
        });
            }
            // Item 20 is built whatever the license state, after the gated items above.
            new MenuItemOptions(NetworkConverter.AttachTemplate(34403), NetworkConverter.AttachTemplate(34434), NetworkConverter.AttachTemplate(29852), (CockpitSetupItemsEnum)20, 0, new string[2]
    {
      NetworkConverter.AttachTemplate(34463),
      NetworkConverter.AttachTemplate(34490)
    });
            // Seven items here need rd or commercial; academic alone does not enable them, unlike
            // the two blocks above.
            if (DiskSet.instance.rd || DiskSet.instance.commercial)
            {
                new MenuItemOptions(NetworkConverter.AttachTemplate(34517), NetworkConverter.AttachTemplate(34550), NetworkConverter.AttachTemplate(32169), (CockpitSetupItemsEnum)59, 0);
                new MenuItemOptions(NetworkConverter.AttachTemplate(34579), NetworkConverter.AttachTemplate(34612), NetworkConverter.AttachTemplate(32169), (CockpitSetupItemsEnum)62, 0);
                new MenuItemOptions(NetworkConverter.AttachTemplate(34643), NetworkConverter.AttachTemplate(34682), NetworkConverter.AttachTemplate(32169), (CockpitSetupItemsEnum)73, 0, new string[2]
        {
          NetworkConverter.AttachTemplate(34709),
          NetworkConverter.AttachTemplate(32264)
        });
                new MenuItemOptions(NetworkConverter.AttachTemplate(34724), NetworkConverter.AttachTemplate(34751), NetworkConverter.AttachTemplate(32169), (CockpitSetupItemsEnum)67, 0, new string[2]
        {
          NetworkConverter.AttachTemplate(34772),
          NetworkConverter.AttachTemplate(34795)
        });
                new MenuItemOptions(NetworkConverter.AttachTemplate(34814), NetworkConverter.AttachTemplate(34847), NetworkConverter.AttachTemplate(32169), (CockpitSetupItemsEnum)68, 0, new string[2]
        {
          NetworkConverter.AttachTemplate(34772),
          NetworkConverter.AttachTemplate(34795)
        });
                new MenuItemOptions(NetworkConverter.AttachTemplate(34874), NetworkConverter.AttachTemplate(34893), NetworkConverter.AttachTemplate(33788), (CockpitSetupItemsEnum)63, 0);
                new MenuItemOptions(NetworkConverter.AttachTemplate(34918), NetworkConverter.AttachTemplate(34937), NetworkConverter.AttachTemplate(33788), (CockpitSetupItemsEnum)64, 0);
            }
            // Items 58 and 79 are created only when rd is set.
            if (DiskSet.instance.rd)
            {
                new MenuItemOptions(NetworkConverter.AttachTemplate(34972), NetworkConverter.AttachTemplate(34993), NetworkConverter.AttachTemplate(33788), (CockpitSetupItemsEnum)58, 0);
                new MenuItemOptions(NetworkConverter.AttachTemplate(35012), NetworkConverter.AttachTemplate(35029), NetworkConverter.AttachTemplate(32169), (CockpitSetupItemsEnum)79, 0, new string[2]
        {
          NetworkConverter.AttachTemplate(19199),
          NetworkConverter.AttachTemplate(35044)
        });
            }
            // Items 57 and 71 are unconditional and are the last ones built.
            new MenuItemOptions(NetworkConverter.AttachTemplate(35061), NetworkConverter.AttachTemplate(35136), NetworkConverter.AttachTemplate(32169), (CockpitSetupItemsEnum)57, 0);
            new MenuItemOptions(NetworkConverter.AttachTemplate(35167), NetworkConverter.AttachTemplate(35202), NetworkConverter.AttachTemplate(32169), (CockpitSetupItemsEnum)71, 0, new string[3]
    {
      NetworkConverter.AttachTemplate(35233),
      NetworkConverter.AttachTemplate(35246),
      NetworkConverter.AttachTemplate(35281)
    });
            // Static step on SetupProfile, run after every item has been built and before the
            // bindings are registered.
            SetupProfile.CloseDisk();
            // Registers an SDK config element for each item that MenuItemOptions.BatchBuildStub
            // returns.
            this.CloseDisk();
            // Bindings depend on this profile: until this assignment settings is null, and a Read
            // or Write reaching it earlier would throw a NullReferenceException.
            this.settings = SetupProfile.BatchBuildMethod();
        }

        /// <summary>
        /// The first get runs the full constructor, including SDK registration and the profile
        /// load; later gets return the stored instance.
        /// </summary>
        internal static OptionsOptions DetachPciture
        {
            get
            {
                if (OptionsOptions.instance == null)
                    OptionsOptions.instance = new OptionsOptions();
                return OptionsOptions.instance;
            }
        }

        ///
        /// Tell the SDK about all our options.
        ///
        internal void CloseDisk()
        {
            // Enumerates the full item list from MenuItemOptions.BatchBuildStub, not a
            // per-category subset as AddMenu does.
            using (IEnumerator<MenuItemOptions> enumerator = MenuItemOptions.BatchBuildStub().GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    // A fresh binding per item is needed because the reader and writer delegates
                    // take no item argument; each binding carries its own option and owner.
                    OptionsOptions.OptionBinding binding = new OptionsOptions.OptionBinding();
                    binding.owner = this;
                    binding.option = enumerator.Current;
                    // The SDK receives the item plus Read and Write. Reads return the profile's
                    // current value, and writes go through LoadMethod, which also fires
                    // propStoreLength.
                    SDKBinding.addConfigElement(new ConfigSDKBinding((BaseCockpitSetupItem)binding.option, new ConfigSDKBinding.readerDelegate(binding.Read), new ConfigSDKBinding.writerDelegate(binding.Write)));
                }
            }
        }

        internal int BatchBuildStub()
        {
            // The result comes from whichever SetupProfile was last assigned to settings.
            return this.settings.CheckActivator();
        }

        internal string[] FindSelection()
        {
            // ToArray copies MenuItemOptions.DetachPciture() into a new array, so callers can keep
            // or change it without touching the source sequence.
            return Enumerable.ToArray<string>(MenuItemOptions.DetachPciture());
        }

        /// <summary>
        /// Concatenates, with no separator, the text each item in the category produces for its
        /// current stored value. If the category yields no items, the result is an empty string.
        /// </summary>
        internal string AddMenu(string category)
        {
            StringBuilder stringBuilder1 = new StringBuilder();
            using (IEnumerator<MenuItemOptions> enumerator = MenuItemOptions.CloseDisk(category).GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    MenuItemOptions menuItemOptions = enumerator.Current;
                    // The item's enum id (its propStoreLength field) is looked up in the profile,
                    // and the item formats its own text from that value; the Append return value
                    // is not needed.
                    StringBuilder stringBuilder2 = stringBuilder1.Append(menuItemOptions.AddMenu(this.settings.InsertNode(menuItemOptions.propStoreLength)));
                }
            }
            return stringBuilder1.ToString();
        }

        internal string SearchConnection()
        {
            // Static call on SetupProfile; the current settings instance plays no part in the
            // result.
            return SetupProfile.LoadMethod();
        }

        /// <summary>
        /// Writes one item's value into the current profile, then notifies the listener. The SDK
        /// reaches this through OptionBinding.Write.
        /// </summary>
        internal void LoadMethod(MenuItemOptions option, int value)
        {
            this.settings.OrderMenuItem(option, value);
            // Without a listener the write still takes effect; only the notification is skipped.
            if (this.propStoreLength == null)
                return;
            this.propStoreLength();
        }

        /// <summary>
        /// Bulk form of LoadMethod: the whole string dictionary is handed to the profile, and the
        /// callback fires once after all entries rather than once per entry.
        /// </summary>
        internal void CheckActivator(Dictionary<string, string> values)
        {
            this.settings.NavigateConnection(values);
            if (this.propStoreLength == null)
                return;
            this.propStoreLength();
        }

        /// <summary>
        /// Empty text is ignored and leaves settings untouched. Unlike the other writers, this
        /// method does not invoke propStoreLength.
        /// </summary>
        internal void InsertNode(string text)
        {
            if (text.Length <= 0)
                return;
            this.settings.FindSelection(text);
            // The settings object is replaced with a new SetupProfile built from the old one after the
            // text is applied. Code holding the previous settings reference does not see the
            // change.
            this.settings = new SetupProfile(this.settings);
        }

        /// <summary>
        /// Passes the path to SetupProfile's static FormatXmlFile; the current settings object is
        /// not handed over and is not changed here.
        /// </summary>
        internal void SortDeployment(string path)
        {
            SetupProfile.FormatXmlFile(path);
        }

        /// <summary>
        /// Replaces the whole profile with the one SetupProfile.BatchBuildStub builds from the
        /// path, then notifies listeners. The earlier reference is dropped, not merged.
        /// </summary>
        internal void ToggleProject(string path)
        {
            this.settings = SetupProfile.BatchBuildStub(path);
            if (this.propStoreLength == null)
                return;
            this.propStoreLength();
        }

        /// <summary>
        /// Turns a number into a Weight, using item 0 as the unit switch: nonzero means pounds,
        /// zero means kilograms. For example, value 70 with item 0 at 0 gives Weight.fromKg(70),
        /// and with item 0 at 1 it gives Weight.fromlbs(70).
        /// </summary>
        internal Weight GenerateStream(double value)
        {
            // Item 0 is read from the current profile on each call, not cached, so a ToggleProject
            // or LoadMethod change applies to the next conversion.
            if (this.settings.InsertNode((CockpitSetupItemsEnum)0) != 0)
                return Weight.fromlbs(value);
            else
                return Weight.fromKg(value);
        }

        /// <summary>
        /// Inverse of the overload above under the same item 0 test, so both overloads read and
        /// write numbers in the same unit.
        /// </summary>
        internal double GenerateStream(Weight weight)
        {
            if (this.settings.InsertNode((CockpitSetupItemsEnum)0) != 0)
                return weight.lbs;
            else
                return weight.kg;
        }

        /// <summary>
        /// Formats a weight for display in the unit chosen by item 0. ComponentInfo.DisableDisk
        /// first combines the format template with the unit text, and the result becomes the
        /// string.Format pattern, with the number as its single argument.
        /// </summary>
        internal string BatchBuildMethod(Weight weight)
        {
            // Same item 0 test as GenerateStream, read the other way round: zero here means
            // kilograms.
            bool isKilograms = this.settings.InsertNode((CockpitSetupItemsEnum)0) == 0;
            string format = NetworkConverter.AttachTemplate(29636);
            // The pounds text comes from the same call used for item 0's second choice in the
            // constructor.
            string unit = isKilograms ? NetworkConverter.AttachTemplate(29656) : NetworkConverter.AttachTemplate(29649);
            return string.Format(ComponentInfo.DisableDisk(format, unit), (object)(isKilograms ? weight.kg : weight.lbs));
        }

        /// <summary>
        /// Returns the profile's item-to-value map as SortDeployment builds it.
        /// </summary>
        internal Dictionary<CockpitSetupItemsEnum, int> NavigateConnection()
        {
            return this.settings.SortDeployment();
        }

        /// <summary>
        /// Current stored value for one item; OptionBinding.Read goes through here.
        /// </summary>
        internal int OrderMenuItem(CockpitSetupItemsEnum item)
        {
            return this.settings.InsertNode(item);
        }

        /// <summary>
        /// Adapter that pairs one item with its owner, so the SDK's argument-free reader and writer
        /// delegates know which item they serve.
        /// </summary>
        private sealed class OptionBinding
        {
            /// <summary>
            /// Item whose enum id, held in its propStoreLength field, selects the stored value.
            /// </summary>
            public MenuItemOptions option;
            /// <summary>
            /// Set to the singleton in CloseDisk; writes go through it so the change callback
            /// fires.
            /// </summary>
            public OptionsOptions owner;

            /// <summary>
            /// Reads from the owner's settings at call time, so it follows any replacement made by
            /// ToggleProject or InsertNode.
            /// </summary>
            internal int Read()
            {
                return this.owner.OrderMenuItem(this.option.propStoreLength);
            }

            /// <summary>
            /// Routes through LoadMethod rather than writing the profile directly, so
            /// propStoreLength fires after each SDK write.
            /// </summary>
            internal void Write(int value)
            {
                this.owner.LoadMethod(this.option, value);
            }
        }
    }
}
