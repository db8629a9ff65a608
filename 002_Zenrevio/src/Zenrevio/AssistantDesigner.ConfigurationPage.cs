/*
 * Builds a configuration page out of LINQ to XML element trees and returns it as a `BaseIS2Page`.
 * Every element name, attribute name, attribute value and text node comes from
 * `NetworkConverter.AttachTemplate` with an integer key, so the markup itself is not readable
 * here. Static members (`uri`, `parentWrapper`, `childSession`, `lastGenerator`,
 * `windowInitialized`, `activeMessage`, `ch`) put their own elements into the tree through
 * `subscribe` or `CloseClient`. They must therefore be set before `ToggleProcess` runs. The page
 * has a header component, a generators component, and a tab controller with three fixed tabs plus
 * one licence-dependent tab.
 */
using System.Collections.Generic;
using CyvoTor;
namespace ZenreVio
{
    public sealed partial class AssistantDesigner : WebItems
    {
        /// <summary>
        /// Builds a new page each time it is called. No tree is cached, and every `subscribe`,
        /// `CloseClient` and `RemoveOutline` call inside it runs again. The result joins the
        /// header, the generators block and the tab controller under one title.
        /// </summary>
        static IIS2Page ToggleProcess()
        {
            // The header is one element parsed from a template string. `XElement.Parse` throws an
            // `XmlException` if that template is not well-formed XML, and the whole page then
            // fails to build.
            IComponent theConfComponent = new IS2Component(new System.Xml.Linq.XElement[] {
                System.Xml.Linq.XElement.Parse(NetworkConverter.AttachTemplate(130266)) });
            // This empty container gets its five child entries from the loop below. It is only
            // inserted into `theGeneratorsComponent` after it is filled, so the tree that is built
            // never sees it half-empty.
            var theCreditSubscriptions = new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(118939),
                        new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(133624))
                        );
            // The loop counts from 1 to 5 inclusive but indexes `uri` with `i - 1`, so `uri` must
            // hold at least five entries or an `IndexOutOfRangeException` is thrown. The 1-based
            // `i` is only used as the formatted text. For example, the second pass reads `uri[1]`
            // and formats its text with the number 2.
            for (int i = 1; i <= 5; i++)
            {
                // Each `uri` entry receives the same key string and a freshly built element whose
                // only difference is the formatted number. Whatever `subscribe` returns is the
                // value appended to the container. The five results are added in index order, 0
                // through 4.
                theCreditSubscriptions.Add(uri[i - 1].subscribe(NetworkConverter.AttachTemplate(121678), new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(119036),
                    new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(121695)),
                    new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(119362), NetworkConverter.AttachTemplate(121720)),
                    new System.Xml.Linq.XText(string.Format(NetworkConverter.AttachTemplate(121839), i)))));
            }
            // The generators block nests three levels of the same element type. The filled
            // subscription container sits at the middle level, followed by a sibling section. In
            // that sibling, `parentWrapper` is handed an element with two attributes and one inner
            // child and contributes its result. The whole tree is passed as a single-element
            // array.
            IComponent theGeneratorsComponent = new IS2Component(new System.Xml.Linq.XElement[] {
                new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(118939),
                    new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(133643)),
                    new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(118939),
                        new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(125782)),
                        theCreditSubscriptions,
                        new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(118939),
                            new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(133664)),
                            parentWrapper.subscribe(new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(119036),
                                new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(121695)),
                                new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(119362), NetworkConverter.AttachTemplate(133705)),
                                new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(80090),
                                    new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(133776)))))))) });
            new IS2Component(new IComponent[0]);
            // The session tab is built from two top-level elements. The first wraps two parsed
            // template elements and a nested section in which `childSession` subscribes under the
            // same key that `lastGenerator` and `activeMessage` also use. The second holds one
            // element carrying three attributes. As with the header, each `Parse` call throws on
            // malformed template text.
            IComponent theSessionComponent = new IS2Component(new System.Xml.Linq.XElement[] {
                new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(118939),
                    new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119119)),
                    new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(120155),
                        new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(120164)),
                        System.Xml.Linq.XElement.Parse(NetworkConverter.AttachTemplate(133797)),
                        System.Xml.Linq.XElement.Parse(NetworkConverter.AttachTemplate(134597)),
                        new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(118939),
                            new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(24153)),
                            new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(118939),
                                new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(121161)),
                                new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(120614),
                                    new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(121188)),
                                    NetworkConverter.AttachTemplate(135409)),
                                new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(118939),
                                    new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(21296)),
                                    new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(135434)),
                                    childSession.subscribe(NetworkConverter.AttachTemplate(119130), new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(119139),
                                        new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(135471)),
                                        new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(118983))))))))),
                new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(118939),
                    new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119119)),
                    new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(118939),
                        new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119511)),
                        new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(119528),
                            new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(119528)),
                            new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(119556), NetworkConverter.AttachTemplate(119567)),
                            new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(119574), NetworkConverter.AttachTemplate(119587))))) });
            // The last-generator tab has two sibling sections under one wrapper, and both start
            // with a label element of the same shape. The first section puts in whatever
            // `lastGenerator.subscribe` returns. The second adds an element with four attributes
            // followed by the result of `windowInitialized.subscribe`, so both members take part
            // in building this tab.
            IComponent theLastGeneratorComponent = new IS2Component(new System.Xml.Linq.XElement[] {
                new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(118939),
                    new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(126320)),
                    new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(120155),
                        new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(120164)),
                        new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(118939),
                            new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(121161)),
                            new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(120614),
                                new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(125347)),
                                NetworkConverter.AttachTemplate(126571)),
                            new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(118939),
                                new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(21296)),
                                lastGenerator.subscribe(NetworkConverter.AttachTemplate(119130), new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(119139),
                                    new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(18233), NetworkConverter.AttachTemplate(52632)),
                                    new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(135532)))))),
                        new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(118939),
                            new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(121161)),
                            new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(120614),
                                new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(125347)),
                                NetworkConverter.AttachTemplate(135603)),
                            new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(118939),
                                new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(135628)),
                                new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(118408),
                                    new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(18576), NetworkConverter.AttachTemplate(18576)),
                                    new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(118983)),
                                    new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(118983)),
                                    new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(119994), NetworkConverter.AttachTemplate(135671))),
                                windowInitialized.subscribe(new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(119036),
                                    new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(119036)),
                                    new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(124248)),
                                    NetworkConverter.AttachTemplate(121867))))))) });
            #region topPane
            // The top tab follows the same label-then-content layout as the other tabs.
            // `activeMessage` subscribes first. Then come three sibling elements that share one
            // element name and one attribute value, differing only in another attribute and their
            // text. Next is a further element, then content from `ch.parentVersion` and three
            // parsed templates.
            var theTopComponent = new IS2Component(new System.Xml.Linq.XElement[] {
                new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(118939),
                    new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119594)),
                    new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(118939),
                        new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(135700)),
                        new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(120155),
                            new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(120164)),
                            new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(118939),
                                new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(121161)),
                                new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(120614),
                                    new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(125347)),
                                    NetworkConverter.AttachTemplate(135409)),
                                new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(118939),
                                    new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(21296)),
                                    new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(135733)),
                                    activeMessage.subscribe(NetworkConverter.AttachTemplate(119130), new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(119139),
                                        new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(135780)),
                                        new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(118983)))),
                                    new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(118939),
                                        new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(135863)),
                                        new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(119036),
                                            new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(119036)),
                                            new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(135884)),
                                            new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119049)),
                                            NetworkConverter.AttachTemplate(119308)),
                                        new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(119036),
                                            new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(119036)),
                                            new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(135899)),
                                            new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119049)),
                                            NetworkConverter.AttachTemplate(119328)),
                                        new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(119036),
                                            new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(119036)),
                                            new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(135916)),
                                            new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119049)),
                                            NetworkConverter.AttachTemplate(119452)))),
                                new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(118939),
                                    new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(21296)),
                                    new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(135937)),
                                    new System.Xml.Linq.XElement(NetworkConverter.AttachTemplate(118408),
                                        new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(135980)),
                                        new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(118983)),
                                        new System.Xml.Linq.XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(136025))))),
                            ch.parentVersion.CloseClient(),
                            System.Xml.Linq.XElement.Parse(NetworkConverter.AttachTemplate(136068)),
                            System.Xml.Linq.XElement.Parse(NetworkConverter.AttachTemplate(136472)),
                            System.Xml.Linq.XElement.Parse(NetworkConverter.AttachTemplate(137160))))) });
            #endregion
            // Tabs are appended in a fixed order: session, last generator, top, and then the
            // optional fourth tab. Any code that reads tabs by position depends on this order.
            var theConfTabs = new List<IS2NamedComponent>();
            // Each tab pairs a name string from a template with the component built above. The
            // component objects are used directly, not rebuilt, so each one belongs to exactly one
            // tab.
            theConfTabs.Add(new IS2NamedComponent(NetworkConverter.AttachTemplate(128919), theSessionComponent));
            theConfTabs.Add(new IS2NamedComponent(NetworkConverter.AttachTemplate(126657), theLastGeneratorComponent));
            theConfTabs.Add(new IS2NamedComponent(NetworkConverter.AttachTemplate(137672), theTopComponent));
            // The fourth tab is added when at least one of the `commercial`, `rd` or `academic`
            // flags on `DiskSet.instance` is true. `RemoveOutline` is called only in that case, so
            // whatever it does happens only under those flags. When all three are false the
            // controller gets three tabs.
            if (DiskSet.instance.commercial || DiskSet.instance.rd || DiskSet.instance.academic)
                theConfTabs.Add(new IS2NamedComponent(NetworkConverter.AttachTemplate(130129), RemoveOutline()));
            // The tab controller takes the whole list at construction. Tabs added to `theConfTabs`
            // after this line would not be covered by anything in this method.
            IComponent theConfTabController = new IS2TabComponent(theConfTabs);
            #region Component
            // The page title also comes from a template, like every other string in this method.
            string thePageTitle = NetworkConverter.AttachTemplate(137707);
            // The header goes in as its own argument. The body array lists the generators block
            // before the tab controller, so any consumer that walks the array in order meets the
            // generators first.
            return new BaseIS2Page(thePageTitle, theConfComponent, new IComponent[] { theGeneratorsComponent, theConfTabController });
            #endregion

        }
    }
}
