/*
 * Runs update callbacks one at a time on a single background thread, so callers hand off work
 * without waiting for it. FormatContext queues a callback and its two byte arrays under a lock on
 * the queue. The worker loop in CloseDisk wakes every 100 ms, takes at most one entry under the
 * same lock and runs it after releasing the lock. The thread starts in the constructor and runs
 * until DetachPciture aborts it or the process ends; entries still queued at that point are never
 * run.
 */
namespace ZenreVio
{
    using BeldaLor;
    using System;
    using System.Collections.Generic;
    using System.Threading;

    internal sealed class ProcessSet
    {
        private Thread parentVersion;
        /// <summary>
        /// Unbounded queue shared by callers and the worker thread; every access to it locks on
        /// this object.
        /// </summary>
        private Queue<TextFileLoader> propStoreLength = new Queue<TextFileLoader>();

        public ProcessSet()
        {
            this.parentVersion = new Thread(new ThreadStart(this.CloseDisk));
            // As a background thread it does not keep the process alive at exit.
            this.parentVersion.IsBackground = true;
            this.parentVersion.Start();
        }

        internal void FormatContext(TextFileLoader parentVersion)
        {
            lock (this.propStoreLength)
            {
                this.propStoreLength.Enqueue(parentVersion);
            }
        }

        internal void DetachPciture()
        {
            if (this.parentVersion != null)
            {
                if (this.parentVersion.IsAlive)
                {
                    // Only a thread that exists and is still running is aborted.
                    this.parentVersion.Abort();
                }
            }
        }

        private void CloseDisk()
        {
            try
            {
                // Anything that escapes the inner handler, such as the abort from DetachPciture,
                // ends this loop in the empty outer catch, and the thread exits without surfacing
                // it.
                while (true)
                {
                    // One entry is handled per wake-up, so ten queued entries take about a second
                    // to drain.
                    Thread.Sleep(100);
                    try
                    {
                        TextFileLoader loader;
                        lock (this.propStoreLength)
                        {
                            if (this.propStoreLength.Count == 0)
                            {
                                // continue leaves the lock block, which releases the lock, and
                                // goes back to the sleep.
                                continue;
                            }
                            loader = this.propStoreLength.Dequeue();
                        }
                        // The callback runs outside the lock, so a slow update does not block
                        // FormatContext; the first array is its first argument and the second
                        // array its second.
                        loader.parentVersion.update(loader.propStoreLength, loader.keywordsMap);
                    }
                    catch (Exception exception)
                    {
                        // A failing callback is logged with a string from
                        // NetworkConverter.AttachTemplate, and the loop goes on to the next entry.
                        Log.log(ZenreVio.NetworkConverter.AttachTemplate(0x1a72), exception);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Value type carrying one queued call: the callback and the two arrays passed to its
        /// update method, in field order.
        /// </summary>
        public struct TextFileLoader
        {
            public IUpdaterCallback parentVersion;
            public byte[] propStoreLength;
            public byte[] keywordsMap;
            public TextFileLoader(IUpdaterCallback parentVersion, byte[] propStoreLength, byte[] keywordsMap)
            {
                this.parentVersion = parentVersion;
                this.propStoreLength = propStoreLength;
                this.keywordsMap = keywordsMap;
            }
        }
    }
}
