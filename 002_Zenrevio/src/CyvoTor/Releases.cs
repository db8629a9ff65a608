using System.Collections.Generic;
using Newtonsoft.Json;

namespace CyvoTor
{
    /// <summary>One release or add-on the update server lists (its JSON form).</summary>
    public class ReleasesData
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Title { get; set; }
        public string Version { get; set; }
        public string FileName { get; set; }
        public bool IsAddOn { get; set; }
        /// <summary>The main package of a product, as opposed to its extra downloads.</summary>
        public bool Main { get; set; }
        public bool BgDowload { get; set; }
        public bool MarkForDelete { get; set; }
    }

    /// <summary>The update server's list of releases, betas and add-ons (its JSON form).</summary>
    public class ReleasesDataCollection
    {
        public List<ReleasesData> Releases { get; set; }
        public List<ReleasesData> BetaReleases { get; set; }
        public List<ReleasesData> AddOns { get; set; }

        public string ToJson()
        {
            return JsonConvert.SerializeObject(this);
        }
    }
}
