using CyvoTor;
using System.Collections.Generic;

namespace ZenreVio
{
    /// <summary>
    /// A named group of releases. Releases starts as an empty list, so a freshly created collection
    /// never yields null on read.
    /// </summary>
    internal sealed class FunctionCollection
    {
        private string name;

        private IList<MemoryCollection> releases;

        public FunctionCollection()
        {
            Releases = new List<MemoryCollection>();
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public IList<MemoryCollection> Releases
        {
            get
            {
                return releases;
            }
            set
            {
                releases = value;
            }
        }
    }
}
