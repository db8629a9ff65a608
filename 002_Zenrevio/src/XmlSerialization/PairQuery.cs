using System.Collections.Generic;
using System.Xml.Linq;

namespace XmlSerialization
{
    /// <summary>
    /// A <see cref="Formatter"/> which will serialize to an <see cref="XElement"/> with the name specified by the programmer, which contains a value.
    /// </summary>
    public class PairQuery : Formatter
    {
        private string name;
        private string value;
        private Formatter attributes;
        private Formatter valueComment;
        /// <summary>
        /// Create an object which will serialize to an <see cref="XElement"/> with name <paramref name="name"/> which contains the serialization of <paramref name="value"/>.
        /// </summary>
        public PairQuery(string name, string value, Formatter attributes, Formatter vcomment)
        {
            this.name = name;
            this.value = value;
            this.attributes = attributes;
            this.valueComment = vcomment;
        }
        public IEnumerable<XElement> Evaluate()
        {
            // A null or empty name throws here when the result is enumerated.
            XElement x = new XElement(name);
            // Both attributes and valueComment must be non-null; their elements are added first,
            // in that order, ahead of the text.
            foreach (XElement xx in this.attributes.Evaluate()) x.Add(xx);
            foreach (XElement xx in this.valueComment.Evaluate()) x.Add(xx);
            // A null value leaves the element with only its child elements; an empty string still
            // adds a text node.
            if (value!=null) x.Add(value);
            yield return x;
        }
    }
}
