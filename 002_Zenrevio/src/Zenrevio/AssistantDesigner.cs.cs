/*
 * Builds three static pages for the designer as trees of IS2 components wrapped in BaseIS2Page
 * objects. The failures page reads failures from Failure.getFailures, then sorts, filters and
 * groups them into one tab per system group. Inside each tab there is one bordered block of
 * failure buttons per category, and the page falls back to OutlineCollection.parentVersion if
 * anything throws. The controller page offers a selector built as an HTML form from
 * MapService.featureNames. The third page combines a status block, a driver block and one tab per
 * menu category filled with client sites; the methods do not call one another.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BeldaLor;
using System.Xml.Linq;
using CyvoTor;

namespace ZenreVio
{
    public sealed partial class AssistantDesigner : WebItems
    {
        /* BASIC PAGE TO SET FAILURES */
        private static IIS2Page DeleteSelection()
        {
            // The outer frame is fixed markup with no data in it, parsed on every call and handed
            // to the page next to the two failure sub-pages.
            IComponent failureTemplateSet = new IS2Component(XElement.Parse(@"<div class=""FELDisplayActiveDarkSelectGroup"" style=""left: 85px; top: 54px;"">
      <div style=""float:left;position:absolute;"">
        <div style=""float:left"" class=""FELDisplayActiveDarkTextSelectBorderLabel"">Failure Instruction</div>
        <div style=""float:left;width: 591px;height: 639px"">
          <div class=""FELDisplayActiveDarkTextSelectBorder"" style=""border: 6px solid rgb(69, 149, 143);border-top-width: 0px;position: absolute;width: 781px; height: 790px"">
            <div style=""position:absolute; left: 25px"">
            </div>
          </div>
        </div>
      </div>
    </div>"));
            List<IS2NamedComponent> tabContents = new List<IS2NamedComponent>();
            // Everything from reading failures to building the page runs inside the try, so an
            // exception anywhere, including in Failure.getFailures, yields the fallback page below
            // rather than a partly built one.
            try
            {
                IEnumerable<Failure> failureAssets1 = Failure.getFailures();

                // Failures are sorted by two keys, filtered and then grouped; GroupBy keeps the
                // order in which keys first appear, so tab order follows the sort, and each group
                // key becomes a tab title.
                foreach (var systemGroup in failureAssets1.OrderBy(ch.parentVersion.AllocateConnection).ThenBy(ch.parentVersion.ProcessToolbar).Where(ch.parentVersion.DeploySymbol).GroupBy(ch.parentVersion.DeletePath))
                {
                    // This second filter is applied within each system group, and fd is then used
                    // both to form the categories and to pick each category's buttons.
                    IEnumerable<Failure> fd = systemGroup.Where(ch.parentVersion.TestTreeNode);

                    List<IComponent> components = new List<IComponent>();
                    foreach (var categoryGroup in fd.Where(ch.parentVersion.TestPartition).GroupBy(ch.parentVersion.SearchFile))
                    {

                        // Only slot 0 of the returned array is filled below, and the whole array
                        // is then wrapped as the category component.
                        XElement[] category_array = QueueResolver.DisableDisk(1);
                        DialogSettings instance = new DialogSettings();
                        List<XElement> assets = new List<XElement>();
                        // A fresh instance is made per category and its key is set before its
                        // FormatContext predicate is handed to Where, so each category's selection
                        // uses its own key.
                        instance.parentVersion = categoryGroup.Key;
                        // Buttons are drawn from fd, the filtered system group, through the
                        // instance predicate rather than from categoryGroup itself.
                        foreach (Failure failure in fd.Where(instance.FormatContext))
                        {
                            // Each failure becomes a button whose name shows its description and
                            // whose actions attribute carries its id; failure.groupMember is
                            // appended as further content of the element.
                            assets.Add(new XElement(PaneSettings.DisableDisk(@"button"),
                                       new XAttribute(PaneSettings.DisableDisk(@"name"), failure.description),
                                       new XAttribute(PaneSettings.DisableDisk("actions"), failure.id),
                                       new XAttribute(PaneSettings.DisableDisk("component"), @"button"),
                                       new XAttribute(PaneSettings.DisableDisk("class"), @"FELDisplayActiveLightButtonSelectGroup"), failure.groupMember
                                       ));
                        }

                        // The category block is a labelled border: a message holding the category
                        // key, followed by a padded inner container with the buttons.
                        category_array[0] = new XElement(PaneSettings.DisableDisk(@"command"),
                              new XAttribute(PaneSettings.DisableDisk(@"class"), @"FELDisplayActiveDarkTextSelectBorder"),
                              new XElement(PaneSettings.DisableDisk(@"message"), new XAttribute(PaneSettings.DisableDisk("class"), "FELDisplayActiveDarkTextSelectBorderLabel"), instance.parentVersion),
                              new XElement(PaneSettings.DisableDisk(@"command"),
                                      new XAttribute(PaneSettings.DisableDisk("class"), @"TableSelectSelectDark FELDisplayActiveDarkTextSelectBorder"),
                                      new XAttribute(PaneSettings.DisableDisk("style"), @"padding:5px; width:750px"),
                                      assets)
                                  );
                        IComponent categoryComponent = new IS2Component(category_array);
                        components.Add(categoryComponent);
                    }
                    // A system group whose filtering leaves no categories adds no tab, so no tab
                    // is ever empty.
                    if (components.Count > 0)
                    {
                        IComponent component = new IS2Component(components.ToArray());
                        tabContents.Add(new IS2NamedComponent(systemGroup.Key, component));
                    }
                }

                // If no system group produced a tab, the tab component receives an empty list.
                IComponent tabComponent = new IS2TabComponent(tabContents);
                XElement[] selectElements = QueueResolver.DisableDisk(1);

                // A two-part header, "Select Failure" followed by ".", shown at 90% zoom above the
                // selection sub-page.
                selectElements[0] = new XElement(PaneSettings.DisableDisk(@"command"),
                    new XAttribute(PaneSettings.DisableDisk("class"), @"FELDisplayActiveLightTextSelectBorderLabel"),
                    new XElement(PaneSettings.DisableDisk(@"command"),
                        new XAttribute(PaneSettings.DisableDisk("class"), @"FELDisplayActiveLightTextSelectBorder"),
                        new XAttribute(PaneSettings.DisableDisk("style"), @"zoom: 90%"),
                        new XElement(PaneSettings.DisableDisk(@"message"), @"Select Failure")
                        ),
                          new XElement(PaneSettings.DisableDisk(@"command"),
                        new XAttribute(PaneSettings.DisableDisk("class"), @"FELDisplayActiveLightTextSelectBorder"),
                        new XAttribute(PaneSettings.DisableDisk("style"), @"zoom: 90%; left: 6px"),
                        new XElement(PaneSettings.DisableDisk(@"message"), @".")
                        )
               );


                IComponent selectComponent = new IS2Component(selectElements);
                // instruction and failurePageBase carry the same text key and differ only in
                // width: 600px for the selection sub-page and 765px for the tab sub-page.
                XElement instruction = new XElement(PaneSettings.DisableDisk(@"button"),
                  new XAttribute(PaneSettings.DisableDisk("class"), @"FELDisplayActiveDarkWhiteText"),
                  new XAttribute(PaneSettings.DisableDisk("style"), @"display: inline-block; width: 600px; vertical-align: top"),
                  new XText("failurepages.feldisplaydiagnose"));
                XElement failurePageBase = new XElement(PaneSettings.DisableDisk(@"button"),
                new XAttribute(PaneSettings.DisableDisk("class"), @"FELDisplayActiveDarkWhiteText"),
                new XAttribute(PaneSettings.DisableDisk("style"), @"display: inline-block; width: 765px; vertical-align: top"),
                new XText("failurepages.feldisplaydiagnose"));
                // The first failure page pairs the header with the narrow instruction and passes
                // true; the second pairs the tabs with the wide text and passes false.
                return new BaseIS2Page(@"false", failureTemplateSet, new IS2FailurePage(selectComponent, instruction, true), new IS2FailurePage(tabComponent, failurePageBase, false));


            }
            catch (Exception ex)
            {
                // The exception is logged together with its message, and the page held in
                // OutlineCollection.parentVersion is returned, so callers still receive a page
                // when loading fails.
                Log.log("Unable to load failures page", ex);
                return OutlineCollection.parentVersion;
            }
        }



        /* REFERENCE PAGE FOR CONTROLLER MAPPING */
        private static IIS2Page AllocateReference()
        {
            StringBuilder valueset = new StringBuilder();
            foreach (KeyValuePair<MapService.FeatureEnum, string> pair in MapService.featureNames)
            {
                // Each option's value is the numeric enum value, so a feature whose key is 3
                // yields an option with value "3" showing its name; options follow the enumeration
                // order of featureNames. Names are appended without escaping, so they must already
                // be valid XML text for the parse below.
                valueset.Append(@"<option value=""").Append((int)pair.Key).Append(@""">").Append(pair.Value).Append(@"</option>");
            }
            // The select submits its form to /setControls only when change(this) returns a truthy
            // value on the client. There is no try here, so a parse error reaches the caller.
            IComponent controllerComponent = new IS2Component(XElement.Parse(WindowFactory.DisableDisk("<form action=\"/setControls\" method=\"post\"> { Controller: <select onchange=\"if(change(this)) this.form.submit()\" name=\" action\"> ", valueset.ToString(), "</select> } </form>")));
            IComponent instructionComponent = new IS2Component(XElement.Parse(@"<div class=""FELDisplayActiveDarkTextSelectBorderLabel"">Failures Instruction</div>"));
            // This page is given no frame component (null), only the controller form and the
            // instruction label.
            return new BaseIS2Page(@"C:\", null, controllerComponent, instructionComponent);
        }

        /// <summary>
        /// Unlike the failures page this method has no try/catch, so exceptions from
        /// MenuItemOptions or the component constructors reach the caller.
        /// </summary>
        private static IIS2Page RemoveLine()
        {
            List<IS2NamedComponent> tabContents = new List<IS2NamedComponent>();

            XElement[] statusElements = QueueResolver.DisableDisk(1);

            // The status block nests a js-client element whose message is a client-side
            // expression. Its two buttons are passed through the subscribe methods of namePosition
            // and parentQuery, and whatever those return becomes child content.
            statusElements[0] =
              new XElement(PaneSettings.DisableDisk(@"command"),
                new XAttribute(PaneSettings.DisableDisk(@"class"), @"FELDisplayActiveDarkContainer"),
                new XElement(PaneSettings.DisableDisk(@"command"),
                  new XAttribute(PaneSettings.DisableDisk("class"), @"FELDisplayActiveDarkTextSelectBorder"),
                  new XElement(PaneSettings.DisableDisk(@"js-client"),
                    new XAttribute(PaneSettings.DisableDisk(@"class"), @"href"),
                    new XElement(PaneSettings.DisableDisk(@"command"),
                      new XElement(PaneSettings.DisableDisk(@"message"), @"$Parameters.user+'.terminalline'"),
                      new XElement(PaneSettings.DisableDisk(@"command"),
                        new XAttribute(PaneSettings.DisableDisk(@"component"), @"FELDisplayActiveDarkTextSelectBorder"),
                        new XAttribute(PaneSettings.DisableDisk("value"), "value"),
                        new XAttribute(PaneSettings.DisableDisk(@"class"), @"FELDisplayActiveDarkTextSelectBorder"),
                        new XAttribute(PaneSettings.DisableDisk(@"style"), @"margin-left: 2px;")),
                      namePosition.subscribe(new XElement(PaneSettings.DisableDisk(@"button"),
                        new XAttribute(PaneSettings.DisableDisk(@"component"), @"button"),
                        new XAttribute(PaneSettings.DisableDisk(@"class"), @"class"),
                        new XText(@"$[order[0]]"))),
                      parentQuery.subscribe(new XElement(PaneSettings.DisableDisk(@"button"),
                        new XAttribute(PaneSettings.DisableDisk(@"component"), @"button"),
                        new XAttribute(PaneSettings.DisableDisk(@"class"), @"version"),
                        new XElement(PaneSettings.DisableDisk(@"js-url"),
                          new XAttribute(PaneSettings.DisableDisk(@"class"), @"version.version")),
                        new XText(@"version")))
                    )
                  )
                )
              );
            IComponent statusComponent = new IS2Component(statusElements);
            XElement[] driverElements = QueueResolver.DisableDisk(1);

            // The driver block follows the same pattern, and namesInitialized.subscribe also
            // receives a client-side key expression along with the element it wraps.
            driverElements[0] = new XElement(PaneSettings.DisableDisk(@"command"),
                new XAttribute(PaneSettings.DisableDisk(@"class"), @"FELDisplayActiveDarkContainer"),
                new XElement(PaneSettings.DisableDisk(@"js-client"),
                    new XAttribute(PaneSettings.DisableDisk(@"class"), @"href"),
                    new XElement(PaneSettings.DisableDisk(@"message"),
                        new XAttribute(PaneSettings.DisableDisk(@"class"), @"FELDisplayActiveDarkTextSelectBorderLabel"),
                        @"$Parameters.user+'.terminaldrivers'"),
                    namesInitialized.subscribe(@"$Parameters.user+'.names'", new XElement(PaneSettings.DisableDisk(@"js-string"),
                        new XAttribute(PaneSettings.DisableDisk(@"value"), @"$[[$[dim_name.Length],0]!= 0]"),
                        new XAttribute(PaneSettings.DisableDisk(@"class"), @"variables"))),
                    urlCount.subscribe(new XElement(PaneSettings.DisableDisk(@"button"),
                        new XAttribute(PaneSettings.DisableDisk(@"component"), @"button"),
                        new XAttribute(PaneSettings.DisableDisk(@"class"), @"value"),
                        new XText(@"Serial Drivers:"))),
                    timerInstance.subscribe(new XElement(PaneSettings.DisableDisk(@"button"),
                        new XAttribute(PaneSettings.DisableDisk(@"component"), @"button"),
                        new XAttribute(PaneSettings.DisableDisk(@"class"), @"value"),
                        new XText(@"Plugged in Serial Devices: ")))
                    )
                );

            IComponent driverComponent = new IS2Component(driverElements);
            // Each category from MenuItemOptions.DetachPciture becomes a tab in that order,
            // holding one ClientSite per item returned by CloseDisk for that category.
            foreach (string category in from key in MenuItemOptions.DetachPciture() select key)
            {
                List<IComponent> siteComponents = new List<IComponent>();
                foreach (MenuItemOptions item in MenuItemOptions.CloseDisk(category))
                {
                    siteComponents.Add(new ClientSite(item));
                }
                // The third column-list argument is half the site count rounded up, never below
                // 10. The double cast matters: with 7 sites, integer 7 / 2 would give 3, whereas
                // 3.5 rounds up to 4, which the floor raises to 10; 25 sites give 13.
                tabContents.Add(new IS2NamedComponent(category, new IS2Form(new IS2ColumnList(10, 2, (int)Math.Max(10, Math.Ceiling((double)(siteComponents.Count) / 2)), siteComponents))));
            }


            IComponent tabComponent = new IS2TabComponent(tabContents);
            // This is the same template string that the controller page uses.
            string subPageTemplate = @"C:\";
            return new BaseIS2Page(subPageTemplate, statusComponent, driverComponent, tabComponent);
        }
    }
}
