using System;
using ZenreVio;

namespace ZenreVio
{
    /// <summary>
    /// One pending windshear trigger. It places a single event when the radio altitude crosses the
    /// trigger height, coming from whichever side was current when it was created.
    /// </summary>
    class ServerProvider : IDisposable
    {
        bool parentVersion;
        bool propStoreLength;
        internal int keywordsMap;
        private SolutionContext dataAvailable;

        internal ServerProvider(int parentVersion, bool propStoreLength)
        {
            keywordsMap = parentVersion;
            this.parentVersion = parentVersion > PathTree.EditClient.getRadioAlt;
            this.propStoreLength = propStoreLength;
        }

        /// <summary>
        /// True for a trigger made below the aircraft (an approach trigger): once on the ground it
        /// has had its chance. A trigger above the aircraft waits for the climb.
        /// </summary>
        internal bool BatchBuildStub
        {
            get { return !parentVersion; }
        }

        internal void CloseDisk()
        {
            // Places only one event; Dispose removes it.
            if (dataAvailable != null) return;
            var tl = PathTree.EditClient;
            // When the second argument is false the trigger fires up to 500 early. With a trigger
            // of 600 reached while descending, the event is placed below 1100, 2.5 ahead with up
            // to 5 degrees either side of the track.
            int sfa = propStoreLength ? 0 : 500;
            if ((parentVersion && tl.getRadioAlt >= keywordsMap-sfa) || (!parentVersion && tl.getRadioAlt < keywordsMap+sfa))
            {
                double lat, lon;
                BeldaLor.util.translate(tl.latitude, tl.longitude, tl.trueTrack + (PathTree.parentVersion.NextDouble() * 10) - 5, propStoreLength ? 1 : 2.5, out lat, out lon);
                dataAvailable = new SolutionContext(lat, lon);
            }
        }

        public void Dispose()
        {
            if (dataAvailable != null) dataAvailable.InsertNode();
        }
    }
}
