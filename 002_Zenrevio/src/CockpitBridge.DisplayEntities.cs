/*
 * Defines display-board entities that wrap a hardware module. The constructor switches on the
 * module's data line and seven-segment output through static CockpitBridge calls, records a set of
 * segment pin numbers, and reads an optional captain flag from the entity's XML. No other member
 * does work of its own. Each fetches a delegate from Module1.Invoke.Invoke by an integer key,
 * casts it to a matching handler type and calls it with this instance as the first argument.
 * AlternateDisplayEntity reuses the base construction, then replaces the pin set and reroutes
 * slots 09 to 21, switch handling and pin enabling to its own handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using ObdeTro;

internal partial class CockpitBridge
{
    internal partial class DisplayEntity : CockpitBridge.BoardOutput, CockpitBridge.DeviceNode
    {
        /// <summary>
        /// Runs after the base constructor, which receives the same three arguments. moduleID is
        /// then passed unchanged to both static enable calls, so they address that same module.
        /// </summary>
        public DisplayEntity(BoardCapabilities config, string category, int moduleID) : base(config, category, moduleID)
        {
            // EntityCounts starts with no keys, so indexing it before entries are added throws
            // KeyNotFoundException; TryGetValue or ContainsKey is needed for early reads.
            this.EntityCounts = new Dictionary<GlobalEntityEnum, int>();
            // _YHDIpL9c8nJU7eTjus5xI4HuOTl maps int keys to bool flags and also starts empty;
            // nothing in this constructor adds to it.
            this._YHDIpL9c8nJU7eTjus5xI4HuOTl = new Dictionary<int, bool>();
            // The data line is enabled before the seven-segment output. The AlternateDisplayEntity
            // constructor repeats only the seven-segment call, after this one has finished.
            CockpitBridge.interfaceIT_Dataline_Enable(moduleID, true);
            CockpitBridge.interfaceIT_7Segment_Enable(moduleID, true);
            // Eight pin numbers, 105 through 112 in ascending order. AlternateDisplayEntity
            // overwrites this array after this constructor returns, so a change here affects only
            // plain DisplayEntity instances.
            this.SegmentPins = new int[]
            {
                105,
                106,
                107,
                108,
                109,
                110,
                111,
                112
            };
            // GetXml may return null; in that case the captain flag is left as it is.
            XElement xelement = this.GetXml();
            if (xelement != null)
            {
                // Element looks only at direct children, so a captain element nested deeper is not
                // found and counts as missing.
                XElement xelement2 = xelement.Element("captain");
                bool flag;
                // bool.TryParse accepts true or false in any letter case and fails on values such
                // as 1 or yes. When it fails or the element is missing, Is_Captain_Side keeps
                // whatever value it already had.
                if (xelement2 != null && bool.TryParse(xelement2.Value, out flag))
                {
                    // Wrapping the result in bool? marks the side as known. For example,
                    // <captain>False</captain> yields a non-null false, which callers can tell
                    // apart from null.
                    this.Is_Captain_Side = new bool?(flag);
                }
            }
        }

        /// <summary>
        /// The text goes straight to the fetched handler together with this instance. Nothing here
        /// checks it for null or length, so any such handling is up to the handler.
        /// </summary>
        private void SendPrimaryText(string text)
        {
            // The cast throws InvalidCastException if the object fetched for this key is not a
            // PrimaryTextHandler. That exception leaves the method like any other.
            try
            {
                ((CockpitBridge.DisplayEntity.PrimaryTextHandler)Module1.Invoke.Invoke(11880)).Invoke(this, text);
            }
            catch
            {
                // The bare throw rethrows the caught exception with its original stack trace, so
                // callers see the handler's failure unchanged. The same pattern appears in every
                // member below.
                throw;
            }
        }

        /// <summary>
        /// Has the same shape as SendPrimaryText but uses its own key and its own delegate type. A
        /// fetched object must match SecondaryTextHandler exactly even though both signatures are
        /// identical.
        /// </summary>
        private void SendSecondaryText(string text)
        {
            try
            {
                ((CockpitBridge.DisplayEntity.SecondaryTextHandler)Module1.Invoke.Invoke(11881)).Invoke(this, text);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Public entry point. state and index pass through untouched, so any range check on index
        /// is up to the handler.
        /// </summary>
        public void SetIndicatorState(bool state, int index)
        {
            try
            {
                ((CockpitBridge.DisplayEntity.IndicatorHandler)Module1.Invoke.Invoke(11882)).Invoke(this, state, index);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Overrides the BoardOutput hook. For an AlternateDisplayEntity this body is not reached,
        /// because that type overrides the method again and does not call base.
        /// </summary>
        public override void OnSwitchChanged(int switchIndex, int value)
        {
            try
            {
                ((CockpitBridge.DisplayEntity.SegmentValueHandler)Module1.Invoke.Invoke(11883)).Invoke(this, switchIndex, value);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Slots 01 to 08 are non-virtual, so every instance, including AlternateDisplayEntity,
        /// resolves them through these base getters. Each read calls Module1.Invoke.Invoke again
        /// and stores nothing on this object.
        /// </summary>
        internal GlobalEntityEnum SlotEntity01
        {
            get
            {
                try
                {
                    return ((CockpitBridge.DisplayEntity.ReadSlotEntity01Handler)Module1.Invoke.Invoke(11884)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        internal GlobalEntityEnum SlotEntity02
        {
            get
            {
                try
                {
                    return ((CockpitBridge.DisplayEntity.ReadSlotEntity02Handler)Module1.Invoke.Invoke(11885)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        internal GlobalEntityEnum SlotEntity03
        {
            get
            {
                try
                {
                    return ((CockpitBridge.DisplayEntity.ReadSlotEntity03Handler)Module1.Invoke.Invoke(11886)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        internal GlobalEntityEnum SlotEntity04
        {
            get
            {
                try
                {
                    return ((CockpitBridge.DisplayEntity.ReadSlotEntity04Handler)Module1.Invoke.Invoke(11887)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Follows the same pattern as the other slots: a parameterless getter whose handler
        /// receives only this instance and returns a GlobalEntityEnum.
        /// </summary>
        internal GlobalEntityEnum SlotEntity05
        {
            get
            {
                try
                {
                    return ((CockpitBridge.DisplayEntity.ReadSlotEntity05Handler)Module1.Invoke.Invoke(11888)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        internal GlobalEntityEnum SlotEntity06
        {
            get
            {
                try
                {
                    return ((CockpitBridge.DisplayEntity.ReadSlotEntity06Handler)Module1.Invoke.Invoke(11889)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        internal GlobalEntityEnum SlotEntity07
        {
            get
            {
                try
                {
                    return ((CockpitBridge.DisplayEntity.ReadSlotEntity07Handler)Module1.Invoke.Invoke(11890)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        internal GlobalEntityEnum SlotEntity08
        {
            get
            {
                try
                {
                    return ((CockpitBridge.DisplayEntity.ReadSlotEntity08Handler)Module1.Invoke.Invoke(11891)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// From slot 09 onward the getters are virtual. AlternateDisplayEntity overrides all
        /// thirteen of them, 09 through 21, while 01 to 08 stay shared.
        /// </summary>
        internal virtual GlobalEntityEnum SlotEntity09
        {
            get
            {
                try
                {
                    return ((CockpitBridge.DisplayEntity.ReadSlotEntity09Handler)Module1.Invoke.Invoke(11892)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        internal virtual GlobalEntityEnum SlotEntity10
        {
            get
            {
                try
                {
                    return ((CockpitBridge.DisplayEntity.ReadSlotEntity10Handler)Module1.Invoke.Invoke(11893)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        internal virtual GlobalEntityEnum SlotEntity11
        {
            get
            {
                try
                {
                    return ((CockpitBridge.DisplayEntity.ReadSlotEntity11Handler)Module1.Invoke.Invoke(11894)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        internal virtual GlobalEntityEnum SlotEntity12
        {
            get
            {
                try
                {
                    return ((CockpitBridge.DisplayEntity.ReadSlotEntity12Handler)Module1.Invoke.Invoke(11895)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        internal virtual GlobalEntityEnum SlotEntity13
        {
            get
            {
                try
                {
                    return ((CockpitBridge.DisplayEntity.ReadSlotEntity13Handler)Module1.Invoke.Invoke(11896)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        internal virtual GlobalEntityEnum SlotEntity14
        {
            get
            {
                try
                {
                    return ((CockpitBridge.DisplayEntity.ReadSlotEntity14Handler)Module1.Invoke.Invoke(11897)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Still resolves through the base handler for a plain DisplayEntity. On an
        /// AlternateDisplayEntity the override with its own key is used instead.
        /// </summary>
        internal virtual GlobalEntityEnum SlotEntity15
        {
            get
            {
                try
                {
                    return ((CockpitBridge.DisplayEntity.ReadSlotEntity15Handler)Module1.Invoke.Invoke(11898)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        internal virtual GlobalEntityEnum SlotEntity16
        {
            get
            {
                try
                {
                    return ((CockpitBridge.DisplayEntity.ReadSlotEntity16Handler)Module1.Invoke.Invoke(11899)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        internal virtual GlobalEntityEnum SlotEntity17
        {
            get
            {
                try
                {
                    return ((CockpitBridge.DisplayEntity.ReadSlotEntity17Handler)Module1.Invoke.Invoke(11900)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        internal virtual GlobalEntityEnum SlotEntity18
        {
            get
            {
                try
                {
                    return ((CockpitBridge.DisplayEntity.ReadSlotEntity18Handler)Module1.Invoke.Invoke(11901)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        internal virtual GlobalEntityEnum SlotEntity19
        {
            get
            {
                try
                {
                    return ((CockpitBridge.DisplayEntity.ReadSlotEntity19Handler)Module1.Invoke.Invoke(11902)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        internal virtual GlobalEntityEnum SlotEntity20
        {
            get
            {
                try
                {
                    return ((CockpitBridge.DisplayEntity.ReadSlotEntity20Handler)Module1.Invoke.Invoke(11903)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        internal virtual GlobalEntityEnum SlotEntity21
        {
            get
            {
                try
                {
                    return ((CockpitBridge.DisplayEntity.ReadSlotEntity21Handler)Module1.Invoke.Invoke(11904)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// A null from the handler is returned as is, so callers need to check HasValue before
        /// using the number rather than treating a missing value as zero.
        /// </summary>
        internal override int? GetEntityValue(GlobalEntityEnum entityID)
        {
            try
            {
                return ((CockpitBridge.DisplayEntity.LookupEntityValueHandler)Module1.Invoke.Invoke(11905)).Invoke(this, entityID);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Overrides the BoardOutput write path. entityID and _data reach the handler exactly as
        /// given, with no range or duplicate check at this level.
        /// </summary>
        internal override void SetEntityState(GlobalEntityEnum entityID, int _data)
        {
            try
            {
                ((CockpitBridge.DisplayEntity.WriteEntityValueHandler)Module1.Invoke.Invoke(11906)).Invoke(this, entityID, _data);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Private and parameterless, so the only input the reset handler gets is this instance.
        /// </summary>
        private void ResetDisplay()
        {
            try
            {
                ((CockpitBridge.DisplayEntity.ResetDisplayHandler)Module1.Invoke.Invoke(11907)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Fetched under a different key from ResetDisplay. Its delegate type has the same
        /// signature as ResetDisplayHandler, but the two types are not interchangeable in the cast.
        /// </summary>
        private void ClearDisplay()
        {
            try
            {
                ((CockpitBridge.DisplayEntity.ClearDisplayHandler)Module1.Invoke.Invoke(11908)).Invoke(this);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// mode, index and force are forwarded in that order, matching p1, p2 and p3 of
        /// ApplyDisplayModeHandler. Swapping arguments would compile only if the types matched, and
        /// index and force do not.
        /// </summary>
        private void ApplyDisplayMode(RMPDisplayMode mode, int index, bool force)
        {
            try
            {
                ((CockpitBridge.DisplayEntity.ApplyDisplayModeHandler)Module1.Invoke.Invoke(11909)).Invoke(this, mode, index, force);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Virtual so that AlternateDisplayEntity can route pin changes to its own handler. pin is
        /// not checked here against SegmentPins or any range.
        /// </summary>
        internal virtual void SetPinEnabled(int pin, bool enabled)
        {
            try
            {
                ((CockpitBridge.DisplayEntity.SetPinEnabledHandler)Module1.Invoke.Invoke(11910)).Invoke(this, pin, enabled);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Every handler takes the entity as p0, so a single fetched delegate can act on whichever
        /// instance is passed in. Internal delegate types are visible across the assembly; private
        /// ones only inside DisplayEntity.
        /// </summary>
        internal delegate void WriteEntityValueHandler(CockpitBridge.DisplayEntity p0, GlobalEntityEnum p1, int p2);

        internal delegate void ResetDisplayHandler(CockpitBridge.DisplayEntity p0);

        internal delegate void ClearDisplayHandler(CockpitBridge.DisplayEntity p0);

        internal delegate void ApplyDisplayModeHandler(CockpitBridge.DisplayEntity p0, RMPDisplayMode p1, int p2, bool p3);

        internal delegate void SetPinEnabledHandler(CockpitBridge.DisplayEntity p0, int p1, bool p2);

        /// <summary>
        /// The text, indicator and switch handlers are private. AlternateDisplayEntity, which is
        /// not nested in DisplayEntity, declares its own switch delegate instead of reusing
        /// SegmentValueHandler.
        /// </summary>
        private delegate void PrimaryTextHandler(CockpitBridge.DisplayEntity p0, string p1);

        private delegate void SecondaryTextHandler(CockpitBridge.DisplayEntity p0, string p1);

        private delegate void IndicatorHandler(CockpitBridge.DisplayEntity p0, bool p1, int p2);

        private delegate void SegmentValueHandler(CockpitBridge.DisplayEntity p0, int p1, int p2);

        /// <summary>
        /// There is one delegate type per slot getter, twenty-one in all with identical signatures.
        /// The object fetched for each slot must be of exactly the type named in that getter's
        /// cast.
        /// </summary>
        private delegate GlobalEntityEnum ReadSlotEntity01Handler(CockpitBridge.DisplayEntity p0);

        private delegate GlobalEntityEnum ReadSlotEntity02Handler(CockpitBridge.DisplayEntity p0);

        private delegate GlobalEntityEnum ReadSlotEntity03Handler(CockpitBridge.DisplayEntity p0);

        private delegate GlobalEntityEnum ReadSlotEntity04Handler(CockpitBridge.DisplayEntity p0);

        private delegate GlobalEntityEnum ReadSlotEntity05Handler(CockpitBridge.DisplayEntity p0);

        private delegate GlobalEntityEnum ReadSlotEntity06Handler(CockpitBridge.DisplayEntity p0);

        private delegate GlobalEntityEnum ReadSlotEntity07Handler(CockpitBridge.DisplayEntity p0);

        private delegate GlobalEntityEnum ReadSlotEntity08Handler(CockpitBridge.DisplayEntity p0);

        private delegate GlobalEntityEnum ReadSlotEntity09Handler(CockpitBridge.DisplayEntity p0);

        private delegate GlobalEntityEnum ReadSlotEntity10Handler(CockpitBridge.DisplayEntity p0);

        private delegate GlobalEntityEnum ReadSlotEntity11Handler(CockpitBridge.DisplayEntity p0);

        private delegate GlobalEntityEnum ReadSlotEntity12Handler(CockpitBridge.DisplayEntity p0);

        private delegate GlobalEntityEnum ReadSlotEntity13Handler(CockpitBridge.DisplayEntity p0);

        private delegate GlobalEntityEnum ReadSlotEntity14Handler(CockpitBridge.DisplayEntity p0);

        private delegate GlobalEntityEnum ReadSlotEntity15Handler(CockpitBridge.DisplayEntity p0);

        private delegate GlobalEntityEnum ReadSlotEntity16Handler(CockpitBridge.DisplayEntity p0);

        private delegate GlobalEntityEnum ReadSlotEntity17Handler(CockpitBridge.DisplayEntity p0);

        private delegate GlobalEntityEnum ReadSlotEntity18Handler(CockpitBridge.DisplayEntity p0);

        private delegate GlobalEntityEnum ReadSlotEntity19Handler(CockpitBridge.DisplayEntity p0);

        private delegate GlobalEntityEnum ReadSlotEntity20Handler(CockpitBridge.DisplayEntity p0);

        private delegate GlobalEntityEnum ReadSlotEntity21Handler(CockpitBridge.DisplayEntity p0);

        /// <summary>
        /// Returns int? to match GetEntityValue, so the handler can report an absent value as null
        /// instead of a number.
        /// </summary>
        private delegate int? LookupEntityValueHandler(CockpitBridge.DisplayEntity p0, GlobalEntityEnum p1);
    }

    /// <summary>
    /// Slots 09 to 21, switch handling and pin enabling come from this type's own handlers. Slots
    /// 01 to 08, entity reads and writes, text and display operations stay with DisplayEntity.
    /// </summary>
    internal class AlternateDisplayEntity : CockpitBridge.DisplayEntity
    {
        /// <summary>
        /// AltReadSlotEntity01Handler serves SlotEntity09. Alt handler n maps to slot n plus 8; for
        /// example Alt13 serves slot 21.
        /// </summary>
        internal override GlobalEntityEnum SlotEntity09
        {
            get
            {
                try
                {
                    return ((CockpitBridge.AlternateDisplayEntity.AltReadSlotEntity01Handler)Module1.Invoke.Invoke(11911)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        internal override GlobalEntityEnum SlotEntity10
        {
            get
            {
                try
                {
                    return ((CockpitBridge.AlternateDisplayEntity.AltReadSlotEntity02Handler)Module1.Invoke.Invoke(11912)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        internal override GlobalEntityEnum SlotEntity11
        {
            get
            {
                try
                {
                    return ((CockpitBridge.AlternateDisplayEntity.AltReadSlotEntity03Handler)Module1.Invoke.Invoke(11913)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        internal override GlobalEntityEnum SlotEntity12
        {
            get
            {
                try
                {
                    return ((CockpitBridge.AlternateDisplayEntity.AltReadSlotEntity04Handler)Module1.Invoke.Invoke(11914)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        internal override GlobalEntityEnum SlotEntity13
        {
            get
            {
                try
                {
                    return ((CockpitBridge.AlternateDisplayEntity.AltReadSlotEntity05Handler)Module1.Invoke.Invoke(11915)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        internal override GlobalEntityEnum SlotEntity14
        {
            get
            {
                try
                {
                    return ((CockpitBridge.AlternateDisplayEntity.AltReadSlotEntity06Handler)Module1.Invoke.Invoke(11916)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        internal override GlobalEntityEnum SlotEntity15
        {
            get
            {
                try
                {
                    return ((CockpitBridge.AlternateDisplayEntity.AltReadSlotEntity07Handler)Module1.Invoke.Invoke(11917)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        internal override GlobalEntityEnum SlotEntity16
        {
            get
            {
                try
                {
                    return ((CockpitBridge.AlternateDisplayEntity.AltReadSlotEntity08Handler)Module1.Invoke.Invoke(11918)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Slot 17 uses AltReadSlotEntity09Handler, following the plus-eight mapping: 9 plus 8
        /// gives 17.
        /// </summary>
        internal override GlobalEntityEnum SlotEntity17
        {
            get
            {
                try
                {
                    return ((CockpitBridge.AlternateDisplayEntity.AltReadSlotEntity09Handler)Module1.Invoke.Invoke(11919)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        internal override GlobalEntityEnum SlotEntity18
        {
            get
            {
                try
                {
                    return ((CockpitBridge.AlternateDisplayEntity.AltReadSlotEntity10Handler)Module1.Invoke.Invoke(11920)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        internal override GlobalEntityEnum SlotEntity19
        {
            get
            {
                try
                {
                    return ((CockpitBridge.AlternateDisplayEntity.AltReadSlotEntity11Handler)Module1.Invoke.Invoke(11921)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        internal override GlobalEntityEnum SlotEntity20
        {
            get
            {
                try
                {
                    return ((CockpitBridge.AlternateDisplayEntity.AltReadSlotEntity12Handler)Module1.Invoke.Invoke(11922)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        internal override GlobalEntityEnum SlotEntity21
        {
            get
            {
                try
                {
                    return ((CockpitBridge.AlternateDisplayEntity.AltReadSlotEntity13Handler)Module1.Invoke.Invoke(11923)).Invoke(this);
                }
                catch
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// The base constructor runs first. By this point the data line and seven-segment output
        /// are enabled, the captain flag has been read, and SegmentPins holds the eight base pins.
        /// </summary>
        internal AlternateDisplayEntity(BoardCapabilities config, string category, int moduleID) : base(config, category, moduleID)
        {
            // Calls the seven-segment enable a second time for the same module, after the base
            // constructor's call.
            CockpitBridge.interfaceIT_7Segment_Enable(moduleID, true);
            // Enumerable.Range(7, 17) takes a start and a count, giving seventeen pins 7 through
            // 23, which replace the base 105 to 112. The second argument is not an upper bound.
            this.SegmentPins = Enumerable.ToArray<int>(Enumerable.Range(7, 17));
        }

        /// <summary>
        /// Replaces the base switch handling entirely; the base SegmentValueHandler is not fetched
        /// for this type.
        /// </summary>
        public override void OnSwitchChanged(int switchIndex, int value)
        {
            try
            {
                ((CockpitBridge.AlternateDisplayEntity.AltSegmentValueHandler)Module1.Invoke.Invoke(11924)).Invoke(this, switchIndex, value);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Pin changes on this type go only to the Alt handler. This override does not call the
        /// base SetPinEnabled.
        /// </summary>
        internal override void SetPinEnabled(int pin, bool enabled)
        {
            try
            {
                ((CockpitBridge.AlternateDisplayEntity.AltPinEnabledHandler)Module1.Invoke.Invoke(11925)).Invoke(this, pin, enabled);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Thirteen slot delegate types, one per overridden slot. Each takes AlternateDisplayEntity
        /// as p0, so the base ReadSlotEntity types, which take DisplayEntity, cannot be cast to
        /// them.
        /// </summary>
        private delegate GlobalEntityEnum AltReadSlotEntity01Handler(CockpitBridge.AlternateDisplayEntity p0);

        private delegate GlobalEntityEnum AltReadSlotEntity02Handler(CockpitBridge.AlternateDisplayEntity p0);

        private delegate GlobalEntityEnum AltReadSlotEntity03Handler(CockpitBridge.AlternateDisplayEntity p0);

        private delegate GlobalEntityEnum AltReadSlotEntity04Handler(CockpitBridge.AlternateDisplayEntity p0);

        private delegate GlobalEntityEnum AltReadSlotEntity05Handler(CockpitBridge.AlternateDisplayEntity p0);

        private delegate GlobalEntityEnum AltReadSlotEntity06Handler(CockpitBridge.AlternateDisplayEntity p0);

        private delegate GlobalEntityEnum AltReadSlotEntity07Handler(CockpitBridge.AlternateDisplayEntity p0);

        private delegate GlobalEntityEnum AltReadSlotEntity08Handler(CockpitBridge.AlternateDisplayEntity p0);

        private delegate GlobalEntityEnum AltReadSlotEntity09Handler(CockpitBridge.AlternateDisplayEntity p0);

        private delegate GlobalEntityEnum AltReadSlotEntity10Handler(CockpitBridge.AlternateDisplayEntity p0);

        private delegate GlobalEntityEnum AltReadSlotEntity11Handler(CockpitBridge.AlternateDisplayEntity p0);

        private delegate GlobalEntityEnum AltReadSlotEntity12Handler(CockpitBridge.AlternateDisplayEntity p0);

        private delegate GlobalEntityEnum AltReadSlotEntity13Handler(CockpitBridge.AlternateDisplayEntity p0);

        /// <summary>
        /// Mirrors the signature of the base SegmentValueHandler but takes AlternateDisplayEntity
        /// as p0, so the two types are distinct in the cast.
        /// </summary>
        private delegate void AltSegmentValueHandler(CockpitBridge.AlternateDisplayEntity p0, int p1, int p2);

        /// <summary>
        /// Mirrors SetPinEnabledHandler with AlternateDisplayEntity as p0; it is used only by the
        /// SetPinEnabled override above.
        /// </summary>
        private delegate void AltPinEnabledHandler(CockpitBridge.AlternateDisplayEntity p0, int p1, bool p2);
    }
}
