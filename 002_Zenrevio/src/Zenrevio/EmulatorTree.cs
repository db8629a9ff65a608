/*
 * Checks the update server for a newer release and, when there is one, merges the profile's
 * release list and saves it through a DirectoryDictionary. CloseDisk asks the server,
 * DetachPciture acts on the answer, and AddMenu combines the stored data.json, the profile's
 * bin\profile.json and the list it is given. keywordsMap must be set first, because it supplies
 * the profile folder and part of the user agent, and it receives the download address.
 * BatchBuildStub copies keywordsMap into the DirectoryDictionary before each read.
 */
using System;
using System.IO;
using System.Net;
using System.Linq;
using System.Collections.Generic;
using Newtonsoft.Json;
using CyvoTor;
using BeldaLor;
using System.Threading.Tasks;
using ZenreVio.Core;

namespace ZenreVio
{
    internal sealed partial class EmulatorTree
    {
        public TemplateOptions keywordsMap;

        private DirectoryDictionary parentVersion = new DirectoryDictionary();

        public MemoryCollection ProductReleaseForExport { get; set; }

        /// <summary>
        /// Only an answer with NewerVersionAvailable leads to a merge and save; otherwise nothing
        /// is written.
        /// </summary>
        public void DetachPciture()
        {
            EditorList rr2 = this.CloseDisk(BookmarkFactory.DetachPciture());
            if (!rr2.NewerVersionAvailable)
            {
                return;
            }

            this.AddMenu(rr2.LastReleaseResult);
        }

        private void AddMenu(ReleasesDataCollection rrData)
        {
            // Blocks on .Result until the worker thread has read data.json. A read failure
            // surfaces here wrapped in an AggregateException.
            var jsonResult = this.BatchBuildStub(false).Result;

            // retVal starts true when any stored release is marked BgDowload. Together with the
            // profile.json count below, it decides which list is saved.
            bool retVal = jsonResult.Releases.Any(rr => rr.BgDowload == true);

            string json = File.ReadAllText(Path.Combine(this.keywordsMap.BdsParentPath, @"bin\profile.json"));
            ReleasesDataCollection rrAvailable = JsonConvert.DeserializeObject<ReleasesDataCollection>(json);

            if (rrData != null)
            {
                // For each passed release, BgDowload is copied from a stored non-Main entry with
                // the same Id, and the release is marked for removal when no stored Main entry has
                // that Id. Example: passed Id 7, with stored entries {7, Main} and {7, non-Main,
                // BgDowload true}, is kept with BgDowload true. Passed Id 9, with no stored Main
                // entry, is removed.
                rrData.Releases?.ForEach(rr =>
                {
                    var position = jsonResult.Releases.FindIndex(item => item.Id == rr.Id && !item.Main);
                    if (position >= 0)
                        rr.BgDowload = jsonResult.Releases.ElementAt(position).BgDowload;

                    position = jsonResult.Releases.FindIndex(item => item.Id == rr.Id && item.Main);
                    if (position == -1)
                        rr.MarkForDelete = true;
                });

                // remove data, not available anymore
                rrData.Releases?.RemoveAll(item => item.MarkForDelete == true);
            }

            // Only the Main entries of profile.json stay. When Releases is null the Count
            // comparison yields null, which is not <= 0, so the else branch runs.
            rrAvailable?.Releases?.RemoveAll(item => item.Main == false);
            if (rrAvailable?.Releases?.Count <= 0)
            {
                retVal = false;
            }
            else
            {
                var releases = rrAvailable?.Releases?.Where(item => item.Category == "Military" && item.Main == false).ToList();
                if (releases != null)
                {
                    foreach( var item in releases)
                        rrAvailable?.Releases?.Remove(item);
                }
            }

            // When a stored release is marked BgDowload and profile.json has Main entries, the
            // stored list is saved with profile.json's Main entries in place of its own releases.
            // Otherwise the merged passed list is saved. Either save backs up data.json first.
            if (retVal)
            {
                jsonResult.Releases = rrAvailable?.Releases;

                this.parentVersion.FormatContext(jsonResult);
            }
            else
            {
                this.parentVersion.FormatContext(rrData);
            }
        }

        /// <summary>
        /// The profile's release list, as the update check last stored it (bin\data.json in the
        /// profile's folder), read on a worker thread.
        /// </summary>
        public Task<ReleasesDataCollection> BatchBuildStub(bool includeBeta, StubFactory licences = null)
        {
            // Assigned before the task starts, because CloseDisk builds its path from keywordsMap.
            this.parentVersion.keywordsMap = this.keywordsMap;
            return Task.Run(() => this.parentVersion.CloseDisk());
        }

        /// <summary>
        /// Sends an uncached GET, reads the body as XML and uses the first release element. url
        /// plus dn becomes keywordsMap.AttachProduct, and major, minor and beta go to
        /// DisconnectTextFile with build 0. Only a true result sets NewerVersionAvailable. The same
        /// version (null) or an older one (false) both give false. A missing element or attribute,
        /// or a failed parse, throws.
        /// </summary>
        public EditorList CloseDisk(BookmarkFactory bookmarkFactory)
        {
            // Sets up the request
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(ProSimProperties.REQ_RELEASE_UPDATE_V3_4_URL);
            request.CachePolicy = new System.Net.Cache.RequestCachePolicy(System.Net.Cache.RequestCacheLevel.NoCacheNoStore);
            request.UserAgent = "ZenreVio - UpdateQuery";
            var hreq = request;
            // Appends keywordsMap.DisableDisk() to the fixed user-agent text.
            hreq.UserAgent += this.keywordsMap.DisableDisk();

            // Gets the response
            string jsonResponse;
            using (WebResponse response = request.GetResponse())
            {
                using (StreamReader sr = new StreamReader(response.GetResponseStream()))
                {
                    jsonResponse = sr.ReadToEnd();

                    var data = System.Xml.Linq.XDocument.Parse(jsonResponse);
                    var e = data.Descendants("release").FirstOrDefault();
                    string url = e.Attribute("url").Value;
                    this.keywordsMap.AttachProduct = url +
                                    e.Attribute("dn").Value;
                    int major = int.Parse(e.Attribute("major").Value);
                    int minor = int.Parse(e.Attribute("minor").Value);
                    bool beta = bool.Parse(e.Attribute("beta").Value);

                    bool? retVal = MenuItemInvoker.DisconnectTextFile(major, minor, beta, 0);
                    if (retVal != null && (bool)retVal)
                    {
                        return new EditorList()
                        {
                            NewerVersionAvailable = true
                        }; // there is a newer version!
                    }
                    else
                    { // same version
                        return new EditorList()
                        {
                            NewerVersionAvailable = false
                        }
                        ;
                    }
                }
            }
        }
    }
}
