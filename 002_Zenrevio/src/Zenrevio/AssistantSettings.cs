/*
 * Keeps a process-wide registry of settings objects, keyed by string, and broadcasts calls to
 * them. Each instance adds itself to the shared static dictionary when it is constructed, and
 * stays there until EditFunction removes it. The static members walk the registered instances and
 * call virtual hooks that subclasses override, such as ViewResource, CloseView, QuoteWindow,
 * DeployStub and RemoveTreeNode. Several of these statics lock the dictionary itself while they do
 * so. SearchBuilder finds one instance by key, by a HardwareEntry's serialID, or by two ints
 * packed into a key.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using BeldaLor;
using CyvoTor;
using ObdeTro;

namespace ZenreVio
{
    internal abstract class AssistantSettings
    {
        /// <summary>
        /// Count used by HideNetwork when its flag is true; it is also passed into the
        /// HardwareEntry built by ProcessDirectory.
        /// </summary>
        internal int propStoreLength;
        /// <summary>
        /// Count of addresses QuoteImage yields, and of the options HideNetwork yields when its
        /// flag is false.
        /// </summary>
        internal int keywordsMap;
        /// <summary>
        /// Count of the options HideNetwork yields for SWITCH elements.
        /// </summary>
        internal int dataAvailable;
        /// <summary>
        /// Set by the constructor and exposed one-based through EnableEditor.
        /// </summary>
        internal ushort activePath;
        /// <summary>
        /// Registry key for this instance; EditFunction removes the instance by this same key.
        /// </summary>
        internal string managerLength;

        internal abstract string CopyImage { get; }

        public abstract void IncreaseQueue(out int? parentVersion, out int? propStoreLength);

        /// <summary>
        /// Keyed by managerLength; an instance registered under an existing key replaces the
        /// earlier one, because the constructor assigns through the indexer.
        /// </summary>
        public static Dictionary<string, AssistantSettings> parentVersion = new Dictionary<string, AssistantSettings>();

        public AssistantSettings(string parentVersion, ushort propStoreLength)
        {
            managerLength = parentVersion;
            activePath = propStoreLength;
            // Locks the dictionary object itself, which is the same lock the static fan-out
            // methods take.
            lock (ZenreVio.AssistantSettings.parentVersion)
            {
                ZenreVio.AssistantSettings.parentVersion[parentVersion] = this;
            }
        }

        public int EnableEditor
        {
            // The sum is computed as an int, so an activePath of 65535 gives 65536 with no ushort
            // wrap.
            get { return this.activePath + 1; }
        }

        public static void JoinEditor()
        {
            foreach (AssistantSettings settings in parentVersion.Values)
            {
                settings.ViewResource();
            }
        }

        public static void EditFunction(AssistantSettings parentVersion)
        {
            lock (ZenreVio.AssistantSettings.parentVersion)
            {
                // Removes whatever instance is now stored under this key, which may be a later
                // instance that replaced the one passed in.
                ZenreVio.AssistantSettings.parentVersion.Remove(parentVersion.managerLength);
            }
        }

        public virtual CyvoTor.HardwareEntry ProcessDirectory()
        {
            // Builds the entry from CopyImage, the key and the three counts, with three false
            // flags and a zero.
            return new CyvoTor.HardwareEntry(CopyImage, GoFlightConfigurator.parentNames, managerLength, propStoreLength,
                keywordsMap, false, false, false, 0, dataAvailable);
        }

        public string EditClient()
        {
            return WindowFactory.DisableDisk(CopyImage, NetworkConverter.AttachTemplate(102601), managerLength);
        }

        public virtual void CloseView(bool parentVersion)
        {
        }

        public static AssistantSettings SearchBuilder(string parentVersion)
        {
            // Returns null for an unknown key instead of throwing.
            if (!ZenreVio.AssistantSettings.parentVersion.ContainsKey(parentVersion)) return null;

            return ZenreVio.AssistantSettings.parentVersion[parentVersion];
        }

        public static AssistantSettings SearchBuilder(CyvoTor.HardwareEntry parentVersion)
        {
            return SearchBuilder(parentVersion.serialID);
        }

        public static AssistantSettings SearchBuilder(int parentVersion, int propStoreLength)
        {
            // The first int fills the high 16 bits and the second is cut to its low 16 bits. For
            // example, (1, 2) gives 65538, so the key is "65538", and (1, 65538) gives that same
            // key.
            return SearchBuilder(((parentVersion << 16) | ((ushort)propStoreLength)).ToString());
        }

        public static void SaveSymbol(bool parentVersion)
        {
            // ToList takes a snapshot of the values, so a hook that changes the registry does not
            // break the loop.
            ZenreVio.AssistantSettings.parentVersion.Values.ToList().ForEach(settings => settings.CloseView(parentVersion));
        }

        public static IEnumerable<HardwareEntry> CloneDeployment()
        {
            // Inside an iterator the lock stays held between yields, until the caller finishes or
            // disposes the enumeration.
            lock (parentVersion)
            {
                foreach (var settings in parentVersion.Values)
                {
                    var entry = settings.ProcessDirectory();
                    // A subclass can return null to leave itself out of the results.
                    if (entry != null)
                        yield return entry;
                }
            }
        }

        public static IEnumerable<string> CheckComponent()
        {
            lock (parentVersion)
            {
                foreach (var settings in parentVersion.Values)
                    yield return settings.EditClient();
            }
        }

        public virtual IEnumerable<PortOption> HideNetwork(bool parentVersion, IOElementType propStoreLength)
        {
            // SWITCH elements use dataAvailable; for other elements the flag picks propStoreLength
            // or keywordsMap. Labels are one-based and values zero-based, so a dataAvailable of 3
            // yields labels 1, 2, 3 with values 0, 1, 2.
            if (propStoreLength == CyvoTor.IOElementType.SWITCH)
            {
                for (int i = 0; i < dataAvailable; i++)
                    yield return new PortOption(DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(225224), (object)(i + 1)), i, i);
            }
            else
            {
                if (parentVersion)
                {
                    for (int i = 0; i < this.propStoreLength; i++)
                        yield return new PortOption(DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(99917), (object)(i + 1)), i, i);
                }
                else
                {
                    for (int i = 0; i < keywordsMap; i++)
                        yield return new PortOption(DialogFactory.DisableDisk(NetworkConverter.AttachTemplate(225241), (object)(i + 1)), i, i);
                }
            }
        }

        public static int? UpdateEmulator(GlobalEntityEnum parentVersion)
        {
            int? value;
            lock (ZenreVio.AssistantSettings.parentVersion)
            {
                // The first instance that returns a value wins, taken in dictionary enumeration
                // order.
                foreach (var settings in ZenreVio.AssistantSettings.parentVersion.Values)
                {
                    value = settings.GenerateAssistant(parentVersion);
                    if (value.HasValue)
                        return value;
                }
            }
            // Reached only when no registered instance answers; the result then comes from
            // DomainScope.DisableDisk.
            int? result = null; DomainScope.DisableDisk(ref result);
            return result;
        }

        internal static void ChangeLine(GlobalEntityEnum parentVersion, IndicatorState propStoreLength)
        {
            lock (ZenreVio.AssistantSettings.parentVersion)
            {
                ZenreVio.AssistantSettings.parentVersion.Values.ToList().ForEach(settings => settings.QuoteWindow(parentVersion, propStoreLength));
            }
        }

        public virtual bool? FreeNode(HardwareAddress parentVersion)
        {
            bool? result = null; ServerService.DisableDisk(ref result);
            return result;
        }

        public virtual void EditRegistry(HardwareAddress parentVersion, bool propStoreLength, IndicatorColor keywordsMap)
        {
        }

        public virtual void ViewResource()
        {
        }

        public virtual IEnumerable<HardwareAddress> QuoteImage()
        {
            // Yields one address per index below keywordsMap, each built with this instance's key.
            for (int i = 0; i < keywordsMap; i++)
                yield return new CyvoTor.HardwareAddress(GoFlightConfigurator.parentNames, managerLength, i, null, null, PackageAttribute.parentVersion);
        }

        public static IEnumerable<HardwareAddress> ConnectAddin()
        {
            foreach (var settings in parentVersion.Values)
            {
                // Flattens the addresses of every registered instance into one sequence.
                foreach (var address in settings.QuoteImage())
                    yield return address;
            }
        }

        public virtual int? AttachRegistry(HardwareAddress parentVersion)
        {
            int? result = null; DomainScope.DisableDisk(ref result);
            return result;
        }

        public virtual int? GenerateAssistant(GlobalEntityEnum parentVersion)
        {
            int? result = null; DomainScope.DisableDisk(ref result);
            return result;
        }

        public virtual void QuoteWindow(GlobalEntityEnum parentVersion, IndicatorState propStoreLength)
        {
        }

        internal static IEnumerable<XElement> RebuildContext()
        {
            // Joins the elements from every instance's ClearStore; the base implementation
            // contributes none.
            foreach (var element in parentVersion.Values.SelectMany(settings => settings.ClearStore()))
            {
                yield return element;
            }
        }

        protected virtual IEnumerable<XElement> ClearStore()
        {
            yield break;
        }

        internal static void DetachDatabase(XElement parentVersion)
        {
            lock (ZenreVio.AssistantSettings.parentVersion)
            {
                // Hands the same element to every registered instance's DeployStub, over a
                // snapshot taken while the lock is held.
                ZenreVio.AssistantSettings.parentVersion.Values.ToList().ForEach(s => s.DeployStub(parentVersion));
            }
        }

        internal virtual void DeployStub(XElement parentVersion)
        {
        }

        internal static void CleanDockingPane(bool parentVersion)
        {
            lock (ZenreVio.AssistantSettings.parentVersion)
            {
                // Passes the flag to each instance's CloseSymbol while the lock is held.
                ZenreVio.AssistantSettings.parentVersion.Values.ToList().ForEach(settings => settings.CloseSymbol(parentVersion));
            }
        }

        protected virtual void CloseSymbol(bool parentVersion)
        {
        }

        internal static void BuildStub(bool parentVersion, RadioIDEnum propStoreLength)
        {
            lock (ZenreVio.AssistantSettings.parentVersion)
            {
                // Passes both arguments to each instance's RemoveTreeNode while the lock is held.
                ZenreVio.AssistantSettings.parentVersion.Values.ToList().ForEach(s => s.RemoveTreeNode(parentVersion, propStoreLength));
            }
        }

        internal virtual void RemoveTreeNode(bool parentVersion, BeldaLor.RadioIDEnum propStoreLength)
        {
        }
    }
}
