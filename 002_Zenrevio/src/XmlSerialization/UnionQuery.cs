using System.Collections.Generic;
using System.Xml.Linq;

namespace XmlSerialization
{
    /// <summary>
    /// A <see cref="Formatter"/> which will serialize to a collection of <see cref="XElement"/>s, based on some other <see cref="Formatter"/>s.
    /// </summary>
    public class UnionQuery : Formatter
    {
        private IEnumerable<Formatter> savers;
        /// <summary>
        /// Create an object which when serialized will serialize the elements of <paramref name="saver"/>.
        /// </summary>
        public UnionQuery(params Formatter[] saver)
        {
            this.savers = saver;
        }
        public IEnumerable<XElement> Evaluate()
        {
            // Producers are evaluated in the order passed; with no arguments the result is empty.
            foreach (Formatter saver in savers)
            foreach (XElement x in saver.Evaluate())
                yield return x;
        }
    }
}
