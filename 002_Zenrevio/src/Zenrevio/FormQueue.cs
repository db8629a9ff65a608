/*
 * Removes local files that a check selects, either for one identifier or across the list of
 * entries supplied at construction. FormatContext loads the local items from BitmapDictionary
 * once, runs the private DetachPciture iterator over them to produce entries, and deletes the file
 * of each item whose product and key ActionConverter.DisableDisk accepts. The iterator passes
 * through entries that already carry an activation key. It then queries a ClientEventArgs for each
 * remaining product name and turns the result into more entries. The constructor list is shared
 * state that the iterator reads lazily and that is cleared only after deletion finishes.
 */
namespace ZenreVio
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.IO;

    internal sealed class FormQueue
    {
        /// <summary>
        /// Entries to process. The reference is stored, not copied, so clearing it at the end of
        /// FormatContext also empties the caller's list.
        /// </summary>
        private readonly IList<PageEventArgs> parentVersion;

        public FormQueue(IList<PageEventArgs> parentVersion)
        {
            this.parentVersion = parentVersion;
        }

        /// <summary>
        /// Deletes the file of every item from BitmapDictionary.DetachPciture whose BatchBuildStub
        /// equals the given value; when nothing matches, nothing is deleted.
        /// </summary>
        public static void AttachTemplate(string parentVersion)
        {
            var propStoreLength = BitmapDictionary.DetachPciture()
                .Where(keywordsMap => keywordsMap.BatchBuildStub.Equals(parentVersion));

            foreach (var dataAvailable in propStoreLength)
                File.Delete(dataAvailable.Path);
        }

        public void FormatContext()
        {
            // Materialized once, so every entry is matched against the same snapshot instead of
            // querying BitmapDictionary again for each entry.
            var activePath = BitmapDictionary.DetachPciture().ToList();

            foreach (var managerLength in DetachPciture(activePath))
            {
                // A failure for one entry, including one thrown while deleting a file, is
                // swallowed so the remaining entries are still processed.
                try
                {
                    var parentNames =
                        from generatorAvailable in activePath
                        where generatorAvailable.FormatContext(managerLength.ProductName)
                              && ActionConverter.DisableDisk(generatorAvailable.BatchBuildStub, managerLength.ActivationKey)
                        select generatorAvailable;

                    foreach (var namesAvailable in parentNames)
                        File.Delete(namesAvailable.Path);
                }
                catch (Exception)
                {
                }
            }

            // Must come after the loop, because the iterator reads this list lazily; clearing it
            // earlier would make the iterator yield nothing.
            parentVersion.Clear();
        }

        /// <summary>
        /// Yields copies of entries that already have an activation key, then, for each distinct
        /// product name among the rest, entries derived from a ClientEventArgs query. Nothing runs
        /// until the sequence is enumerated, and the parameter is the item snapshot used to match
        /// products.
        /// </summary>
        private IEnumerable<PageEventArgs> DetachPciture(IList<EmulatorEditor> parentVersion)
        {
            // Materialized so that the same keyed set is both yielded and excluded from the
            // product-name stage below.
            var options = this.parentVersion
                .Where(licenseEntry => !string.IsNullOrEmpty(licenseEntry.ActivationKey))
                .ToList();

            foreach (var propStoreLength in options)
                yield return new PageEventArgs(propStoreLength.ProductName, propStoreLength.ActivationKey, propStoreLength.ErrorCode);

            // Example: entries (A,"k1"), (A,""), (B,null) and (B,"") give the names A and B once
            // each, so A is still queried because one of its entries lacks a key.
            var namesInitialized =
                this.parentVersion.Where(keywordsMap => !options.Contains(keywordsMap)).Select(
                    keywordsMap =>
                    keywordsMap.ProductName).
                    Distinct();

            var dataAvailable = namesInitialized.ToList();

            // One client is shared by all product queries and is disposed when the iterator
            // finishes or is disposed early.
            using (var clientArgs = new ClientEventArgs())
            {
                foreach (var managerLength in dataAvailable)
                {
                    OutlineTree namesAvailable = null;

                    try
                    {
                        namesAvailable = clientArgs.FormatContext(managerLength);
                    }
                    catch (StreamCollection ex)
                    {
                        // Code -1 and codes that FunctionType.FormatContext accepts leave the
                        // result null and fall through to the fallback below. Any other code is
                        // logged and the product is skipped.
                        switch (ex.Code)
                            {
                                case -1:
                                    break;
                                default:
                                    if (new FunctionType(ex.Code).FormatContext)
                                        break;
                                    CloseDisk(ex);
                                    continue;
                            }
                    }
                    catch (Exception ex)
                    {
                        // A general failure is logged but still falls through with a null result,
                        // so the fallback below applies.
                        CloseDisk(ex);
                    }

                    // Without a result that has valid licenses, every snapshot item matching the
                    // product is yielded through BatchBuildStub.
                    if (namesAvailable == null || !namesAvailable.ValidLicenses.Any())
                    {
                        foreach (var activePath in BatchBuildStub(parentVersion, managerLength,
                                                                  default(CyvoTor.Lic.Core.LicenseType)))
                            yield return activePath;
                    }

                    if (namesAvailable != null)
                    {
                        foreach (var messageHandle in namesAvailable.InvalidLicenses)
                            yield return new PageEventArgs
                                             {
                                                 ProductName = managerLength,
                                                 ActivationKey = messageHandle.ActivationKey
                                             };

                        var dataDisposed =
                            namesAvailable.ValidLicenses.Where(activeControl => activeControl.DisconnectTextFile())
                                          .ToList();

                        // Only when every selected valid license has a key are local items of the
                        // product whose BatchBuildStub is not among those keys yielded with code
                        // 0. For example, keys {k1} and items k1 and k2 yield only k2.
                        if (dataDisposed.Any() && !dataDisposed.Any(generatorAvailable => string.IsNullOrEmpty(generatorAvailable.ActivationKey)))
                        {
                            var pathDisposed = dataDisposed.Select(activeMessage => activeMessage.ActivationKey).ToList();

                            foreach (var keywordsCount in parentVersion)
                            {
                                if (!keywordsCount.FormatContext(managerLength) || pathDisposed.Contains(keywordsCount.BatchBuildStub)) continue;
                                yield return new PageEventArgs(managerLength, keywordsCount.BatchBuildStub, new FunctionType(0));
                            }
                        }

                        // Valid licenses that DisconnectTextFile rejects are yielded with only the
                        // product and key set.
                        foreach (var syncObject in
                            namesAvailable.ValidLicenses.Where(
                                keywordsMap => !keywordsMap.DisconnectTextFile()))
                        yield return new PageEventArgs
                                         {
                                             ProductName = managerLength,
                                             ActivationKey = syncObject.ActivationKey
                                         };
                    }
                }
            }
        }

        /// <summary>
        /// Logs the exception through BeldaLor.Log with two fixed messages; callers carry on after
        /// logging.
        /// </summary>
        private static void CloseDisk(Exception parentVersion)
        {
            BeldaLor.Log.log(NetworkConverter.AttachTemplate(7230), NetworkConverter.AttachTemplate(7630), parentVersion, false);
        }

        /// <summary>
        /// Lazily yields one entry for each snapshot item that matches the product, carrying the
        /// item's BatchBuildStub and the DockingPaneTree.parentVersion value.
        /// </summary>
        private IEnumerable<PageEventArgs> BatchBuildStub(IList<EmulatorEditor> parentVersion, ClientQueue propStoreLength, CyvoTor.Lic.Core.LicenseType keywordsMap)
        {
            var dataAvailable = from activePath in parentVersion
                                where activePath.FormatContext(propStoreLength)
                                select new PageEventArgs(propStoreLength, activePath.BatchBuildStub,DockingPaneTree.parentVersion);

            foreach (var managerLength in dataAvailable)
            {
                yield return managerLength;
            }
        }
    }
}
