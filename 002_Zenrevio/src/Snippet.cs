/*
 * Holds a snippet whose id and content are both read as XML attributes. ToString fetches a
 * Formatter delegate from Module1.Invoke by a numeric key, as the message types do, and applies it
 * to the snippet.
 */
using System;
using System.Xml.Serialization;

    [System.SerializableAttribute()]
    public class Snippet
    {
        
        private string idField;
        
        private string contentField;

        [System.Xml.Serialization.XmlAttributeAttribute("id")]
        public string Id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute("content")]
        public string Content
        {
            get
            {
                return this.contentField;
            }
            set
            {
                this.contentField = value;
            }
        }

        /// <summary>
        /// Any failure in the lookup, the cast or the call propagates unchanged.
        /// </summary>
        public override string ToString()
        {
            try
            {
                return ((Formatter)Module1.Invoke.Invoke(15476))(this);
            }
            catch
            {
                throw;
            }
        }

        private delegate string Formatter(Snippet snippet);
    }
