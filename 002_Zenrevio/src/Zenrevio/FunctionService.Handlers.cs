/*
 * Serves requests from CDU clients. It builds display rows for fired armed failures and for
 * nearest or alternate airports, and keeps the nearest-airport slots up to date. It records call
 * lights and active subsystems, and maps stored flags to indicator states. A set of private
 * handlers takes a numeric entry plus a clear flag, checks the value against a range, stores it on
 * keywordsMap and returns whether it was accepted. generateNearestAirports fills
 * keywordsMap.nearestAirports, which getAlternates(true) reads later, and both lock that array
 * while touching its slots.
 */
namespace ZenreVio
{
    using log4net;
    using Microsoft.FlightSimulator.SimConnect;
    using Newtonsoft.Json;
    using CyvoTor;
    using ObdeTro;
    using GalveVio;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.ServiceModel;
    using BeldaLor;
    using System.Net.Http;

    internal sealed partial class FunctionService : ObdeTro.ICDUGlobal, PaneEditor
    {
        /// <summary>
        /// Per-client record held in parentVersion. ViewResource reads propStoreLength from it, and
        /// the indicator methods test dataAvailable against 1 and 2.
        /// </summary>
        internal struct ViewScope
        {
            public ObdeTro.ICDUClient parentVersion;
            public string propStoreLength;
            public int keywordsMap;
            public int dataAvailable;

            public ViewScope(ObdeTro.ICDUClient parentVersion, string propStoreLength, int keywordsMap, int dataAvailable)
            {
                this.parentVersion = parentVersion;
                this.propStoreLength = propStoreLength;
                this.keywordsMap = keywordsMap;
                this.dataAvailable = dataAvailable;
            }
        }

        public ObdeTro.displayOption[] getFailures()
        {
            var opts = new List<displayOption>();
            // Only fired failures are listed. Descriptions are joined with single spaces, and a
            // failure whose joined text is empty gets no row.
            foreach (var af in ArmedFailure.allArmedFailures().Where((af) => af.fired))
            {
                string descr = "";
                foreach (var f in af.failures) descr = descr + (descr == "" ? "" : " ") + f.description;
                if (descr.Length == 0) continue;
                // Caps the row text at 20 characters, e.g. "HYD A LOSS" + "ENG 1 FIRE" joins to 21
                // characters and becomes "HYD A LOSS ENG 1 FIR".
                if (descr.Length > 20) descr = descr.Substring(0, 20);
                opts.Add(new displayOption(descr, af.id.ToString()));
            }
            return opts.ToArray();
        }

        public void generateNearestAirports()
        {
            // Centres the search on the position from RemoveOutline and asks for the closest
            // airports within 30.
            double[] ctr = this.keywordsMap.RemoveOutline();
            var airports = CyvoTor.Airport.closest(ctr[0], ctr[1], 30);
            lock (this.keywordsMap.nearestAirports)
            {
                // The old slots are copied before any are overwritten, so an airport that moves to
                // a new slot is still found.
                List<AddinTable> oldColl = new List<AddinTable>(this.keywordsMap.nearestAirports);
                for (int i = 0; i < airports.Count; i++)
                {
                    // Reuses the existing AddinTable for the same ICAO so its state carries over,
                    // and creates a new one only for new airports.
                    var ap = oldColl.FirstOrDefault((ap1) => (ap1 != null && ap1.parentVersion.icao == airports[i].icao)) ?? new AddinTable(airports[i]);
                    this.keywordsMap.nearestAirports[i] = ap;
                    // At most five slots are filled. Slots past airports.Count keep their previous
                    // contents.
                    if (i == 4)
                        break;
                }
            }
        }

        public displayOption[] getAlternates(bool nearestAirports)
        {
            List<displayOption> opts = new List<displayOption>();
            AddinTable[] arr = nearestAirports ? this.keywordsMap.nearestAirports : this.keywordsMap.alternates;

            double[] lastPos = this.keywordsMap.RemoveOutline();
            bool hasUserDest = arr.Any((ap) => (ap != null && ap.QuoteWindow));

            lock (arr) {
                // Always emits five slots as ten rows, two per airport. An empty slot shows a
                // dashed line and a blank second row.
                for (int i = 0; i < 5; i++)
                {
                    // Only the first slot gets key labels: "@" and "*PROPOSED*" when any slot has
                    // QuoteWindow set, otherwise ">CLB" and nothing.
                    string lsk2 = i == 0 ? (hasUserDest ? "@" : ">CLB") : "";
                    string lsk4 = i == 0 ? (hasUserDest ? "*PROPOSED*" : "") : "";
                    if (arr[i] != null)
                    {
                        double dist = arr[i].BatchBuildMethod(lastPos[0], lastPos[1]);
                        // ICAO padded to 6 characters, then "*" or three spaces depending on
                        // propStoreLength, then the distance right-aligned in 5.
                        string ln1 = arr[i].parentVersion.icao.PadRight(6) + (arr[i].propStoreLength ? "*" : "   ") + BeldaLor.util.formatDistance(dist).PadLeft(5);
                        string ln2 = string.Format("{0}{1}", arr[i].SortDeployment(), arr[i].GenerateStream().PadLeft(5));
                        opts.Add(new displayOption(ln1, lsk2, ""));
                        opts.Add(new displayOption(ln2, lsk4, ""));
                    }
                    else
                    {
                        opts.Add(new displayOption("---------------", lsk2, ""));
                        opts.Add(new displayOption("", lsk4, ""));
                    }
                }
            }

            return opts.ToArray();

        }

        /// <summary>
        /// Cast throws InvalidCastException if an entry in parentVersion is not a ViewScope.
        /// </summary>
        public IEnumerable<ConfigCollection> ViewResource() => this.parentVersion.Cast<ViewScope>().Select((config) => new ConfigCollection((BeldaLor.PackageEnum)2, config.propStoreLength));

        public ObdeTro.BitePages pushBite(string id)
        {
            // Returns null rather than an empty page set while the feature is disabled.
            if (!ActionEventArgs.keywordsCount.isEnabled)
                return null;
            return new ObdeTro.BitePages()
            {
                id = id,
                pages = ToolboxSettings.JoinEditor(id).Select((dp) => dp.SearchBuilder()).ToArray()
            };
        }


        internal bool InsertProcess(string system) => ActiveSubSystems.isActive(system);
        /// <summary>
        /// Keys the registration by the WCF session of the current call, so it is only meaningful
        /// inside a service operation.
        /// </summary>
        public void reportActiveSubsystems(string[] systems) => ActiveSubSystems.register(OperationContext.Current.SessionId, systems);


        public void reportCallLight(bool captain, bool status)
        {
            // Index 0 is the captain and 1 the first officer, matching FindDeployment and
            // RemoveToolbox.
            this.keywordsMap.cduCallLights[captain ? 0 : 1] = status;
        }


        private IndicatorState ExtractFile() => this.QuoteWindow? IndicatorState.BRIGHT : IndicatorState.OFF;


        /// <summary>
        /// Goes OFF as soon as any client reports dataAvailable 1.
        /// </summary>
        private IndicatorState SplitPlugin() => parentVersion.Any((client) => client.dataAvailable == 1)? IndicatorState.OFF : IndicatorState.BRIGHT;


        /// <summary>
        /// Captain CDU call light
        /// </summary>
        private IndicatorState FindDeployment() => this.keywordsMap.cduCallLights[0]? IndicatorState.BRIGHT : IndicatorState.OFF;


        private IndicatorState ViewAssistant() => this.keywordsMap.cduOffsetLights[0]? IndicatorState.BRIGHT : IndicatorState.OFF;


        private IndicatorState AddOptions() => this.QuoteWindow? IndicatorState.BRIGHT : IndicatorState.OFF;


        /// <summary>
        /// BRIGHT only while no client reports dataAvailable 2.
        /// </summary>
        private IndicatorState CopyToolbox() => (!parentVersion.Any((client) => client.dataAvailable == 2)? IndicatorState.BRIGHT : IndicatorState.OFF);


        /// <summary>
        /// First officer CDU call light
        /// </summary>
        private IndicatorState RemoveToolbox() => this.keywordsMap.cduCallLights[1]? IndicatorState.BRIGHT : IndicatorState.OFF;


        private IndicatorState EnableClient() => this.keywordsMap.cduOffsetLights[1]? IndicatorState.BRIGHT : IndicatorState.OFF;


        private string SaveAssistant(string key, string field, string value, string previous)
        {
            // A field with the first prefix sets the page directly. Any other field steps the page
            // forward by one.
            bool hold = field.StartsWith(NetworkConverter.AttachTemplate(78823));
            bool firstCdu = field.EndsWith(NetworkConverter.AttachTemplate(38663)) || field.EndsWith(NetworkConverter.AttachTemplate(20408));
            int cdu = (firstCdu ? 0 : 1);

            int i = 1;
            if (hold)
                int.TryParse(value, out i);

            // Wraps by the first route's ProcessDirectory count, e.g. with 10 entries a step from
            // 9 gives 10 % 10 = 0, which then becomes 1.
            this.keywordsMap.routePlanCenter[cdu] = (hold ? i : this.keywordsMap.routePlanCenter[cdu] + i)
                % (this.keywordsMap.routes[0].ProcessDirectory.Count);
            // Page 0 is never kept, and a failed parse leaves i at 0, which also ends as 1.
            if (this.keywordsMap.routePlanCenter[cdu] == 0)
                this.keywordsMap.routePlanCenter[cdu] = 1;
            return null;
        }



        private bool ReducePartition(double value, bool clear)
        {
            // Range checks are inclusive. Out-of-range values are rejected and leave state
            // unchanged.
            bool ok = value >= 0 && value <= 500;
            if (ok) this.keywordsMap.AllocateConnection((int)value);

            return ok;
        }

        private bool TestDatabase(double value, bool clear)
        {
            bool ok = value >= 0 && value <= 20;
            if (ok) this.keywordsMap.vrefWind = (int)value;

            return ok;
        }


        private bool ProcessPlugin(double value, bool clear)
        {
            bool ok = value >= 0 && value <= 20;
            // Rounds to one decimal before storing, e.g. 3.46 becomes 3.5.
            if (ok) this.keywordsMap.DeploySymbol( Math.Round(value,1));

            return ok;
        }


        private bool ExitPackage(double value, bool clear)
        {
            bool ok = value >= 10 && value <= 200;
            // The cast happens before scaling, so 35.7 becomes 35 and then 3500. ListBuilder can
            // still reject the value.
            if (ok) ok = this.keywordsMap.ListBuilder((int)value * 100);

            return ok;
        }

        private bool HideView(double value, bool clear)
            => (value > 0 && this.keywordsMap.CloseSelection(value * 1000, true));

        /// <summary>
        /// Always accepts the entry. A clear resets landWeight through DisableDisk, and any other
        /// entry stores the value scaled by 1000.
        /// </summary>
        private bool SaveNetwork(double value, bool clear)
        {
            //Nullify
            if (clear) DriveSettings.DisableDisk(ref this.keywordsMap.landWeight);
            //Set
            else this.keywordsMap.landWeight = OptionsOptions.DetachPciture.GenerateStream(value * 1000);

            return true;
        }

        private bool ProcessClient(double value, bool clear)
        {
            // Accepts 6 through 36 inclusive and passes the unrounded value to ExitForm.
            if (value >= 6 && value <= 36)
            {
                this.keywordsMap.ExitForm(value);
                return true;
            }
            return false;
        }

        private void OrderAssistant() => GenerateAssistant();


        private void ConnectSymbol() => keywordsMap.ProcessToolbar();
    }
}
