using System;
using System.Linq;
using CyvoTor;
using CyvoTor.Licensing.Helper;
using XmlSerialization;
using Xunit;

namespace Suite.Tests
{
    public class Drivers002Tests
    {
        private static ReleasesData Release(string version, string file, bool licensed = true, bool withdrawn = false)
        {
            return new ReleasesData { Version = version, FileName = file, IsLicensed = licensed, IsWithdrawn = withdrawn, ReleaseDateStored = new DateTime(2020, 1, 15) };
        }

        /// <summary>
        /// Updates: the version to update to is the newest licensed release that is not withdrawn;
        /// for a P3D update setups count as well as updaters, and a newer licensed beta setup wins.
        /// </summary>
        [Fact]
        public void Releases_AutoUpdateTakesTheNewestLicensedRelease()
        {
            var list = new ReleasesDataCollection();
            list.Releases.Add(Release("1.2", "server_updater.exe"));
            list.Releases.Add(Release("1.3", "server_setup.exe"));
            list.Releases.Add(Release("1.4", "server_updater.exe", withdrawn: true));
            list.Releases.Add(Release("1.5", "server_updater.exe", licensed: false));

            Assert.Equal("1.3", list.GetAutoUpdateVersion(SessionState.UpdateP3D).Version);

            list.BetaReleases.Add(Release("1.6", "server_beta_setup.exe"));
            Assert.Equal("1.6", list.GetAutoUpdateVersion(SessionState.UpdateP3D).Version);
        }

        /// <summary>
        /// The web pages' XML: a union yields its parts in order; a pair puts its attribute and
        /// comment elements before its text; a name list without a name yields bare elements.
        /// </summary>
        [Fact]
        public void XmlSerialization_QueriesBuildTheElementsInOrder()
        {
            var none = new UnionQuery();
            var union = new UnionQuery(
                new PairQuery("speed", "250", new ElementQuery("unit"), none),
                new NamedScopeQuery("group", new ElementQuery("a", "b")),
                new ElementQuery("c"));

            var elements = union.Evaluate().ToArray();

            Assert.Equal(new[] { "speed", "group", "c" }, elements.Select(e => e.Name.LocalName).ToArray());
            Assert.Equal("<speed><unit />250</speed>", elements[0].ToString(System.Xml.Linq.SaveOptions.DisableFormatting));
            Assert.Equal(new[] { "a", "b" }, elements[1].Elements().Select(e => e.Name.LocalName).ToArray());
        }
    }
}
