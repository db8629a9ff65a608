/*
 * Models an alert message read from XML with XmlSerializer: a message root with string attributes,
 * a chime flag, repeated field elements and an optional response element that holds its own list
 * of fields. FieldDefinition describes one field by id, size, description and trim flag. FieldList
 * wraps a list of these for the response part. AlertMessage and FieldDefinition produce their text
 * form in ToString, which fetches a formatting delegate from Module1.Invoke by a numeric key and
 * applies it to the instance.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute("message")]
    public class AlertMessage
    {
        
        private string idField;
        
        private string codeField;
        
        private string linkField;
        
        private string urlField;
        
        private string descriptionField;
        
        private string titleField;
        
        private string inactiveAdvisoryField;
        
        /// <summary>
        /// Holds the response attribute. The response element is kept separately in responseField1,
        /// because XML keeps attributes and elements apart even when they share a name.
        /// </summary>
        private string responseField;
        
        private string typeField;

        private bool chimeField;

        /// <summary>
        /// Starts as an empty list, so Fields is not null after construction unless the setter is
        /// given null. When reading, XmlSerializer adds each field element to this existing list.
        /// </summary>
        private List<FieldDefinition> fieldField = new List<FieldDefinition>();
        
        private FieldList responseField1;
        
        [System.Xml.Serialization.XmlAttributeAttribute("id")]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("code")]
        public string Code {
            get {
                return this.codeField;
            }
            set {
                this.codeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("link")]
        public string Link {
            get {
                return this.linkField;
            }
            set {
                this.linkField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("url")]
        public string Url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("description")]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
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
        
        [System.Xml.Serialization.XmlAttributeAttribute("inactiveAdvisory")]
        public string InactiveAdvisory {
            get {
                return this.inactiveAdvisoryField;
            }
            set {
                this.inactiveAdvisoryField = value;
            }
        }
        
        /// <summary>
        /// Maps the response attribute only. Structured response content lives in ResponseDetail.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("response")]
        public string ResponseText {
            get {
                return this.responseField;
            }
            set {
                this.responseField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("type")]
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        /// <summary>
        /// Each field element directly under message becomes one entry, in document order. With no
        /// field elements, the list stays empty.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("field")]
        public List<FieldDefinition> Fields {
            get {
                return this.fieldField;
            }
            set {
                this.fieldField = value;
            }
        }
        
        /// <summary>
        /// Maps the response child element. It stays null when the message has none, so callers
        /// must check it before reading its Fields.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("response")]
        public FieldList ResponseDetail {
            get {
                return this.responseField1;
            }
            set {
                this.responseField1 = value;
            }
        }

        /// <summary>
        /// If the chime attribute is absent, the flag stays false. The text must be an xs:boolean
        /// value (true, false, 1 or 0), or reading fails.
        /// </summary>
        [XmlAttribute("chime")]
        public bool Chime {
            get
            {
                return this.chimeField;
            }
            set
            {
                this.chimeField = value;
            }
        }

        /// <summary>
        /// Looks up a delegate with key 15477 through Module1.Invoke, casts it to Formatter and
        /// calls it on this message. An incompatible delegate type throws InvalidCastException, and
        /// the catch rethrows every exception unchanged.
        /// </summary>
        public override string ToString()
        {
            try
            {
                return ((Formatter)Module1.Invoke.Invoke(15477))(this);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Fixes the signature the fetched delegate must have: it takes one AlertMessage and
        /// returns a string.
        /// </summary>
        private delegate string Formatter(AlertMessage message);
    }
    
    [System.SerializableAttribute()]
    public class FieldDefinition
    {
        
        private string idField;
        
        /// <summary>
        /// An absent size attribute leaves 0. Text that is not an integer makes deserialization
        /// fail.
        /// </summary>
        private int sizeField;
        
        private string descriptionField;
        
        /// <summary>
        /// An absent trim attribute leaves false.
        /// </summary>
        private bool trimField;

        /// <summary>
        /// Same pattern as AlertMessage.ToString, but with key 15478 and a FieldDefinition
        /// argument. Errors from the lookup, cast or call propagate as they are.
        /// </summary>
        public override string ToString()
        {
            try
            {
                return ((Formatter)Module1.Invoke.Invoke(15478))(this);
            }
            catch
            {
                throw;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("id")]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("size")]
        public int Size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("description")]
        public string Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("trim")]
        public bool Trim {
            get {
                return this.trimField;
            }
            set {
                this.trimField = value;
            }
        }

        /// <summary>
        /// The fetched delegate must take one FieldDefinition and return a string, or the cast in
        /// ToString fails.
        /// </summary>
        private delegate string Formatter(FieldDefinition field);
    }
    
    /// <summary>
    /// Lets the response element carry its own list of field elements, separate from the fields
    /// directly under message.
    /// </summary>
    [System.SerializableAttribute()]
    public class FieldList {
        
        /// <summary>
        /// Starts empty, like the list on AlertMessage, so a response element without field
        /// children yields an empty list rather than null.
        /// </summary>
        private List<FieldDefinition> fieldField = new List<FieldDefinition>();
        
        [System.Xml.Serialization.XmlElementAttribute("field")]
        public List<FieldDefinition> Fields {
            get {
                return this.fieldField;
            }
            set {
                this.fieldField = value;
            }
        }
    }
