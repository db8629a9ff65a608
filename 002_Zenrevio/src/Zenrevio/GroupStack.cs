/*
 * Keeps a cache of weather observations for airports near the aircraft and turns the nearby ones
 * into cloud records. processSlow queues a background load at most once every 30 seconds. The load
 * fetches observations for the 30 closest airports and stores them by station code under a lock.
 * CloseDisk reads the same dictionary under that lock, keeps stations within 100 of a given point,
 * and converts each through ProjectFactory and DetachPciture into a Cloud placed at its airport.
 * The busy flag stops a second load from being queued while one is still running.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BeldaLor;
using ZenreVio;
using GalveVio.Weather;
using ObdeTro;

namespace ZenreVio
{
    class GroupStack : CyvoTor.SimElement
    {
        /// <summary>
        /// Keyed by the station's code, so a newer report from the same station replaces the
        /// older one instead of adding a second entry.
        /// </summary>
        Dictionary<string, Observation> currentObservations = new Dictionary<string, Observation>();
        /// <summary>
        /// Starts at the current time, so the first processSlow call queues a load at once.
        /// </summary>
        DateTime nextWeatherCheck = DateTime.Now;
        /// <summary>
        /// Stays null until FormatContext is called, and processNormal skips it until then.
        /// </summary>
        NetworkQueue loader;
        /// <summary>
        /// Set before a load is queued and cleared in FindSelection's finally block, so a failed
        /// load does not block later ones.
        /// </summary>
        bool busy;
        /// <summary>
        /// Set by each constructor, so it refers to the most recently created instance.
        /// </summary>
        public static GroupStack instance;

        public GroupStack()
        {
            instance = this;
            LineTree.LoadMethod();
        }

        private void AttachTemplate(Observation parentVersion)
        {
            lock (currentObservations)
            {
                currentObservations[parentVersion.Station.Icao] = parentVersion;
            }
        }

        public void FormatContext(AspectInvoker parentVersion)
        {
            loader = new NetworkQueue(parentVersion);
        }

        /// <summary>
        /// Reduces an observation to one Cloud by choosing the sky condition with the highest
        /// precipitation priority: None is 1, rising to Dense at 5, and unknown values are 0. The
        /// comparison is strict, so among equal priorities the first one wins. Returns null when no
        /// condition was chosen.
        /// </summary>
        private Cloud DetachPciture(Observation parentVersion, double propStoreLength, double keywordsMap)
        {
            byte precip = 0;

            SkyCondition representative = ClientLoader.parentVersion;
            foreach (var x in parentVersion.SkyConditions)
            {
                byte thispriority;
                switch (x.Precipitation)
                {
                    case SkyCondition.PrecipitationEnum.None: thispriority = 1; break;
                    case SkyCondition.PrecipitationEnum.Light: thispriority = 2; break;
                    case SkyCondition.PrecipitationEnum.Moderate: thispriority = 3; break;
                    case SkyCondition.PrecipitationEnum.Heavy: thispriority = 4; break;
                    case SkyCondition.PrecipitationEnum.Dense: thispriority = 5; break;
                    default: thispriority = 0; break;
                }

                if (representative == null || thispriority > precip)
                {
                    precip = thispriority;
                    representative = x;
                }
            }

            if (representative == null) return null;

            byte preciptype = 0;
            switch (representative.PrecipitationType)
            {
                case SkyCondition.PrecipitationTypeEnum.Rain:
                case SkyCondition.PrecipitationTypeEnum.Drizzle: preciptype = 1; break;
                case SkyCondition.PrecipitationTypeEnum.Hail:
                case SkyCondition.PrecipitationTypeEnum.Snow: preciptype = 2; break;
                // A precipitation type other than rain, drizzle, hail or snow also zeroes the
                // rate, so such a cloud carries no precipitation even if the chosen layer had
                // some.
                default: precip = preciptype = 0; break;
            }

            byte coverage = 0;
            switch (representative.Coverage)
            {
                case SkyCondition.CoverageEnum.Overcast: coverage = 6; break;
                case SkyCondition.CoverageEnum.Broken: coverage = 2; break;
                case SkyCondition.CoverageEnum.Scattered: coverage = 8; break;
                // Any coverage value not listed here leaves 0.
                case SkyCondition.CoverageEnum.Few: coverage = 4; break;
            }

            // The layer gets a fixed depth: a base at 2500 gives an UpperAlt of 5500.
            Cloud result = new Cloud
            {
                lat = propStoreLength,
                lon = keywordsMap,
                LowerAlt = representative.Altitude,
                UpperAlt = representative.Altitude + 3000,
                PrecipRate = precip,
                PrecipType = preciptype,
                Coverage = coverage
            };

            return result;
        }

        /// <summary>
        /// Builds a report centred on the given point. Stations whose airport lies under 100 from
        /// it, as BeldaLor.util.distance measures it, are kept and their airport positions are
        /// recorded in closures. Each kept station is then turned into a cloud at that position,
        /// and null results are dropped.
        /// </summary>
        public CloudReport CloseDisk(double parentVersion, double propStoreLength)
        {
            List<Observation> visible = new List<Observation>();
            var closures = new Dictionary<string, double[]>();
            var factory = new ProjectFactory { parentVersion = closures, propStoreLength = this };

            // This loop reads the dictionary under the same lock that AttachTemplate takes while the
            // background load writes to it.
            lock (currentObservations)
            foreach (var x in currentObservations)
            {
                CyvoTor.Airport apt = CyvoTor.Airport.getByIcao(x.Value.Station.Icao);
                // A station with no matching airport has no position, so it is skipped.
                if (apt == null) continue;
                if (BeldaLor.util.distance(apt.lat, apt.lon, parentVersion, propStoreLength) < 100)
                {
                    visible.Add(x.Value);
                    // Filled in step with visible, so ProjectFactory finds a position for each
                    // observation it is given.
                    closures[x.Key] = new double[2] { apt.lat, apt.lon };
                }
            }

            return new CloudReport
            {
                lat = parentVersion,
                lon = propStoreLength,
                clouds = visible.Select(factory.FormatContext).Where(y => y != null).ToArray()
            };
        }

        #region Processing
        protected override void processNormal()
        {
            // Runs on every normal tick once FormatContext has supplied a loader.
            if (loader != null) loader.DetachPciture();
        }
        protected override void processSlow()
        {
            if (busy) return;
            if (DateTime.Now.CompareTo(nextWeatherCheck) >= 0)
            {
                busy = true;
                var result = ThreadPool.QueueUserWorkItem(FindSelection);
                // The interval counts from queueing, not from completion: a load queued at time T
                // allows the next one at T plus 30 seconds, and ticks before then, or while busy,
                // do nothing.
                nextWeatherCheck = DateTime.Now.AddSeconds(30);
            }
        }
        #endregion

        internal string[] BatchBuildStub()
        {
            // Each entry is the raw report, then a separator string, then the vatsim-format
            // report. The lock keeps the background load from changing the dictionary during the
            // enumeration.
            lock (currentObservations)
                return currentObservations.Select(x => x.Value.ToString(MetarFormat.raw) + NetworkConverter.AttachTemplate(36324) + x.Value.ToString(MetarFormat.vatsim)).ToArray();
        }

        /// <summary>
        /// Carries the positions and the owner into a method group that Select can use.
        /// FormatContext looks up the station's airport position by code and passes it to
        /// DetachPciture.
        /// </summary>
        private struct ProjectFactory
        {
            public Dictionary<string, double[]> parentVersion { get; set; }
            public GroupStack propStoreLength { get; set; }
            public ObdeTro.Cloud FormatContext (GalveVio.Weather.Observation parentVersion) { return propStoreLength.DetachPciture(parentVersion, this.parentVersion[parentVersion.Station.Icao][0], this.parentVersion[parentVersion.Station.Icao][1]); }

        }

        #region Load
        /// <summary>
        /// Runs on a thread-pool thread. It takes up to 30 airports closest to the aircraft,
        /// requests each one's observation and stores those that return one. Any exception ends the
        /// load silently, and the finally block clears busy in every case.
        /// </summary>
        void FindSelection(object parentVersion)
        {
            try
            {
                double centerLat = PathTree.EditClient.latitude;
                double centerLon = PathTree.EditClient.longitude;

                foreach (var x in CyvoTor.Airport.closest(centerLat, centerLon, 30).Take(30).ToList())
                {

                    Observation obs = PathTree.EditClient.PrintCondition(x.icao);
                    if(obs != null)
                    {
                        AttachTemplate(obs);
                    }                   
                }
            }
            catch { }
            finally { busy = false; }
        }

        #endregion
    }
}
