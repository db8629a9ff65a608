/*
 * Renders one menu option as a control bound to a live data item. From menuItem.isBoolean, the
 * constructor picks a name format and a data item that reads the option through
 * OptionsOptions.DetachPciture.OrderMenuItem and writes it through LoadMethod. render builds
 * either a toggle or a list of numbered options, lets the data item subscribe that element under
 * the chosen name format, and wraps the result with a label that points at the element's name.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using System.Collections.Generic;

namespace ZenreVio {
    internal sealed class ClientSite: CyvoTor.IComponent {
        #region IComponent Members
        public ClientSite(MenuItemOptions menuItem) {
            this.menuItem = menuItem;
            if (menuItem.isBoolean) nameFormat = "C3A585_Button_Toggle_{0}"; else nameFormat = "C3A586_Up_Down_{0}";
            // For a boolean item, a stored value of 1 reads as true and any other value as false,
            // and true or false is written back as 1 or 0. An integer item passes its value
            // through unchanged in both directions.
            if (menuItem.isBoolean) dataItem = new CyvoTor.IS2DataItem<bool>(() => OptionsOptions.DetachPciture.OrderMenuItem(menuItem.propStoreLength) == 1, (isBoolean) => OptionsOptions.DetachPciture.LoadMethod(menuItem, isBoolean ? 1 : 0), 1000);
            else dataItem = new CyvoTor.IS2DataItem<int>(() => OptionsOptions.DetachPciture.OrderMenuItem(menuItem.propStoreLength), (value) => OptionsOptions.DetachPciture.LoadMethod(menuItem, value), 1000);
        }
        public IEnumerable<XElement> render() {
            XElement output;
            if (menuItem.isBoolean) {
                output = new XElement(NetworkConverter.AttachTemplate(118939), new XAttribute("class", "C3A573_Switch_CDU_dataset"), new XAttribute("id", "C3BC3"), new XAttribute(NetworkConverter.AttachTemplate(121243), NetworkConverter.AttachTemplate(121260)), new XElement("option", new XAttribute("value", "-1")));
            } else {
                // Counter for option values. The query runs while the XElement is constructed, so
                // options are numbered from 0 in the order getOptions returns them; three options
                // become values 0, 1 and 2.
                int j = 0;
                output = new XElement(NetworkConverter.AttachTemplate(118939), new XAttribute("class", NetworkConverter.AttachTemplate(226918)),
                    new XElement(NetworkConverter.AttachTemplate(128696), new XAttribute("class", NetworkConverter.AttachTemplate(226957)), new XAttribute(NetworkConverter.AttachTemplate(125457), NetworkConverter.AttachTemplate(226996)), new XElement(NetworkConverter.AttachTemplate(123365), new XAttribute("class", NetworkConverter.AttachTemplate(227013))), NetworkConverter.AttachTemplate(119465)),
                    new XElement(NetworkConverter.AttachTemplate(118784), new XAttribute("class", NetworkConverter.AttachTemplate(227046)), from option in menuItem.getOptions().Cast<string>() select new XElement(NetworkConverter.AttachTemplate(148043), new XElement(NetworkConverter.AttachTemplate(128696), new XAttribute(NetworkConverter.AttachTemplate(142897), NetworkConverter.AttachTemplate(18555)), new XAttribute(NetworkConverter.AttachTemplate(226897), j++), option))));
            }

            // The element returned by subscribe replaces the one built above, so the name read
            // next comes from the subscribed element.
            output = dataItem.subscribe(nameFormat, output);
            // If subscribe leaves no name attribute, Attribute returns null and reading Value
            // throws.
            string id = output.Attribute("name").Value;
            output = new XElement(NetworkConverter.AttachTemplate(118939), new XAttribute("class", "controlBtnGroup"), output);

            // render is an iterator, so nothing above runs until the result is enumerated. It
            // yields exactly one element, whose label targets the control through the id read
            // above.
            yield return new XElement(NetworkConverter.AttachTemplate(118939), new XAttribute("class", "rLabels"), new XElement("label", new XAttribute("class", "cSwitch_label_responsesWm1 C3A573_Switch_switchCDU"), new XAttribute("for", id), this.menuItem.name), output);
        }

        #endregion

        private MenuItemOptions menuItem;
        private CyvoTor.IDataItem dataItem;
        private string nameFormat;
    }
}
