using System.ComponentModel;
using Xunit;

namespace Suite.Tests
{
    public class ServerStart015Tests
    {
        /// <summary>
        /// ZenreVio-System's start (its main window, DiskSet) goes no further than the licence
        /// check: with no key it refuses, so no simulator link or service is opened.
        /// </summary>
        [Fact]
        public void Start_StopsAtTheLicenceCheck()
        {
            Assert.Throws<LicenseException>(() => new ZenreVio.DiskSet());
            ZenreVio.DiskSet.instance.Dispose();
        }
    }
}
