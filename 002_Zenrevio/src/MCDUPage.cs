/*
 * Maps a page XML document to objects for XmlSerializer. The root element is page, with id, title
 * and subsystem attributes and up to twelve child elements: lsk1l through lsk6l on the left and
 * lsk1r through lsk6r on the right. Each child element is bound to its own type, which the
 * serializer creates through that type's public parameterless constructor. Each key type declared
 * here passes its own element name to the MenuElement base.
 */
using System;
using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("page")]
    public class PageDocument {
        
        private string idField;
        
        private string titleField;
        
        private string subsystemField;
        
        private LeftKeyOne lsk1lField;
        
        private LeftKeyTwo lsk2lField;
        
        private LeftKeyThree lsk3lField;
        
        private LeftKeyFour lsk4lField;
        
        private LeftKeyFive lsk5lField;
        
        private LeftKeySix lsk6lField;
        
        private RightKeyOne lsk1rField;
        
        private RightKeyTwo lsk2rField;
        
        private RightKeyThree lsk3rField;
        
        private LineSelectKey4Right lsk4rField;
        
        private LineSelectKey5Right lsk5rField;
        
        private LineSelectKey6Right lsk6rField;
        
        /// <summary>
        /// If the id, title or subsystem attribute is missing from the XML, that string stays null
        /// rather than empty.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("id")]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("title")]
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("subsystem")]
        public string Subsystem {
            get {
                return this.subsystemField;
            }
            set {
                this.subsystemField = value;
            }
        }
        
        /// <summary>
        /// The left keys use the element names lsk1l to lsk6l. A slot whose element is absent stays
        /// null, and on writing, a null slot produces no element, so code reading a page must
        /// expect missing keys.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("lsk1l")]
        public LeftKeyOne LeftKeyOne {
            get {
                return this.lsk1lField;
            }
            set {
                this.lsk1lField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("lsk2l")]
        public LeftKeyTwo LeftKeyTwo {
            get {
                return this.lsk2lField;
            }
            set {
                this.lsk2lField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("lsk3l")]
        public LeftKeyThree LeftKeyThree {
            get {
                return this.lsk3lField;
            }
            set {
                this.lsk3lField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("lsk4l")]
        public LeftKeyFour LeftKeyFour {
            get {
                return this.lsk4lField;
            }
            set {
                this.lsk4lField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("lsk5l")]
        public LeftKeyFive LeftKeyFive {
            get {
                return this.lsk5lField;
            }
            set {
                this.lsk5lField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("lsk6l")]
        public LeftKeySix LeftKeySix {
            get {
                return this.lsk6lField;
            }
            set {
                this.lsk6lField = value;
            }
        }
        
        /// <summary>
        /// The right-side slots follow the same pattern with lsk1r to lsk6r, and each is null when
        /// its element is absent.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("lsk1r")]
        public RightKeyOne RightKeyOne {
            get {
                return this.lsk1rField;
            }
            set {
                this.lsk1rField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("lsk2r")]
        public RightKeyTwo RightKeyTwo {
            get {
                return this.lsk2rField;
            }
            set {
                this.lsk2rField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("lsk3r")]
        public RightKeyThree RightKeyThree {
            get {
                return this.lsk3rField;
            }
            set {
                this.lsk3rField = value;
            }
        }
        
        /// <summary>
        /// From the fourth slot on, the property name follows the RightKey pattern while the type
        /// is a LineSelectKey type. Callers use RightKeyFour, and the XML uses lsk4r.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("lsk4r")]
        public LineSelectKey4Right RightKeyFour {
            get {
                return this.lsk4rField;
            }
            set {
                this.lsk4rField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("lsk5r")]
        public LineSelectKey5Right RightKeyFive {
            get {
                return this.lsk5rField;
            }
            set {
                this.lsk5rField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("lsk6r")]
        public LineSelectKey6Right RightKeySix {
            get {
                return this.lsk6rField;
            }
            set {
                this.lsk6rField = value;
            }
        }
    }
    
    /// <summary>
    /// Adds no members of its own. Its public parameterless constructor is what XmlSerializer calls
    /// when it reads lsk1l, and it hands the base the same string used for the element name on
    /// PageDocument.LeftKeyOne.
    /// </summary>
    [System.SerializableAttribute()]
    public class LeftKeyOne : MenuElement {
        
        public LeftKeyOne() : base("lsk1l") {
        }
    }
    
    [System.SerializableAttribute()]
    public class LeftKeyTwo : MenuElement {
        
        /// <summary>
        /// Same pattern with lsk2l. If this string and the element name on the matching
        /// PageDocument property drift apart, the base receives a name that no longer matches the
        /// XML element.
        /// </summary>
        public LeftKeyTwo() : base("lsk2l") {
        }
    }
    
    [System.SerializableAttribute()]
    public class LeftKeyThree : MenuElement {
        
        /// <summary>
        /// Passes lsk3l, the element name used on PageDocument.LeftKeyThree.
        /// </summary>
        public LeftKeyThree() : base("lsk3l") {
        }
    }
    
    [System.SerializableAttribute()]
    public class LeftKeyFour : MenuElement {
        
        /// <summary>
        /// Passes lsk4l, matching PageDocument.LeftKeyFour.
        /// </summary>
        public LeftKeyFour() : base("lsk4l") {
        }
    }
    
    [System.SerializableAttribute()]
    public class LeftKeyFive : MenuElement {
        
        /// <summary>
        /// Passes lsk5l, matching PageDocument.LeftKeyFive.
        /// </summary>
        public LeftKeyFive() : base("lsk5l") {
        }
    }
    
    [System.SerializableAttribute()]
    public class LeftKeySix : MenuElement {
        
        /// <summary>
        /// Passes lsk6l, the last left-side name on PageDocument.
        /// </summary>
        public LeftKeySix() : base("lsk6l") {
        }
    }
    
    [System.SerializableAttribute()]
    public class RightKeyOne : MenuElement {
        
        /// <summary>
        /// The right-side key types follow the same pattern with names ending in r. This one passes
        /// lsk1r, matching PageDocument.RightKeyOne.
        /// </summary>
        public RightKeyOne() : base("lsk1r") {
        }
    }
    
    [System.SerializableAttribute()]
    public class RightKeyTwo : MenuElement {
        
        /// <summary>
        /// Passes lsk2r, matching PageDocument.RightKeyTwo.
        /// </summary>
        public RightKeyTwo() : base("lsk2r") {
        }
    }
    
    [System.SerializableAttribute()]
    public class RightKeyThree : MenuElement {
        
        /// <summary>
        /// Passes lsk3r. Keep it equal to the element name on PageDocument.RightKeyThree.
        /// </summary>
        public RightKeyThree() : base("lsk3r") {
        }
    }
