using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

[assembly: TestCollectionOrderer("Suite.Tests.CollectionOrder", "Suite.Tests")]

namespace Suite.Tests
{
    /// <summary>
    /// Runs the test classes in one fixed order, the display window's first: its server stands on the
    /// programs' fixed port 8082, where the links other classes leave behind would otherwise call in.
    /// </summary>
    public sealed class CollectionOrder : ITestCollectionOrderer
    {
        public IEnumerable<ITestCollection> OrderTestCollections(IEnumerable<ITestCollection> collections)
        {
            return collections.OrderBy(c => c.DisplayName == "DisplayForm" ? 0 : 1).ThenBy(c => c.DisplayName, StringComparer.Ordinal);
        }
    }
}
