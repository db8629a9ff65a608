/*
 * Adapts state held by the shared PathTree.EditClient instance, and a few other singletons, into
 * small getters, setters, formatted strings, XML elements and bound data items. Most read methods
 * pass one value through string.Format with a template fetched from
 * NetworkConverter.AttachTemplate, or through OptionsOptions.DetachPciture.BatchBuildMethod.
 * Paired setters write the same member back; several only do so while EditClient.CloseSelection is
 * true. Percentage accessors convert stored weights against fixed capacities in both directions.
 * Methods taking an int or enum build a fresh holder object per call, so each returned item is
 * bound to its own captured value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using CyvoTor;
using static CyvoTor.RoutePlanner;
using GalveVio.Weather;
using BeldaLor;
using ObdeTro;

namespace ZenreVio
{
    public sealed partial class AssistantDesigner : CyvoTor.WebItems
    {
        private sealed partial class ch
        {
            /// <summary>
            /// Only the waypoint id and segment key of the given leg are carried into the new
            /// Route.Leg; any other data on the source leg is not copied.
            /// </summary>
            internal CyvoTor.RoutePlanner.Route.Leg InsertEditor(CyvoTor.Leg parentVersion)
            {
                CyvoTor.RoutePlanner.Route.Leg result = new CyvoTor.RoutePlanner.Route.Leg(parentVersion.waypoint.id, parentVersion.segmentKey);
                return result;
            }

            /// <summary>
            /// Same computation as GenerateTextFile: the NavigateAssistant value is passed through
            /// BatchBuildMethod of the shared OptionsOptions instance.
            /// </summary>
            internal object GenerateFile()
            {
                return OptionsOptions.DetachPciture.BatchBuildMethod(PathTree.EditClient.NavigateAssistant());
            }

            /// <summary>
            /// Formats the UnregisterAddin property, which CloneToolbox also returns as a double,
            /// with template 66675; JoinTreeNode formats the same property with template 71982.
            /// </summary>
            internal object HideAssistant()
            {
                return string.Format(NetworkConverter.AttachTemplate(66675), PathTree.EditClient.UnregisterAddin);
            }

            internal object UnregisterAddin()
            {
                OptionsOptions detachPciture = OptionsOptions.DetachPciture;
                PathTree editClient = PathTree.EditClient;
                // Starts as null so DomainScope.DisableDisk can fill it through the ref parameter;
                // if it leaves it unset, ReduceNetwork receives null.
                int? nullable = null;
                DomainScope.DisableDisk(ref nullable);
                return detachPciture.BatchBuildMethod(editClient.ReduceNetwork(nullable));
            }

            internal object DetachProject()
            {
                return OptionsOptions.DetachPciture.BatchBuildMethod(PathTree.EditClient.LoadPath());
            }

            internal object RegisterOptions()
            {
                // Two EditClient values (NavigateAssistant and fuelWeight) are combined by
                // MenuHelper.DisableDisk first, and only the combined result goes through
                // BatchBuildMethod.
                return OptionsOptions.DetachPciture.BatchBuildMethod(MenuHelper.DisableDisk(PathTree.EditClient.NavigateAssistant(), PathTree.EditClient.fuelWeight()));
            }

            internal object DisposeMenuItem()
            {
                return OptionsOptions.DetachPciture.BatchBuildMethod(PathTree.EditClient.fuelWeight());
            }

            internal object GenerateTextFile()
            {
                return OptionsOptions.DetachPciture.BatchBuildMethod(PathTree.EditClient.NavigateAssistant());
            }

            internal object JoinTreeNode()
            {
                return string.Format(NetworkConverter.AttachTemplate(71982), PathTree.EditClient.UnregisterAddin);
            }

            internal string CloseMenuItem()
            {
                // Uses the same template as EnableMenuItem, so the current value and the MCP speed
                // are shown in the same format.
                return string.Format(NetworkConverter.AttachTemplate(226386), PathTree.EditClient.airspeed);
            }

            internal string EnableMenuItem()
            {
                return string.Format(NetworkConverter.AttachTemplate(226386), PathTree.EditClient.navigation.fms.mcpSpeed);
            }

            internal string CleanComponent()
            {
                return string.Format(NetworkConverter.AttachTemplate(71982), PathTree.EditClient.pitch);
            }

            internal string ChangePage()
            {
                // Flight mode slot 2 decides visibility: when it is OFF the result is an empty
                // string, otherwise fdPitch is formatted with template 71982.
                return PathTree.EditClient.navigation.fms.flightModes[2] != NavModeEnum.OFF ? string.Format(NetworkConverter.AttachTemplate(71982), PathTree.EditClient.navigation.fms.fdPitch) : "";
            }

            internal string EnableStream()
            {
                return string.Format(NetworkConverter.AttachTemplate(71982), PathTree.EditClient.bank);
            }

            internal string DisposeResource()
            {
                // Same pattern as ChangePage but checks flight mode slot 1 and formats fdBank.
                return PathTree.EditClient.navigation.fms.flightModes[1] != NavModeEnum.OFF ? string.Format(NetworkConverter.AttachTemplate(71982), PathTree.EditClient.navigation.fms.fdBank) : "";
            }

            internal string ConnectRegistry()
            {
                return string.Format(NetworkConverter.AttachTemplate(71982), PathTree.EditClient.SaveAssistant);
            }

            internal string SplitPath()
            {
                return string.Format(NetworkConverter.AttachTemplate(71880), PathTree.EditClient.GenerateFile);
            }

            internal string DeploySolution()
            {
                // The extra true argument only shows up in the output if template 71880 contains a
                // {1} placeholder; string.Format ignores unreferenced arguments.
                return string.Format(NetworkConverter.AttachTemplate(71880), PathTree.EditClient.navigation.fms.mcpHeading, true);
            }

            internal string TestBookmark()
            {
                return string.Format(NetworkConverter.AttachTemplate(71880), PathTree.EditClient.RegisterOptions);
            }

            internal string SortCondition()
            {
                // Shares template 226405 with UnregisterProcess, so the current altitude and the
                // MCP altitude format alike.
                return string.Format(NetworkConverter.AttachTemplate(226405), PathTree.EditClient.altitude);
            }

            internal string UnregisterProcess()
            {
                return string.Format(NetworkConverter.AttachTemplate(226405), PathTree.EditClient.navigation.fms.mcpAlt);
            }

            internal string ProcessAssistant()
            {
                return string.Format(NetworkConverter.AttachTemplate(226426), PathTree.EditClient.verticalSpeed);
            }

            internal string ExitDisk()
            {
                // The condition is inverted compared with ChangePage: the MCP vertical speed is
                // returned only when flight mode slot 2 is exactly FLCH, and every other mode
                // gives an empty string.
                return PathTree.EditClient.navigation.fms.flightModes[2] != NavModeEnum.FLCH ? "" : string.Format(NetworkConverter.AttachTemplate(226426), PathTree.EditClient.navigation.fms.mcpVS);
            }

            internal string CheckEditor()
            {
                return string.Format(NetworkConverter.AttachTemplate(71982), PathTree.EditClient.EnableClient);
            }

            internal string SelectClient()
            {
                // If DisconnectMenu returns null, the null-conditional chain yields null and the
                // result is an empty string; otherwise every occurrence of template 71140's text
                // is removed from the value's string form.
                return PathTree.EditClient.DisconnectMenu()?.ToString().Replace(NetworkConverter.AttachTemplate(71140), "") ?? "";
            }

            internal string RebuildDockingPane()
            {
                // Each accessor from here down to ListPartition calls its EditClient method again
                // and reads element 0 or 1, so the returned array must hold at least two entries
                // or an IndexOutOfRangeException is thrown.
                return string.Format(NetworkConverter.AttachTemplate(71880), PathTree.EditClient.PublishConfig()[0]);
            }

            internal string SearchEditor()
            {
                return string.Format(NetworkConverter.AttachTemplate(71880), PathTree.EditClient.PublishConfig()[1]);
            }

            internal string TestPane()
            {
                return string.Format(NetworkConverter.AttachTemplate(71880), PathTree.EditClient.CloneAssistant()[0]);
            }

            internal string OrderServer()
            {
                return string.Format(NetworkConverter.AttachTemplate(71880), PathTree.EditClient.CloneAssistant()[1]);
            }

            internal string RemoveAssistant()
            {
                return string.Format(NetworkConverter.AttachTemplate(71880), PathTree.EditClient.SavePackage()[0]);
            }

            internal string CloseClient()
            {
                return string.Format(NetworkConverter.AttachTemplate(71880), PathTree.EditClient.SavePackage()[1]);
            }

            internal string OpenDirectory()
            {
                // OpenDirectory and AllocateImage use template 77923 instead of 71880 for the two
                // EnablePath entries.
                return string.Format(NetworkConverter.AttachTemplate(77923), PathTree.EditClient.EnablePath()[0]);
            }

            internal string AllocateImage()
            {
                return string.Format(NetworkConverter.AttachTemplate(77923), PathTree.EditClient.EnablePath()[1]);
            }

            internal string CheckDisk()
            {
                return string.Format(NetworkConverter.AttachTemplate(71880), PathTree.EditClient.EnableSymbol()[0]);
            }

            internal string ExitClient()
            {
                return string.Format(NetworkConverter.AttachTemplate(71880), PathTree.EditClient.EnableSymbol()[1]);
            }

            internal string InsertDisk()
            {
                return string.Format(NetworkConverter.AttachTemplate(71880), PathTree.EditClient.SplitAddin()[0]);
            }

            internal string OrderReference()
            {
                return string.Format(NetworkConverter.AttachTemplate(71880), PathTree.EditClient.SplitAddin()[1]);
            }

            internal string SearchPlugin()
            {
                return string.Format(NetworkConverter.AttachTemplate(71880), PathTree.EditClient.InsertFile()[0]);
            }

            internal string ListPartition()
            {
                return string.Format(NetworkConverter.AttachTemplate(71880), PathTree.EditClient.InsertFile()[1]);
            }

            internal string SortView()
            {
                // Unlike the array accessors above, the index is passed into ExitClient as an
                // argument rather than applied to a returned array.
                return string.Format(NetworkConverter.AttachTemplate(71880), PathTree.EditClient.ExitClient(0));
            }

            internal string RegisterLine()
            {
                return string.Format(NetworkConverter.AttachTemplate(71880), PathTree.EditClient.ExitClient(1));
            }

            internal string GeneratePartition()
            {
                // currentId is indexed by RadioIDEnum; each radio entry exposes an active and a
                // standby string, and the accessors below pick one of them per radio.
                return PathTree.EditClient.currentId[RadioIDEnum.NAV1].activeString;
            }

            internal string SplitPage()
            {
                return PathTree.EditClient.currentId[RadioIDEnum.NAV1].standbyString;
            }

            internal string EditMenuItem()
            {
                return PathTree.EditClient.currentId[RadioIDEnum.NAV2].activeString;
            }

            internal string BatchBuildClient()
            {
                return PathTree.EditClient.currentId[RadioIDEnum.NAV2].standbyString;
            }

            internal string ProcessDatabase()
            {
                // HideDevice may return null for a slot; the null-coalescing operator turns that
                // into an empty string so callers always get a string.
                return PathTree.EditClient.HideDevice(0) ?? "";
            }

            internal string DisconnectMenu()
            {
                return PathTree.EditClient.currentId[RadioIDEnum.COM1].standbyString;
            }

            internal string AllocateToolbar()
            {
                return PathTree.EditClient.HideDevice(1) ?? "";
            }

            internal string EditEmulator()
            {
                return PathTree.EditClient.currentId[RadioIDEnum.COM2].standbyString;
            }

            internal string ClearTemplate()
            {
                return PathTree.EditClient.HideDevice(2) ?? "";
            }

            internal string RemoveOutline()
            {
                return PathTree.EditClient.HideDevice(3) ?? "";
            }

            internal string ToggleProcess()
            {
                return PathTree.EditClient.currentId[RadioIDEnum.COM3].activeString;
            }

            internal string DeleteSelection(ReportItem parentVersion)
            {
                // Plain accessor used to pull the group of a ReportItem; AllocateReference pulls
                // its name.
                return parentVersion.group;
            }

            internal string AllocateReference(ReportItem parentVersion)
            {
                return parentVersion.name;
            }

            internal object RemoveLine()
            {
                // A null timer average counts as 0, and the value is scaled by 1000 before
                // formatting, so an average of 0.0042 is shown as 4.2.
                return string.Format(NetworkConverter.AttachTemplate(226439), 1000.0 * (DiskSet.instance.hardwareTimer.average ?? 0.0));
            }

            internal object ToggleDevice()
            {
                return string.Format(NetworkConverter.AttachTemplate(226439), 1000.0 * (DiskSet.instance.systemsTimer.average ?? 0.0));
            }

            internal object SplitPane()
            {
                return string.Format(NetworkConverter.AttachTemplate(226439), 1000.0 * (DiskSet.instance.ioElementsTimer.average ?? 0.0));
            }

            internal object PublishFunction()
            {
                return string.Format(NetworkConverter.AttachTemplate(226439), 1000.0 * (DiskSet.instance.totalTimer.average ?? 0.0));
            }

            internal object EnableVector()
            {
                // Reads the static Element.recalcNetworkTimer rather than a timer on
                // DiskSet.instance, but formats it the same way as the other timers.
                return string.Format(NetworkConverter.AttachTemplate(226439), 1000.0 * (Element.recalcNetworkTimer.average ?? 0.0));
            }

            internal object CopyRegistry()
            {
                return string.Format(NetworkConverter.AttachTemplate(226439), 1000.0 * (DiskSet.instance.fastTimer.average ?? 0.0));
            }

            internal object InsertToolbar()
            {
                return string.Format(NetworkConverter.AttachTemplate(226439), 1000.0 * (DiskSet.instance.slowTimer.average ?? 0.0));
            }

            internal object ExitForm()
            {
                // The counter value is divided by 1024 as a float, so a reading of 2048 is
                // formatted as 2.
                return string.Format(NetworkConverter.AttachTemplate(226462), DiskSet.instance.pc.NextValue() / 1024f);
            }

            internal object FormatTextFile()
            {
                return string.Format(NetworkConverter.AttachTemplate(226479), DiskSet.instance.cpuMark);
            }

            internal XElement UpdateToolbar(int parentVersion)
            {
                // Builds an element named by template 119036 with exactly two content slots: a
                // fixed attribute and the item DialogFactory builds from the template 226545 key
                // and the given int. CloseSelection below builds an identical element.
                XName name = PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(119036));
                // The array from ClientLayout.DisableDisk(2) is filled at indexes 0 and 1 before
                // it is handed to the XElement constructor.
                object[] content = ClientLayout.DisableDisk(2);
                content[0] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), NetworkConverter.AttachTemplate(226498));
                content[1] = DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(226545), parentVersion);
                return new XElement(name, content);
            }

            internal XElement CloseSelection(int parentVersion)
            {
                XName name = PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(119036));
                object[] content = ClientLayout.DisableDisk(2);
                content[0] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), NetworkConverter.AttachTemplate(226498));
                content[1] = DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(226545), parentVersion);
                return new XElement(name, content);
            }

            internal XElement SortSymbol(int parentVersion)
            {
                // The element's text is the integer's decimal string, e.g. 5 gives the text "5".
                return new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(127486)), parentVersion.ToString());
            }

            internal string AllocateConnection(Failure parentVersion)
            {
                // Returns the same field as SearchFile; both give the group name of a failure.
                return parentVersion.groupName;
            }

            internal string ProcessToolbar(Failure parentVersion)
            {
                return parentVersion.groupMember;
            }

            internal string DeletePath(Failure parentVersion)
            {
                // Formats the ATA chapter with the TXT_CAPS_3 display type; a failure whose ata is
                // null has no chapter to format, which is what DeploySymbol checks for.
                return parentVersion.ata.ToString(CyvoTor.ATA.ATADisplayTypeEnum.TXT_CAPS_3);
            }

            internal bool TestTreeNode(Failure parentVersion)
            {
                // True for failures that are not marked softwareOnly.
                return !parentVersion.softwareOnly;
            }

            internal string SearchFile(Failure parentVersion)
            {
                return parentVersion.groupName;
            }

            /// <summary>Only failures with an ATA chapter can be put on a chapter tab.</summary>
            internal bool DeploySymbol(Failure parentVersion)
            {
                return parentVersion.ata != null;
            }

            /// <summary>Only failures with a group can be put in a group box.</summary>
            internal bool TestPartition(Failure parentVersion)
            {
                return parentVersion.groupName != null;
            }

            internal bool ListBuilder(XElement parentVersion)
            {
                // XElement.IsEmpty is true only for an element with no content at all, so an
                // element holding an empty string does not count.
                return parentVersion.IsEmpty;
            }

            internal bool CheckDatabase()
            {
                // This and the next few getter/setter pairs read and write a single EditClient
                // flag directly, with no gating or conversion.
                return PathTree.EditClient.FormatTextFile;
            }

            internal void NavigateMethod(bool parentVersion)
            {
                PathTree.EditClient.FormatTextFile = parentVersion;
            }

            internal bool ConnectPackage()
            {
                return PathTree.EditClient.UpdateToolbar;
            }

            internal void DeployServer(bool parentVersion)
            {
                PathTree.EditClient.UpdateToolbar = parentVersion;
            }

            internal bool SplitBuilder()
            {
                return PathTree.EditClient.SaveSymbol;
            }

            internal void ToggleStub(bool parentVersion)
            {
                PathTree.EditClient.SaveSymbol = parentVersion;
            }

            internal bool DisableBuilder()
            {
                // The failure flag is inverted: true means the glideslope has not failed.
                // ReplaceSolution(true) therefore calls set(false) and clears the failure, and
                // ReplaceSolution(false) marks it failed.
                return !PathTree.EditClient.navigation.glideslopeFailure.failed;
            }

            internal void ReplaceSolution(bool parentVersion)
            {
                PathTree.EditClient.navigation.glideslopeFailure.set(!parentVersion);
            }

            internal bool UnregisterPackage()
            {
                // Same inversion as DisableBuilder, applied to the localiser failure.
                return !PathTree.EditClient.navigation.localiserFailure.failed;
            }

            internal void ToggleAddin(bool parentVersion)
            {
                PathTree.EditClient.navigation.localiserFailure.set(!parentVersion);
            }

            internal bool CleanAction()
            {
                return PathTree.EditClient.ConnectEmulator;
            }

            internal void InsertDatabase(bool parentVersion)
            {
                PathTree.EditClient.ConnectEmulator = parentVersion;
            }

            internal double CloneToolbox()
            {
                return PathTree.EditClient.UnregisterAddin;
            }

            internal double NavigateWindow()
            {
                // Exposes the NavigateAssistant weight as plain kilograms, the same value
                // GenerateFile and GenerateTextFile pass to BatchBuildMethod.
                return PathTree.EditClient.NavigateAssistant().kg;
            }

            internal string[] IncreaseDirectory()
            {
                return SetupProfile.SearchConnection().ToArray();
            }

            internal string[] BuildProcess()
            {
                // The Select and OrderBy delegates are created on the first call and cached in
                // fields, so later calls reuse them; routes are projected to display strings and
                // sorted by those strings.
                return CompanyRoute.all()
                    .Select(parentTimer ?? (parentTimer = parentVersion.SortXmlFile))
                    .OrderBy(lineCollection ?? (lineCollection = parentVersion.UnregisterControl))
                    .ToArray();
            }

            internal string SortXmlFile(CompanyRoute parentVersion)
            {
                // Non-local routes get the template 7420 text as a prefix and local ones an empty
                // prefix before ComponentInfo.DisableDisk combines it with the name.
                return ComponentInfo.DisableDisk(parentVersion.local ? "" : NetworkConverter.AttachTemplate(7420), parentVersion.name);
            }

            internal string UnregisterControl(string parentVersion)
            {
                return parentVersion;
            }

            internal string[] TestServer()
            {
                // Sorts by the key from SortDevice, where every read-only translation gets "" and
                // therefore sorts ahead of all named ones; OrderBy is stable, so read-only entries
                // keep their original order. Names are then selected and returned.
                return CyvoTor.Translation.getTranslations()
                    .OrderBy(categoryInstance ?? (categoryInstance = parentVersion.SortDevice))
                    .Select(reasonCache ?? (reasonCache = parentVersion.ShowCommand))
                    .ToArray();
            }

            internal string SortDevice(Translation parentVersion)
            {
                return parentVersion.readOnly ? "" : parentVersion.name;
            }

            internal string ShowCommand(Translation parentVersion)
            {
                return parentVersion.name;
            }

            internal string[] ToggleSelection()
            {
                return CyvoTor.Translation.getTranslations()
                    .Select(colorID ?? (colorID = parentVersion.FreeComponent))
                    .ToArray();
            }

            internal string FreeComponent(Translation parentVersion)
            {
                // The prefix logic is the reverse of SortXmlFile: here read-only translations get
                // the template 7420 prefix and writable ones do not.
                return ComponentInfo.DisableDisk(parentVersion.readOnly ? NetworkConverter.AttachTemplate(7420) : "", parentVersion.name);
            }

            internal bool[] UncheckDrive()
            {
                // Writes go through InsertBuilder in OpenAspect rather than by assigning
                // containerHandle directly.
                return PathTree.EditClient.containerHandle;
            }

            internal void OpenAspect(bool[] parentVersion)
            {
                PathTree.EditClient.InsertBuilder(parentVersion);
            }

            internal double IncreaseGroup()
            {
                // Converts the weight stored at slot 7 to a percentage of 3000 kg: 1500 kg gives
                // 50. ViewToolbar does the inverse, so 50 stores 1500 kg.
                return 100.0 * PathTree.EditClient.ReduceNetwork(7).kg / 3000.0;
            }

            internal void ViewToolbar(double parentVersion)
            {
                PathTree.EditClient.HidePane(7, Weight.fromKg(3000.0 * parentVersion / 100.0));
            }

            internal double CopyServer()
            {
                // Slot 8 uses the same 3000 kg capacity as slot 7.
                return 100.0 * PathTree.EditClient.ReduceNetwork(8).kg / 3000.0;
            }

            internal void InsertCondition(double parentVersion)
            {
                PathTree.EditClient.HidePane(8, Weight.fromKg(3000.0 * parentVersion / 100.0));
            }

            internal double ResolvePackage()
            {
                // ResolveMethod slots 0 and 2 are scaled against 3900 kg and slot 1 against 13066
                // kg, so the same percentage means different weights per slot.
                return 100.0 * PathTree.EditClient.ResolveMethod(0).kg / 3900.0;
            }

            internal void ShowEmulator(double parentVersion)
            {
                PathTree.EditClient.PrintRegistry(0, Weight.fromKg(3900.0 * parentVersion / 100.0));
            }

            internal double GenerateBuilder()
            {
                return 100.0 * PathTree.EditClient.ResolveMethod(1).kg / 13066.0;
            }

            internal void ExtractIcon(double parentVersion)
            {
                // Inverse of GenerateBuilder: 50 stores 13066 × 50 / 100 = 6533 kg at slot 1.
                PathTree.EditClient.PrintRegistry(1, Weight.fromKg(13066.0 * parentVersion / 100.0));
            }

            internal double CloneDisk()
            {
                return 100.0 * PathTree.EditClient.ResolveMethod(2).kg / 3900.0;
            }

            internal void CopyAspect(double parentVersion)
            {
                PathTree.EditClient.PrintRegistry(2, Weight.fromKg(3900.0 * parentVersion / 100.0));
            }

            internal bool TestFunction()
            {
                // True only when OrderMenuItem reports 0 for the CHECKLIST item.
                return OptionsOptions.DetachPciture.OrderMenuItem(CockpitSetupItemsEnum.CHECKLIST) == 0;
            }

            internal string[] RegisterTemplate()
            {
                return BuilderList.AttachTemplate().ToArray();
            }

            internal string[] QuoteCommand()
            {
                return CockpitState.getPhases();
            }

            internal IS2DataItem<string> AttachMenu(int parentVersion)
            {
                // A new holder is created per call and given the index, so each IS2DataItem is
                // bound through AttachTemplate and FormatContext to its own captured value rather
                // than to shared state.
                ProcessStack item = new ProcessStack();
                item.parentVersion = parentVersion;
                return new IS2DataItem<string>(item.AttachTemplate, item.FormatContext);
            }

            internal IS2DataItem<bool> FreeMemory(int parentVersion)
            {
                TemplateList item = new TemplateList();
                item.parentVersion = parentVersion;
                return new IS2DataItem<bool>(item.AttachTemplate, item.FormatContext);
            }

            internal IS2DataItem<string> UpdateDeployment(int parentVersion)
            {
                ContextStream item = new ContextStream();
                item.parentVersion = parentVersion;
                return new IS2DataItem<string>(item.AttachTemplate, item.FormatContext);
            }

            internal string[] ConnectMemory()
            {
                // Uses a lazily cached selector, as in BuildProcess, to project each LineTree to
                // its propStoreLength.
                return LineTree.CheckActivator()
                    .Select(firstVariable ?? (firstVariable = parentVersion.SelectControl))
                    .ToArray();
            }

            internal string SelectControl(LineTree parentVersion)
            {
                return parentVersion.propStoreLength;
            }

            internal void ResolveAction(Dictionary<string, string> parentVersion)
            {
                // The dictionary argument is ignored; the call always runs EditStream on the
                // shared PackageSerializer instance.
                PackageSerializer.BatchBuildMethod.EditStream();
            }

            internal bool AttachPlugin()
            {
                return PackageSerializer.BatchBuildMethod.FormatXmlFile;
            }

            internal void UpdateActivator(bool parentVersion)
            {
                PackageSerializer.BatchBuildMethod.FormatXmlFile = parentVersion;
            }

            internal IS2RPC SearchView(int parentVersion)
            {
                PageScope scope = new PageScope();
                scope.parentVersion = parentVersion;
                // Builds an IS2RPC whose callback returns a value, bound to a per-call PageScope
                // holding the index; RemoveStream uses the non-returning callBackDelegate form.
                return new IS2RPC(new IS2RPC.callBackDelegateWithReturn(scope.AttachTemplate));
            }

            internal string NavigateContext(Observation parentVersion)
            {
                // Gives the ICAO code of the observation's station, while AddResource gives the
                // whole observation as a JObject.
                return parentVersion.Station.Icao;
            }

            internal JObject AddResource(Observation parentVersion)
            {
                return parentVersion.toJObject();
            }

            internal IS2DataItem<bool> SaveDirectory(int parentVersion)
            {
                XmlFileToken item = new XmlFileToken();
                item.parentVersion = parentVersion;
                return new IS2DataItem<bool>(item.AttachTemplate, item.FormatContext);
            }

            internal PathTree.TimePeriodEnum CloseProcess(PathTree.TimePeriodEnum parentVersion)
            {
                // Identity function that returns its argument unchanged; DisableNode does the same
                // for RadioIDEnum.
                return parentVersion;
            }

            internal IS2RPC RemoveStream(PathTree.TimePeriodEnum parentVersion)
            {
                TemplateTable table = new TemplateTable();
                table.parentVersion = parentVersion;
                return new IS2RPC(new IS2RPC.callBackDelegate(table.AttachTemplate));
            }

            internal string HideDevice()
            {
                // InsertDatabase works as a mode number with values 0 to 3. Each label getter
                // returns one template when the mode equals its own value and another template
                // otherwise, and the following setter selects that mode; this pair handles mode 2.
                return PathTree.EditClient.InsertDatabase == 2 ? NetworkConverter.AttachTemplate(226558) : NetworkConverter.AttachTemplate(122690);
            }

            internal void JoinContext()
            {
                PathTree.EditClient.InsertDatabase = 2;
            }

            internal string InsertProcess()
            {
                // Pairs with ExtractFile for mode 0: mode 0 gives template 226599 and any other
                // mode gives 122729.
                return PathTree.EditClient.InsertDatabase != 0 ? NetworkConverter.AttachTemplate(122729) : NetworkConverter.AttachTemplate(226599);
            }

            internal void ExtractFile()
            {
                PathTree.EditClient.InsertDatabase = 0;
            }

            internal string SplitPlugin()
            {
                // Pairs with FindDeployment for mode 1: mode 1 gives template 226638 and any other
                // mode gives 122766.
                return PathTree.EditClient.InsertDatabase != 1 ? NetworkConverter.AttachTemplate(122766) : NetworkConverter.AttachTemplate(226638);
            }

            internal void FindDeployment()
            {
                PathTree.EditClient.InsertDatabase = 1;
            }

            internal string ViewAssistant()
            {
                // Unlike the other labels, this one is constant and does not depend on the current
                // mode; AddOptions selects mode 3.
                return NetworkConverter.AttachTemplate(122805);
            }

            internal void AddOptions()
            {
                PathTree.EditClient.InsertDatabase = 3;
            }

            internal bool CopyToolbox()
            {
                // Reads connected but RemoveToolbox writes control, so the value read back comes
                // from the connection state, not from the flag just set.
                return PathTree.EditClient.pneumatic.groundPneumatic.connected;
            }

            internal void RemoveToolbox(bool parentVersion)
            {
                PathTree.EditClient.pneumatic.groundPneumatic.control = parentVersion;
            }

            internal bool EnableClient()
            {
                // Same split as CopyToolbox: the getter reports availability and SaveAssistant
                // writes the control flag.
                return PathTree.EditClient.electrical.groundPower.available;
            }

            internal void SaveAssistant(bool parentVersion)
            {
                PathTree.EditClient.electrical.groundPower.control = parentVersion;
            }

            internal string ReducePartition()
            {
                CyvoTor.Airport airport = PathTree.EditClient.navigation.fms.lastLandingAirport;
                // With no recorded landing airport the result is an empty string rather than null;
                // TestDatabase does the same for the runway.
                return airport != null ? airport.icao : "";
            }

            internal string TestDatabase()
            {
                CyvoTor.Airport.Runway runway = PathTree.EditClient.navigation.fms.lastLandingRunway;
                return runway != null ? runway.id : "";
            }

            internal bool ProcessPlugin()
            {
                // CloseSelection gates the position and altitude setters below: while it is false,
                // their writes are dropped without error.
                return PathTree.EditClient.CloseSelection;
            }

            internal void ExitPackage(bool parentVersion)
            {
                PathTree.EditClient.CloseSelection = parentVersion;
            }

            internal void HideView(double[] parentVersion)
            {
                if (!PathTree.EditClient.CloseSelection)
                {
                    return;
                }
                // The array must hold at least two values; elements 0 and 1 are passed in that
                // order, and any extra elements are ignored.
                PathTree.EditClient.AllocateConnection(parentVersion[0], parentVersion[1]);
            }

            internal double SaveNetwork()
            {
                return PathTree.EditClient.GenerateFile;
            }

            internal void ProcessClient(double parentVersion)
            {
                if (!PathTree.EditClient.CloseSelection)
                {
                    return;
                }
                PathTree.EditClient.GenerateFile = parentVersion;
            }

            internal void OrderAssistant(double parentVersion)
            {
                if (!PathTree.EditClient.CloseSelection)
                {
                    return;
                }
                PathTree.EditClient.ProcessToolbar(parentVersion);
            }

            internal double ConnectSymbol()
            {
                // Math.Round uses banker's rounding by default, so 1234.5 becomes 1234 and 1235.5
                // becomes 1236.
                return Math.Round(PathTree.EditClient.altitude);
            }

            internal void ReduceIcon(double parentVersion)
            {
                if (!PathTree.EditClient.CloseSelection)
                {
                    return;
                }
                PathTree.EditClient.altitude = parentVersion;
            }

            internal string[] AllocateSymbol()
            {
                return Position.presets().ToArray();
            }

            internal void SortTextFile(Dictionary<string, string> parentVersion)
            {
                // The dictionary indexer throws KeyNotFoundException if the template 18576 key is
                // missing; IncreaseCommand below ignores its dictionary and passes a fixed
                // template instead.
                OptionsOptions.DetachPciture.InsertNode(parentVersion[NetworkConverter.AttachTemplate(18576)]);
            }

            internal void IncreaseCommand(Dictionary<string, string> parentVersion)
            {
                OptionsOptions.DetachPciture.InsertNode(NetworkConverter.AttachTemplate(31404));
            }

            internal void BuildSelection(Dictionary<string, string> parentVersion)
            {
                // Reads the same template 142457 key as EnableNetwork, but hands the value to
                // ToggleProject instead of SortDeployment.
                OptionsOptions.DetachPciture.ToggleProject(parentVersion[NetworkConverter.AttachTemplate(142457)]);
            }

            internal void EnableNetwork(Dictionary<string, string> parentVersion)
            {
                OptionsOptions.DetachPciture.SortDeployment(parentVersion[NetworkConverter.AttachTemplate(142457)]);
            }

            internal void ConnectImage(Dictionary<string, string> parentVersion)
            {
                // This and the following command handlers ignore their dictionary argument and
                // trigger one fixed action each.
                PathTree.EditClient.navigation.fms.CloseClient();
            }

            internal void ResolveToolbar(Dictionary<string, string> parentVersion)
            {
                // Only raises the reset flag; whatever acts on the reset is outside this method.
                PathTree.EditClient.pneumatic.pressurization.resetController = true;
            }

            internal void DetachIcon(Dictionary<string, string> parentVersion)
            {
                PathTree.EditClient.hydraulics.ConnectAddin();
            }

            internal void PrintCondition(Dictionary<string, string> parentVersion)
            {
                PathTree.EditClient.electrical.apu.LoadPath();
            }

            internal void InsertPath(Dictionary<string, string> parentVersion)
            {
                PathTree.EditClient.DisableSymbol();
            }

            internal void RebuildBuilder(Dictionary<string, string> parentVersion)
            {
                // Clears the stored Position list that AllocateSymbol reads its presets from.
                Position.clear();
            }

            internal void InsertGroup(Dictionary<string, string> parentVersion)
            {
                ActivatorList.QuoteImage.NavigateAssistant();
            }

            internal RadioIDEnum DisableNode(RadioIDEnum parentVersion)
            {
                return parentVersion;
            }

            internal IS2DataItem<bool> OpenActivity(RadioIDEnum parentVersion)
            {
                // As with AttachMenu, a new holder captures the radio id so each returned bool
                // item is bound to that radio.
                PackageInvoker item = new PackageInvoker();
                item.parentVersion = parentVersion;
                return new IS2DataItem<bool>(item.AttachTemplate, item.FormatContext);
            }
        }
    }
}
