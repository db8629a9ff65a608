/*
 * Handlers that take a typed entry and apply it to route and performance state reached through the
 * keywordsMap field. Note that the keywordsMap parameter, which is the entered text, shadows that
 * field. Every private method has the same four-string signature and returns null when it has
 * nothing to report, or a message string otherwise. Text that fails to parse or falls out of range
 * is usually answered with the string from NetworkConverter.AttachTemplate(18950). Accepted
 * entries either change routes[0] and then call SaveSymbol, or queue a follow-up Action in
 * generatorAvailable through CheckComponent. A later queue under the same name replaces the
 * earlier callback, and all access to that table happens under a lock on the table itself.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using ObdeTro;

namespace ZenreVio
{
    internal sealed partial class FunctionService : ICDUGlobal, PaneEditor
    {
        /// <summary>
        /// Read-only counterpart to CheckComponent and UpdateEmulator: it queries the table but
        /// never calls AttachPlugin. params lets a caller test several names in one call.
        /// </summary>
        internal bool CloneDeployment(params string[] parentVersion)
        {
            // True when any queued key satisfies AttachTemplate for the given names. The
            // underlying Any is taken under the lock used elsewhere.
            lock (generatorAvailable)
            {
                return generatorAvailable.Any(new ContextOptions
                {
                    parentVersion = parentVersion
                }.AttachTemplate);
            }
        }

        /// <summary>
        /// The indexer assignment replaces any Action already stored under this name, so each name
        /// holds at most one pending callback and the latest call wins. AttachPlugin(true) runs
        /// only after the lock is released.
        /// </summary>
        internal void CheckComponent(string parentVersion, Action propStoreLength)
        {
            lock (generatorAvailable)
            {
                generatorAvailable[parentVersion] = propStoreLength;
            }
            AttachPlugin(true);
        }

        /// <summary>
        /// The ContainsKey check means a name that was never queued is tolerated.
        /// AttachPlugin(false) is still called even when nothing was removed.
        /// </summary>
        internal void UpdateEmulator(string parentVersion)
        {
            lock (generatorAvailable)
            {
                if (generatorAvailable.ContainsKey(parentVersion))
                {
                    generatorAvailable.Remove(parentVersion);
                }
            }
            AttachPlugin(false);
        }

        /// <summary>
        /// Ignores all four arguments. It runs CloneDeployment on the first route, then
        /// SelectControl with string 66621, the same target PrintRegistry selects after clearing
        /// the table.
        /// </summary>
        private string ChangeLine(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
        {
            this.keywordsMap.routes[0].CloneDeployment();
            SelectControl(NetworkConverter.AttachTemplate(66621));
            return null;
        }

        /// <summary>
        /// Has two modes. When ActionConverter.DisableDisk holds for the entry and string 69612,
        /// the stored interceptCourse is reused. An unset course returns with no change, and a
        /// negative one is made positive (for example -90 becomes 90) before route 0 runs
        /// SearchBuilder. Any other entry must be an integer course.
        /// </summary>
        private string ConnectAddin(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
        {
            if (ActionConverter.DisableDisk(keywordsMap, NetworkConverter.AttachTemplate(69612)))
            {
                if (!this.keywordsMap.interceptCourse.HasValue)
                    return null;
                if (this.keywordsMap.interceptCourse.GetValueOrDefault() < 0 && this.keywordsMap.interceptCourse.HasValue)
                {
                    var disableDisk = this.keywordsMap;
                    int? nullable1 = this.keywordsMap.interceptCourse;
                    int? nullable3;
                    if (!nullable1.HasValue)
                    {
                        nullable3 = new int?();
                    }
                    else
                    {
                        int? nullable4 = nullable1;
                        int num = -1;
                        nullable3 = nullable4.GetValueOrDefault()*num;
                    }
                    disableDisk.interceptCourse = nullable3;
                }
                this.keywordsMap.routes[0].SearchBuilder();
                return null;
            }
            int result;
            // Integers from 0 to 359 pass: "045" parses to 45, while "360" and "-5" are rejected.
            // A null entry fails TryParse and is rejected here too.
            if (!int.TryParse(keywordsMap, out result) || result < 0 || result > 359)
                return NetworkConverter.AttachTemplate(18950);
            this.keywordsMap.interceptCourse = result;
            this.keywordsMap.routes[0].SearchBuilder();
            return null;
        }

        private string RebuildContext(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
        {
            // The index comes from the key: everything after the first '[', with each occurrence
            // of string 18947 removed, must parse as an int. A key without '[' has no element 1,
            // and leftover text makes int.Parse throw. SaveSymbol(0) runs whatever SaveBookmark
            // returns.
            var num = int.Parse(parentVersion.Split('[')[1].Replace(NetworkConverter.AttachTemplate(18947), ""));
            var disableDisk = this.keywordsMap.routes[0].SaveBookmark(parentVersion, num, keywordsMap, dataAvailable);
            SaveSymbol(0);
            return disableDisk;
        }

        private string DetachDatabase(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
        {
            // Uses the same key parsing as RebuildContext, shifted by one: a key whose bracket
            // part parses to 2 passes 3 to PublishMenuItem. SaveSymbol runs only when the route
            // returns null.
            var num = int.Parse(parentVersion.Split('[')[1].Replace(NetworkConverter.AttachTemplate(18947), "")) + 1;
            var disableDisk = this.keywordsMap.routes[0].PublishMenuItem(parentVersion, num, keywordsMap);
            if (disableDisk == null)
            {
                SaveSymbol(0);
            }
            return disableDisk;
        }

        private string CleanDockingPane(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
        {
            // Same index derivation, plus one, as DetachDatabase. The route's result is returned
            // without calling SaveSymbol.
            var num = int.Parse(parentVersion.Split('[')[1].Replace(NetworkConverter.AttachTemplate(18947), "")) + 1;
            return this.keywordsMap.routes[0].PublishConfig(parentVersion, num, keywordsMap);
        }

        private string BuildStub(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
        {
            // As in DetachDatabase, SaveSymbol(0) follows only a null result from EditClient.
            var disableDisk = this.keywordsMap.routes[0].EditClient(parentVersion, keywordsMap);
            if (disableDisk == null)
            {
                SaveSymbol(0);
            }
            return disableDisk;
        }

        /// <summary>
        /// A null entry clears pathDisposed for this key. Otherwise the entry is looked up with
        /// CyvoTor.Airport.getByIcao and rejected with string 69265 if unknown. num stays 0, so
        /// every path that reaches the end calls SaveSymbol(0), including a known code under a key
        /// that matches neither branch.
        /// </summary>
        private string SaveBookmark(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
        {
            var num = 0;
            if (keywordsMap == null)
            {
                pathDisposed[parentVersion] = null;
            }
            else
            {
                var disableDisk = CyvoTor.Airport.getByIcao(keywordsMap);
                if (disableDisk == null)
                    return NetworkConverter.AttachTemplate(69265);
                if (ActionConverter.DisableDisk(parentVersion, NetworkConverter.AttachTemplate(69625)))
                {
                    // OpenDirectory runs before the new value is stored, so it sees the old
                    // BatchBuildMethod. It runs only when ResourceSet.DisableDisk holds for the
                    // old value and the entry.
                    if (ResourceSet.DisableDisk(this.keywordsMap.routes[num].BatchBuildMethod,
                        keywordsMap))
                        this.keywordsMap.OpenDirectory();
                    this.keywordsMap.SearchFile(disableDisk.icao);
                    this.keywordsMap.routes[num].BatchBuildMethod = keywordsMap;
                    // After the stored value changes, inhibitVerifyPosition on the navigation
                    // adirs object is cleared.
                    PathTree.EditClient.navigation.adirs.inhibitVerifyPosition = false;
                }
                else if (ActionConverter.DisableDisk(parentVersion, NetworkConverter.AttachTemplate(69650)))
                {
                    // Mirrors the branch above for NavigateConnection: DetachWindow runs against
                    // the old value, then the new one is stored, and ListBuilder receives the
                    // looked-up icao rather than the raw text.
                    if (ResourceSet.DisableDisk(this.keywordsMap.routes[num].NavigateConnection,
                        keywordsMap))
                        this.keywordsMap.routes[num].DetachWindow();
                    this.keywordsMap.routes[num].NavigateConnection = keywordsMap;
                    this.keywordsMap.ListBuilder(disableDisk.icao);
                }
            }
            SaveSymbol(num);
            return null;
        }

        private string ResolveMethod(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
        {
            // The second string is treated as 1-based: "3" passes 2 to HideDevice, whose Action is
            // queued under the key. Non-numeric or null text makes int.Parse throw.
            CheckComponent(parentVersion, HideDevice(int.Parse(propStoreLength) - 1));
            return null;
        }

        private string PrintRegistry(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
        {
            // Resets route 0 and empties the whole callback table in one locked step, then signals
            // with AttachPlugin(false), as UpdateEmulator does for a single name.
            this.keywordsMap.routes[0].AttachRegistry();
            lock (generatorAvailable)
            {
                generatorAvailable.Clear();
            }
            AttachPlugin(false);
            SelectControl(NetworkConverter.AttachTemplate(66621));
            return null;
        }

        private string SelectReference(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
        {
            var num = 0;
            // A null entry stores the MenuItemDesigner.parentVersion default into OrderMenuItem
            // and skips the lookups below.
            if (keywordsMap == null)
            {
                this.keywordsMap.routes[num].OrderMenuItem = MenuItemDesigner.parentVersion;
                SaveSymbol(num);
                return null;
            }
            // DisableBuilder uses string 69625, the same string that selects the BatchBuildMethod
            // branch in SaveBookmark. Without a value from it, the entry is answered with 18950
            // and no runway lookup is made.
            var disableDisk = DisableBuilder(NetworkConverter.AttachTemplate(69625));
            if (disableDisk != null)
            {
                // The third argument is true only when the option read for
                // FMC_USE_EXTENDED_RUNWAYS is non-zero. A found runway is stored as its id text. A
                // missing one returns 69265, the same string SaveBookmark returns for an unknown
                // code.
                var runway = CyvoTor.DataBase.instance.getRunway(disableDisk, keywordsMap,
                    OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.FMC_USE_EXTENDED_RUNWAYS) != 0);
                if (runway != null)
                {
                    this.keywordsMap.routes[num].OrderMenuItem = runway.id.ToString();
                    SaveSymbol(num);
                    return null;
                }
                return NetworkConverter.AttachTemplate(69265);
            }
            return NetworkConverter.AttachTemplate(18950);
        }

        private string LoadResource(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
        {
            // A null entry falls back to ComponentList.parentVersion instead of being parsed, so
            // it still reaches the key dispatch below.
            CyvoTor.WindVector windVector;
            if (keywordsMap == null)
            {
                windVector = ComponentList.parentVersion;
            }
            else
            {
                windVector = CyvoTor.WindVector.parse(keywordsMap);
                if (windVector == null)
                    return NetworkConverter.AttachTemplate(18950);
            }
            // Dispatches on the key. 69671 hands the vector to CheckDatabase, and 69688 stores it
            // as runwayWind and then calls AllocateImage. Any other key records the vector's
            // ToString text through UpdateDeployment under that key.
            if (ActionConverter.DisableDisk(parentVersion, NetworkConverter.AttachTemplate(69671)))
                this.keywordsMap.CheckDatabase(windVector);
            else if (ActionConverter.DisableDisk(parentVersion, NetworkConverter.AttachTemplate(69688)))
            {
                this.keywordsMap.runwayWind = windVector;
                this.keywordsMap.AllocateImage();
            }
            else
                UpdateDeployment(parentVersion, windVector.ToString());
            return null;
        }

        private string BuildToolbar(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
        {
            // GenerateStream runs before the entry is parsed, so it happens even when
            // ProcessDatabase rejects the text.
            this.keywordsMap.unableCrz.GenerateStream();
            int result;
            // ProcessDatabase converts the text to an int, which TestTreeNode receives with false
            // as its second argument.
            if (ProcessDatabase(keywordsMap, out result))
            {
                this.keywordsMap.TestTreeNode(result, false);
                return null;
            }
            return NetworkConverter.AttachTemplate(18950);
        }

        private string ClearActivator(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
        {
            // The route handles all four strings. SaveSymbol(0) follows unconditionally, unlike
            // BuildStub, which calls it only on a null result.
            var disableDisk = this.keywordsMap.routes[0].ChangeLine(parentVersion, propStoreLength, keywordsMap, dataAvailable);
            SaveSymbol(0);
            return disableDisk;
        }

        private string SortStub(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
        {
            // Ignores all four arguments and follows the same unconditional SaveSymbol pattern as
            // ClearActivator.
            var disableDisk = this.keywordsMap.routes[0].UpdateEmulator();
            SaveSymbol(0);
            return disableDisk;
        }

        private string LoadDatabase(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
        {
            // The second string must be an integer or int.Parse throws. SaveSymbol runs only when
            // the route returns null.
            var num = int.Parse(propStoreLength);
            var disableDisk = this.keywordsMap.routes[0].CleanDockingPane(parentVersion, keywordsMap, num);
            if (disableDisk == null)
            {
                SaveSymbol(0);
            }
            return disableDisk;
        }

        private string FormatAction(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
        {
            // Returns null regardless of what DetachDatabase did, and SaveSymbol(0) always
            // follows.
            this.keywordsMap.routes[0].DetachDatabase(int.Parse(propStoreLength));
            SaveSymbol(0);
            return null;
        }

        private string SortMethod(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
        {
            // -1 from RebuildContext is answered with 69703. Any other value is formatted into
            // template 69001 through DialogFactory.DisableDisk and returned.
            var runOptions = this.keywordsMap.routes[0].RebuildContext(int.Parse(propStoreLength));
            if (runOptions == -1)
                return NetworkConverter.AttachTemplate(69703);
            return DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(69001), runOptions);
        }

        private string FormatProject(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
        {
            CyvoTor.Waypoint[] source = CyvoTor.DataBase.instance.getWaypoint(keywordsMap);
            // Candidates are the waypoints with the entered name that pass the
            // bf.parentVersion.IncreaseQueue filter. None returns 69265, and exactly one returns
            // template 69708 formatted with its navaidId. Two or more go to route 0's ChangeStore
            // together with the first two elements from RemoveOutline.
            var paths = source.Where(bf.parentVersion.IncreaseQueue).ToArray();
            if (paths.Length == 0)
                return NetworkConverter.AttachTemplate(69265);
            if (paths.Length == 1)
                return DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(69708), paths[0].navaidId.Value);
            var tempFilesSummary = this.keywordsMap.RemoveOutline();
            return this.keywordsMap.routes[0].ChangeStore(parentVersion, NetworkConverter.AttachTemplate(18555), paths[0].name, paths, tempFilesSummary[0], tempFilesSummary[1]);
        }

        private string LoadDrive(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
        {
            // DatabaseList holds this service and the key so the queued callback can act on them
            // later. Each recognised entry queues under name 69749, replacing any callback left
            // there by Print or the climb side of ChangeStore. An unrecognised entry changes
            // nothing and still returns null.
            var state = new DatabaseList
            {
                propStoreLength = this,
                parentVersion = parentVersion
            };
            if (ActionConverter.DisableDisk(keywordsMap,
                NetworkConverter.AttachTemplate(69713)))
            {
                CheckComponent(NetworkConverter.AttachTemplate(69749), state.FormatContext);
                this.keywordsMap.modClimbMode = DomainContext.climbModeEnum.maxRate;
            }
            else if (ActionConverter.DisableDisk(keywordsMap,
                NetworkConverter.AttachTemplate(69722)))
            {
                // As in ConnectCommand, 69722 maps to econ and 69742 maps to crz. The mode is set
                // only after the callback is queued.
                CheckComponent(NetworkConverter.AttachTemplate(69749), state.DetachPciture);
                this.keywordsMap.modClimbMode = DomainContext.climbModeEnum.econ;
            }
            else if (ActionConverter.DisableDisk(keywordsMap,
                NetworkConverter.AttachTemplate(69731)))
            {
                CheckComponent(NetworkConverter.AttachTemplate(69749), state.CloseDisk);
                this.keywordsMap.modClimbMode = DomainContext.climbModeEnum.maxAngle;
            }
            else if (ActionConverter.DisableDisk(keywordsMap,
                NetworkConverter.AttachTemplate(69742)))
            {
                CheckComponent(NetworkConverter.AttachTemplate(69749), state.BatchBuildStub);
                this.keywordsMap.modClimbMode = DomainContext.climbModeEnum.crz;
            }
            return null;
        }

        private string UpdateSymbol(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
        {
            // Same pattern as LoadDrive, for the cruise mode: both entries queue under name 69771,
            // which ShowTreeNode also uses, and other text is ignored.
            var state = new PathLayout
            {
                propStoreLength = this,
                parentVersion = parentVersion
            };
            if (ActionConverter.DisableDisk(keywordsMap,
                NetworkConverter.AttachTemplate(69722)))
            {
                CheckComponent(NetworkConverter.AttachTemplate(69771), state.FormatContext);
                this.keywordsMap.modCrzMode = DomainContext.climbModeEnum.econ;
            }
            else if (ActionConverter.DisableDisk(keywordsMap,
                NetworkConverter.AttachTemplate(69764)))
            {
                CheckComponent(NetworkConverter.AttachTemplate(69771), state.DetachPciture);
                this.keywordsMap.modCrzMode = DomainContext.climbModeEnum.lrc;
            }
            return null;
        }

        private string ConnectCommand(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
        {
            // Descent counterpart of LoadDrive, queuing under 69786, the name ChangeStore uses for
            // its descent side. Text matching neither 69722 nor 69742 returns before any change.
            var state = new RegistryStream
            {
                propStoreLength = this,
                parentVersion = parentVersion
            };
            if (ActionConverter.DisableDisk(keywordsMap,
                NetworkConverter.AttachTemplate(69722)))
            {
                var name = NetworkConverter.AttachTemplate(69786);
                CheckComponent(name, state.FormatContext);
                this.keywordsMap.modDesMode = DomainContext.climbModeEnum.econ;
            }
            else
            {
                if (!ActionConverter.DisableDisk(keywordsMap,
                    NetworkConverter.AttachTemplate(69742)))
                    return null;
                var name = NetworkConverter.AttachTemplate(69786);
                CheckComponent(name, state.DetachPciture);
                this.keywordsMap.modDesMode = DomainContext.climbModeEnum.crz;
            }
            return null;
        }

        private string PublishConfig(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
        {
            // engOut becomes 0 or 1 only for the two matching entries and keeps its value
            // otherwise. SelectControl(69801) runs in every case.
            if (ActionConverter.DisableDisk(keywordsMap,
                NetworkConverter.AttachTemplate(50047)))
                this.keywordsMap.engOut = 0;
            else if (ActionConverter.DisableDisk(keywordsMap,
                NetworkConverter.AttachTemplate(50036)))
                this.keywordsMap.engOut = 1;
            SelectControl(NetworkConverter.AttachTemplate(69801));
            return null;
        }

        private string PublishMenuItem(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
        {
            // The flag from matching the key against 69814 goes to nextAltConstraintLegIndex, with
            // route 0's CheckActivator, to find the leg to change. Without a leg index, the
            // handler answers 69142 for a null entry and 18950 for typed text.
            var disableDisk = ActionConverter.DisableDisk(parentVersion,
                NetworkConverter.AttachTemplate(69814));
            var num1 = this.keywordsMap.nextAltConstraintLegIndex(this.keywordsMap.routes[0].CheckActivator, disableDisk);
            if (keywordsMap == null)
            {
                if (!num1.HasValue)
                    return NetworkConverter.AttachTemplate(69142);
                // A null entry writes the MenuItemDesigner.parentVersion default into the found
                // leg. SaveSymbol(0) runs after either kind of write, and the route's result is
                // returned for typed text.
                this.keywordsMap.routes[0].PublishMenuItem(parentVersion, num1.Value, MenuItemDesigner.parentVersion);
                SaveSymbol(0);
                return null;
            }
            if (!num1.HasValue)
                return NetworkConverter.AttachTemplate(18950);
            var orderMenuItem1 = this.keywordsMap.routes[0].PublishMenuItem(parentVersion, num1.Value, keywordsMap);
            SaveSymbol(0);
            return orderMenuItem1;
        }

        private string ChangeStore(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
        {
            // QueueTable carries this service, the key, the descent flag and the current speed
            // from vnavDesSpeed. The flag also picks the queue name: 69786 for descent and 69749
            // for climb, the same names ConnectCommand and LoadDrive use.
            var state = new QueueTable
            {
                dataAvailable = this,
                propStoreLength = parentVersion
            };
            state.parentVersion = ActionConverter.DisableDisk(state.propStoreLength, NetworkConverter.AttachTemplate(69839));
            var name = state.parentVersion ? NetworkConverter.AttachTemplate(69786) : NetworkConverter.AttachTemplate(69749);
            state.keywordsMap = this.keywordsMap.vnavDesSpeed(1, this.keywordsMap.routes[0].CheckActivator,
                !state.parentVersion);
            // For a null entry on the descent side, a value from ShowCommand blocks the reset with
            // 69142. With no speed from vnavDesSpeed, the side's default restriction is reset to
            // PackageAttribute.parentVersion, marked modified, and CloseDisk is queued. Otherwise
            // only BatchBuildStub is queued.
            if (keywordsMap == null)
            {
                if (state.parentVersion && this.keywordsMap.ShowCommand().HasValue)
                    return NetworkConverter.AttachTemplate(69142);
                if (!state.keywordsMap.HasValue)
                {
                    if (state.parentVersion)
                    {
                        this.keywordsMap.modDefaultSpeedRestrictionDes = PackageAttribute.parentVersion;
                        this.keywordsMap.defaultSpeedRestrictionDesMod = true;
                    }
                    else
                    {
                        this.keywordsMap.modDefaultSpeedRestrictionClimb = PackageAttribute.parentVersion;
                        this.keywordsMap.defaultSpeedRestrictionClimbMod = true;
                    }
                    CheckComponent(name, state.CloseDisk);
                }
                else
                    CheckComponent(name, state.BatchBuildStub);
            }
            else
            {
                var looksTemplates = new DeviceConverter
                {
                    propStoreLength = state
                };
                // Typed text is split on '/'. A two-part entry, or any entry when no current speed
                // exists, is treated as a restriction pair. A single part with a current speed is
                // just a speed.
                var separator = keywordsMap.Split('/');
                if (separator.Length == 2 || !looksTemplates.propStoreLength.keywordsMap.HasValue)
                {
                    // The second value starts as element 1 of the side's existing default
                    // restriction, so a lone "240" keeps the stored second value. A second part in
                    // the entry replaces it after ProcessDatabase converts it, and a failed
                    // conversion returns 18950.
                    int? nullable = new int?();
                    var distinctOn = looksTemplates.propStoreLength.parentVersion
                        ? this.keywordsMap.defaultSpeedRestrictionDes
                        : this.keywordsMap.defaultSpeedRestrictionClimb;
                    if (distinctOn != null)
                        nullable = distinctOn[1];
                    if (separator.Length == 2)
                    {
                        int result2;
                        if (!ProcessDatabase(separator[1], out result2))
                            return NetworkConverter.AttachTemplate(18950);
                        nullable = result2;
                    }
                    // With no second value from either source, or a first part that is not an
                    // integer, the entry falls through to 18950. A valid pair is stored as {speed,
                    // second value}: a first part of 240 with a second value of 10000 gives {240,
                    // 10000}.
                    if (nullable.HasValue)
                    {
                        if (int.TryParse(separator[0], out looksTemplates.parentVersion))
                        {
                            var variable = new MenuOptions
                            {
                                propStoreLength = looksTemplates
                            };
                            variable.parentVersion = new[] { variable.propStoreLength.parentVersion, nullable.Value };
                            if (variable.propStoreLength.propStoreLength.parentVersion)
                            {
                                this.keywordsMap.modDefaultSpeedRestrictionDes = variable.parentVersion;
                                this.keywordsMap.defaultSpeedRestrictionDesMod = true;
                            }
                            else
                            {
                                this.keywordsMap.modDefaultSpeedRestrictionClimb = variable.parentVersion;
                                this.keywordsMap.defaultSpeedRestrictionClimbMod = true;
                            }
                            CheckComponent(name, variable.FormatContext);
                            return null;
                        }
                    }
                    return NetworkConverter.AttachTemplate(18950);
                }
                // For a single value with a current speed, only the first part is parsed, and
                // FormatContext is queued without touching the default restrictions.
                if (!int.TryParse(separator[0], out looksTemplates.parentVersion))
                    return NetworkConverter.AttachTemplate(18950);
                CheckComponent(name, looksTemplates.FormatContext);
            }
            return null;
        }

        private string PrintDirectory(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
        {
            // Acts only when the second string matches 22960; any other second string returns null
            // without reading the entry. A false result from UpdateToolbar is reported as 18950.
            if (ActionConverter.DisableDisk(propStoreLength,
                NetworkConverter.AttachTemplate(22960)))
            {
                if (!this.keywordsMap.UpdateToolbar(keywordsMap))
                    return NetworkConverter.AttachTemplate(18950);
                return null;
            }
            return null;
        }

        private string DetachWindow(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
        {
            // The entry is parsed before the key is examined, so bad text is rejected even under a
            // key matching neither option.
            double result;
            if (!double.TryParse(keywordsMap, out result))
                return NetworkConverter.AttachTemplate(18950);
            var timeCurrent = PathTree.EditClient.navigation.navPerformance;
            // The option is the second space-separated word of the key, and a key with no space
            // makes the indexer throw. 69864 and 69879 pick BuildEmulator's boolean, and its
            // return value becomes the handler's result.
            var o = parentVersion.Split(' ')[1];
            if (ActionConverter.DisableDisk(o,
                NetworkConverter.AttachTemplate(69864)))
                return timeCurrent.BuildEmulator(result, false);
            if (ActionConverter.DisableDisk(o,
                NetworkConverter.AttachTemplate(69879)))
                return timeCurrent.BuildEmulator(result, true);
            return null;
        }

        private string DetachMethod(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
        {
            // DeviceAttribute holds the entry and route 0 so its predicates and callbacks can read
            // both.
            var variable = new DeviceAttribute
            {
                propStoreLength = keywordsMap,
                parentVersion = this.keywordsMap.routes[0]
            };
            // For 69896, a null entry calls CheckActivator(false) on the route's syncObject and
            // queues FormatContext under the key. Typed text is accepted only when some
            // ProcessDirectory element satisfies DetachPciture; it is then added with AddMenu and
            // CloseDisk is queued. Otherwise 69947 is returned.
            if (ActionConverter.DisableDisk(parentVersion,
                NetworkConverter.AttachTemplate(69896)))
            {
                if (variable.propStoreLength == null)
                {
                    variable.parentVersion.CheckActivator.syncObject.CheckActivator(false);
                    CheckComponent(parentVersion, variable.FormatContext);
                    return null;
                }
                if (variable.parentVersion.ProcessDirectory.Any(variable.DetachPciture))
                {
                    variable.parentVersion.CheckActivator.syncObject.AddMenu(variable.propStoreLength);
                    CheckComponent(parentVersion, variable.CloseDisk);
                    return null;
                }
                return NetworkConverter.AttachTemplate(69947);
            }
            // 69911 calls SearchConnection. 69930 and any other key return null with no change.
            if (ActionConverter.DisableDisk(parentVersion,
                NetworkConverter.AttachTemplate(69911)))
            {
                variable.parentVersion.CheckActivator.syncObject.SearchConnection();
                return null;
            }
            if (ActionConverter.DisableDisk(parentVersion,
                NetworkConverter.AttachTemplate(69930)))
            {
                return null;
            }
            return null;
        }

        private string CloneAssistant(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
        {
            // VectorEventArgs wraps the entry so its AttachTemplate and FormatContext predicates
            // can filter ProcessDirectory. The initial value of syntax from OutlineManager is
            // replaced before it is read.
            var variable = new VectorEventArgs
            {
                parentVersion = keywordsMap
            };
            var syntax = OutlineManager.parentVersion;
            // Dispatches on the second space-separated word of the key, as DetachWindow does.
            var o = parentVersion.Split(' ')[1];
            if (ActionConverter.DisableDisk(o,
                NetworkConverter.AttachTemplate(69984)))
                this.keywordsMap.routes[0].EditRegistry();
            else if (ActionConverter.DisableDisk(o,
                NetworkConverter.AttachTemplate(68894)))
            {
                if (variable.parentVersion == null)
                {
                    this.keywordsMap.routes[0].EditRegistry();
                    return null;
                }
                // The pattern is string 69995. The number comes from group 2, else group 3, else
                // group 5, and must lie from 0.1 to 99.9 inclusive, so 100 and 0.05 are rejected.
                var footer = Regex.Match(variable.parentVersion, NetworkConverter.AttachTemplate(69995));
                if (footer.Success)
                {
                    double result;
                    if (!double.TryParse(
                        footer.Groups[2].Success
                            ? footer.Groups[2].Value
                            : (footer.Groups[3].Success ? footer.Groups[3].Value : footer.Groups[5].Value), out result))
                        return NetworkConverter.AttachTemplate(18950);
                    if (result < 0.1 || result > 99.9)
                        return NetworkConverter.AttachTemplate(18950);
                    // The second value is 0.0 when group 1, or failing that group 4, matches
                    // string 36848, and 1.0 when that group holds anything else. It is also 0.0
                    // when neither group matched. Both values go to ViewResource as a two-element
                    // array.
                    double data = footer.Groups[1].Success
                        ? (ActionConverter.DisableDisk(footer.Groups[1].Value,
                            NetworkConverter.AttachTemplate(36848))
                            ? 0.0
                            : 1.0)
                        : (footer.Groups[4].Success
                            ? (ActionConverter.DisableDisk(footer.Groups[4].Value,
                                NetworkConverter.AttachTemplate(36848))
                                ? 0.0
                                : 1.0)
                            : 0.0);
                    this.keywordsMap.routes[0].ViewResource(new[] { result, data });
                    return null;
                }
                return NetworkConverter.AttachTemplate(18950);
            }
            else
            {
                if (ActionConverter.DisableDisk(o,
                    NetworkConverter.AttachTemplate(21086)))
                {
                    // Entries longer than six characters are rejected before the search. The first
                    // ProcessDirectory element accepted by the wrapper's AttachTemplate predicate
                    // supplies the displayString passed to keywordsCount.CheckActivator; no match
                    // returns 69947.
                    if (variable.parentVersion.Length > 6)
                        return NetworkConverter.AttachTemplate(18950);
                    syntax =
                        this.keywordsMap.routes[0].ProcessDirectory.Where(variable.AttachTemplate).FirstOrDefault();
                    if (syntax != null)
                    {
                        this.keywordsMap.routes[0].CheckActivator.keywordsCount.CheckActivator(syntax.displayString);
                        return null;
                    }
                    return NetworkConverter.AttachTemplate(69947);
                }
                if (ActionConverter.DisableDisk(o,
                    NetworkConverter.AttachTemplate(68903)))
                {
                    // Uses the same length limit and search as the branch above, but with the
                    // FormatContext predicate and InsertNode.
                    if (variable.parentVersion.Length > 6)
                        return NetworkConverter.AttachTemplate(18950);
                    syntax =
                        this.keywordsMap.routes[0].ProcessDirectory.Where(variable.FormatContext).FirstOrDefault();
                    if (syntax != null)
                    {
                        this.keywordsMap.routes[0].CheckActivator.keywordsCount.InsertNode(syntax.displayString);
                        return null;
                    }
                    return NetworkConverter.AttachTemplate(69947);
                }
            }
            return null;
        }

        private string SavePackage(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
        {
            // A null entry clears both temperatures to NaN at once.
            if (keywordsMap == null)
            {
                this.keywordsMap.oat = this.keywordsMap.toDerateTemp = double.NaN;
                return null;
            }
            // The format is first/second, and each part is read only when
            // ResourceSet.DisableDisk(part, "") holds. The second part sets oat within -50 to 60
            // inclusive. The first part sets toDerateTemp strictly between 10 and 75, so "10" is
            // rejected. For "40/25", oat becomes 25 and toDerateTemp 40. The second part is
            // handled first, so with "80/20" oat is already 20 when 80 is rejected.
            var buildSummary = keywordsMap.Split('/');
            var result1 = double.NaN;
            var result2 = double.NaN;
            if (buildSummary.Length == 2 && ResourceSet.DisableDisk(buildSummary[1],
                ""))
            {
                if (!double.TryParse(buildSummary[1], out result1))
                    return NetworkConverter.AttachTemplate(18950);
                if (result1 < -50.0 || result1 > 60.0)
                    return NetworkConverter.AttachTemplate(18950);
                this.keywordsMap.oat = double.IsNaN(result1) ? double.NaN : result1;
            }
            if (ResourceSet.DisableDisk(buildSummary[0],
                ""))
            {
                if (!double.TryParse(buildSummary[0], out result2))
                    return NetworkConverter.AttachTemplate(18950);
                if (result2 <= 10.0 || result2 >= 75.0)
                    return NetworkConverter.AttachTemplate(18950);
                this.keywordsMap.toDerateTemp = double.IsNaN(result2) ? double.NaN : result2;
            }
            return null;
        }

        private string Print(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
        {
            // ConnectionManager holds the service and the key for the queued callback.
            var state = new ConnectionManager
            {
                keywordsMap = this,
                propStoreLength = parentVersion
            };
            // Only the text before the first '/' counts, so "280/5" gives 280; non-integers and
            // values under 100 return 18950. The callback is queued under 69749, the climb name.
            // The number is cast straight into climbModeEnum, so modClimbMode carries the entered
            // number as its underlying value.
            if (!int.TryParse(keywordsMap.Split('/')[0], out state.parentVersion) || state.parentVersion < 100)
                return NetworkConverter.AttachTemplate(18950);
            CheckComponent(NetworkConverter.AttachTemplate(69749), state.DetachPciture);
            this.keywordsMap.modClimbMode = (DomainContext.climbModeEnum) state.parentVersion;
            return null;
        }

        private string ShowTreeNode(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
        {
            var state = new EmulatorHelper
            {
                keywordsMap = this,
                propStoreLength = parentVersion
            };
            // Accepted values run from 0.5 to 0.85 and from 200 to 330, both inclusive. Anything
            // between 0.85 and 200, including 1.0 and 3.0, is rejected, as is anything below 0.5
            // or above 330.
            if (!double.TryParse(keywordsMap, out state.parentVersion) || state.parentVersion > 0.85 && state.parentVersion < 3.0 ||
                (state.parentVersion < 0.5 || state.parentVersion > 330.0 ||
                 state.parentVersion > 1.0 && state.parentVersion < 200.0))
                return NetworkConverter.AttachTemplate(18950);
            // Values below 1 are scaled by 100, so 0.5 becomes 50. The int cast then truncates the
            // result before it becomes modCrzMode, and DetachPciture is queued under the cruise
            // name 69771.
            if (state.parentVersion < 1.0)
                state.parentVersion = state.parentVersion*100.0;
            CheckComponent(NetworkConverter.AttachTemplate(69771), state.DetachPciture);
            this.keywordsMap.modCrzMode = (DomainContext.climbModeEnum) (int) state.parentVersion;
            return null;
        }
    }
}
