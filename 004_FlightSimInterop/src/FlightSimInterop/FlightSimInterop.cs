/*
 * Defines the data classes that XmlSerializer maps to and from XML: messages with their fields and
 * optional response field list, content nodes, and pages with twelve slot elements. Each value
 * lives in a private field behind a property whose XmlAttribute or XmlElement attribute sets the
 * XML name. The NoInlining marks stop the JIT from inlining the accessors and constructors. The
 * ToString overrides do no formatting themselves: each fetches a delegate from
 * Module1.Invoke.Invoke by a numeric key, casts it to a private delegate type and calls it on the
 * instance.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace FlightSimInterop
{
  /// <summary>
  /// Maps an element that carries its data in two attributes, id and content; an attribute missing
  /// from the XML leaves its property null.
  /// </summary>
  [Serializable]
  internal class ContentNode
  {
    private string id;
    private string content;

    [XmlAttribute("id")]
    public string Id
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => id;
      [MethodImpl(MethodImplOptions.NoInlining)] set => id = value;
    }

    [XmlAttribute("content")]
    public string Content
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => content;
      [MethodImpl(MethodImplOptions.NoInlining)] set => content = value;
    }

    /// <summary>
    /// The text comes from a delegate looked up by key and called on this instance. A failed cast
    /// or a null result surfaces here as an exception, and the bare rethrow passes it on with its
    /// stack trace intact.
    /// </summary>
    public override string ToString()
    {
      try
      {
        return ((ContentNodeFormatter)Module1.Invoke.Invoke(9171))(this);
      }
      catch
      {
        throw;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public ContentNode()
    {
    }

    /// <summary>
    /// Private signature for the delegate that ToString expects; the looked-up object must match it
    /// exactly or the cast throws InvalidCastException.
    /// </summary>
    private delegate string ContentNodeFormatter(ContentNode node);
  }

  /// <summary>
  /// Root type for a message element; XmlRoot makes a document whose top element is message
  /// deserialize straight into this class.
  /// </summary>
  [Serializable]
  [XmlRoot("message")]
  internal class Message
  {
    private string id;
    private string code;
    private string link;
    private string url;
    private string description;
    private string title;
    private string inactiveAdvisory;
    private string response;
    private string messageType;
    private bool chime;
    /// <summary>
    /// Starts as an empty list, so reading Fields never gives null unless a caller assigns null.
    /// XmlSerializer adds each field element it reads to this list.
    /// </summary>
    private List<MessageField> fields = new List<MessageField>();
    /// <summary>
    /// Stays null when the XML has no response child element, so callers must check before reading
    /// its Fields.
    /// </summary>
    private FieldList responseData;

    [XmlAttribute("id")]
    public string Id
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => id;
      [MethodImpl(MethodImplOptions.NoInlining)] set => id = value;
    }

    [XmlAttribute("code")]
    public string Code
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => code;
      [MethodImpl(MethodImplOptions.NoInlining)] set => code = value;
    }

    [XmlAttribute("link")]
    public string Link
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => link;
      [MethodImpl(MethodImplOptions.NoInlining)] set => link = value;
    }

    [XmlAttribute("url")]
    public string Url
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => url;
      [MethodImpl(MethodImplOptions.NoInlining)] set => url = value;
    }

    [XmlAttribute("description")]
    public string Description
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => description;
      [MethodImpl(MethodImplOptions.NoInlining)] set => description = value;
    }

    [XmlAttribute("title")]
    public string Title
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => title;
      [MethodImpl(MethodImplOptions.NoInlining)] set => title = value;
    }

    [XmlAttribute("inactiveAdvisory")]
    public string InactiveAdvisory
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => inactiveAdvisory;
      [MethodImpl(MethodImplOptions.NoInlining)] set => inactiveAdvisory = value;
    }

    /// <summary>
    /// Maps the response attribute, while ResponseData below maps a child element with the same
    /// name. XML keeps attribute and element names apart, so both can be present on one message.
    /// </summary>
    [XmlAttribute("response")]
    public string Response
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => response;
      [MethodImpl(MethodImplOptions.NoInlining)] set => response = value;
    }

    [XmlAttribute("type")]
    public string MessageType
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => messageType;
      [MethodImpl(MethodImplOptions.NoInlining)] set => messageType = value;
    }

    /// <summary>
    /// Read as an xs:boolean, so "true", "false", "1" and "0" are accepted. A missing attribute
    /// leaves false, and any other text makes deserialization throw.
    /// </summary>
    [XmlAttribute("chime")]
    public bool Chime
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => chime;
      [MethodImpl(MethodImplOptions.NoInlining)] set => chime = value;
    }

    /// <summary>
    /// XmlElement on a list writes each item as a repeated field element directly under message,
    /// with no wrapper element. For example, three field children become a list of three.
    /// </summary>
    [XmlElement("field")]
    public List<MessageField> Fields
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => fields;
      [MethodImpl(MethodImplOptions.NoInlining)] set => fields = value;
    }

    [XmlElement("response")]
    public FieldList ResponseData
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => responseData;
      [MethodImpl(MethodImplOptions.NoInlining)] set => responseData = value;
    }

    /// <summary>
    /// Uses the same keyed-delegate pattern as ContentNode.ToString, but with key 9172 and the
    /// Message-typed delegate.
    /// </summary>
    public override string ToString()
    {
      try
      {
        return ((MessageFormatter)Module1.Invoke.Invoke(9172))(this);
      }
      catch
      {
        throw;
      }
    }

    private delegate string MessageFormatter(Message message);
  }

  /// <summary>
  /// Describes one field through an id, an integer size, a description and a trim flag. Message and
  /// FieldList both hold lists of this type under the element name field.
  /// </summary>
  [Serializable]
  internal class MessageField
  {
    private string id;
    private int size;
    private string description;
    private bool trim;

    [XmlAttribute("id")]
    public string Id
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => id;
      [MethodImpl(MethodImplOptions.NoInlining)] set => id = value;
    }

    /// <summary>
    /// Parsed as a 32-bit integer. A missing attribute leaves 0, and text that is not an integer in
    /// range makes deserialization throw.
    /// </summary>
    [XmlAttribute("size")]
    public int Size
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => size;
      [MethodImpl(MethodImplOptions.NoInlining)] set => size = value;
    }

    [XmlAttribute("description")]
    public string Description
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => description;
      [MethodImpl(MethodImplOptions.NoInlining)] set => description = value;
    }

    [XmlAttribute("trim")]
    public bool Trim
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => trim;
      [MethodImpl(MethodImplOptions.NoInlining)] set => trim = value;
    }

    public override string ToString()
    {
      try
      {
        // Key 9173 selects the delegate for this type, which must match MessageFieldFormatter for
        // the cast to succeed.
        return ((MessageFieldFormatter)Module1.Invoke.Invoke(9173))(this);
      }
      catch
      {
        throw;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public MessageField()
    {
    }

    private delegate string MessageFieldFormatter(MessageField field);
  }

  /// <summary>
  /// Wraps a list of field elements so that one XML element, response on Message, can hold them.
  /// Like Message.Fields, the list starts empty rather than null.
  /// </summary>
  [Serializable]
  internal class FieldList
  {
    private List<MessageField> fields = new List<MessageField>();

    [XmlElement("field")]
    public List<MessageField> Fields
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => fields;
      [MethodImpl(MethodImplOptions.NoInlining)] set => fields = value;
    }
  }

  /// <summary>
  /// Root type for a page element, with id, title and subsystem attributes and up to twelve child
  /// elements. There is one element per left and right slot, numbered one to six.
  /// </summary>
  [Serializable]
  [XmlRoot("page")]
  internal class Page
  {
    private string id;
    private string title;
    private string subsystem;
    /// <summary>
    /// Each slot has its own class, so every one of the twelve properties has a distinct type. A
    /// slot element absent from the XML leaves its property null.
    /// </summary>
    private LeftSlot1 leftOne;
    private LeftSlot2 leftTwo;
    private LeftSlot3 leftThree;
    private LeftSlot4 leftFour;
    private LeftSlot5 leftFive;
    private LeftSlot6 leftSix;
    private RightSlot1 rightOne;
    private RightSlot2 rightTwo;
    private RightSlot3 rightThree;
    private RightSlot4 rightFour;
    private RightSlot5 rightFive;
    private RightSlot6 rightSix;

    [XmlAttribute("id")]
    public string Id
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => id;
      [MethodImpl(MethodImplOptions.NoInlining)] set => id = value;
    }

    [XmlAttribute("title")]
    public string Title
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => title;
      [MethodImpl(MethodImplOptions.NoInlining)] set => title = value;
    }

    [XmlAttribute("subsystem")]
    public string Subsystem
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => subsystem;
      [MethodImpl(MethodImplOptions.NoInlining)] set => subsystem = value;
    }

    /// <summary>
    /// The element name here must match the string that LeftSlot1 passes to its base constructor
    /// ("lsk1l"). The other eleven slot properties follow the same pairing.
    /// </summary>
    [XmlElement("lsk1l")]
    public LeftSlot1 LeftOne
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => leftOne;
      [MethodImpl(MethodImplOptions.NoInlining)] set => leftOne = value;
    }

    [XmlElement("lsk2l")]
    public LeftSlot2 LeftTwo
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => leftTwo;
      [MethodImpl(MethodImplOptions.NoInlining)] set => leftTwo = value;
    }

    [XmlElement("lsk3l")]
    public LeftSlot3 LeftThree
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => leftThree;
      [MethodImpl(MethodImplOptions.NoInlining)] set => leftThree = value;
    }

    [XmlElement("lsk4l")]
    public LeftSlot4 LeftFour
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => leftFour;
      [MethodImpl(MethodImplOptions.NoInlining)] set => leftFour = value;
    }

    [XmlElement("lsk5l")]
    public LeftSlot5 LeftFive
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => leftFive;
      [MethodImpl(MethodImplOptions.NoInlining)] set => leftFive = value;
    }

    [XmlElement("lsk6l")]
    public LeftSlot6 LeftSix
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => leftSix;
      [MethodImpl(MethodImplOptions.NoInlining)] set => leftSix = value;
    }

    [XmlElement("lsk1r")]
    public RightSlot1 RightOne
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => rightOne;
      [MethodImpl(MethodImplOptions.NoInlining)] set => rightOne = value;
    }

    [XmlElement("lsk2r")]
    public RightSlot2 RightTwo
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => rightTwo;
      [MethodImpl(MethodImplOptions.NoInlining)] set => rightTwo = value;
    }

    [XmlElement("lsk3r")]
    public RightSlot3 RightThree
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => rightThree;
      [MethodImpl(MethodImplOptions.NoInlining)] set => rightThree = value;
    }

    [XmlElement("lsk4r")]
    public RightSlot4 RightFour
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => rightFour;
      [MethodImpl(MethodImplOptions.NoInlining)] set => rightFour = value;
    }

    [XmlElement("lsk5r")]
    public RightSlot5 RightFive
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => rightFive;
      [MethodImpl(MethodImplOptions.NoInlining)] set => rightFive = value;
    }

    [XmlElement("lsk6r")]
    public RightSlot6 RightSix
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get => rightSix;
      [MethodImpl(MethodImplOptions.NoInlining)] set => rightSix = value;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Page()
    {
    }
  }

  /// <summary>
  /// The slot classes differ only in the name string they hand to the SlotElement constructor,
  /// which matches the XmlElement name of the Page property with their type. A new slot class needs
  /// its own matching Page property and element name.
  /// </summary>
  [Serializable]
  internal class LeftSlot1 : SlotElement
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public LeftSlot1()
      : base("lsk1l")
    {
    }
  }

  [Serializable]
  internal class LeftSlot2 : SlotElement
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public LeftSlot2()
      : base("lsk2l")
    {
    }
  }

  [Serializable]
  internal class LeftSlot3 : SlotElement
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public LeftSlot3()
      : base("lsk3l")
    {
    }
  }

  [Serializable]
  internal class LeftSlot4 : SlotElement
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public LeftSlot4()
      : base("lsk4l")
    {
    }
  }

  [Serializable]
  internal class LeftSlot5 : SlotElement
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public LeftSlot5()
      : base("lsk5l")
    {
    }
  }

  [Serializable]
  internal class LeftSlot6 : SlotElement
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public LeftSlot6()
      : base("lsk6l")
    {
    }
  }

  /// <summary>
  /// The right-hand slots use names ending in r instead of l, for example "lsk1r" for RightOne, and
  /// otherwise follow the same pattern as the left-hand ones.
  /// </summary>
  [Serializable]
  internal class RightSlot1 : SlotElement
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public RightSlot1()
      : base("lsk1r")
    {
    }
  }

  [Serializable]
  internal class RightSlot2 : SlotElement
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public RightSlot2()
      : base("lsk2r")
    {
    }
  }

  /// <summary>
  /// Pairs with Page.RightThree, whose XmlElement name is also "lsk3r".
  /// </summary>
  [Serializable]
  internal class RightSlot3 : SlotElement
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public RightSlot3()
      : base("lsk3r")
    {
    }
  }
}
