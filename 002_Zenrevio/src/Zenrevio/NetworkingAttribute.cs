/*
 * Holds licence state for the product and its options. ControlStack is filled either by decoding
 * two native handles through NavigatorType.DecodeLicenseCore or by one of the OrderMenuItem
 * factories, which build an evaluation record in memory. Its Version can later be rewritten by
 * FormatXmlFile, and ProcessDirectory packs product, key and a grace-period day count into a
 * PageEventArgs. ToolboxQueue describes option letters for the simulator chosen by
 * PcitureStack.LoadMethod, and reads the purchased list through a static StubFactory that must be
 * registered before InsertNode or AddMenu is read. BuilderType maps each base product type to a
 * fixed integer, and EmulatorEditor wraps a stored key's path and non-empty content.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace ZenreVio
{
    /// <summary>
    /// Carries a product, an activation key and a FunctionType; the three-argument constructor
    /// makes sure the FunctionType is filled even when the caller passes null.
    /// </summary>
    internal sealed class PageEventArgs
    {
        /// <summary>
        /// Leaves all three properties null; unlike the other constructor it does not supply a
        /// FunctionType.
        /// </summary>
        public PageEventArgs()
        {
        }

        public PageEventArgs(ClientQueue productVersion, string activationKey, FunctionType errorCode)
        {
            this.ProductName = productVersion;
            this.ActivationKey = activationKey;
            this.ErrorCode = errorCode;
            // Starts as null and goes by ref to DomainScope.DisableDisk, so whatever that call
            // leaves in it, null included, is what the new FunctionType receives.
            int? gracePeriod = null;
            // Only a null errorCode reaches this branch; a FunctionType passed in by the caller is
            // kept untouched.
            if (this.ErrorCode == null)
            {
                DomainScope.DisableDisk(ref gracePeriod);
                this.ErrorCode = new FunctionType(gracePeriod);
            }
        }

        public ClientQueue ProductName { get; set; }

        public string ActivationKey { get; set; }

        public FunctionType ErrorCode { get; set; }
    }

    internal sealed partial class ControlStack
    {
        public ClientQueue ProductName { get; private set; }

        public CyvoTor.Lic.Core.LicenseType ToggleProject { get; private set; }

        public string Version { get; private set; }

        public bool VersionDateBased { get; private set; }

        public string UpgradeVersion { get; private set; }

        public string CustomerName { get; private set; }

        public string CompanyName { get; private set; }

        public string CustomerEmail { get; private set; }

        public IList<ToolboxQueue> PurchasedOptions { get; private set; }

        /// <summary>
        /// Publicly settable. EditPane looks only at whether it has a value, never at the value
        /// itself, to choose which grace span to subtract.
        /// </summary>
        public int? GracePeriodOverride { get; set; }

        /// <summary>
        /// Null means no expiry date; EditPane and CopyImage then return null, and the second
        /// factory stores int.MaxValue days.
        /// </summary>
        public DateTime? LicenseExpiration { get; private set; }

        /// <summary>
        /// The second factory computes this with today's date counted as a day, so an expiry on the
        /// reference date gives 1, not 0.
        /// </summary>
        public int DaysUntilLicenseExpiration { get; private set; }

        public string ActivationKey { get; set; }

        public DateTime? IssuedDate { get; set; }

        /// <summary>
        /// Set only by BatchBuildMethod, from the decoded IssuedExpirationDate; the factories never
        /// assign it.
        /// </summary>
        public DateTime? GenerateStream { get; private set; }

        /// <summary>
        /// Copies every field of the decoded licence data onto this instance, so the result is only
        /// as complete as what DecodeLicenseCore returns.
        /// </summary>
        private void BatchBuildMethod(nint version, nint expiryDate, ClientQueue productVersion, string locationKey)
        {
            NavigatorType licenseData = NavigatorType.DecodeLicenseCore(version, expiryDate, productVersion, locationKey);
            this.ProductName = licenseData.ProductVersion;
            this.ToggleProject = licenseData.Type;
            this.ActivationKey = licenseData.ActivationKey;
            this.GenerateStream = licenseData.IssuedExpirationDate;
            this.IssuedDate = licenseData.IssuedDate;
            this.Version = licenseData.Version;
            this.VersionDateBased = licenseData.VersionDateBased;
            this.UpgradeVersion = licenseData.UpgradeVersion;
            this.GracePeriodOverride = licenseData.GracePeriodOverride;
            this.LicenseExpiration = licenseData.LicenseExpiration;
            this.DaysUntilLicenseExpiration = licenseData.DaysUntilLicenseExpiration;
            this.CustomerName = licenseData.CustomerName;
            this.CompanyName = licenseData.CompanyName;
            this.CustomerEmail = licenseData.CustomerEmail;
            this.PurchasedOptions = licenseData.PurchasedOptions;
        }

        /// <summary>
        /// Used only by the OrderMenuItem factories through object initializers. The empty list
        /// keeps PurchasedOptions non-null until the initializer overwrites it.
        /// </summary>
        private ControlStack()
        {
            PurchasedOptions = new List<ToolboxQueue>();
        }

        /// <summary>
        /// Does not chain to the private constructor, so PurchasedOptions is exactly what the
        /// decoder supplies, null included.
        /// </summary>
        public ControlStack(nint version, nint expiryDate, ClientQueue productVersion, string locationKey)
        {
            this.BatchBuildMethod(version, expiryDate, productVersion, locationKey);
        }

        /// <summary>
        /// Reads Version as UTF-8 text. A value that parses as a boolean marks a date-based licence
        /// and causes expiryDate to be decoded; any other text is kept as the upgrade string.
        /// </summary>
        private void NavigateConnection(nint version, string expiryDate, CyvoTor.Lic.Core.LicenseType datestring)
        {
            this.Version = Encoding.UTF8.GetString((byte[])(object)version);
            // Trailing NUL padding is removed so the parse sees only the text; for example
            // "True\0\0" becomes "True".
            this.Version = this.Version.TrimEnd(new char[] { '\0' });
            bool expirationDate;
            if (bool.TryParse(this.Version, out expirationDate))
            {
                // The parsed value is stored as is, so "False" also takes this branch:
                // VersionDateBased becomes false, LicenseExpiration is still decoded, and
                // UpgradeVersion is left unchanged.
                this.VersionDateBased = expirationDate;
                this.LicenseExpiration = NavigatorType.DecodeDate(expiryDate);
            }
            else
            {
                this.VersionDateBased = false;
                this.UpgradeVersion = this.Version;
            }
        }

        /// <summary>
        /// Builds an evaluation record with no expiry, zero days and placeholder customer fields.
        /// Version is the text of false, and VersionDateBased is true. A non-null purchasedOptions
        /// list is stored as the same reference, so later changes to it show here; null gives an
        /// empty list.
        /// </summary>
        public static ControlStack OrderMenuItem(CyvoTor.Lic.Core.LicenseType type, IList<ToolboxQueue> purchasedOptions = null)
        {
            return new ControlStack
            {
                ToggleProject = type,
                VersionDateBased = true,
                Version = false.ToString(),
                LicenseExpiration = ((DateTime?)null),
                DaysUntilLicenseExpiration = 0,
                GracePeriodOverride = NavigatorType.ImmutablePoints,
                CustomerName = "Evaluation Copy",
                CompanyName = "Evaluation Copy",
                CustomerEmail = "Evaluation Copy",
                UpgradeVersion = NetworkConverter.AttachTemplate(8157),
                ActivationKey = null,
                PurchasedOptions = ((purchasedOptions == null) ? new List<ToolboxQueue>() : purchasedOptions),
                IssuedDate = ((DateTime?)null)
            };
        }

        /// <summary>
        /// Builds a record whose options come from the characters of upgradeVersion, and whose day
        /// count runs from the date in Arrow.PluginType.DecodedRun up to the expiry, inclusive. For
        /// example, an expiry two days after that date gives 2 + 1 = 3, and a null expiry gives
        /// int.MaxValue. Null name, company or email arguments fall back to "Evaluation Copy".
        /// </summary>
        public static ControlStack OrderMenuItem(CyvoTor.Lic.Core.LicenseType type, DateTime? licenseExpiration, string upgradeVersion, bool ignorePurchasedOptions, string customerName = null, string companyName = null, string customerEmail = null)
        {
            return new ControlStack
            {
                ToggleProject = type,
                VersionDateBased = false,
                Version = upgradeVersion,
                LicenseExpiration = licenseExpiration,
                DaysUntilLicenseExpiration = licenseExpiration.HasValue ? ((licenseExpiration.Value.Date - Arrow.PluginType.DecodedRun.Date).Days + 1) : int.MaxValue,
                GracePeriodOverride = NavigatorType.ImmutablePoints,
                CustomerName = ((customerName != null) ? customerName : "Evaluation Copy"),
                CompanyName = ((companyName != null) ? companyName : "Evaluation Copy"),
                CustomerEmail = ((customerEmail != null) ? customerEmail : "Evaluation Copy"),
                UpgradeVersion = upgradeVersion,
                ActivationKey = null,
                PurchasedOptions = new List<ToolboxQueue>(from c in upgradeVersion
                                                         where !ignorePurchasedOptions || (ignorePurchasedOptions && c == 'R')
                                                         select ToolboxQueue.FindSelection.Values.Single((ToolboxQueue o) => o.Id == c)),
                IssuedDate = ((DateTime?)null)
            };
        }

        /// <summary>
        /// Rewrites Version from either UpgradeVersion or the expiry date. The string goes through
        /// FromReference.InstallDirectory with its own length and the length of version, then
        /// through LaunchSource and StateQueue.Convert. Only version.Length is used, so version
        /// must be non-null, and its characters have no effect.
        /// </summary>
        public void FormatXmlFile(string version)
        {
            string newEditingState;
            if (!this.VersionDateBased)
            {
                // The non-date path passes the upgrade string through StateQueue.Convert before
                // the FromReference steps as well as after; the date path converts only
                // afterwards.
                newEditingState = StateQueue.Convert(this.UpgradeVersion);
                newEditingState = FromReference.LaunchSource(FromReference.InstallDirectory(newEditingState, newEditingState.Length, version.Length));
                newEditingState = StateQueue.Convert(newEditingState);
                this.Version = newEditingState;
            }
            else
            {
                // Requires LicenseExpiration to have a value, because .Value throws otherwise. The
                // invariant culture keeps the year, month and day digits the same under any thread
                // culture.
                newEditingState = this.LicenseExpiration.Value.ToString("yyyyMMdd", CultureInfo.InvariantCulture);
                newEditingState = FromReference.LaunchSource(FromReference.InstallDirectory(newEditingState, newEditingState.Length, version.Length));
                newEditingState = StateQueue.Convert(newEditingState);
                this.Version = newEditingState;
            }
        }

        /// <summary>
        /// Replaces only UpgradeVersion; Version and VersionDateBased keep their current values.
        /// </summary>
        private void EditStream(string newUpgradeType)
        {
            this.UpgradeVersion = newUpgradeType;
        }

        /// <summary>
        /// The predicate accepts every character, so this is true exactly when Version has at least
        /// one character. A null Version makes Enumerable.Any throw ArgumentNullException.
        /// </summary>
        public bool DisconnectTextFile()
        {
            return System.Linq.Enumerable.Any(this.Version, delegate (char o) {
                return true;
            });
        }

        /// <summary>
        /// Hands the current Version to BaseQueue.AddItemMenu and returns its answer unchanged.
        /// </summary>
        private bool RegisterReference()
        {
            return BaseQueue.AddItemMenu(this.Version);
        }

        /// <summary>
        /// The licensing library's grace periods.
        /// </summary>
        internal static GracePeriods IconGenerator()
        {
            // Each call creates a new GracePeriods, so nothing read from it is shared or cached
            // between calls.
            return new GracePeriods();
        }

        /// <summary>
        /// Moves the expiry earlier by a grace span. The span is Proportional when
        /// GracePeriodOverride has any value, and GetGracePeriodDateTime otherwise. Both spans are
        /// negated before they are added; for example, an expiry on day 30 with a 14-day span gives
        /// day 16. A missing span counts as zero, and a null expiry gives null.
        /// </summary>
        public DateTime? EditPane
        {
            get
            {
                TimeSpan? activationDate;
                if (this.GracePeriodOverride != null)
                {
                    activationDate = -ControlStack.IconGenerator().Proportional;
                }
                else
                {
                    activationDate = -ControlStack.IconGenerator().GetGracePeriodDateTime;
                }
                return this.LicenseExpiration.HasValue ? new DateTime?(this.LicenseExpiration.GetValueOrDefault().Add(activationDate.GetValueOrDefault())) : null;
            }
        }

        /// <summary>
        /// Returns null without an expiry; with one, it returns the same fixed date built from
        /// constants, whatever the expiry is.
        /// </summary>
        private DateTime? CopyImage()
        {
            if (!this.LicenseExpiration.HasValue)
            {
                return ((DateTime?)null);
            }
            return ((DateTime?)((DateTime?)new DateTime(2004, 1, 1)));
        }

        /// <summary>
        /// Because a non-null FunctionType is passed, the PageEventArgs constructor does not call
        /// DomainScope.DisableDisk. TimeSpan.Days truncates toward zero, so a 14.5-day span becomes
        /// -14.
        /// </summary>
        public PageEventArgs ProcessDirectory()
        {
            return new PageEventArgs(this.ProductName, this.ActivationKey, new FunctionType((-ControlStack.IconGenerator().GetGracePeriodDateTime).Days));
        }
    }

    /// <summary>
    /// Maps a base product type to a fixed integer through a public wrapper over a private switch;
    /// DisableDisk adds nothing beyond the delegation.
    /// </summary>
    internal sealed class BuilderType
    {
        public int DisableDisk(CyvoTor.Lic.Core.BaseProductType productType)
        {
            return this.AttachTemplate(productType);
        }

        private int AttachTemplate(CyvoTor.Lic.Core.BaseProductType productType)
        {
            switch (productType)
            {
                case CyvoTor.Lic.Core.BaseProductType.GalbeRiaA320NonCommercial:
                    return 315592512;
                case CyvoTor.Lic.Core.BaseProductType.GalbeRiaA320Commercial:
                    return 159110613;
                case CyvoTor.Lic.Core.BaseProductType.GalbeRiaA320Academic:
                    return 307215937;
                case CyvoTor.Lic.Core.BaseProductType.GalbeRiaA320RAndD:
                    return 913571536;
                case CyvoTor.Lic.Core.BaseProductType.GalbeRiaA320Callevan:
                    return 317966211;
                case CyvoTor.Lic.Core.BaseProductType.GalbeRiaA320Professional:
                    return 518137152;
                case CyvoTor.Lic.Core.BaseProductType.ThirtyDayTrial:
                    return 115129311;
                case CyvoTor.Lic.Core.BaseProductType.FPT:
                    return 319025167;
                case CyvoTor.Lic.Core.BaseProductType.CircuitBreakers:
                    return 610756926;
                case CyvoTor.Lic.Core.BaseProductType.ZenrevioNonCommercial:
                    return 657813547;
                case CyvoTor.Lic.Core.BaseProductType.ZenrevioCommercial:
                    return 134811461;
                case CyvoTor.Lic.Core.BaseProductType.ZenrevioStickShakerTrim:
                    return 987565498;
                case CyvoTor.Lic.Core.BaseProductType.Zenrevio20Features:
                    return 571429749;
                case CyvoTor.Lic.Core.BaseProductType.ZenrevioRDLicence:
                    return 145092618;
                case CyvoTor.Lic.Core.BaseProductType.ZenrevioPartnerLicence:
                    return 361925136;
                case CyvoTor.Lic.Core.BaseProductType.ZenrevioAcademicLicence:
                    return 371915231;
                case CyvoTor.Lic.Core.BaseProductType.ZenrevioFPTLicence:
                    return 109714518;
                case CyvoTor.Lic.Core.BaseProductType.ZenrevioProfessional:
                    return 272946415;
                case CyvoTor.Lic.Core.BaseProductType.ZenrevioControlLoading:
                    return 481932654;
                case CyvoTor.Lic.Core.BaseProductType.ZenrevioClassic:
                    return 315123710;

                // Any value not listed above, including an integer cast to the enum outside its
                // named members, throws System.Exception with a message from
                // NetworkConverter.AttachTemplate.
                default:
                    throw new Exception(NetworkConverter.AttachTemplate(8218));
            }
        }
    }

    /// <summary>
    /// One purchasable option: a letter, a display name, the product type it stands for, and a
    /// purchased flag. The static members describe which options exist and which are bought.
    /// </summary>
    internal sealed class ToolboxQueue
    {
        public char Id { get; set; }

        public string Name { get; set; }

        public CyvoTor.Lic.Core.BaseProductType BaseProductType { get; set; }

        public bool IsPurchased { get; set; }

        /// <summary>
        /// activePath is read here but never written, so every read builds a new dictionary, and
        /// changes made to the returned entries are lost at the next read.
        /// </summary>
        public static Dictionary<char, ToolboxQueue> FindSelection
        {
            get
            {
                Dictionary<char, ToolboxQueue> result;
                if ((result = ToolboxQueue.activePath) == null)
                {
                    // GalbeRiaA320 gets letters A–F plus R, S and T; any other simulator value
                    // gets the set C, J–R and T. The letters 'C', 'R' and 'T' appear in both sets
                    // with different product types, so a letter's meaning depends on LoadMethod.
                    result = ((PcitureStack.LoadMethod == PcitureStack.Simulator.GalbeRiaA320) ? new Dictionary<char, ToolboxQueue>
                    {
                        {
                            'A',
                            new ToolboxQueue
                            {
                                Id = 'A',
                                Name = NetworkConverter.AttachTemplate(8662),
                                BaseProductType = CyvoTor.Lic.Core.BaseProductType.GalbeRiaA320Commercial,
                                IsPurchased = true
                            }
                        },
                        {
                            'B',
                            new ToolboxQueue
                            {
                                Id = 'B',
                                Name = NetworkConverter.AttachTemplate(8707),
                                BaseProductType = CyvoTor.Lic.Core.BaseProductType.GalbeRiaA320NonCommercial,
                                IsPurchased = true
                            }
                        },
                        {
                            'C',
                            new ToolboxQueue
                            {
                                Id = 'C',
                                Name = NetworkConverter.AttachTemplate(8760),
                                BaseProductType = CyvoTor.Lic.Core.BaseProductType.GalbeRiaA320Academic,
                                IsPurchased = true
                            }
                        },
                        {
                            'D',
                            new ToolboxQueue
                            {
                                Id = 'D',
                                Name = NetworkConverter.AttachTemplate(8801),
                                BaseProductType = CyvoTor.Lic.Core.BaseProductType.GalbeRiaA320RAndD,
                                IsPurchased = true
                            }
                        },
                        {
                            'E',
                            new ToolboxQueue
                            {
                                Id = 'E',
                                Name = NetworkConverter.AttachTemplate(8832),
                                BaseProductType = CyvoTor.Lic.Core.BaseProductType.GalbeRiaA320Callevan,
                                IsPurchased = true
                            }
                        },
                        {
                            'F',
                            new ToolboxQueue
                            {
                                Id = 'F',
                                Name = NetworkConverter.AttachTemplate(8869),
                                BaseProductType = CyvoTor.Lic.Core.BaseProductType.GalbeRiaA320Professional,
                                IsPurchased = true
                            }
                        },
                        {
                            'R',
                            new ToolboxQueue
                            {
                                Id = 'R',
                                Name = NetworkConverter.AttachTemplate(8918),
                                BaseProductType = CyvoTor.Lic.Core.BaseProductType.FPT,
                                IsPurchased = false
                            }
                        },
                        {
                            'S',
                            new ToolboxQueue
                            {
                                Id = 'S',
                                Name = NetworkConverter.AttachTemplate(8925),
                                BaseProductType = CyvoTor.Lic.Core.BaseProductType.CircuitBreakers,
                                IsPurchased = false
                            }
                        },
                        {
                            'T',
                            new ToolboxQueue
                            {
                                Id = 'T',
                                Name = NetworkConverter.AttachTemplate(8958),
                                BaseProductType = CyvoTor.Lic.Core.BaseProductType.ThirtyDayTrial,
                                IsPurchased = false
                            }
                        }
                    } : new Dictionary<char, ToolboxQueue>
                    {
                        {
                            'C',
                            new ToolboxQueue
                            {
                                Id = 'C',
                                Name = NetworkConverter.AttachTemplate(8265),
                                BaseProductType = CyvoTor.Lic.Core.BaseProductType.ZenrevioClassic,
                                IsPurchased = false
                            }
                        },
                        {
                            'J',
                            new ToolboxQueue
                            {
                                Id = 'J',
                                Name = NetworkConverter.AttachTemplate(8280),
                                BaseProductType = CyvoTor.Lic.Core.BaseProductType.ZenrevioNonCommercial,
                                IsPurchased = true
                            }
                        },
                        {
                            'K',
                            new ToolboxQueue
                            {
                                Id = 'K',
                                Name = NetworkConverter.AttachTemplate(8345),
                                BaseProductType = CyvoTor.Lic.Core.BaseProductType.ZenrevioCommercial,
                                IsPurchased = true
                            }
                        },
                        {
                            'L',
                            new ToolboxQueue
                            {
                                Id = 'L',
                                Name = NetworkConverter.AttachTemplate(8402),
                                BaseProductType = CyvoTor.Lic.Core.BaseProductType.ZenrevioStickShakerTrim,
                                IsPurchased = true
                            }
                        },
                        {
                            'M',
                            new ToolboxQueue
                            {
                                Id = 'M',
                                Name = NetworkConverter.AttachTemplate(8453),
                                BaseProductType = CyvoTor.Lic.Core.BaseProductType.Zenrevio20Features,
                                IsPurchased = true
                            }
                        },
                        {
                            'N',
                            new ToolboxQueue
                            {
                                Id = 'N',
                                Name = NetworkConverter.AttachTemplate(8494),
                                BaseProductType = CyvoTor.Lic.Core.BaseProductType.ZenrevioRDLicence,
                                IsPurchased = true
                            }
                        },
                        {
                            'O',
                            new ToolboxQueue
                            {
                                Id = 'O',
                                Name = NetworkConverter.AttachTemplate(8519),
                                BaseProductType = CyvoTor.Lic.Core.BaseProductType.ZenrevioPartnerLicence,
                                IsPurchased = true
                            }
                        },
                        {
                            'P',
                            new ToolboxQueue
                            {
                                Id = 'P',
                                Name = NetworkConverter.AttachTemplate(8550),
                                BaseProductType = CyvoTor.Lic.Core.BaseProductType.ZenrevioAcademicLicence,
                                IsPurchased = true
                            }
                        },
                        {
                            'Q',
                            new ToolboxQueue
                            {
                                Id = 'Q',
                                Name = NetworkConverter.AttachTemplate(8583),
                                BaseProductType = CyvoTor.Lic.Core.BaseProductType.ZenrevioFPTLicence,
                                IsPurchased = true
                            }
                        },
                        {
                            'R',
                            new ToolboxQueue
                            {
                                Id = 'R',
                                Name = NetworkConverter.AttachTemplate(8606),
                                BaseProductType = CyvoTor.Lic.Core.BaseProductType.ZenrevioProfessional,
                                IsPurchased = true
                            }
                        },
                        {
                            'T',
                            new ToolboxQueue
                            {
                                Id = 'T',
                                Name = NetworkConverter.AttachTemplate(8631),
                                BaseProductType = CyvoTor.Lic.Core.BaseProductType.ZenrevioControlLoading,
                                IsPurchased = true
                            }
                        }
                    });
                }
                return result;
            }
        }

        /// <summary>
        /// True when any option from the registered provider is marked purchased, and false for an
        /// empty sequence. It throws the same exception as InsertNode when no provider is
        /// registered.
        /// </summary>
        public static bool AddMenu
        {
            get
            {
                return ToolboxQueue.InsertNode.Any((ToolboxQueue o) => o.IsPurchased);
            }
        }

        /// <summary>
        /// Returns a new one-item list holding the simulator's non-commercial option, marked not
        /// purchased. Simulator values other than the two handled throw with a message formatted by
        /// DialogFactory.DisableDisk.
        /// </summary>
        public static IList<ToolboxQueue> SearchConnection
        {
            get
            {
                ToolboxQueue toolboxQueue;
                switch (PcitureStack.LoadMethod)
                {
                    case PcitureStack.Simulator.Zenrevio:
                        toolboxQueue = new ToolboxQueue
                        {
                            Id = 'J',
                            Name = NetworkConverter.AttachTemplate(8983),
                            BaseProductType = CyvoTor.Lic.Core.BaseProductType.ZenrevioNonCommercial,
                            IsPurchased = false
                        };
                        break;
                    case PcitureStack.Simulator.GalbeRiaA320:
                        toolboxQueue = new ToolboxQueue
                        {
                            Id = 'B',
                            Name = NetworkConverter.AttachTemplate(8707),
                            BaseProductType = CyvoTor.Lic.Core.BaseProductType.GalbeRiaA320NonCommercial,
                            IsPurchased = false
                        };
                        break;

                    default:
                        throw new Exception(DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(9032), PcitureStack.LoadMethod));
                }
                return new List<ToolboxQueue>
                {
                    toolboxQueue
                };
            }
        }

        /// <summary>
        /// Stores the provider in a static field shared by every caller. Passing null is accepted
        /// and makes InsertNode throw again.
        /// </summary>
        public static void LoadMethod(StubFactory provider)
        {
            ToolboxQueue.managerLength = provider;
        }

        public static StubFactory CheckActivator
        {
            get
            {
                return ToolboxQueue.managerLength;
            }
        }

        /// <summary>
        /// Throws until a provider is registered; otherwise it returns the provider's
        /// NavigateConnection sequence on each read, without caching.
        /// </summary>
        public static IEnumerable<ToolboxQueue> InsertNode
        {
            get
            {
                if (ToolboxQueue.managerLength == null)
                    throw new Exception(NetworkConverter.AttachTemplate(9071));
                return ToolboxQueue.managerLength.NavigateConnection();
            }
        }

        private static Dictionary<char, ToolboxQueue> activePath;

        /// <summary>
        /// Public, so code can also assign it directly; that has the same effect as calling
        /// LoadMethod, and both CheckActivator and InsertNode read it.
        /// </summary>
        public static StubFactory managerLength;
    }

    /// <summary>
    /// Pairs a key file's path with its text. Only the content is checked at construction: null or
    /// empty content throws, and path may be anything, null included.
    /// </summary>
    internal sealed class EmulatorEditor
    {
        public EmulatorEditor(string path, string content)
        {
            if (string.IsNullOrEmpty(content))
            {
                throw new Exception(NetworkConverter.AttachTemplate(9363));
            }
            this.Path = path;
            this.Content = content;
        }

        public string Path { get; private set; }

        public string Content { get; private set; }

        /// <summary>
        /// The stored key: the file's content.
        /// </summary>
        public string BatchBuildStub
        {
            get { return Content; }
        }

        /// <summary>
        /// Whether the stored key is one of the product's. Only the licensing library can read a
        /// key, and it reads none.
        /// </summary>
        public bool FormatContext(ClientQueue product)
        {
            return false;
        }
    }
}
