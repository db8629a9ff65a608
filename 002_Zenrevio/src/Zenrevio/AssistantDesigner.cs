/*
 * Builds two fixed element trees with LINQ to XML and returns them as IComponent values for the
 * rest of AssistantDesigner, a partial class deriving from WebItems. Every element name, attribute
 * name and text in these trees is looked up through NetworkConverter.AttachTemplate with an
 * integer key, so the same key recurs wherever the same name is needed. Selected nodes are passed
 * through EnableStream with a second string, or through subscribe on fields such as filterSet and
 * colorMap, and whatever those calls return is placed in the tree instead of the raw element.
 * CloseMenuItem assembles four top-level panels and wraps them in an IS2Form around an
 * IS2Component, while EnableMenuItem assembles three and returns the IS2Component directly. Both
 * methods are static and create new XElement objects on every call.
 */
using System.Collections.Concurrent;
using System.Xml.Linq;
using CyvoTor;
using log4net;

namespace ZenreVio
{
    public sealed partial class AssistantDesigner : WebItems
    {
        /// <summary>
        /// Builds the first layout from four top-level panels: a main panel, a spacer panel, an
        /// option panel and a dialog panel. They are placed into one array in that order, so
        /// reordering the array changes the order in which the IS2Component receives them.
        /// </summary>
        private static IComponent CloseMenuItem()
        {
            // The header element gets three attributes and is then handed to EnableStream together
            // with a second key. The Add on the following statement acts on whatever EnableStream
            // returned, not on the element built here. Key 18576 serves as both an attribute name
            // and that attribute's value.
            var headerItem = EnableStream(new XElement(NetworkConverter.AttachTemplate(118408),
                new XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(118983)),
                new XAttribute(NetworkConverter.AttachTemplate(18576), NetworkConverter.AttachTemplate(18576)),
                new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(118992))),
                NetworkConverter.AttachTemplate(2281));
            // This attribute is attached after the EnableStream call, so it goes onto the returned
            // object rather than onto the element before EnableStream sees it.
            headerItem.Add(new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(119017)));

            // Two calls wrap this element in sequence. filterSet.subscribe receives the bare
            // element first, and EnableStream then wraps that result with key 119083. The Add on
            // the next statement targets EnableStream's return value.
            var filterItem = EnableStream(filterSet.subscribe(new XElement(NetworkConverter.AttachTemplate(119036),
                new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119049)),
                NetworkConverter.AttachTemplate(119056))),
                NetworkConverter.AttachTemplate(119083));
            filterItem.Add(new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(119092)));

            // The main panel's children are added in this order: a pathDisposed.subscribe result
            // wrapping one child element, then an EnableStream-wrapped group of three elements
            // whose third passes through syncObjectID.subscribe, then headerItem, filterItem and a
            // uriInitialized.subscribe result. The first two elements of the group use the same
            // 118789/119049 attribute pair as filterItem's inner element. They differ only in
            // their 17463 value and their text.
            var mainPanel = new XElement(NetworkConverter.AttachTemplate(118939),
                new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119119)),
                EnableStream(pathDisposed.subscribe(NetworkConverter.AttachTemplate(119130),
                    new XElement(NetworkConverter.AttachTemplate(119139),
                        new XAttribute(NetworkConverter.AttachTemplate(18233), NetworkConverter.AttachTemplate(52632)),
                        new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119152)))),
                    NetworkConverter.AttachTemplate(119231)),
                EnableStream(new XElement(NetworkConverter.AttachTemplate(118939),
                    new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119260)),
                    new XElement(NetworkConverter.AttachTemplate(119036),
                        new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119049)),
                        new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(119297)),
                        NetworkConverter.AttachTemplate(119308)),
                    new XElement(NetworkConverter.AttachTemplate(119036),
                        new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119049)),
                        new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(119315)),
                        NetworkConverter.AttachTemplate(119328)),
                    syncObjectID.subscribe(new XElement(NetworkConverter.AttachTemplate(119036),
                        new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119337)),
                        new XAttribute(NetworkConverter.AttachTemplate(119362), NetworkConverter.AttachTemplate(119383)),
                        NetworkConverter.AttachTemplate(119452)))),
                    NetworkConverter.AttachTemplate(119465)),
                headerItem,
                filterItem,
                uriInitialized.subscribe(new XElement(NetworkConverter.AttachTemplate(119036),
                    new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119478)))));

            // The spacer panel has no wrappers. It is a container holding one inner container,
            // which holds a single empty element with three attributes. EnableMenuItem builds the
            // same shape but uses key 119528 instead of 119541 for the 17463 value.
            var spacerPanel = new XElement(NetworkConverter.AttachTemplate(118939),
                new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119119)),
                new XElement(NetworkConverter.AttachTemplate(118939),
                    new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119511)),
                    new XElement(NetworkConverter.AttachTemplate(119528),
                        new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(119541)),
                        new XAttribute(NetworkConverter.AttachTemplate(119556), NetworkConverter.AttachTemplate(119567)),
                        new XAttribute(NetworkConverter.AttachTemplate(119574), NetworkConverter.AttachTemplate(119587)))));

            // The option panel holds one element, passed through EnableStream with key 118879.
            // Here key 118408 is an attribute value, while elsewhere in this file it is an element
            // name.
            var optionPanel = new XElement(NetworkConverter.AttachTemplate(118939),
                new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119594)),
                EnableStream(new XElement(NetworkConverter.AttachTemplate(119607),
                    new XAttribute(NetworkConverter.AttachTemplate(18576), NetworkConverter.AttachTemplate(118408)),
                    new XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(118983)),
                    new XAttribute(NetworkConverter.AttachTemplate(119624), NetworkConverter.AttachTemplate(31220)),
                    new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119633)),
                    new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(119662))),
                    NetworkConverter.AttachTemplate(118879)));

            // The dialog panel holds an empty inner container and a nested element. The innermost
            // level of that nested element lists four siblings of the same name with different
            // text keys, and an empty element follows the nesting. EnableMenuItem repeats this
            // nested structure with only one attribute value changed.
            var dialogPanel = new XElement(NetworkConverter.AttachTemplate(118939),
                new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119691)),
                new XElement(NetworkConverter.AttachTemplate(118939),
                    new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(119712)),
                    new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119747))),
                new XElement(NetworkConverter.AttachTemplate(119792),
                    new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(119803)),
                    new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119838)),
                    new XElement(NetworkConverter.AttachTemplate(119881),
                        new XElement(NetworkConverter.AttachTemplate(119892),
                            new XElement(NetworkConverter.AttachTemplate(119897), NetworkConverter.AttachTemplate(119902)),
                            new XElement(NetworkConverter.AttachTemplate(119897), NetworkConverter.AttachTemplate(119919)),
                            new XElement(NetworkConverter.AttachTemplate(119897), NetworkConverter.AttachTemplate(119936)),
                            new XElement(NetworkConverter.AttachTemplate(119897), NetworkConverter.AttachTemplate(119951)))),
                    new XElement(NetworkConverter.AttachTemplate(119964))));

            // Only this method wraps the component in an IS2Form. Because the return type is
            // IComponent, this method and EnableMenuItem can return differently wrapped results.
            var elementRoot = new IS2Form(new IS2Component(new XElement[] { mainPanel, spacerPanel, optionPanel, dialogPanel }));

            return elementRoot;
        }

        /// <summary>
        /// Builds the second layout from three panels: a main panel holding a single item group,
        /// the same spacer shape used by CloseMenuItem, and a dialog panel. The result is returned
        /// as a bare IS2Component without an IS2Form.
        /// </summary>
        private static IComponent EnableMenuItem()
        {
            // firstItem and secondItem differ only in their 17463 and 119994 values. They share
            // the 18313 and 118789 values, and 118789 is the same value key (120046) on both.
            var firstItem = new XElement(NetworkConverter.AttachTemplate(118408),
                new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(119975)),
                new XAttribute(NetworkConverter.AttachTemplate(119994), NetworkConverter.AttachTemplate(120017)),
                new XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(118983)),
                new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(120046)));
            var secondItem = new XElement(NetworkConverter.AttachTemplate(118408),
                new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(120097)),
                new XAttribute(NetworkConverter.AttachTemplate(119994), NetworkConverter.AttachTemplate(120116)),
                new XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(118983)),
                new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(120046)));
            // Each label uses one key for both its 17463 and 18576 values: 118693 for the first
            // label and 118712 for the second. Both labels carry the same 118789 value, 21296.
            var firstLabel = new XElement(NetworkConverter.AttachTemplate(119139),
                new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(118693)),
                new XAttribute(NetworkConverter.AttachTemplate(18576), NetworkConverter.AttachTemplate(118693)),
                new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(21296)));
            var secondLabel = new XElement(NetworkConverter.AttachTemplate(119139),
                new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(118712)),
                new XAttribute(NetworkConverter.AttachTemplate(18576), NetworkConverter.AttachTemplate(118712)),
                new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(21296)));

            // Children are added in this order: firstItem, firstLabel, secondItem and secondLabel,
            // each wrapped by EnableStream with its own key. Two plain elements follow, then a
            // colorMap.subscribe result, then a closing container. EnableStream for the colorMap
            // result takes MenuItemDesigner.parentVersion as its second argument rather than an
            // AttachTemplate string. Reordering these arguments changes the child order in the
            // resulting tree.
            var itemGroup = new XElement(NetworkConverter.AttachTemplate(120155),
                new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(120164)),
                EnableStream(firstItem, NetworkConverter.AttachTemplate(118641)),
                EnableStream(firstLabel, NetworkConverter.AttachTemplate(120195)),
                EnableStream(secondItem, NetworkConverter.AttachTemplate(118618)),
                EnableStream(secondLabel, NetworkConverter.AttachTemplate(120214)),
                new XElement(NetworkConverter.AttachTemplate(118408),
                    new XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(120229)),
                    new XAttribute(NetworkConverter.AttachTemplate(18576), NetworkConverter.AttachTemplate(118582)),
                    new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(120242))),
                new XElement(NetworkConverter.AttachTemplate(118408),
                    new XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(120229)),
                    new XAttribute(NetworkConverter.AttachTemplate(18576), NetworkConverter.AttachTemplate(118595)),
                    new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(120259))),
                EnableStream(colorMap.subscribe(new XElement(NetworkConverter.AttachTemplate(119036),
                    new XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(119036)),
                    new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(120276)),
                    NetworkConverter.AttachTemplate(120347))), MenuItemDesigner.parentVersion),
                new XElement(NetworkConverter.AttachTemplate(118939),
                    new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119747)),
                    new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(120356))));

            // This main panel wraps only the item group, unlike the one in CloseMenuItem, which
            // holds five child nodes.
            var mainPanel = new XElement(NetworkConverter.AttachTemplate(118939),
                new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119119)),
                itemGroup);

            // Same shape as CloseMenuItem's spacer, except that the innermost element reuses its
            // own name key, 119528, as its 17463 value.
            var spacerPanel = new XElement(NetworkConverter.AttachTemplate(118939),
                new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119119)),
                new XElement(NetworkConverter.AttachTemplate(118939),
                    new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119511)),
                    new XElement(NetworkConverter.AttachTemplate(119528),
                        new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(119528)),
                        new XAttribute(NetworkConverter.AttachTemplate(119556), NetworkConverter.AttachTemplate(119567)),
                        new XAttribute(NetworkConverter.AttachTemplate(119574), NetworkConverter.AttachTemplate(119587)))));

            // confirmItem carries four attributes. Among them is key 120404 with value key 18028,
            // and neither key appears anywhere else in this file.
            var confirmItem = new XElement(NetworkConverter.AttachTemplate(118408),
                new XAttribute(NetworkConverter.AttachTemplate(18313), NetworkConverter.AttachTemplate(118983)),
                new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(120375)),
                new XAttribute(NetworkConverter.AttachTemplate(120404), NetworkConverter.AttachTemplate(18028)),
                new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(120421)));

            // Identical to the nested dialog element in CloseMenuItem except for the 17463 value,
            // which is 120444 here instead of 119803.
            var optionsDialog = new XElement(NetworkConverter.AttachTemplate(119792),
                new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(120444)),
                new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119838)),
                new XElement(NetworkConverter.AttachTemplate(119881),
                    new XElement(NetworkConverter.AttachTemplate(119892),
                        new XElement(NetworkConverter.AttachTemplate(119897), NetworkConverter.AttachTemplate(119902)),
                        new XElement(NetworkConverter.AttachTemplate(119897), NetworkConverter.AttachTemplate(119919)),
                        new XElement(NetworkConverter.AttachTemplate(119897), NetworkConverter.AttachTemplate(119936)),
                        new XElement(NetworkConverter.AttachTemplate(119897), NetworkConverter.AttachTemplate(119951)))),
                new XElement(NetworkConverter.AttachTemplate(119964)));

            // Unlike CloseMenuItem's dialog panel, this one carries an extra 17463 attribute. It
            // also holds confirmItem where the other has an empty inner container.
            var dialogPanel = new XElement(NetworkConverter.AttachTemplate(118939),
                new XAttribute(NetworkConverter.AttachTemplate(118789), NetworkConverter.AttachTemplate(119691)),
                new XAttribute(NetworkConverter.AttachTemplate(17463), NetworkConverter.AttachTemplate(120465)),
                confirmItem,
                optionsDialog);

            // The three panels go in the order main, spacer, dialog. No option panel is built and
            // no IS2Form wraps the result.
            var elementVoice = new IS2Component(new XElement[] { mainPanel, spacerPanel, dialogPanel });
            return elementVoice;
        }
    }
}
