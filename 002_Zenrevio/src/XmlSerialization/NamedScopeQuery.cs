using System.Collections.Generic;
using System.Xml.Linq;

namespace XmlSerialization
{
    /// <summary>
    /// A <see cref="Formatter"/> which will serialize to an <see cref="XElement"/>
    /// with the specified name and another <see cref="Formatter"/> object as its child.
    /// </summary>
    public class NamedScopeQuery : Formatter
    {
        private string    name;
        private Formatter saver;
        private XObject   comment;

        /// <summary>
        /// Create an object which will serialize to an <see cref="XElement"/> with the name <paramref name="name"/> and another <see cref="Formatter"/> object as its child.
        /// </summary>
        public NamedScopeQuery(string name, XObject comment, Formatter saver) : this(name, saver)
        {
            this.comment = comment;
        }
        /// <summary>
        /// Create an object which will serialize to an <see cref="XElement"/> with the name <paramref name="name"/> and another <see cref="Formatter"/> object as its child.
        /// </summary>
        public NamedScopeQuery(string name, Formatter saver)
        {
            this.name  = name;
            this.saver = saver;
        }
        /// <summary>
        /// Create an object without a name of its own, which serializes to the elements of another <see cref="Formatter"/> object.
        /// Useful for when you need an element in a list which doesn't do anything, like a conditional.
        /// </summary>
        public NamedScopeQuery(Formatter saver) : this(null, saver) { }

        /// <summary>
        /// Lazy iterator: nothing is built and the child formatter is not queried until the result
        /// is enumerated, and each enumeration builds new elements again.
        /// </summary>
        public IEnumerable<XElement> Evaluate()
        {
            // With no name the child's elements pass through unchanged, so this wrapper adds
            // nothing to the output.
            if (name==null) {
                foreach (XElement x in saver.Evaluate()) yield return x;
            } else {
                // An empty name makes XElement throw here, on enumeration rather than at
                // construction.
                XElement x = new XElement(name);
                if (comment!=null) {
                    // The comment is added before any child, so it always comes first inside the
                    // element.
                    x.Add(comment);
                }
                // All child elements are collected into the one element before it is yielded; an
                // empty child yields an empty element.
                foreach (XElement xx in saver.Evaluate()) x.Add(xx);
                yield return x;
                yield break;
            }
        }
    }
}
