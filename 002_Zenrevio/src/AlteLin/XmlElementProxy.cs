/*
 * Wraps a formatter together with a node name and forwards descendant enumeration to that
 * formatter unchanged; the name is only stored.
 */
#pragma warning disable IDE0007 // Use implicit type

namespace AlteLin
{
    using System.Collections.Generic;
    using System.Xml.Linq;

    public class XmlElementProxy : Formatter
    {
        internal string nodeName;
        internal Formatter childGroup;
        public XmlElementProxy(string s, Formatter e)
        {
            nodeName = s;
            childGroup = e;
        }

        /// <summary>
        /// NoInlining keeps this forwarding call as its own frame in stack traces and profiles.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.Collections.Generic.IEnumerable<System.Xml.Linq.XElement> EnumerateDescendants()
        {
            // No null check: a proxy built with a null formatter throws NullReferenceException
            // here.
            return childGroup.EnumerateDescendants();
        }
    }

}
#pragma warning restore IDE0007 // Use implicit type
