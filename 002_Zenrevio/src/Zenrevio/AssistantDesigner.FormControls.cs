/*
 * Builds XML-described UI pieces for the designer: a page with a tab strip, a named multi-row
 * form, and helpers that put a caption above content or wrap a bound row in one. Every element and
 * attribute name is produced by passing a numeric key to NetworkConverter.AttachTemplate and then
 * to PaneSettings.DisableDisk, while attribute values and text use AttachTemplate alone. Bound
 * parts are built as plain elements and handed to the subscribe method of a static member, and
 * whatever that call returns takes the element's place in the tree. SplitPath layers the helpers:
 * ConnectRegistry wraps DisposeResource, which binds a row and passes it to EnableStream. Each
 * call builds its XElements anew, so callers never share a tree between calls.
 */
using CyvoTor;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace ZenreVio
{
    public sealed partial class AssistantDesigner : WebItems
    {
        /// <summary>
        /// Returns a BaseIS2Page whose title, fixed content tree and tab component are assembled
        /// here. The tree is wrapped once as a single IS2Component. The tabs come from the menu
        /// item methods, so the page's layout is set in this method but the tab contents are not.
        /// </summary>
        static IIS2Page CleanComponent()
        {
            // Tab entries collected in the order the tabs are added below; the IS2TabComponent
            // receives this list as is.
            List<IS2NamedComponent> components = new List<IS2NamedComponent>();

            // One nested expression builds the whole fixed tree, so each element's position is set
            // by its argument position. Keys that recur, such as 118939 and 119036, give elements
            // with the same name. Three inner elements go through the subscribe call of
            // addressHandle, idPosition and dataHandle. The element given to addressHandle and the
            // one given to dataHandle use the same keys throughout, but each is a separate
            // instance bound to a different member.
            IComponent treeRowMenu = new IS2Component(new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939)),
                                            new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (NetworkConverter.AttachTemplate(120478))),
                                            new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17463)), (NetworkConverter.AttachTemplate(120511))),
                                            new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939)),
                                            new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (NetworkConverter.AttachTemplate(120526))),
                                            new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(120155)),
                                            new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (NetworkConverter.AttachTemplate(120559))),
                                            new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939)),
                                            new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17463)), (NetworkConverter.AttachTemplate(120582))),
                                            new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(120597)),
                                            new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(120614)), NetworkConverter.AttachTemplate(120625)),
                                            new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118408)),
                                            new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(18313)), (NetworkConverter.AttachTemplate(120229))),
                                            new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17463)), (NetworkConverter.AttachTemplate(120678))),
                                            new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(18576)), (NetworkConverter.AttachTemplate(120678)))),
                                            addressHandle.subscribe(new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(119036)), new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(18313)), (NetworkConverter.AttachTemplate(119036))), new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (NetworkConverter.AttachTemplate(120705))), NetworkConverter.AttachTemplate(119083))),
                                            new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(120614)), NetworkConverter.AttachTemplate(120736)),
                                            new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(119036)), new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(18313)), (NetworkConverter.AttachTemplate(119036))), new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (NetworkConverter.AttachTemplate(120789))), NetworkConverter.AttachTemplate(120850)))),
                                            new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939)),
                                            new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17463)), (NetworkConverter.AttachTemplate(120865))),
                                            idPosition.subscribe(new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(119036)), new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(18313)), (NetworkConverter.AttachTemplate(119036))), new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (NetworkConverter.AttachTemplate(120886))), NetworkConverter.AttachTemplate(120937))),
                                            new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(119036)), new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17463)), (NetworkConverter.AttachTemplate(6915))), new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(18313)), (NetworkConverter.AttachTemplate(119036))), new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (NetworkConverter.AttachTemplate(119049))), NetworkConverter.AttachTemplate(685))),
                                            new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939)), new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17463)), (NetworkConverter.AttachTemplate(120972))), new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(120614)), NetworkConverter.AttachTemplate(120995)), dataHandle.subscribe(new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(119036)), new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(18313)), (NetworkConverter.AttachTemplate(119036))), new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (NetworkConverter.AttachTemplate(120705))), NetworkConverter.AttachTemplate(119083))))))));

            // The first tab's caption comes from key 121054 and its content from EnableMenuItem;
            // the second tab, added next, gets its caption from key 119231 and its content from
            // CloseMenuItem.
            components.Add(new IS2NamedComponent(NetworkConverter.AttachTemplate(121054), EnableMenuItem()));
            components.Add(new IS2NamedComponent(NetworkConverter.AttachTemplate(119231), CloseMenuItem()));

            // Key 66621 supplies the page title; the fixed tree goes first, and the tab component
            // second.
            return new BaseIS2Page(NetworkConverter.AttachTemplate(66621), treeRowMenu,
                new IS2TabComponent(components));
        }

        /// <summary>
        /// Builds an outer element holding one inner element whose key 121101 attribute is set to
        /// parentVersion, adding one more fixed attribute only when propStoreLength is true. The
        /// return value is the outer element, not the inner one.
        /// </summary>
        static XElement ChangePage(string parentVersion, bool propStoreLength)
        {
            // The outer element gets two attributes and no children yet; the inner element is
            // attached below.
            XElement utilitiesColumn = new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(119036)), new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(18313)), (NetworkConverter.AttachTemplate(119036))), new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (NetworkConverter.AttachTemplate(121069))));

            // parentVersion is used as given; a null string here makes the XAttribute constructor
            // throw.
            var result = new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121094)),
                                      new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121101)), parentVersion),
                                      new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121108)), (NetworkConverter.AttachTemplate(121119))));

            // result has no parent at this point, so Add attaches that same instance rather than a
            // copy. That is why the attribute added in the next step still appears in the returned
            // tree. If result were attached to another parent first, Add would insert a clone, and
            // later changes to result would not reach utilitiesColumn.
            utilitiesColumn.Add(result);

            // With propStoreLength false the inner element keeps only its two attributes; with
            // true it gains the key 121142 attribute, whose value comes from key 18028.
            if (propStoreLength)
                result.Add(new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121142)), (NetworkConverter.AttachTemplate(18028))));

            return utilitiesColumn;
        }

        /// <summary>
        /// Wraps content in a container of three parts, the container itself, a caption element
        /// holding propStoreLength as text, and a second element holding parentVersion. SplitPath
        /// and DisposeResource use it to put a caption above a field.
        /// </summary>
        static XElement EnableStream(XElement parentVersion, string propStoreLength)
        {
            // The container's attribute comes from key 121161; the caption and then the content
            // are added as children in that order.
            var result = new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939)), new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (NetworkConverter.AttachTemplate(121161))));
            // A null caption becomes an empty XText, so the caption element is always present,
            // even when it has no visible text.
            result.Add(new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(120614)), new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (NetworkConverter.AttachTemplate(121188))), new XText(propStoreLength ?? "")));
            // If parentVersion already belongs to another tree, LINQ to XML adds a copy here.
            // Later changes to the caller's element would then not show in this container.
            // SplitPath passes freshly built elements, which are attached directly.
            result.Add(new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939)), new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (NetworkConverter.AttachTemplate(21296))), parentVersion));
            return result;
        }

        /// <summary>
        /// Builds a fixed row, binds it through parentVersion.subscribe with key 121290, and
        /// captions the bound result with propStoreLength via EnableStream.
        /// </summary>
        static XElement DisposeResource(IS2DataItem<bool> parentVersion, string propStoreLength)
        {
            // The row carries three fixed attributes and a single empty child element, whose key
            // 18313 attribute comes from key 121273. This row is built the same way for every
            // caller, so only the binding and the caption differ between uses.
            XElement treeRow = new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939)),
                                            new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (NetworkConverter.AttachTemplate(121215))),
                                            new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121228)), (NetworkConverter.AttachTemplate(24357))),
                                            new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121243)), (NetworkConverter.AttachTemplate(121260))),
                                            new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118408)), new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(18313)), (NetworkConverter.AttachTemplate(121273)))));

            // subscribe runs before EnableStream. Whatever it returns is placed as the container's
            // content, so the binding wraps the row and not the caption.
            return EnableStream(parentVersion.subscribe((NetworkConverter.AttachTemplate(121290)), treeRow), propStoreLength);
        }

        /// <summary>
        /// Wraps the captioned, bound row from DisposeResource in an IS2Component so that it fits
        /// into component lists such as an IS2Box.
        /// </summary>
        static IComponent ConnectRegistry(IS2DataItem<bool> parentVersion, string propStoreLength)
        {
            return new IS2Component(DisposeResource(parentVersion, propStoreLength));
        }

        /// <summary>
        /// Assembles a named component from three stacked parts, added to result in this order: a
        /// form with two side-by-side columns, a form with two boxes, and a plain row.
        /// result.ToArray keeps that order.
        /// </summary>
        static IS2NamedComponent SplitPath()
        {
            // Collects the top-level parts; nothing else reads this list before it is turned into
            // an array at the end.
            List<IComponent> result = new List<IComponent>();

            // Built on its own so that EnableStream can place it under its caption in column1. It
            // stays unbound, unlike the two elements later in column1 that go through subscribe.
            XElement label = new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118408)),
                                          new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17463)), NetworkConverter.AttachTemplate(121301)),
                                          new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(18576)), (NetworkConverter.AttachTemplate(118522))),
                                          new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(119994)), (NetworkConverter.AttachTemplate(121318))),
                                          new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(18313)), (NetworkConverter.AttachTemplate(118983))),
                                          new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (NetworkConverter.AttachTemplate(120046))));

            // Built the same way as label and captioned separately below. Its key 118789 attribute
            // uses key 21296, the same value EnableStream gives the content holder it sits in.
            XElement entry = new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(119139)),
                                          new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17463)), (NetworkConverter.AttachTemplate(121353))),
                                          new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(18576)), (NetworkConverter.AttachTemplate(24191))),
                                          new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (NetworkConverter.AttachTemplate(21296))));

            // Children appear in argument order: captioned label, captioned entry, a fixed
            // element, then two elements bound through syncObjectMap and nameAvailable. Both
            // bindings use subscribe key 25765, but they attach to different members and different
            // element instances.
            XElement column1 = new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939)),
                                            new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (NetworkConverter.AttachTemplate(119119))),
                                            EnableStream(label, NetworkConverter.AttachTemplate(118641)),
                                            EnableStream(entry, NetworkConverter.AttachTemplate(121368)),
                                            new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118408)),
                                                         new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(18313)), (NetworkConverter.AttachTemplate(120229))),
                                                         new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(18576)), (NetworkConverter.AttachTemplate(24153))),
                                                         new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17463)), (NetworkConverter.AttachTemplate(24153)))),
                                            syncObjectMap.subscribe((NetworkConverter.AttachTemplate(25765)), new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118408)),
                                                 new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (NetworkConverter.AttachTemplate(121381))),
                                                 new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(18313)), (NetworkConverter.AttachTemplate(120229))))),
                                            nameAvailable.subscribe((NetworkConverter.AttachTemplate(25765)), new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118408)),
                                                 new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (NetworkConverter.AttachTemplate(121396))),
                                                 new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(18313)), (NetworkConverter.AttachTemplate(120229))))));

            // The second column holds one element bound through logCache, using the overload that
            // takes only the element, followed by a fixed element.
            XElement entryColumn = new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939)),
                                                new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (NetworkConverter.AttachTemplate(119119))),
                                                logCache.subscribe(new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(119036)),
                                                                           new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121108)), (NetworkConverter.AttachTemplate(121411))),
                                                                           new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (NetworkConverter.AttachTemplate(121436))))),
                                                new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939)), new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17463)), (NetworkConverter.AttachTemplate(121459)))));

            // A standalone element holding one child built with the same two keys as ChangePage's
            // inner element, 121094 and 121101. Here the 121101 value is fixed by key 121550
            // rather than passed in, so this part takes no arguments.
            XElement bottomColumn = new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939)), new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121108)), (NetworkConverter.AttachTemplate(121486))), new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17463)), (NetworkConverter.AttachTemplate(121521))), new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121094)), new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121101)), (NetworkConverter.AttachTemplate(121550))), new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(119556)), (NetworkConverter.AttachTemplate(121597)))));
            // Each box pairs a title key with the shared key 121627 and a bound, captioned row.
            // managerLength and activePath go through the same helper chain with the same caption
            // key 121638, so only the box title and the bound member differ.
            List < IComponent > columnList = new List<IComponent>();
            columnList.Add(new IS2Box(NetworkConverter.AttachTemplate(121608), NetworkConverter.AttachTemplate(121627), ConnectRegistry(managerLength, NetworkConverter.AttachTemplate(121638))));
            columnList.Add(new IS2Box((NetworkConverter.AttachTemplate(104404)), NetworkConverter.AttachTemplate(121627), ConnectRegistry(activePath, NetworkConverter.AttachTemplate(121638))));
            // column1 and entryColumn go into one list, so that IS2Row lays them out as one row in
            // the order added.
            List<IComponent> box = new List<IComponent>();
            box.Add(new IS2Component(column1));
            box.Add(new IS2Component(entryColumn));
            // The two-column form is added before the boxes form, and the bottom row comes after
            // both; changing the order of these three Add calls changes the order in the returned
            // array.
            result.Add(new IS2Form(new IS2Row(box)));
            result.Add(new IS2Form(new IS2Row(columnList)));
            result.Add(new IS2Row(new IS2Component(bottomColumn)));
            // Key 121661 supplies the component's name; the parts go in as one array inside a
            // single IS2Component.
            return new IS2NamedComponent(NetworkConverter.AttachTemplate(121661), new IS2Component(result.ToArray()));
        }
    }
}
