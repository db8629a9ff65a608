/*
 * Hosts a per-session WCF service that lets a connected client read, subscribe to and write named
 * values resolved through SDKBinding, and create, list and reset armed failures. Each session adds
 * itself to a static list. A static handler on ArmedFailure events pushes the armed-failure set to
 * every listed session, and the static InsertNode call polls every session's subscriptions.
 * Polling queues changed channels and signals a per-session background thread, which sends the
 * batched values through the callback channel and carries out queued armed-failure removals.
 * Exceptions from callback pushes are swallowed. DataRefSubscription holds one binding, its poll
 * interval and the last value reported.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using System.Windows.Forms;
using GalveVio;
using CyvoTor;

namespace ZenreVio
{
    /// <summary>
    /// ConcurrencyMode.Multiple lets calls in one session run alongside each other and alongside
    /// the worker thread, which is why the shared collections are locked. UseSynchronizationContext
    /// false keeps these calls off any captured UI context.
    /// </summary>
    [ServiceBehavior(MaxItemsInObjectGraph = 1000000000, ConcurrencyMode=ConcurrencyMode.Multiple, InstanceContextMode = InstanceContextMode.PerSession, UseSynchronizationContext = false)]
    class ViewSite : ISDK, IDisposable, ISDKClient
    {
        /// <summary>
        /// Captured once in the constructor; every push to the client goes through it inside a
        /// catch-all.
        /// </summary>
        ISDKCallback callback;
        /// <summary>
        /// Shared by all sessions and guarded by locking the list itself.
        /// </summary>
        static List<ViewSite> instances;
        bool running = true;
        /// <summary>
        /// Set by PollSubscriptions and resetArmedFailure to wake RunUpdateLoop before its 200 ms
        /// timeout.
        /// </summary>
        AutoResetEvent updateSignal = new AutoResetEvent(false);
        /// <summary>
        /// Keyed by the client-chosen channel number; registering the same channel again replaces
        /// the earlier subscription.
        /// </summary>
        Dictionary<int, DataRefSubscription> subscriptions = new Dictionary<int, DataRefSubscription>();
        /// <summary>
        /// Filled by polling and drained by the worker thread; a channel may be queued more than
        /// once between drains.
        /// </summary>
        Queue<int> pendingChannels = new Queue<int>();
        Thread workerThread;
        /// <summary>
        /// Removals are deferred so that ArmedFailure.remove runs on the worker thread rather than
        /// inside the service call.
        /// </summary>
        Queue<ArmedFailure> pendingRemovals = new Queue<ArmedFailure>();
        /// <summary>
        /// Chooses which ISDKClient WriteDataRef passes to the binding as the writer.
        /// </summary>
        bool priorityMode = false;

        /// <summary>
        /// Runs once for the type, so the three ArmedFailure events are subscribed a single time
        /// for all sessions.
        /// </summary>
        static ViewSite() {
            instances = new List<ViewSite>();
            ArmedFailure.onAdd += OnArmedFailuresChanged;
            ArmedFailure.onChange += OnArmedFailuresChanged;
            ArmedFailure.onRemove += OnArmedFailuresChanged;
        }

        public ViewSite() {
            // Only works inside a service operation, so construction must happen on the session's
            // incoming call.
            this.callback = OperationContext.Current.GetCallbackChannel<ISDKCallback>();
            lock (instances) instances.Add(this);
            // The client gets the full failure catalogue first, then the armed set if it is
            // non-empty, before the worker thread starts.
            this.PushAllFailures();
            if (ArmedFailure.allArmedFailures().Count() > 0) this.PushArmedFailures();
            this.workerThread = new Thread(this.RunUpdateLoop);
            this.workerThread.IsBackground = true;
            this.workerThread.Start();
        }

        private static void OnArmedFailuresChanged(ArmedFailure armedFailure) {
            // Copies the list under the lock and pushes outside it, so a slow client does not
            // block sessions being added or disposed.
            ViewSite[] connections; lock (instances) connections = instances.ToArray();
            foreach (ViewSite site in connections) site.PushArmedFailures();
        }

        private void PushAllFailures() {
            try {
                // Each failure's description is sent as name and its help text as description.
                this.callback.pushAllFailures(CyvoTor.Failure.getFailures().Select(f => new GalveVio.Failure { name = f.description, description = f.help, id = f.id, domain=f.domain.ToString(), groupName=f.groupName, groupMember=f.groupMember}).ToArray());
            } catch {
            }
        }

        public static void InsertNode() {
            lock (ViewSite.instances) {
                // Sessions whose running flag is false are pruned, then each remaining session is
                // polled while the list lock is held.
                int removed = ViewSite.instances.RemoveAll(site => !site.running);
                ViewSite.instances.ForEach(site => site.PollSubscriptions());
            }
        }

        public void Dispose() {
            lock (ViewSite.instances) {
                // Clearing running lets RunUpdateLoop exit after its current pass, within about
                // 200 ms.
                this.running = false;
                bool removed = ViewSite.instances.Remove(this);
            }
        }

        public Object ReadDataRef(String name) {
            SDKBinding ds = SDKBinding.resolve(DiskSet.instance.featureHost, name);
            // Null when the name does not resolve or the binding cannot be read.
            if (ds != null && ds.canRead) return ds.value;
            return null;
        }

        internal void PollSubscriptions() {
            lock (subscriptions)
                foreach (var ig in subscriptions) {
                    // True only when the poll interval has passed and the value differs from the
                    // last one reported.
                    if (ig.Value.Poll()) {
                        lock (pendingChannels)
                            pendingChannels.Enqueue(ig.Key);
                        updateSignal.Set();
                    }
                }
        }

        internal void PushArmedFailures() {
            try {
                // A set alt means an Above threshold, otherwise altb with Below. seconds is the
                // time left: a trigger 30 s ahead gives 30, and a passed one gives a negative
                // number.
                this.callback.PushArmedFailures(ArmedFailure.allArmedFailures().Select(af => new GalveVio.ArmedFailureData {
                    id = af.id,
                    triggered = af.fired,
                    failures = af.failures.Select(ap => ap.id).ToArray(),
                    condition = new FailureCondition {
                        altitude = af.alt ?? af.altb,
                        speed = af.ias,
                        altitudeThreshold = (af.alt.HasValue ? FailureCondition.ThresholdTypeEnum.Above : FailureCondition.ThresholdTypeEnum.Below),
                        seconds = (af.time == DateTime.MinValue ? (int?)null : (int) af.time.Subtract(DateTime.Now).TotalSeconds)
                    }
                }).ToArray());
            } catch {
            }
        }

        /// <summary>
        /// Returns false when the name does not resolve; interval is the poll period in
        /// milliseconds.
        /// </summary>
        public bool RegisterDataRef(String name, int channel, int interval) {
            SDKBinding ds = SDKBinding.resolve(DiskSet.instance.featureHost, name);
            if (ds == null) return false;
            lock (subscriptions) subscriptions[channel] = new DataRefSubscription(ds, interval);
            return true;
        }

        public Object ToggleProject(String name) {
            SDKBinding ds = SDKBinding.resolve(DiskSet.instance.featureHost, name);
            if (ds != null) return ds.value;
            return null;
        }

        public void Subscribe() {
        }

        public bool WriteDataRef(int channel, Object value) {
            // Only channels registered through RegisterDataRef in this session can be written.
            if (!subscriptions.ContainsKey(channel)) return false;
            return subscriptions[channel].Write(value, this.priorityMode ? (ISDKClient)this : (ISDKClient)AddinFactory.parentVersion);
        }

        public DataRefDescription[] getAllDescriptions() {
            return SDKBinding.getAll(DiskSet.instance.featureHost).Select(b => new DataRefDescription { CanRead = b.canRead, CanWrite = b.canWrite, DataType = b.dataType.FullName, Name = b.name, Description = b.description }).ToArray();
        }

        private void RunUpdateLoop() {
            while (this.running) {
                // Wakes on a signal or every 200 ms, so running and pending removals are checked
                // even when nothing changes.
                this.updateSignal.WaitOne(200);
                var dic = new Dictionary<int, object>();
                while (this.pendingChannels.Count > 0) {
                    int id; lock (this.pendingChannels) id = this.pendingChannels.Dequeue();
                    // A channel queued twice keeps a single entry, and the value sent is lastValue
                    // at drain time.
                    if (this.subscriptions.ContainsKey(id)) dic[id] = this.subscriptions[id].lastValue;
                }

                if (dic.Count > 0) {
                    try {
                        this.callback.UpdateDataRefValue(dic);
                    } catch {
                    }
                }

                // Swaps the queue out under its lock and calls remove outside it.
                ArmedFailure[] ap; lock (this.pendingRemovals) { ap = this.pendingRemovals.ToArray(); this.pendingRemovals.Clear(); }
                foreach (var a in ap) a.remove();
            }
        }

        public int createArmedFailure(string[] failure, FailureCondition failureCondition) {
            ArmedFailure ap = new ArmedFailure();
            // Requested ids matching no failure are ignored; the result follows catalogue order,
            // not request order.
            ap.failures = CyvoTor.Failure.getFailures().Where(p => failure.Contains(p.id)).ToList();
            if (failureCondition != null) {
                if (failureCondition.altitude != null) {

                    // Above goes to alt and any other threshold to altb. This is the pairing
                    // PushArmedFailures reads back.
                    if (failureCondition.altitudeThreshold == FailureCondition.ThresholdTypeEnum.Above)
                        ap.alt = failureCondition.altitude;
                    else
                        ap.altb = failureCondition.altitude;
                }
                ap.ias = failureCondition.speed;
                // Relative seconds become an absolute time: 30 gives now plus 30 s, which
                // PushArmedFailures later reports back as about 30.
                if(failureCondition.seconds != null)  ap.time = DateTime.Now.AddSeconds(failureCondition.seconds.Value);
            }
            // The id returned is read from the object after register.
            ap.register();
            return ap.id;
        }

        public void resetArmedFailure(int p) {
            // An id matching no armed failure does nothing.
            ArmedFailure ap = ArmedFailure.allArmedFailures().Where(q => q.id == p).FirstOrDefault();
            if (ap != null) {
                lock (this.pendingRemovals) pendingRemovals.Enqueue(ap);
                updateSignal.Set();
            }
        }

        public bool createTCASConflict(int distance, int verticalSeparation, int bearing) {
            // Refused unless commercial or rd is set, and refused whenever academic is set.
            if ((!DiskSet.instance.commercial && !DiskSet.instance.rd) || DiskSet.instance.academic) return false;
            // Arguments go in the order vertical separation, bearing, distance.
            PathTree.EditClient.tcas.CleanDirectory(verticalSeparation, bearing, distance);
            return true;
        }

        public bool createWindshear(bool earlyDetection, int passingAltitude) {
            if ((!DiskSet.instance.commercial && !DiskSet.instance.rd) || DiskSet.instance.academic) return false;
            // Guarded like createTCASConflict; the early-detection flag is passed negated.
            SolutionContext.CheckActivator(passingAltitude, !earlyDetection);
            return true;
        }

        public void clearWindshear() {
            SolutionContext.SortDeployment();
        }

        public bool windshearArmed() { 
            return SolutionContext.LoadMethod;
        }

        /// <summary>
        /// Always returns true; roll is stored as bank.
        /// </summary>
        public bool setUnusualAttitude(float pitch, float roll) {
            PathTree.EditClient.pitch = pitch;
            PathTree.EditClient.bank = roll;
            return true;
        }

        public bool hasPriority() {
            return ViewSite.instances.Contains(this) || !priorityMode;
        }

        public void setSDKPriorityMode(bool priority) {

            this.priorityMode = priority;
        }
    }

    /// <summary>
    /// Tracks one binding for one channel, rate-limits reads to the interval and reports only
    /// changes.
    /// </summary>
    class DataRefSubscription {
        int intervalMs;
        SDKBinding binding;
        internal object lastValue;
        DateTime nextPoll;

        public DataRefSubscription(SDKBinding binding, int interval) {
            this.binding = binding;
            this.intervalMs = interval;
        }

        internal bool Poll() {
            // nextPoll starts at DateTime's default, so the first call reads immediately if the
            // binding is readable.
            if (DateTime.Now < this.nextPoll || !this.binding.canRead) return false;
            object value = this.binding.value;
            // With a 500 ms interval, a read at time t sets the next allowed read to t plus 500
            // ms, whether or not the value changed.
            this.nextPoll = DateTime.Now.AddMilliseconds(this.intervalMs);
            // Null after null counts as unchanged; a first non-null value always counts as a
            // change.
            if (value == null && this.lastValue == null) return false;
            if (value != null && value.Equals(this.lastValue)) return false;
            this.lastValue = value;
            return true;
        }

        /// <summary>
        /// Returns false when the binding is not writable or writeValue throws.
        /// </summary>
        internal bool Write(object value, ISDKClient client) {
            if (!this.binding.canWrite) return false;
            try {
                this.binding.writeValue(value, client);
                return true;
            } catch { }
            return false;
        }
    }
}
