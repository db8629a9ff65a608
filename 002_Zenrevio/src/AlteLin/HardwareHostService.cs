/*
 * Hosts a duplex WCF service for remote hardware connectors: each connecting session gets its own
 * instance, which registers in a shared static list and holds the session's callback channel.
 * Inputs the connectors report are forwarded straight to the static Bridge and Panels sinks. In
 * the other direction, profile and config changes are queued in a static queue and pushed to
 * subscribed sessions only once LoadCompleted is true. Config data is gathered by calling every
 * subscribed session's callback and merging the answers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using CyvoTor;
using BeldaLor;
using System.ServiceModel;

namespace AlteLin
{
    [ServiceBehavior(ConcurrencyMode = ConcurrencyMode.Multiple,UseSynchronizationContext =false)]
    public partial class HardwareHostService : IRemoteHardwareHost
    {
        /// <summary>
        /// Static, so every session reports the same value through isAllowed.
        /// </summary>
        public static bool IsAllowedFlag;

        /// <summary>
        /// Stays null when the instance is built outside a service call; such instances are skipped
        /// by every broadcast, which filters on a non-null client.
        /// </summary>
        private IRemoteHardwareClient client;

        /// <summary>
        /// Set by subscribe; until then the session gets no queued work and is not asked for config
        /// data.
        /// </summary>
        bool subscribed = false;

        private static Dictionary<string, XElement[]> loadedFiles;

        /// <summary>Where the inputs the remote connector reports go: the server's hardware layer.</summary>
        public static IHardwareReporter Bridge;

        /// <summary>Where the global-entity inputs the remote connector reports go.</summary>
        public static IPanels Panels;

        private static Thread outputReportTask;
        private static AutoResetEvent outputEvent;

        public bool isAllowed()
        {
            return IsAllowedFlag;
        }

        List<HardwareAddress> toUpdate = new List<HardwareAddress>();

        private Dictionary<string, privateItem> addressHwState = new Dictionary<string, privateItem>();
        private Dictionary<string, double> analogValues = new Dictionary<string, double>();
        private Dictionary<GlobalEntityId, privateItem> globalHwState = new Dictionary<GlobalEntityId, privateItem>();

        public HardwareHostService()
        {
            // The instance joins the shared list before its callback is known, so other threads
            // filtering the list may briefly see it with a null client.
            lock (instances)
            {
                instances.Add(this);
            }
            // With no current operation context, OperationContext.Current is null and the catch
            // leaves the client unset instead of failing construction.
            try
            {
                client = OperationContext.Current.GetCallbackChannel<IRemoteHardwareClient>();
                // Removing the session when its channel closes keeps later broadcasts from calling
                // a closing channel.
                OperationContext.Current.Channel.Closing += new EventHandler(OnChannelClosing);
            }
            catch
            {

            }
        }

        public bool subscribe()
        {
            subscribed = true;
            // Always succeeds.
            return true;
        }

        public static void SetProfile(string profileName, string[] values)
        {
            addHardwareForLoad(new ProfileArgs(profileName, values));
        }

        /// <summary>A driver family's new config, queued for the connectors like a profile.</summary>
        public static void updateConfig(string family, XElement config)
        {
            addHardwareForLoad(new XmlEntryState(family, config));
        }

        /// <summary>The advanced config data of a driver family, from every subscribed connector.</summary>
        public static IEnumerable<string> getAdvancedConfigData(string family)
        {
            List<HardwareHostService> sessions;
            lock (instances)
            {
                // The list is copied under the lock so the remote calls below run without holding
                // it.
                sessions = instances.FindAll(x => x.subscribed && x.client != null);
            }
            // A connector that returns null adds nothing; ToList makes every callback call happen
            // here rather than when the result is enumerated.
            return sessions.SelectMany(x => x.client.getAdvancedConfigData(family) ?? new string[0]).ToList();
        }

        public void notifyHardwareChanged()
        {
            Bridge?.notifyHardwareChanged();
        }

        public void notifyInput(HardwareAddress address, int on)
        {
            Bridge?.notifyInput(address, on);
        }

        public void notifyInputAnalog(HardwareAddress address, HardwareAddress addressReverse, double value)
        {
            Bridge?.notifyInputAnalog(address, addressReverse, value);
        }

        /// <summary>One value for each address, in the same order.</summary>
        public void updateAnalogAxes(HardwareAddress[] hardwareAddress, double[] values)
        {
            // values must be at least as long as hardwareAddress or indexing fails; extra values
            // are ignored. With addresses [a, b] and values [0.5, -1] this reports a with 0.5 and
            // b with -1, each with a null reverse address.
            for (int i = 0; i < hardwareAddress.Length; i++)
                notifyInputAnalog(hardwareAddress[i], null, values[i]);
        }

        /// <summary>An update with no value carries no state and is skipped.</summary>
        public void updateGlobal(List<RemoteHardwareUpdate> updates)
        {
            foreach (RemoteHardwareUpdate update in updates)
                if (update.newValue != null)
                    Panels?.updateState(update.Id, update.newValue.Value, update.driver, false);
        }

        private void OnChannelClosing(object sender, EventArgs e)
        {
            lock (instances)
            {
                instances.Remove(this);
            }
        }

        /// <summary>Queues the work; once the load is complete the queue goes to every subscribed session.</summary>
        private static void addHardwareForLoad(ClosureBase work)
        {
            // The queue doubles as the lock, so enqueueing and draining from concurrent callers
            // cannot interleave.
            lock (loadCompleted)
            {
                loadCompleted.Enqueue(work);
                // Before the load completes, work only accumulates; the first call afterwards
                // sends everything queued so far, in order.
                if (!LoadCompleted)
                    return;
                List<HardwareHostService> sessions;
                // Lock order is the queue first, then the instance list; any other path taking
                // both should keep that order to avoid deadlock.
                lock (instances)
                {
                    sessions = instances.FindAll(x => x.subscribed && x.client != null);
                }
                while (loadCompleted.Count > 0)
                {
                    ClosureBase next = loadCompleted.Dequeue();
                    ProfileArgs profile = next as ProfileArgs;
                    XmlEntryState config = next as XmlEntryState;
                    // Each item goes to every subscribed session before the next item is taken,
                    // and any other kind of item is dequeued without a call.
                    foreach (HardwareHostService session in sessions)
                        if (profile != null)
                            session.client.setAdvancedConfig(profile.ProfileName, profile.Values);
                        else if (config != null)
                            session.client.updateConfig(config.Key, config.Xml);
                }
            }
        }

        /// <summary>
        /// Also serves as the lock object for itself.
        /// </summary>
        static List<HardwareHostService> instances = new List<HardwareHostService>();

        static bool LoadCompleted = false;

        private static Queue<ClosureBase> loadCompleted = new Queue<ClosureBase>();

        private static OutputReport outputReport = new OutputReport();

        /// <summary>
        /// A nullable integer value with an optional label; the parameterless constructor leaves
        /// the value null.
        /// </summary>
        private class privateItem
        {
            public string Label;
            public int? IntValue;
            public privateItem() { this.IntValue = default(int?); }
            public privateItem(int? intValue) { this.IntValue = intValue; }

            public privateItem(int? intValue, string label)
            {
                this.IntValue = intValue;
                this.Label = label;
            }
        }

        /// <summary>
        /// Common base so that differently shaped work items can share one queue and be told apart
        /// by type checks.
        /// </summary>
        private class ClosureBase
        {
            public ClosureBase() { }
        }

        private class NoArgClosure : ClosureBase
        {
            public NoArgClosure() { }
        }

        private class AddressInputState : ClosureBase
        {
            public HardwareAddress Address;
            public int Index;
            public AddressInputState(HardwareAddress address, int index)
            {
                this.Address = address; this.Index = index;
            }
        }

        private class AddressArrayContext : ClosureBase
        {
            public HardwareAddress[] Addresses;
            public HardwareHostService Owner;

            public AddressArrayContext(HardwareAddress[] addresses, HardwareHostService owner)
            {
                this.Addresses = addresses; this.Owner = owner;
            }
        }

        private class AnalogInputState : ClosureBase
        {
            public HardwareAddress Address;
            public HardwareAddress ReverseAddress;
            public double Value;
            public AnalogInputState(HardwareAddress address, HardwareAddress reverseAddress, double value)
            {
                this.Address = address; this.ReverseAddress = reverseAddress; this.Value = value;
            }
        }

        private class OutputReportState : ClosureBase
        {
            public OutputReport Report;

            public OutputReportState(OutputReport report)
            {
                this.Report = report;
            }
        }

        /// <summary>
        /// Values are passed through unchanged to each connector's setAdvancedConfig call.
        /// </summary>
        private class ProfileArgs : ClosureBase
        {
            public string[] Values;
            public string ProfileName;

            public ProfileArgs(string profileName, string[] values)
            {
                this.ProfileName = profileName;
                this.Values = values;
            }
        }

        /// <summary>
        /// Key carries the driver family name given to updateConfig.
        /// </summary>
        private class XmlEntryState : ClosureBase
        {
            public XElement Xml;
            public string Key;

            public XmlEntryState(string key, XElement xml)
            {
                this.Key = key;
                this.Xml = xml;
            }
        }
    }
}
