using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using CyvoTor;

namespace ZenreVio
{
    public sealed partial class AssistantDesigner : CyvoTor.WebItems
    {
        private static CyvoTor.IIS2Page RebuildDockingPane()
        {
            var firstGroup = NetworkConverter.AttachTemplate(124092);
            var secondGroup = NetworkConverter.AttachTemplate(124131);
            var thirdGroup = NetworkConverter.AttachTemplate(117048);

            // Keys must match the group names exactly, since the loop below looks them up by the
            // name each entry was registered with; Add throws if two groups resolve to the same
            // name.
            var panel_pages = new Dictionary<string, string[]>();
            panel_pages.Add(firstGroup, new string[] { NetworkConverter.AttachTemplate(124105), NetworkConverter.AttachTemplate(124118) });
            panel_pages.Add(secondGroup, new string[] { NetworkConverter.AttachTemplate(19094), NetworkConverter.AttachTemplate(19103) });
            panel_pages.Add(thirdGroup, new string[] { NetworkConverter.AttachTemplate(124160), NetworkConverter.AttachTemplate(124173) });

            var panels = new XElement(NetworkConverter.AttachTemplate(118939),
                    new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(120478))
                    , new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(124188))
                    , new XElement(NetworkConverter.AttachTemplate(118939),
                        new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(120526))
                        , new XElement(NetworkConverter.AttachTemplate(120155),
                            new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(120559))
                            , new XElement(NetworkConverter.AttachTemplate(120597),
                                new XElement(NetworkConverter.AttachTemplate(120614), NetworkConverter.AttachTemplate(124215))
                                , idHeader.subscribe(new XElement(NetworkConverter.AttachTemplate(119036),
                                    new XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(119036))
                                    , new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(124248))
                                    , new XAttribute(NetworkConverter.AttachTemplate(119362), NetworkConverter.AttachTemplate(121720))
                                    , NetworkConverter.AttachTemplate(124291)))
                            )
                        )
                    )
                );

            // The header tree is wrapped on its own so it sits above the tab strip rather than
            // inside any tab.
            IS2Component panelsOutput = new IS2Component(new XElement[] { panels });

            var panel_tabs = new List<CyvoTor.IS2NamedComponent>();

            // Constructing a ReportItem registers it globally, which is why the result is
            // discarded; the boxes below are built by querying ReportItem.all(), so an entry
            // created elsewhere without a reference still appears.
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(124308), firstGroup, ch.parentVersion.CloseMenuItem, 20f);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(124308), firstGroup, ch.parentVersion.EnableMenuItem);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(124315), firstGroup, ch.parentVersion.CleanComponent, 1f);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(124315), firstGroup, ch.parentVersion.ChangePage);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(124326), firstGroup, ch.parentVersion.EnableStream, 5f);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(124326), firstGroup, ch.parentVersion.DisposeResource);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(124335), firstGroup, ch.parentVersion.ConnectRegistry);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(124342), firstGroup, ch.parentVersion.SplitPath, 5f, true);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(124342), firstGroup, ch.parentVersion.DeploySolution);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(124357), firstGroup, ch.parentVersion.TestBookmark);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(124368), firstGroup, ch.parentVersion.SortCondition, 100f);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(124368), firstGroup, ch.parentVersion.UnregisterProcess);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(124385), firstGroup, ch.parentVersion.ProcessAssistant, 200f);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(124385), firstGroup, ch.parentVersion.ExitDisk);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(124392), firstGroup, ch.parentVersion.CheckEditor);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(19168), firstGroup, ch.parentVersion.SelectClient);
            // Entries from here on belong to the second group, so they form the second box, after
            // all rows of the first group.
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(124399), secondGroup, ch.parentVersion.RebuildDockingPane);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(124399), secondGroup, ch.parentVersion.SearchEditor);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(124404), secondGroup, ch.parentVersion.TestPane);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(124404), secondGroup, ch.parentVersion.OrderServer);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(124409), secondGroup, ch.parentVersion.RemoveAssistant);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(124409), secondGroup, ch.parentVersion.CloseClient);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(124416), secondGroup, ch.parentVersion.OpenDirectory);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(124416), secondGroup, ch.parentVersion.AllocateImage);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(124421), secondGroup, ch.parentVersion.CheckDisk);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(124421), secondGroup, ch.parentVersion.ExitClient);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(124438), secondGroup, ch.parentVersion.InsertDisk);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(124438), secondGroup, ch.parentVersion.OrderReference);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(124455), secondGroup, ch.parentVersion.SearchPlugin);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(124455), secondGroup, ch.parentVersion.ListPartition);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(124462), secondGroup, ch.parentVersion.SortView);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(124462), secondGroup, ch.parentVersion.RegisterLine);
            // Every third-group entry passes the same numeric value, 1000, unlike the varied
            // values used in the first group.
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(49090), thirdGroup, ch.parentVersion.GeneratePartition, 1000);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(49090), thirdGroup, ch.parentVersion.SplitPage, 1000);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(49054), thirdGroup, ch.parentVersion.EditMenuItem, 1000);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(49054), thirdGroup, ch.parentVersion.BatchBuildClient, 1000);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(49072), thirdGroup, ch.parentVersion.ProcessDatabase, 1000);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(49072), thirdGroup, ch.parentVersion.DisconnectMenu, 1000);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(49036), thirdGroup, ch.parentVersion.AllocateToolbar, 1000);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(49036), thirdGroup, ch.parentVersion.EditEmulator, 1000);
            // These last three entries have distinct first arguments, so each forms a row of its
            // own.
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(49005), thirdGroup, ch.parentVersion.ClearTemplate, 1000);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(48974), thirdGroup, ch.parentVersion.RemoveOutline, 1000);
            new CyvoTor.ReportItem(NetworkConverter.AttachTemplate(102700), thirdGroup, ch.parentVersion.ToggleProcess, 1000);

            var IGlockspot_fillStyle = new List<IComponent>();
            // One box per distinct group key, in order of first appearance among all registered
            // entries; an entry registered anywhere in the program joins a box here, not only
            // those created above.
            foreach (var keyword in ReportItem.all().Select<ReportItem, string>(ch.parentVersion.DeleteSelection).Distinct())
            {
                var keywordFilter = new ControlManager();
                keywordFilter.parentVersion = keyword;
                var rowGroup = new List<IComponent>();
                // Groups without an entry in panel_pages get no leading page row, so their box
                // starts directly with entry rows.
                if (panel_pages.ContainsKey(keywordFilter.parentVersion))
                {
                    rowGroup.Add(new IS2ReportItem(panel_pages[keywordFilter.parentVersion]));
                }
                // Within a group, each distinct row key becomes one row, in order of first
                // appearance; entries that share a key on line 49 and line 50, for example, land
                // side by side in the same row.
                foreach (var outerRow in ReportItem.all().Where(new Func<ReportItem, bool>(keywordFilter.FormatContext)).Select<ReportItem, string>(ch.parentVersion.AllocateReference).Distinct())
                {
                    // The row filter holds the group filter as well as its own key, so a row only
                    // collects entries that match both group and row.
                    var rowFilter = new BuilderTable();
                    rowFilter.propStoreLength = keywordFilter;
                    rowFilter.parentVersion = outerRow;
                    var row = new List<ReportItem>();
                    // Each pass over ReportItem.all() rescans every registered entry, so building
                    // the boxes costs groups times rows times entries.
                    foreach (var item in ReportItem.all().Where(new Func<ReportItem, bool>(rowFilter.FormatContext)))
                    {
                        row.Add(item);
                    }
                    rowGroup.Add(new IS2ReportItem(row.ToArray()));
                }
                IGlockspot_fillStyle.Add(new IS2Box(keywordFilter.parentVersion, rowGroup));
            };

            // Tab order is fixed here: the two fixed tabs first, then the optional one, then the
            // box tab last.
            panel_tabs.Add(DeploySolution());
            panel_tabs.Add(SortCondition());
            // The optional tab is added only while the feature is switched on, so the position of
            // the box tab shifts by one depending on this flag.
            if (PcitureConverter.keywordsCount.isEnabled)
            {
                panel_tabs.Add(SplitPath());
            }
            // The collected boxes are laid out through IS2ColumnList with arguments 8, 2 and 2.
            panel_tabs.Add(new IS2NamedComponent(NetworkConverter.AttachTemplate(124473), new IS2ColumnList(8, 2, 2, IGlockspot_fillStyle.ToArray())));
            return new CyvoTor.BaseIS2Page(NetworkConverter.AttachTemplate(124494)
                , panelsOutput
                , new CyvoTor.IComponent[] { new CyvoTor.IS2TabComponent(panel_tabs) }
            );
        }
    }
}
