/*
 * Builds one page of the assistant designer as a set of named components handed to a tab
 * component, two of which are assembled here from LINQ to XML trees. SelectClient gathers the
 * named components in a fixed order and adds the TestBookmark one only when
 * PcitureConverter.keywordsCount.isEnabled is true. ExitDisk and CheckEditor follow one recipe: an
 * outer element holding a table whose children are a row of cells and inputs, then the results of
 * subscribe calls, then two trailing cells. Every element name, attribute name and value comes
 * from NetworkConverter.AttachTemplate by number, with names passed through
 * PaneSettings.DisableDisk, so those numbers alone fix the markup. Each XElement made here is new
 * on every call.
 */
using CyvoTor;
using System.Collections.Generic;
using System.Xml.Linq;

namespace ZenreVio {
  public sealed partial class AssistantDesigner : WebItems {

    /// <summary>
    /// Returns a named component whose body joins the XML table built below with a column list. Its
    /// row holds two cells and two inputs, and the table takes two subscribed values, from
    /// keywordsCount and syncObject.
    /// </summary>
    private static IS2NamedComponent ExitDisk()
    {
      // Outer element with a single attribute. The finished table is added to it as its only child
      // near the end of the method.
      XElement element = new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939)), (object) new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (object) NetworkConverter.AttachTemplate(122952)));

      // The table reuses the AttachTemplate(118939) name that the wrapper, row and cells also use,
      // so only their attributes tell these elements apart.
      XName tableName = PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939));
      // Each ClientLayout.DisableDisk(n) call supplies the object[] content for an XElement, and
      // the code fills indices 0 to n-1. A change to the number of items must change the count
      // passed and the indices together.
      object[] tableContent = ClientLayout.DisableDisk(2);
      // The table's AttachTemplate(119594) attribute value is the same one CheckEditor's table
      // uses, while its 17463 attribute value differs between the two.
      tableContent[0] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (object) NetworkConverter.AttachTemplate(119594));
      tableContent[1] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17463)), (object) NetworkConverter.AttachTemplate(123246));
      XElement xe_table = new XElement(tableName, tableContent);

      XName rowName = PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939));
      // Six slots in order: an attribute, a child element, two cells, then two inputs. XElement
      // adds content in array order, so the cells come before the inputs in the output.
      object[] rowContent = ClientLayout.DisableDisk(6);
      rowContent[0] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121108)), (object) NetworkConverter.AttachTemplate(121486));
      // Nested child element with one attribute. Its value, 123257, is what sets this row apart
      // from the matching row in CheckEditor.
      rowContent[1] = new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121094)), (object) new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121101)), (object) NetworkConverter.AttachTemplate(123257)));

      XName firstCellName = PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939));
      object[] firstCellContent = ClientLayout.DisableDisk(2);
      // Both cells share the 118789 attribute value 123312 and differ only in their 17463
      // attribute value.
      firstCellContent[0] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (object) NetworkConverter.AttachTemplate(123312));
      firstCellContent[1] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17463)), (object) NetworkConverter.AttachTemplate(123335));
      rowContent[2] = new XElement(firstCellName, firstCellContent);

      XName secondCellName = PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939));
      object[] secondCellContent = ClientLayout.DisableDisk(2);
      secondCellContent[0] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (object) NetworkConverter.AttachTemplate(123312));
      secondCellContent[1] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17463)), (object) NetworkConverter.AttachTemplate(123350));
      rowContent[3] = new XElement(secondCellName, secondCellContent);

      // Inputs use the element name 123365. The two inputs share the 118789 value 123397 and
      // differ in their 17463 and 121108 values.
      XName firstInputName = PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(123365));
      object[] firstInputContent = ClientLayout.DisableDisk(3);
      firstInputContent[0] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17463)), (object) NetworkConverter.AttachTemplate(123374));
      firstInputContent[1] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (object) NetworkConverter.AttachTemplate(123397));
      firstInputContent[2] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121108)), (object) NetworkConverter.AttachTemplate(123418));
      rowContent[4] = new XElement(firstInputName, firstInputContent);

      XName secondInputName = PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(123365));
      object[] secondInputContent = ClientLayout.DisableDisk(3);
      secondInputContent[0] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17463)), (object) NetworkConverter.AttachTemplate(123441));
      secondInputContent[1] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (object) NetworkConverter.AttachTemplate(123397));
      secondInputContent[2] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121108)), (object) NetworkConverter.AttachTemplate(123464));
      rowContent[5] = new XElement(secondInputName, secondInputContent);

      // The row is appended first, so it stays the table's first child whatever follows.
      xe_table.Add((object) new XElement(rowName, rowContent));

      // The upper and lower cells are built now but added only after the subscribed values, so
      // they close the table. They share the 118789 value 123114 with CheckEditor's pair.
      XName upperCellName = PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939));
      object[] upperCellContent = ClientLayout.DisableDisk(3);
      upperCellContent[0] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17463)), (object) NetworkConverter.AttachTemplate(123487));
      upperCellContent[1] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (object) NetworkConverter.AttachTemplate(123114));
      upperCellContent[2] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121108)), (object) NetworkConverter.AttachTemplate(123504));
      XElement xe_upperCell = new XElement(upperCellName, upperCellContent);

      XName lowerCellName = PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939));
      object[] lowerCellContent = ClientLayout.DisableDisk(3);
      lowerCellContent[0] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17463)), (object) NetworkConverter.AttachTemplate(123541));
      lowerCellContent[1] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (object) NetworkConverter.AttachTemplate(123114));
      lowerCellContent[2] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121108)), (object) NetworkConverter.AttachTemplate(123558));
      XElement xe_lowerCell = new XElement(lowerCellName, lowerCellContent);

      // Every subscribe call in this file passes this same AttachTemplate(25765) key. The value
      // elements differ only in their 118789 attribute, while all of them carry 120229 under
      // 18313.
      string keywordsKey = NetworkConverter.AttachTemplate(25765);
      XName keywordsValueName = PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118408));
      object[] keywordsValueContent = ClientLayout.DisableDisk(2);
      keywordsValueContent[0] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (object) NetworkConverter.AttachTemplate(123595));
      keywordsValueContent[1] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(18313)), (object) NetworkConverter.AttachTemplate(120229));
      // Whatever keywordsCount.subscribe returns for the key and value element becomes the table's
      // next child. XElement.Add ignores a null result, so a null leaves no trace in the table.
      xe_table.Add((object) keywordsCount.subscribe(keywordsKey, new XElement(keywordsValueName, keywordsValueContent)));

      string syncKey = NetworkConverter.AttachTemplate(25765);
      XName syncValueName = PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118408));
      object[] syncValueContent = ClientLayout.DisableDisk(2);
      syncValueContent[0] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (object) NetworkConverter.AttachTemplate(123622));
      syncValueContent[1] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(18313)), (object) NetworkConverter.AttachTemplate(120229));
      // Same pattern on syncObject. Its result lands after the keywordsCount result.
      xe_table.Add((object) syncObject.subscribe(syncKey, new XElement(syncValueName, syncValueContent)));

      // The final child order of the table is: row, keywordsCount result, syncObject result, upper
      // cell, lower cell.
      xe_table.Add((object) xe_upperCell);
      xe_table.Add((object) xe_lowerCell);
      element.Add((object) xe_table);

      // The list holds only what UnregisterProcess returns, and IS2ColumnList wraps it below.
      List<IComponent> Cmponents = new List<IComponent>();
      Cmponents.Add(UnregisterProcess());
      string componentName = NetworkConverter.AttachTemplate(122916);
      // FormTree.DisableDisk(2) and QueueResolver.DisableDisk(1) supply the arrays that the code
      // fills at indices 0 to 1 and at index 0.
      IComponent[] components = FormTree.DisableDisk(2);
      XElement[] elements = QueueResolver.DisableDisk(1);
      elements[0] = element;
      components[0] = new IS2Component(elements);
      // Both builders in this file give IS2ColumnList the same arguments 9, 1 and 10.
      components[1] = new IS2ColumnList(9, 1, 10, (IEnumerable<IComponent>) Cmponents);
      // The name comes from AttachTemplate(122916). The body nests the XML component first and the
      // column list second.
      return new IS2NamedComponent(componentName, (IComponent) new IS2Component(components));
    }

    /// <summary>
    /// Same recipe as ExitDisk with a wider row of three cells and three inputs, three subscribed
    /// values from parentMessage, namesHandle and propStoreMap, and the component name 101150.
    /// </summary>
    private static IS2NamedComponent CheckEditor()
    {
      // Outer element differs from ExitDisk's only in its attribute value, 123649.
      XElement element = new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939)), (object) new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (object) NetworkConverter.AttachTemplate(123649)));

      XName tableName = PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939));
      object[] tableContent = ClientLayout.DisableDisk(2);
      tableContent[0] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (object) NetworkConverter.AttachTemplate(119594));
      // This 17463 value, 21063, is where the table departs from ExitDisk's table, which uses
      // 123246.
      tableContent[1] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17463)), (object) NetworkConverter.AttachTemplate(21063));
      XElement xe_table = new XElement(tableName, tableContent);

      XName rowName = PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939));
      // Eight slots: attribute at 0, child element at 1, cells at 2 to 4, inputs at 5 to 7. An
      // extra cell or input means raising this count and shifting the later indices.
      object[] rowContent = ClientLayout.DisableDisk(8);
      rowContent[0] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121108)), (object) NetworkConverter.AttachTemplate(121486));
      // Nested child element carrying this row's distinct 121101 value, 123666.
      rowContent[1] = new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121094)), (object) new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121101)), (object) NetworkConverter.AttachTemplate(123666)));

      XName firstCellName = PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939));
      object[] firstCellContent = ClientLayout.DisableDisk(2);
      // All three cells share the 118789 value 123312 used by ExitDisk's cells. Only their 17463
      // values differ.
      firstCellContent[0] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (object) NetworkConverter.AttachTemplate(123312));
      firstCellContent[1] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17463)), (object) NetworkConverter.AttachTemplate(123719));
      rowContent[2] = new XElement(firstCellName, firstCellContent);

      XName secondCellName = PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939));
      object[] secondCellContent = ClientLayout.DisableDisk(2);
      secondCellContent[0] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (object) NetworkConverter.AttachTemplate(123312));
      secondCellContent[1] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17463)), (object) NetworkConverter.AttachTemplate(123730));
      rowContent[3] = new XElement(secondCellName, secondCellContent);

      XName thirdCellName = PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939));
      object[] thirdCellContent = ClientLayout.DisableDisk(2);
      thirdCellContent[0] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (object) NetworkConverter.AttachTemplate(123312));
      thirdCellContent[1] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17463)), (object) NetworkConverter.AttachTemplate(123741));
      rowContent[4] = new XElement(thirdCellName, thirdCellContent);

      // The three inputs share the 118789 value 123771 and differ in their 17463 and 121108
      // values.
      XName firstInputName = PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(123365));
      object[] firstInputContent = ClientLayout.DisableDisk(3);
      firstInputContent[0] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17463)), (object) NetworkConverter.AttachTemplate(123752));
      firstInputContent[1] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (object) NetworkConverter.AttachTemplate(123771));
      firstInputContent[2] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121108)), (object) NetworkConverter.AttachTemplate(123788));
      rowContent[5] = new XElement(firstInputName, firstInputContent);

      XName secondInputName = PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(123365));
      object[] secondInputContent = ClientLayout.DisableDisk(3);
      secondInputContent[0] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17463)), (object) NetworkConverter.AttachTemplate(123811));
      secondInputContent[1] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (object) NetworkConverter.AttachTemplate(123771));
      secondInputContent[2] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121108)), (object) NetworkConverter.AttachTemplate(123830));
      rowContent[6] = new XElement(secondInputName, secondInputContent);

      XName thirdInputName = PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(123365));
      object[] thirdInputContent = ClientLayout.DisableDisk(3);
      thirdInputContent[0] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17463)), (object) NetworkConverter.AttachTemplate(123853));
      thirdInputContent[1] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (object) NetworkConverter.AttachTemplate(123771));
      thirdInputContent[2] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121108)), (object) NetworkConverter.AttachTemplate(123872));
      rowContent[7] = new XElement(thirdInputName, thirdInputContent);

      // The row is appended first, so it stays the table's first child.
      xe_table.Add((object) new XElement(rowName, rowContent));

      // Upper and lower cells are held back until after the three subscribed values, so they end
      // the table.
      XName upperCellName = PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939));
      object[] upperCellContent = ClientLayout.DisableDisk(3);
      upperCellContent[0] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17463)), (object) NetworkConverter.AttachTemplate(123895));
      upperCellContent[1] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (object) NetworkConverter.AttachTemplate(123114));
      upperCellContent[2] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121108)), (object) NetworkConverter.AttachTemplate(123912));
      XElement xe_upperCell = new XElement(upperCellName, upperCellContent);

      XName lowerCellName = PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939));
      object[] lowerCellContent = ClientLayout.DisableDisk(3);
      lowerCellContent[0] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17463)), (object) NetworkConverter.AttachTemplate(123949));
      lowerCellContent[1] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (object) NetworkConverter.AttachTemplate(123114));
      lowerCellContent[2] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121108)), (object) NetworkConverter.AttachTemplate(123970));
      XElement xe_lowerCell = new XElement(lowerCellName, lowerCellContent);

      // Same shared key 25765 as every other subscribe call. The value element carries 124005 as
      // its 118789 attribute.
      string messageKey = NetworkConverter.AttachTemplate(25765);
      XName messageValueName = PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118408));
      object[] messageValueContent = ClientLayout.DisableDisk(2);
      messageValueContent[0] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (object) NetworkConverter.AttachTemplate(124005));
      messageValueContent[1] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(18313)), (object) NetworkConverter.AttachTemplate(120229));
      // The result of parentMessage.subscribe is appended straight after the row.
      xe_table.Add((object) parentMessage.subscribe(messageKey, new XElement(messageValueName, messageValueContent)));

      string namesKey = NetworkConverter.AttachTemplate(25765);
      XName namesValueName = PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118408));
      object[] namesValueContent = ClientLayout.DisableDisk(2);
      namesValueContent[0] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (object) NetworkConverter.AttachTemplate(124032));
      namesValueContent[1] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(18313)), (object) NetworkConverter.AttachTemplate(120229));
      // The result of namesHandle.subscribe comes second among the subscribed values.
      xe_table.Add((object) namesHandle.subscribe(namesKey, new XElement(namesValueName, namesValueContent)));

      string storeKey = NetworkConverter.AttachTemplate(25765);
      XName storeValueName = PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118408));
      object[] storeValueContent = ClientLayout.DisableDisk(2);
      storeValueContent[0] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), (object) NetworkConverter.AttachTemplate(124063));
      storeValueContent[1] = new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(18313)), (object) NetworkConverter.AttachTemplate(120229));
      // The result of propStoreMap.subscribe comes third, just before the trailing cells.
      xe_table.Add((object) propStoreMap.subscribe(storeKey, new XElement(storeValueName, storeValueContent)));

      // The final child order is: row, three subscribed results, upper cell, lower cell.
      xe_table.Add((object) xe_upperCell);
      xe_table.Add((object) xe_lowerCell);
      element.Add((object) xe_table);

      // This tail matches ExitDisk: the UnregisterProcess result sits in a column list beside the
      // XML component.
      List<IComponent> Cmponents = new List<IComponent>();
      Cmponents.Add(UnregisterProcess());
      // Only this name, from AttachTemplate(101150), and the XML tree set this component apart
      // from ExitDisk's.
      string componentName = NetworkConverter.AttachTemplate(101150);
      IComponent[] components = FormTree.DisableDisk(2);
      XElement[] elements = QueueResolver.DisableDisk(1);
      elements[0] = element;
      components[0] = new IS2Component(elements);
      components[1] = new IS2ColumnList(9, 1, 10, (IEnumerable<IComponent>) Cmponents);
      return new IS2NamedComponent(componentName, (IComponent) new IS2Component(components));
    }

    /// <summary>
    /// Builds the page by calling each named-component builder and placing the results in one
    /// IS2TabComponent. Every call rebuilds all of them.
    /// </summary>
    private static IIS2Page SelectClient()
    {
      // List order is the order in which IS2TabComponent receives the components:
      // ProcessAssistant, ExitDisk, CheckEditor, then TestBookmark if enabled.
      List<IS2NamedComponent> IS2NamedComponentList = new List<IS2NamedComponent>();
      IS2NamedComponentList.Add(ProcessAssistant());
      IS2NamedComponentList.Add(ExitDisk());
      IS2NamedComponentList.Add(CheckEditor());
      // When isEnabled is false the list has three entries and TestBookmark is never called. When
      // it is true the TestBookmark component is added last.
      if (PcitureConverter.keywordsCount.isEnabled)
        IS2NamedComponentList.Add(TestBookmark());
      // The page name comes from AttachTemplate(29674).
      string pageName = NetworkConverter.AttachTemplate(29674);
      // A one-slot array, so the tab component is the page's only component.
      IComponent[] pageComponents = FormTree.DisableDisk(1);
      pageComponents[0] = new IS2TabComponent((IEnumerable<IS2NamedComponent>) IS2NamedComponentList);
      // BaseIS2Page receives the name, null as its second argument, and the single-tab component
      // array.
      return new BaseIS2Page(pageName, (IComponent) null, pageComponents);
    }
  }
}
