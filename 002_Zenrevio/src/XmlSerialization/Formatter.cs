using System.Collections.Generic;
using System.Xml.Linq;

namespace XmlSerialization
{
    /// <summary>
    /// An object that serializes to a sequence of <see cref="XElement"/>s when evaluated.
    /// </summary>
    public interface Formatter
    {
        IEnumerable<XElement> Evaluate();
    }
}
