/*
 * Keeps a process-wide registry of network elements, indexing each new instance by a generated
 * "f"-prefixed key and, when it has one, by its entity id. Constructors register the instance as
 * they run. The static lookups FromProperty, IsRegistered, GetByKey, GetAllElements and
 * FromEntityId read from those same two dictionaries, and ResetRegistry empties both and restarts
 * numbering. One constructor fills descriptive fields from FailureInvoker's failure data for the
 * entity id. Validate, Invalidate and SetFrozen raise the instance's parameterless events.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using BeldaLor;
using CyvoTor;

namespace AlteLin
{
    public partial class NetworkElement
    {
        /// <summary>
        /// Entries are only added here, and only ResetRegistry removes them.
        /// </summary>
        private static Dictionary<string, NetworkElement> elementsByKey =
            new Dictionary<string, NetworkElement>();
        /// <summary>
        /// A later element with the same entity id replaces the earlier one here, while both stay
        /// in elementsByKey.
        /// </summary>
        private static Dictionary<GlobalEntityId, NetworkElement> elementsByEntityId =
            new Dictionary<GlobalEntityId, NetworkElement>();
        /// <summary>
        /// Next number for generated keys: after a reset the first new element gets "f1", the next
        /// "f2", and so on.
        /// </summary>
        private static int nextIndex = 1;

        /// <summary>
        /// Instances created before a reset keep their old keys, which can match keys handed out
        /// afterwards.
        /// </summary>
        public static void ResetRegistry()
        {
            elementsByKey.Clear();
            elementsByEntityId.Clear();
            nextIndex = 1;
        }

        public string ScriptName;
        public FailDomainEnum FailDomain;
        // A unique index used to access a particular instance.
        public string Key;
        public string Comment;
        public Interop.GenerationMode[] Properties;
        public bool LabelIsNull;
        public string Label;
        public string Category;
        public GlobalEntityId EntityId;
        public CyvoTor.ATA PhaseCodes;
        /// <summary>
        /// Defaults to 1, the value GetScaleFactor returns unless Scale is changed or the method is
        /// overridden.
        /// </summary>
        public double Scale = 1;
        List<NetworkElement> children = new List<NetworkElement>();
        public string Code;
        public string Notes;
        private bool frozen;

        public event ElementChangedHandler Changed;
        public event ElementChangedHandler Updated;

        public delegate void ElementChangedHandler();

        public bool IsFrozen
        {
            get {
                return frozen;
            }
        }


        public NetworkElement(string name, FailDomainEnum failDomain)
            : this(name, failDomain, null, null, null) {
        }

        public NetworkElement(string name, FailDomainEnum failDomain,
            string label, string category,
            string comment, params Interop.GenerationMode[] properties)
            : this(name, null, failDomain,
                  label, category,
                  comment, properties) {
        }

        public NetworkElement(string name, GlobalEntityId entityId,
            FailDomainEnum failDomain, string label,
            string category, string comment,
            params Interop.GenerationMode[] properties) {
            ScriptName = name;
            FailDomain = failDomain;
            Comment = comment;
            Category = category;
            EntityId = entityId;
            // Post-increment: with nextIndex at 3, this key is "f3" and the counter becomes 4.
            Key = "f" + nextIndex++;
            Label = label;
            Properties = properties;
            // Uses indexer assignment, so an existing entry under the same key is overwritten
            // rather than causing an exception.
            elementsByKey[Key] = this;
            LabelIsNull = label == null;
            if (entityId != null) {
                elementsByEntityId[entityId] = this;
            }
        }

        public NetworkElement(string name, GlobalEntityId entityId,
            CyvoTor.ATA phaseCodes, string label,
            string category, string comment,
            params Interop.GenerationMode[] properties) {
            // When failures are reported for this id, the constructor stops here, so no field is
            // set and the instance is entered in neither registry.
            if (FailureInvoker.HasFailures(entityId)) {
                return;
            }
            // Each field falls back separately: a failure entry's value wins when present, and
            // otherwise the argument is used. With no failure entry, every argument is used as
            // given.
            ScriptName = FailureInvoker.GetFailure(
                entityId)?.Description ?? name;
            // Failure Data, when present, replaces the phase codes with a one-element ATA holding
            // Data.Value.
            PhaseCodes = FailureInvoker.GetFailure(
               entityId)?.Data == null ?
               phaseCodes : new CyvoTor.ATA(new short[] {
                   FailureInvoker.GetFailure(entityId)
                   .Data.Value });
            Label = FailureInvoker.GetFailure(entityId)?.Help
                ?? label;
            Category = FailureInvoker.GetFailure(entityId)?.GroupName
                ?? category;
            Comment = FailureInvoker.GetFailure(entityId)?.GroupMember
                ?? comment;
            EntityId = entityId;
            Key = "f" + nextIndex++;
            Properties = properties;
            LabelIsNull = label == null;
            elementsByKey[Key] = this;
            LabelIsNull = label == null;
            if (entityId != null) {
                elementsByEntityId[entityId] = this;
            }
            // FailDomain is derived from the phaseCodes argument, not from the possibly replaced
            // PhaseCodes field, and keeps its default when the argument is null.
            if (phaseCodes != null) {
                FailDomain = ToFailDomain(phaseCodes);
            }
        }

        /// <summary>
        /// Scans all registered elements in turn, skipping those with null Properties, and returns
        /// the first one reached whose properties contain the value, or null if none does.
        /// </summary>
        public static NetworkElement FromProperty(Interop.GenerationMode
            property) {
            foreach (var element
                in elementsByKey.Values) {
                if (element.Properties == null) {
                    continue;
                }
                foreach (var candidate
                    in element.Properties) {
                    if (candidate == property) {
                        return element;
                    }
                }
            }
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(
           System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static bool IsRegistered(string key) {
            return elementsByKey.ContainsKey(key);
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static NetworkElement GetByKey(string key) {
            return elementsByKey[key];
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static List<NetworkElement> GetAllElements() {
            // Returns a snapshot list, so elements registered later do not appear in it and
            // callers can create elements while iterating it.
            return elementsByKey.Values.ToList();
        }

        public void Validate() {
            // Raises Changed only, and does nothing when there are no subscribers.
            if (Changed != null) {
                Changed();
            }
        }

        public void Invalidate() {
            // Raises Updated only, and does nothing when there are no subscribers.
            if (Updated != null) {
                Updated();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Freeze() {
            SetFrozen(true);
        }


        /// <summary>
        /// Raises nothing when the state does not change; freezing raises Triggered and Updated and
        /// unfreezing raises Changed.
        /// </summary>
        public void SetFrozen(bool value) {
            if (frozen == value) {
                return;
            }
            // The flag is stored before handlers run, so they read the new IsFrozen value.
            frozen = value;
            if (value) {
                if (Triggered != null) {
                    Triggered();
                }
                if (Updated != null) {
                    Updated();
                }
            } else {
                if (Changed != null) {
                    Changed();
                }
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(
            System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual double GetScaleFactor() {
            return Scale;
        }

        public static NetworkElement FromEntityId(GlobalEntityId entityId) {
            // Returns null for an id that was never registered, while a null id makes the
            // dictionary lookup throw ArgumentNullException.
            if (elementsByEntityId.TryGetValue(
                entityId, out NetworkElement element)) {
                return element;
            }
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(
           System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static XElement LoadXml(Dictionary<string, string> values,
            out bool loaded) {
            // Sets loaded to true and returns whatever CreateEmptyXml builds.
            loaded = true;
            return CreateEmptyXml();
        }


        [System.Runtime.CompilerServices.MethodImpl(
           System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FailureSet CreateGroup() {
            // The new FailureSet is constructed with this element as its argument.
            return new FailureSet(this);
        }

        [System.Runtime.CompilerServices.MethodImpl(
           System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private bool IsInSet(FailureSet failureSet) {
            // Membership is checked with Contains on the set's Failures collection.
            return failureSet.Failures.Contains(this);
        }
    }
}
