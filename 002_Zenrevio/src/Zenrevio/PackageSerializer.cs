/*
 * Keeps nearby weather reports current: a background thread wakes every five seconds, decides
 * whether a download is due, and refreshMETARs then fetches a report list for one UTC hour, stores
 * each station's line in main_weather_icaos and hands the line of the first nearby station found
 * to PartitionScope.instance. NavigateConnection must run first, since it creates the dictionary
 * and the thread the other members use. Timing comes from the interval option read through
 * OptionsOptions, the last download time and the distance moved since that download, and flags
 * shared between the thread and public callers decide when a download happens.
 */
using GalveVio;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;

namespace ZenreVio
{
        public sealed class PackageSerializer
        {
                /// <summary>
                /// Lazily created shared instance; the first read builds it with the public
                /// constructor and later reads return the same object. refreshMETARs and
                /// HideNetwork read and write their timing through it.
                /// </summary>
                public static PackageSerializer BatchBuildMethod
                {
                        get
                        {
                                bool flag = PackageSerializer.keywordsCount == null;
                                if (flag)
                                {
                                        PackageSerializer.keywordsCount = new PackageSerializer();
                                }
                                return PackageSerializer.keywordsCount;
                        }
                }

                public PackageSerializer()
                {
                        // Request template; CopyImage replaces the {YYMMDD_HH00} placeholder with
                        // a two-digit UTC hour only.
                        this.download_URL = "http://www.weather.aero/dataserver_current/httpparam?dataSource=metars&requestType=retrieve&format=csv&hoursBeforeNow=2&mostRecentForEachStation=constraint&stationString={YYMMDD_HH00}";
                        // MinValue makes the first due check in HideNetwork pass, because any
                        // interval added to it still lies before now.
                        this.lastDownloadedTime = DateTime.MinValue;
                        // Refresh intervals in minutes, indexed by the value of the UMR_T4_T6
                        // setup option; index 0 gives 0, which HideNetwork treats as automatic
                        // refresh off.
                        this.downloadIntervals = new int[]
                        {
                                0,
                                15,
                                30
                        };
                        // One minute until the first download sets a real interval.
                        this.nextDownloadInterval = 1;
                }

                public void NavigateConnection()
                {
                        BeldaLor.Log.log("WEATHERDATA", "Downloader started", false);
                        // firstLoad makes the loop request a download on its first pass and makes
                        // that download ask for the previous UTC hour.
                        this.firstLoad = true;
                        this.main_weather_icaos = new Dictionary<string, string>();
                        // Marked as background so the loop does not keep the process alive;
                        // DisconnectTextFile then starts it and raises weatherRequestNow.
                        this.downloadThread = new Thread(new ThreadStart(this.HideNetwork));
                        this.downloadThread.IsBackground = true;
                        this.DisconnectTextFile();
                }

                /// <summary>
                /// True when the selected interval is not 0, as last computed by the download loop;
                /// false until the loop's first pass.
                /// </summary>
                public bool OrderMenuItem => this.onWeatherRefreshButtonpressed;

                public bool FormatXmlFile
                {
                        get
                        {
                                return this.weatherRequestRequired;
                        }
                        set
                        {
                                // Setting true also raises weatherRequestNow, so the loop's next
                                // pass downloads at once; setting false only clears the required
                                // flag and leaves a pending request as it is.
                                bool flag = value;
                                if (flag)
                                {
                                        this.weatherRequestNow = true;
                                }
                                this.weatherRequestRequired = value;
                        }
                }

                public void EditStream()
                {
                        // Runs a refresh on the caller's thread, with the same in-progress and
                        // FormatAction checks as the loop.
                        this.refreshMETARs();
                }

                public void DisconnectTextFile()
                {
                        // Starts the thread only when it is not running, raising weatherRequestNow
                        // first so that its first pass downloads.
                        bool flag = !this.downloadThread.IsAlive;
                        if (flag)
                        {
                                BeldaLor.Log.log("WEATHERDATA", "Downloader restarted - thread wasn't running", false);
                                this.weatherRequestNow = true;
                                this.downloadThread.Start();
                        }
                }

                public void RegisterReference()
                {
                        bool isAlive = this.downloadThread.IsAlive;
                        if (isAlive)
                        {
                                BeldaLor.Log.log("WEATHERDATA", "Downloader Thread restarted", false);
                                // Ends the download loop when it is running; otherwise the call
                                // does nothing.
                                this.downloadThread.Abort();
                        }
                }

                private void refreshMETARs()
                {
                        // refreshInProgress keeps the loop and EditStream from starting a refresh
                        // while one is flagged as running; with FormatAction false nothing happens
                        // at all.
                        bool flag = !this.refreshInProgress;
                        if (flag)
                        {
                                bool flag2 = !PathTree.EditClient.FormatAction;
                                if (!flag2)
                                {
                                        this.refreshInProgress = true;
                                        // The position is saved so FreeNode and the movement check
                                        // in HideNetwork measure from where this download was
                                        // made.
                                        this.downloadLat = PathTree.EditClient.latitude;
                                        this.downloadLon = PathTree.EditClient.longitude;
                                        BeldaLor.Log.log("WEATHERDATA", (this.firstLoad ? "Initial load" : "Auto") + " Refesh", false);
                                        // Takes airports from CyvoTor.Airport.closest for this
                                        // position and keeps those FreeNode accepts, in the order
                                        // closest returns them; that order decides which station
                                        // is applied below.
                                        this.airports = (from a in CyvoTor.Airport.closest(this.downloadLat, this.downloadLon, 1)
                                                         where this.FreeNode(a)
                                                         select a).ToList<CyvoTor.Airport>();
                                        // The time is stamped before the download, on the shared
                                        // instance, so a slow or failed request still counts from
                                        // this moment.
                                        PackageSerializer.BatchBuildMethod.lastDownloadedTime = DateTime.Now;
                                        // A successful download schedules the next one after the
                                        // option interval (index 2 gives 30 minutes); a failed one
                                        // schedules a retry after 1 minute. On the first load the
                                        // previous UTC hour is requested.
                                        this.nextDownloadInterval = (this.CopyImage(this.firstLoad) ? this.downloadIntervals[OptionsOptions.DetachPciture.OrderMenuItem(ObdeTro.CockpitSetupItemsEnum.UMR_T4_T6)] : 1);
                                        // After the first load, the first airport in list order
                                        // whose station has a stored line is applied and the
                                        // pending request cleared; if none matches,
                                        // weatherRequestNow stays as it was, so a raised request
                                        // is tried again on the loop's next pass.
                                        bool flag3 = !this.firstLoad;
                                        if (flag3)
                                        {
                                                for (int i = 0; i < this.airports.Count; i++)
                                                {
                                                        bool flag4 = this.main_weather_icaos.ContainsKey(this.airports[i].icao);
                                                        if (flag4)
                                                        {
                                                                BeldaLor.Log.log("WEATHERDATA", "Found main weather station: " + this.airports[i].icao, false);
                                                                this.CloseView(this.airports[i].icao);
                                                                this.weatherRequestNow = false;
                                                                break;
                                                        }
                                                }
                                        }
                                        else
                                        {
                                                // The first load only fills the dictionary; raising
                                                // weatherRequestNow makes the loop's next pass, five
                                                // seconds later, download the current hour and apply
                                                // a station.
                                                this.firstLoad = false;
                                                this.weatherRequestNow = true;
                                        }
                                        this.refreshInProgress = false;
                                }
                        }
                }

                private bool CopyImage(bool lateBM = false)
                {
                        bool result;
                        try
                        {
                                bool flag = !lateBM;
                                string s;
                                if (flag)
                                {
                                        // Two-digit UTC hour; with lateBM the hour before, so at
                                        // 00:30 UTC it is "23" instead of "00".
                                        s = DateTime.Now.ToUniversalTime().Hour.ToString("00");
                                }
                                else
                                {
                                        s = DateTime.Now.ToUniversalTime().AddHours(-1.0).Hour.ToString("00");
                                }
                                // Only the hour is put into the template; the response body is
                                // read whole and passed to ProcessDirectory.
                                WebRequest request = WebRequest.Create(this.download_URL.Replace("{YYMMDD_HH00}", s));
                                WebResponse response = request.GetResponse();
                                StreamReader reader = new StreamReader(response.GetResponseStream());
                                result = this.ProcessDirectory(reader.ReadToEnd());
                        }
                        catch (Exception e)
                        {
                                // Any failure, from the request or the reader, is logged and
                                // reported as false, which makes refreshMETARs retry after 1
                                // minute.
                                BeldaLor.Log.log("WEATHERDATA", $"Failed to process data from {this.download_URL}:{e}", true);
                                result = false;
                        }
                        return result;
                }

                private bool ProcessDirectory(string data)
                {
                        StringReader reader = new StringReader(data);
                        int count = 0;
                        try
                        {
                                string line;
                                // A line is kept when its first space-separated token has 4
                                // characters and it has more than 6 tokens; "ABCD 121250Z 24010KT
                                // 9999 FEW030 15/08 Q1015" has 7 and is stored under "ABCD".
                                while ((line = reader.ReadLine()) != null)
                                {
                                        bool flag = line.Length == 0;
                                        if (!flag)
                                        {
                                                string[] items = line.Split(' ');
                                                bool flag2 = items[0].Length == 4;
                                                if (flag2)
                                                {
                                                        bool flag3 = items.Length > 6;
                                                        if (flag3)
                                                        {
                                                                // A later line for the same station replaces the
                                                                // earlier one, and entries are never removed, so
                                                                // stations from earlier downloads stay available;
                                                                // count includes such replacements.
                                                                this.main_weather_icaos[items[0]] = line;
                                                                count++;
                                                        }
                                                }
                                        }
                                }
                                BeldaLor.Log.log("WEATHERDATA", string.Concat(new object[]
                                {
                                        "Decoded ",
                                        count,
                                        " main weather airports, total icaos is ",
                                        this.main_weather_icaos.Count,
                                        "."
                                }), true);
                        }
                        catch (Exception e)
                        {
                                BeldaLor.Log.log("WEATHERDATA", "Problem decoding weather data:" + e.ToString(), true);
                                return false;
                        }
                        // True even when no line was kept; false only when the reading loop threw.
                        return true;
                }

                public void CloseView(string icao)
                {
                        // Unknown stations are ignored.
                        bool flag = !this.main_weather_icaos.ContainsKey(icao);
                        if (!flag)
                        {
                                // After remove_headers, every occurrence of the station code is
                                // deleted from the text, and the rest goes to
                                // PartitionScope.instance.HideNetwork with true.
                                string metar = this.remove_headers(this.main_weather_icaos[icao]).Replace(icao, "");
                                PartitionScope.instance.HideNetwork(metar, true);
                        }
                }

                /// <summary>
                /// Drops METAR/SPECI tokens before the first ddddddZ time group. The text after
                /// that group is kept as it is.
                /// </summary>
                private string remove_headers(string metar)
                {
                        string result = "";
                        // Example: "METAR ABCD 121250Z 24010KT" gives "ABCD 121250Z 24010KT";
                        // without a time group every token except METAR and SPECI is kept, each
                        // followed by a space that the final Trim removes.
                        string[] items = metar.Split(' ');
                        for (int i = 0; i < items.Length; i++)
                        {
                                bool flag = !items[i].Equals("METAR");
                                if (flag)
                                {
                                        bool flag2 = !items[i].Equals("SPECI");
                                        if (flag2)
                                        {
                                                result = result + items[i] + " ";
                                                bool flag3 = System.Text.RegularExpressions.Regex.IsMatch(items[i], "^\\d\\d\\d\\d\\d\\dZ$");
                                                if (flag3)
                                                {
                                                        result = result + string.Join(" ", items, i + 1, items.Length - i - 1);
                                                        break;
                                                }
                                        }
                                }
                        }
                        return result.Trim(new char[]
                        {
                                ' '
                        });
                }

                private void HideNetwork()
                {
                        for (; ; )
                        {
                                // The interval option is read again on every pass, so a change of
                                // setting takes effect within five seconds.
                                this.onWeatherRefreshButtonpressed = (this.downloadIntervals[OptionsOptions.DetachPciture.OrderMenuItem(ObdeTro.CockpitSetupItemsEnum.UMR_T4_T6)] != 0);
                                bool flag = this.onWeatherRefreshButtonpressed;
                                if (flag)
                                {
                                        // With automatic refresh on, weatherRequestRequired is set
                                        // and stays set; only the FormatXmlFile setter clears it.
                                        this.weatherRequestRequired = true;
                                }
                                bool flag2 = this.onWeatherRefreshButtonpressed || this.weatherRequestRequired;
                                if (flag2)
                                {
                                        // When weatherRequestRequired is set, the next download is
                                        // due 15 minutes after the last one, replacing the value
                                        // refreshMETARs chose; otherwise the option interval is
                                        // used.
                                        this.nextDownloadInterval = (this.weatherRequestRequired ? 15 : this.downloadIntervals[OptionsOptions.DetachPciture.OrderMenuItem(ObdeTro.CockpitSetupItemsEnum.UMR_T4_T6)]);
                                        // Moving more than 15, as measured by
                                        // BeldaLor.util.distance, from the last download position
                                        // forces a download on this pass.
                                        bool flag3 = BeldaLor.util.distance(this.downloadLat, this.downloadLon, PathTree.EditClient.latitude, PathTree.EditClient.longitude) > 15.0;
                                        if (flag3)
                                        {
                                                this.weatherRequestNow = true;
                                        }
                                        // Due when lastDownloadedTime plus the interval lies
                                        // before now: a last download at 10:00 with 15 minutes
                                        // gives the first pass after 10:15. A raised request or
                                        // firstLoad also triggers it.
                                        bool flag4 = PackageSerializer.BatchBuildMethod.lastDownloadedTime.AddMinutes((double)PackageSerializer.BatchBuildMethod.nextDownloadInterval).CompareTo(DateTime.Now) < 0 || this.weatherRequestNow || this.firstLoad;
                                        if (flag4)
                                        {
                                                this.refreshMETARs();
                                        }
                                }
                                // Passes are five seconds apart; the loop never exits on its own.
                                Thread.Sleep(5000);
                        }
                }

                private bool FreeNode(CyvoTor.Airport airport)
                {
                        // Airports farther than 120, by BeldaLor.util.distance, from the download
                        // position are dropped.
                        return BeldaLor.util.distance(airport.lat, airport.lon, this.downloadLat, this.downloadLon) <= 120.0;
                }

                /// <summary>
                /// Filtered nearby airports from the latest refresh, in the order Airport.closest
                /// gave them.
                /// </summary>
                private List<CyvoTor.Airport> airports;

                private string download_URL;

                /// <summary>
                /// Station code to its latest stored line; created by NavigateConnection and filled
                /// by ProcessDirectory.
                /// </summary>
                private Dictionary<string, string> main_weather_icaos;

                private DateTime lastDownloadedTime;

                private Thread downloadThread;

                /// <summary>
                /// Asks the loop to download on its next pass whatever the interval; cleared when a
                /// station is applied.
                /// </summary>
                private bool weatherRequestNow;

                private bool onWeatherRefreshButtonpressed;

                /// <summary>
                /// Keeps the loop's download branch active even with automatic refresh off; set by
                /// the loop or by FormatXmlFile.
                /// </summary>
                private bool weatherRequestRequired;

                /// <summary>
                /// Set for the duration of a refresh so that overlapping callers skip it.
                /// </summary>
                private bool refreshInProgress;

                private bool firstLoad;

                private int[] downloadIntervals;

                private double downloadLat;

                private double downloadLon;

                /// <summary>
                /// Minutes between downloads as used by the loop's due check, which reads it from
                /// the shared instance.
                /// </summary>
                private int nextDownloadInterval;

                /// <summary>
                /// Backing field for BatchBuildMethod.
                /// </summary>
                private static PackageSerializer keywordsCount;
        }
}
