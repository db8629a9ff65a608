/*
 * Builds one markup document and returns it as a string. Every element and attribute name comes
 * from PaneSettings.DisableDisk applied to a NetworkConverter.AttachTemplate lookup, and almost
 * every value is such a lookup or a tree parsed from one. ToggleDevice adds a document-type node
 * and a root with two sections. It fills the first section with flat elements and the second with
 * nested containers, partly built by PublishFunction. Before serializing, it clears the content of
 * each element picked by the ch.parentVersion.ListBuilder filter. SplitPane and EnableVector are
 * small element factories, and the nested ch class holds static delegate fields, one shared
 * instance and two methods that read an Observation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Newtonsoft.Json.Linq;
using CyvoTor;
using GalveVio.Weather;

namespace ZenreVio
{
    public sealed partial class AssistantDesigner : WebItems
    {
        /// <summary>
        /// Builds the document in a fixed order and returns XDocument.ToString, which writes the
        /// document-type node and the root with no XML declaration. Sibling order and attribute
        /// order in the output follow the order of the Add calls and constructor arguments below,
        /// so reordering any of them changes the produced text. No exception is caught here: a
        /// malformed parsed string or an invalid name surfaces to the caller.
        /// </summary>
        internal static string ToggleDevice(Dictionary<string, string> parentVersion, Dictionary<string, string> propStoreLength, Session keywordsMap)
        {
	        // Starts empty, so the AddFirst below places the document-type node ahead of
	        // everything else.
	        XDocument document = new XDocument();
	        
            // Both section elements are created detached and filled only after they have been put
            // under the root.
            XElement dataSource1 = new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(142545)));
            XElement dataSource = new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(142554)));
            
            // The document-type name uses the same lookup (142563) as the root element name on the
            // next line, without the DisableDisk step. Its public and system identifiers are null
            // and its internal subset comes from MenuItemDesigner.parentVersion. It must precede
            // the root element, which is why it is added first.
            document.AddFirst(new XDocumentType(NetworkConverter.AttachTemplate(142563), null, null, MenuItemDesigner.parentVersion));
            // dataSource1 and dataSource have no parent yet, so they are attached here rather than
            // copied, and every later Add on them shows up in this document. An element that
            // already had a parent would be copied instead, and later additions would then miss
            // the document.
            document.Add(new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(142563)), new object[] {dataSource1, dataSource}));

            // First child of the first section: an element whose only content is a looked-up text
            // value.
            dataSource1.Add(new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(18904)), NetworkConverter.AttachTemplate(142572)));

            // Three elements of the same name follow, each with the same two attribute names
            // (142664 and 17315) and a different pair of values; they serialize in this order.
            dataSource1.Add(new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(142655)),
                                         new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(142664)), NetworkConverter.AttachTemplate(142685)),
                                         new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17315)), NetworkConverter.AttachTemplate(142712))));

            dataSource1.Add(new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(142655)),
                                         new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(142664)), NetworkConverter.AttachTemplate(142729)),
                                         new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17315)), NetworkConverter.AttachTemplate(142742))));

            dataSource1.Add(new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(142655)),
                                         new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(142664)), NetworkConverter.AttachTemplate(142759)),
                                         new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17315)), NetworkConverter.AttachTemplate(142774))));

            // Unlike its neighbours, this element of the same name carries a single attribute,
            // named by 142779, instead of the pair.
            dataSource1.Add(new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(142655)),
                                         new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(142779)), NetworkConverter.AttachTemplate(142794))));

            // Same element name again, but the first attribute is named by 18576 rather than
            // 142664; 17315 stays second.
            dataSource1.Add(new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(142655)),
                                         new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(18576)), NetworkConverter.AttachTemplate(142805)),
                                         new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17315)), NetworkConverter.AttachTemplate(142822))));

            // Four elements named by 17964 give attributes 142973 and 143001 the same values
            // (142980 and 143012) and differ only in the 142897 value. A change to a shared value
            // has to be repeated in each of them.
            dataSource1.Add(new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17964)),
                                         new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(142897)), NetworkConverter.AttachTemplate(142906)),
                                         new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(142973)), NetworkConverter.AttachTemplate(142980)),
                                         new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(143001)), NetworkConverter.AttachTemplate(143012))));

            dataSource1.Add(new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17964)),
                                         new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(142897)), NetworkConverter.AttachTemplate(143025)),
                                         new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(142973)), NetworkConverter.AttachTemplate(142980)),
                                         new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(143001)), NetworkConverter.AttachTemplate(143012))));

            dataSource1.Add(new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17964)),
                                         new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(142897)), NetworkConverter.AttachTemplate(143078)),
                                         new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(142973)), NetworkConverter.AttachTemplate(142980)),
                                         new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(143001)), NetworkConverter.AttachTemplate(143012))));

            dataSource1.Add(new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17964)),
                                         new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(142897)), NetworkConverter.AttachTemplate(143113)),
                                         new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(142973)), NetworkConverter.AttachTemplate(142980)),
                                         new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(143001)), NetworkConverter.AttachTemplate(143012))));

            // Like the four above but with an extra 17463 attribute placed second, so its
            // attribute order in the output differs from theirs.
            dataSource1.Add(new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17964)),
                                         new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(142897)), NetworkConverter.AttachTemplate(143162)),
                                         new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17463)), NetworkConverter.AttachTemplate(143205)),
                                         new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(142973)), NetworkConverter.AttachTemplate(142980)),
                                         new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(143001)), NetworkConverter.AttachTemplate(143012))));

            // Last element of the first section: 142973 comes first with its own value, 18313 is
            // added, and 142897 comes last, so both the order and the values differ from the
            // earlier 17964 elements.
            dataSource1.Add(new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17964)),
                                         new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(142973)), NetworkConverter.AttachTemplate(143220)),
                                         new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(18313)), NetworkConverter.AttachTemplate(143229)),
                                         new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(142897)), NetworkConverter.AttachTemplate(143248))));
	        
            // XElement.Parse turns a whole markup string into an element tree. It throws an
            // XmlException if the looked-up string is not well-formed or does not hold exactly one
            // root element.
            XElement dataSourceView1 = XElement.Parse(NetworkConverter.AttachTemplate(143293));
            
            // Parsed separately and placed directly after the previous tree in the second section.
            XElement dataSourceView9 = XElement.Parse(NetworkConverter.AttachTemplate(144499));

            // A 118939 container with only two attributes (17463 and 118789), used as the first
            // child of the second section.
            XElement dataSourceHeader = new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939)), new object[]
            {
                new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17463)), NetworkConverter.AttachTemplate(147193)),
                new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), NetworkConverter.AttachTemplate(147206))
            });

            // Adding an object array flattens it, so these five items become consecutive children
            // in this order: the header, the two parsed trees, the PublishFunction tree and a
            // nested container. That container nests 118939 elements three deep, each told apart
            // by its 118789 attribute. The innermost holds the JoinTreeNode result next to an
            // empty element whose 17463 attribute reuses the 17315 lookup as its value.
            dataSource.Add(new object[]
            {
                dataSourceHeader, dataSourceView1, dataSourceView9, PublishFunction(),
                new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939)), new object[]
                {
                    new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), NetworkConverter.AttachTemplate(95848)), 
                    new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939)), new object[]
                    {
                        new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), NetworkConverter.AttachTemplate(147235)),
                        new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939)),
                                     new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), NetworkConverter.AttachTemplate(147252)),
                                     JoinTreeNode()),
                        new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939)),
                                     new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17463)), NetworkConverter.AttachTemplate(17315)))
                    })
                })
            });

            // Nine elements named by 147273 close the second section, each with one 121101
            // attribute whose value changes from one to the next. They come after the nested
            // containers because they are added later.
            dataSource.Add(new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(147273)),
                                        new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121101)), NetworkConverter.AttachTemplate(147286))));

            dataSource.Add(new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(147273)),
                                        new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121101)), NetworkConverter.AttachTemplate(147325))));

            dataSource.Add(new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(147273)),
                                        new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121101)), NetworkConverter.AttachTemplate(147358))));

            dataSource.Add(new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(147273)),
                                        new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121101)), NetworkConverter.AttachTemplate(147415))));

            dataSource.Add(new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(147273)),
                                        new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121101)), NetworkConverter.AttachTemplate(147474))));

            dataSource.Add(new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(147273)),
                                        new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121101)), NetworkConverter.AttachTemplate(147537))));

            dataSource.Add(new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(147273)),
                                        new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121101)), NetworkConverter.AttachTemplate(147608))));

            dataSource.Add(new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(147273)),
                                        new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121101)), NetworkConverter.AttachTemplate(147663))));

            dataSource.Add(new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(147273)),
                                        new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121101)), NetworkConverter.AttachTemplate(147746))));

            // DescendantNodes covers every node below the document, OfType keeps only elements,
            // and the ListBuilder method of the shared ch instance is the filter. The walk runs
            // after all building is done, so it also reaches elements from the parsed trees and
            // from PublishFunction and JoinTreeNode.
            foreach (XElement current in document.DescendantNodes().OfType<XElement>().Where(ch.parentVersion.ListBuilder))
            {
                // Assigning Value replaces all child nodes of the element with a single empty text
                // node, so a selected element loses any content it had; its attributes stay.
                // Because it is no longer empty in the LINQ to XML sense, it is written as a start
                // and end tag pair instead of a self-closing tag.
                current.Value = string.Empty;
            }
	        // Serialized with the default options, which indent the output.
	        return document.ToString();
        }

        /// <summary>
        /// Builds a 119036 element whose 118789 attribute is set to the 119049 lookup, followed by
        /// the given string as a text node and then whatever the params array holds. LINQ to XML
        /// flattens the array, so an XAttribute in it becomes an attribute and any node becomes a
        /// child after the text. When it is called with only the string, the array is empty and the
        /// element holds just the attribute and the text.
        /// </summary>
        private static XElement SplitPane(string parentVersion, params XObject[] propStoreLength)
        {
            return new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(119036)),
                                new object[]
                                {
                                    new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), NetworkConverter.AttachTemplate(119049)),
                                    new XText(parentVersion), propStoreLength
                                });
        }

        /// <summary>
        /// Returns a new, detached tree on each call, so each caller gets its own copy to attach.
        /// It is nested 118939 containers told apart by their 118789 attributes. Inside are a
        /// 128696 group (an empty 121094 element and a 123365 element with text) and two 133664
        /// blocks. Each block wraps a 119036 element built in the shape SplitPane produces, plus a
        /// 17463 attribute and an empty 80090 child. A third 133664 block takes its content from
        /// two subscribe calls given SplitPane results.
        /// </summary>
        private static XElement PublishFunction()
        {
            return new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939)), new object[]
            {
                new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), NetworkConverter.AttachTemplate(147759)),
                new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939)), new object[]
                {
                    new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), NetworkConverter.AttachTemplate(147806)),
                    new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939)), new object[]
                    {
                        new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), NetworkConverter.AttachTemplate(95848)),
                        new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(128696)), new object[]
                        {
                            new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), NetworkConverter.AttachTemplate(147831)),
                            new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121094)),
                                         new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(121101)), NetworkConverter.AttachTemplate(147842))),
                            new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(123365)), new object[]
                            {
                                new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), NetworkConverter.AttachTemplate(147891)),
                                NetworkConverter.AttachTemplate(147910)
                            })
                        }),
                        new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939)), new object[]
                        {
                            new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), NetworkConverter.AttachTemplate(133664)),
                            new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(119036)), new object[]
                            {
                                new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), NetworkConverter.AttachTemplate(119049)),
                                new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17463)), NetworkConverter.AttachTemplate(147967)),
                                new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(80090)),
                                             new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), NetworkConverter.AttachTemplate(147984)))
                            })
                        }),
                        new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939)), new object[]
                        {
                            new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), NetworkConverter.AttachTemplate(133664)),
                            new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(119036)), new object[]
                            {
                                new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), NetworkConverter.AttachTemplate(119049)),
                                new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(17463)), NetworkConverter.AttachTemplate(84213)),
                                new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(80090)),
                                             new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), NetworkConverter.AttachTemplate(148007)))
                            })
                        }),
                        new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118939)), new object[]
                        {
                            new XAttribute(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(118789)), NetworkConverter.AttachTemplate(133664)),
                            propStoreLength.subscribe(NetworkConverter.AttachTemplate(83867), SplitPane(NetworkConverter.AttachTemplate(54971))),
                            keywordsMap.subscribe(NetworkConverter.AttachTemplate(83867), SplitPane(NetworkConverter.AttachTemplate(148030)))
                        })
                    })
                })
            });
        }

        /// <summary>
        /// Puts the string as text in a 125238 element inside a 128696 element, optionally passes
        /// that through link, and nests the result in a 148043 element.
        /// </summary>
        private static XElement EnableVector(string parentVersion, IIS2Page propStoreLength)
        {
            XElement value =
                new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(128696)),
                             new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(125238)), parentVersion));
            
            // With no page object the inner element is used as built; otherwise whatever link
            // returns takes its place under the outer element.
            if(propStoreLength != null)
                value = propStoreLength.link(value);

            return new XElement(PaneSettings.DisableDisk(NetworkConverter.AttachTemplate(148043)), value);
        }

        [Serializable]
        private sealed partial class ch
        {
            /// <summary>
            /// Static fields of delegate types: functions over Observation, Leg, ReportItem,
            /// Failure, Translation and other values, plus IS2ReportItem item getters and
            /// IS2DataItem&lt;string&gt; readers. They start out null and are shared across all
            /// instances and threads; invoking one before it is assigned throws a
            /// NullReferenceException.
            /// </summary>
            public static Func<Observation, string> propStoreLength;
            /// <summary>
            /// Same Observation input as the field above but producing a JObject; SearchDomain
            /// below has this shape.
            /// </summary>
            public static Func<Observation, JObject> keywordsMap;
            public static Func<Leg, bool> dataAvailable;
            public static Func<Leg, CyvoTor.RoutePlanner.Route.Leg> activePath;
            /// <summary>
            /// Getter fields of type IS2ReportItem.getItemDelegate; anything assigned here must
            /// match that delegate's signature.
            /// </summary>
            public static IS2ReportItem.getItemDelegate managerLength;
            public static IS2ReportItem.getItemDelegate parentNames;
            public static IS2ReportItem.getItemDelegate generatorAvailable;
            public static IS2ReportItem.getItemDelegate namesAvailable;
            public static IS2ReportItem.getItemDelegate namesInitialized;
            public static IS2ReportItem.getItemDelegate pathDisposed;
            public static IS2ReportItem.getItemDelegate childSession;
            public static IS2ReportItem.getItemDelegate activeMessage;
            /// <summary>
            /// The longest run, all of the IS2DataItem&lt;string&gt;.readDelegate type. Because
            /// they share one type, storing a delegate in the wrong field of this run compiles
            /// without error.
            /// </summary>
            public static IS2DataItem<string>.readDelegate messageHandle;
            public static IS2DataItem<string>.readDelegate keywordsCount;
            public static IS2DataItem<string>.readDelegate syncObject;
            public static IS2DataItem<string>.readDelegate parentMessage;
            public static IS2DataItem<string>.readDelegate namesHandle;
            public static IS2DataItem<string>.readDelegate propStoreMap;
            public static IS2DataItem<string>.readDelegate nodeAvailable;
            public static IS2DataItem<string>.readDelegate addressCollection;
            public static IS2DataItem<string>.readDelegate filterID;
            public static IS2DataItem<string>.readDelegate lastPropStore;
            public static IS2DataItem<string>.readDelegate uri;
            public static IS2DataItem<string>.readDelegate logDisposed;
            public static IS2DataItem<string>.readDelegate nextValues;
            public static IS2DataItem<string>.readDelegate outputMap;
            public static IS2DataItem<string>.readDelegate logID;
            public static IS2DataItem<string>.readDelegate queryEnabled;
            public static IS2DataItem<string>.readDelegate currentId;
            public static IS2DataItem<string>.readDelegate containerHandle;
            public static IS2DataItem<string>.readDelegate colorLength;
            public static IS2DataItem<string>.readDelegate outputHandle;
            public static IS2DataItem<string>.readDelegate firstLine;
            public static IS2DataItem<string>.readDelegate queryHandle;
            public static IS2DataItem<string>.readDelegate syncObjectMap;
            public static IS2DataItem<string>.readDelegate nameAvailable;
            public static IS2DataItem<string>.readDelegate variableCount;
            public static IS2DataItem<string>.readDelegate previousCancel;
            public static IS2DataItem<string>.readDelegate rootNode;
            public static IS2DataItem<string>.readDelegate cancelHandle;
            public static IS2DataItem<string>.readDelegate fontMap;
            public static IS2DataItem<string>.readDelegate lastGenerator;
            public static IS2DataItem<string>.readDelegate namePosition;
            public static IS2DataItem<string>.readDelegate parentQuery;
            public static IS2DataItem<string>.readDelegate urlCount;
            public static IS2DataItem<string>.readDelegate timerInstance;
            public static IS2DataItem<string>.readDelegate activeVariable;
            public static IS2DataItem<string>.readDelegate filterHandle;
            public static IS2DataItem<string>.readDelegate categoryMap;
            public static IS2DataItem<string>.readDelegate parentFilter;
            public static IS2DataItem<string>.readDelegate firstWindow;
            public static IS2DataItem<string>.readDelegate parentWrapper;
            public static IS2DataItem<string>.readDelegate childCancel;
            public static IS2DataItem<string>.readDelegate logCache;
            public static IS2DataItem<string>.readDelegate generatorHeader;
            /// <summary>
            /// Two functions from ReportItem to string.
            /// </summary>
            public static Func<ReportItem, string> idHeader;
            public static Func<ReportItem, string> queryCount;
            public static IS2ReportItem.getItemDelegate categoryCollection;
            public static IS2ReportItem.getItemDelegate nextLock;
            public static IS2ReportItem.getItemDelegate windowInitialized;
            public static IS2ReportItem.getItemDelegate syncObjectID;
            public static IS2ReportItem.getItemDelegate filterSet;
            public static IS2ReportItem.getItemDelegate uriInitialized;
            public static IS2ReportItem.getItemDelegate idPosition;
            public static IS2ReportItem.getItemDelegate generatorInstance;
            public static IS2ReportItem.getItemDelegate colorMap;
            /// <summary>
            /// Three functions from an int to an XElement.
            /// </summary>
            public static Func<int, XElement> dataHandle;
            public static Func<int, XElement> addressHandle;
            public static Func<int, XElement> queryInstance;
            /// <summary>
            /// Functions over a Failure, with four returning string and three returning bool in
            /// mixed order; check the type before using one.
            /// </summary>
            public static Func<Failure, string> containerSet;
            public static Func<Failure, string> activeValues;
            public static Func<Failure, bool> idLength;
            public static Func<Failure, string> lockCache;
            public static Func<Failure, bool> optionsHandle;
            public static Func<Failure, bool> activeLine;
            public static Func<Failure, string> messageMap;
            /// <summary>
            /// An XElement predicate, the shape Enumerable.Where takes over element sequences like
            /// the one ToggleDevice filters.
            /// </summary>
            public static Func<XElement, bool> handlerSet;
            public static Func<CompanyRoute, string> parentTimer;
            public static Func<string, string> lineCollection;
            /// <summary>
            /// Three functions from Translation to string.
            /// </summary>
            public static Func<Translation, string> categoryInstance;
            public static Func<Translation, string> reasonCache;
            public static Func<Translation, string> colorID;
            public static Func<LineTree, string> firstVariable;
            /// <summary>
            /// These two repeat the types of the first two fields: Observation to string and
            /// Observation to JObject.
            /// </summary>
            public static Func<Observation, string> lockMap;
            public static Func<Observation, JObject> containerCache;

            /// <summary>
            /// Single instance created during type initialization; readonly keeps the reference
            /// fixed. ToggleDevice uses this object's ListBuilder method as its element filter.
            /// </summary>
            public static readonly ch parentVersion = new ch();

            /// <summary>
            /// Returns the Icao of the observation's Station, matching the Func&lt;Observation,
            /// string&gt; fields above; a null observation throws NullReferenceException.
            /// </summary>
            internal string InsertFile(Observation parentVersion)
            {
                return parentVersion.Station.Icao;
            }

            /// <summary>
            /// Returns what the observation's own toJObject produces, unchanged; this matches the
            /// Func&lt;Observation, JObject&gt; fields above.
            /// </summary>
            internal JObject SearchDomain(Observation parentVersion)
            {
                return parentVersion.toJObject();
            }
        }
    }
}
