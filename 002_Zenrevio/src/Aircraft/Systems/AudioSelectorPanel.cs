/*
 * Builds the bindings for one audio selector panel, chosen by a position index from 0 to 3. The
 * constructor first creates a three-state filter-mode switch. It then creates one VolumeControl
 * per listening channel, one for the speaker, and a set of selection toggles. Each VolumeControl
 * maps its generic entity IDs to this panel's position, then creates a volume gauge, a latch lamp,
 * a receive indicator and, when given, send and call controls. All of these report through a
 * RadioSetup object that belongs to that control. The exposed properties read back the boom, mask
 * and IC toggles and the speaker control's latch state and level.
 */
using System.Collections.Generic;
using BeldaLor;
using ObdeTro;

namespace Aircraft_Systems
{
    partial class AudioSelectorPanel : EntityBinding
    {
        /// <summary>
        /// Indexes Prefixes, so only 0 to 3 are valid. Position 0 is the one IsCaptain reports as
        /// true.
        /// </summary>
        int panelPosition;

        ReuCard card;

        GlobalEntityEnum? pendingEntity;

        IAircraftSource filterModeSwitch;

        Annunciator boomSelected;
        Annunciator maskSelected;
        Annunciator rtSelected;
        Annunciator icSelected;
        Annunciator altSelected;

        VolumeControl speakerVolume;

        IAircraftSource observerSource;

        Annunciator pendingSelector;

        /// <summary>
        /// Filled only in the constructor, for COM1, COM2, NAV1, NAV2, ADF1, ADF2 and Marker.
        /// Indexing it with any other radio ID throws KeyNotFoundException.
        /// </summary>
        readonly Dictionary<RadioIDEnum, VolumeControl> volumes = new Dictionary<RadioIDEnum, VolumeControl>();

        /// <summary>
        /// Indexed by position. The trailing space lets names be appended directly: position 1 with
        /// "VHF 1 vol" gives "ASP FO VHF 1 vol".
        /// </summary>
        static readonly string[] Prefixes = { "ASP ", "ASP FO ", "ASP OBS ", "ASP INST " };

        bool IsCaptain
        {
            get { return panelPosition == 0; }
        }

        public Annunciator PendingSelector
        {
            get { return pendingSelector; }
            set { pendingSelector = value; }
        }

        /// <summary>
        /// These exposed getters read fields that the constructor always assigns, so they are valid
        /// once construction finishes.
        /// </summary>
        [Exposed]
        public bool IsIcSelected
        {
            get { return icSelected.GetValueCount(); }
        }

        [Exposed]
        public bool IsMaskSelected
        {
            get { return maskSelected.GetValueCount(); }
        }

        [Exposed]
        public bool IsBoomSelected
        {
            get { return boomSelected.GetValueCount(); }
        }

        [Exposed]
        public bool IsSpeakerLatched
        {
            get { return speakerVolume.IsLatched; }
        }

        [Exposed]
        public int SpeakerLevel
        {
            get { return speakerVolume.Level; }
        }

        /// <summary>
        /// The base call indexes Prefixes[position] before the body runs, so a position outside 0
        /// to 3 throws IndexOutOfRangeException. captLS goes to the RT toggle, fSpkrLs to the IC
        /// toggle, and obsLs is only stored.
        /// </summary>
        public AudioSelectorPanel(int position, ReuCard glareShield, IAircraftSource captLS = null, IAircraftSource fSpkrLs = null, IAircraftSource obsLs = null) : base(Prefixes[position])
        {
            panelPosition = position;
            card = glareShield;
            observerSource = obsLs;
            var fltMode = Prefixes[position] + " filter mode";
            int c2;
            // Picks the entity value for the filter-mode switch by position; positions 2 and above
            // all resolve to the same value.
            switch (position)
            {
                case 0:
                    c2 = 739;
                    break;
                case 1:
                    c2 = 740;
                    break;
                case 2:
                    c2 = 846;
                    break;
                default:
                    c2 = 846;
                    break;
            }
            // The handler is created on first use and cached in the static SharedHandler. Every
            // panel's filter switch therefore reports to one delegate bound to
            // SharedCallbacks.Instance.OnPairChanged.
            filterModeSwitch = new MultiStateSwitch(fltMode, EntityLookup.Resolve((GlobalEntityEnum)c2), ControlGroups.AudioFilter, SharedCallbacks.SharedHandler ?? (SharedCallbacks.SharedHandler = new MultiStateSwitch.ChangeCallback(SharedCallbacks.Instance.OnPairChanged)), new[] { "B", "V", "R" });

            volumes[RadioIDEnum.COM1] = new VolumeControl(this, "VHF 1 vol", RadioIDEnum.COM1, position, GlobalEntityEnum.S_ASP_VHF_1_REC, GlobalEntityEnum.S_ASP_VHF_1_REC_LATCH, GlobalEntityEnum.I_ASP_VHF_1_REC, GlobalEntityEnum.A_ASP_VHF_1_VOLUME, GlobalEntityEnum.S_ASP_VHF_1_SEND, GlobalEntityEnum.I_ASP_VHF_1_SEND, GlobalEntityEnum.I_ASP_VHF_1_CALL);
            volumes[RadioIDEnum.COM2] = new VolumeControl(this, "VHF 2 vol", RadioIDEnum.COM2, position, GlobalEntityEnum.S_ASP_VHF_2_REC, GlobalEntityEnum.S_ASP_VHF_2_REC_LATCH, GlobalEntityEnum.I_ASP_VHF_2_REC, GlobalEntityEnum.A_ASP_VHF_2_VOLUME, GlobalEntityEnum.S_ASP_VHF_2_SEND, GlobalEntityEnum.I_ASP_VHF_2_SEND, GlobalEntityEnum.I_ASP_VHF_2_CALL);
            // The COM3, HF, FLT, SVC and PA controls are built for the bindings their constructors
            // create and are not kept in volumes.
            new VolumeControl(this, "VHF 3 vol", RadioIDEnum.COM3, position, GlobalEntityEnum.S_ASP_VHF_3_REC, GlobalEntityEnum.S_ASP_VHF_3_REC_LATCH, GlobalEntityEnum.I_ASP_VHF_3_REC, GlobalEntityEnum.A_ASP_VHF_3_VOLUME, GlobalEntityEnum.S_ASP_VHF_3_SEND, GlobalEntityEnum.I_ASP_VHF_3_SEND, GlobalEntityEnum.I_ASP_VHF_3_CALL);
            new VolumeControl(this, "HF 1", RadioIDEnum.HF1, position, GlobalEntityEnum.S_ASP_HF_1_REC, GlobalEntityEnum.S_ASP_HF_1_REC_LATCH, GlobalEntityEnum.I_ASP_HF_1_REC, GlobalEntityEnum.A_ASP_HF_1_VOLUME, GlobalEntityEnum.S_ASP_HF_1_SEND, GlobalEntityEnum.I_ASP_HF_1_SEND, GlobalEntityEnum.I_ASP_HF_1_CALL);
            new VolumeControl(this, "HF 2", RadioIDEnum.HF2, position, GlobalEntityEnum.S_ASP_HF_2_REC, GlobalEntityEnum.S_ASP_HF_2_REC_LATCH, GlobalEntityEnum.I_ASP_HF_2_REC, GlobalEntityEnum.A_ASP_HF_2_VOLUME, GlobalEntityEnum.S_ASP_HF_2_SEND, GlobalEntityEnum.I_ASP_HF_2_SEND, GlobalEntityEnum.I_ASP_HF_2_CALL);
            // A null radio ID means no volume-changed handler is attached to this control's gauge.
            new VolumeControl(this, "FLT vol", null, position, GlobalEntityEnum.S_ASP_FLT_REC, GlobalEntityEnum.S_ASP_FLT_REC_LATCH, GlobalEntityEnum.I_ASP_FLT_REC, GlobalEntityEnum.A_ASP_FLT_VOLUME, GlobalEntityEnum.S_ASP_FLT_SEND, GlobalEntityEnum.I_ASP_FLT_SEND, GlobalEntityEnum.I_ASP_FLT_CALL);
            new VolumeControl(this, "SVC vol", null, position, GlobalEntityEnum.S_ASP_SVC_REC, GlobalEntityEnum.S_ASP_SVC_REC_LATCH, GlobalEntityEnum.I_ASP_SVC_REC, GlobalEntityEnum.A_ASP_SVC_VOLUME, GlobalEntityEnum.S_ASP_SVC_SEND, GlobalEntityEnum.I_ASP_SVC_SEND, GlobalEntityEnum.I_ASP_SVC_CALL);
            // PA passes null for the call indicator, so it gets no call control.
            new VolumeControl(this, "PA vol", null, position, GlobalEntityEnum.S_ASP_PA_REC, GlobalEntityEnum.S_ASP_PA_REC_LATCH, GlobalEntityEnum.I_ASP_PA_REC, GlobalEntityEnum.A_ASP_PA_VOLUME, GlobalEntityEnum.S_ASP_PA_SEND, GlobalEntityEnum.I_ASP_PA_SEND, null);
            // NAV, ADF, Marker and speaker controls omit the send and call arguments, so each gets
            // only a gauge, a latch lamp and a receive indicator.
            volumes[RadioIDEnum.NAV1] = new VolumeControl(this, "NAV 1 vol", RadioIDEnum.NAV1, position, GlobalEntityEnum.S_ASP_NAV_1_REC, GlobalEntityEnum.S_ASP_NAV_1_REC_LATCH, GlobalEntityEnum.I_ASP_NAV_1_REC, GlobalEntityEnum.A_ASP_NAV_1_VOLUME);
            volumes[RadioIDEnum.NAV2] = new VolumeControl(this, "NAV 2 vol", RadioIDEnum.NAV2, position, GlobalEntityEnum.S_ASP_NAV_2_REC, GlobalEntityEnum.S_ASP_NAV_2_REC_LATCH, GlobalEntityEnum.I_ASP_NAV_2_REC, GlobalEntityEnum.A_ASP_NAV_2_VOLUME);
            volumes[RadioIDEnum.ADF1] = new VolumeControl(this, "ADF 1 vol", RadioIDEnum.ADF1, position, GlobalEntityEnum.S_ASP_ADF_1_REC, GlobalEntityEnum.S_ASP_ADF_1_REC_LATCH, GlobalEntityEnum.I_ASP_ADF_1_REC, GlobalEntityEnum.A_ASP_ADF_1_VOLUME);
            volumes[RadioIDEnum.ADF2] = new VolumeControl(this, "ADF 2 vol", RadioIDEnum.ADF2, position, GlobalEntityEnum.S_ASP_ADF_2_REC, GlobalEntityEnum.S_ASP_ADF_2_REC_LATCH, GlobalEntityEnum.I_ASP_ADF_2_REC, GlobalEntityEnum.A_ASP_ADF_2_VOLUME);
            // COM1 must already be in volumes at this point, otherwise the indexer throws; it is
            // the only channel latched at construction.
            volumes[RadioIDEnum.COM1].Latch();
            volumes[RadioIDEnum.Marker] = new VolumeControl(this, "Marker vol", RadioIDEnum.Marker, position, GlobalEntityEnum.S_ASP_MARKER_REC, GlobalEntityEnum.S_ASP_MARKER_REC_LATCH, GlobalEntityEnum.I_ASP_MARKER_REC, GlobalEntityEnum.A_ASP_MARKER_VOLUME);
            speakerVolume = new VolumeControl(this, "Spkr vol", null, position, GlobalEntityEnum.S_ASP_SPKR_REC, GlobalEntityEnum.S_ASP_SPKR_REC_LATCH, GlobalEntityEnum.I_ASP_SPKR_REC, GlobalEntityEnum.A_ASP_SPKR_VOLUME);
            // The Normal toggle's result is discarded, while the other toggles are kept in fields.
            altSelected = VolumeControl.CreateToggle("Alternate Selected", "ASP Alt Out", GlobalEntityEnum.S_ASP_ALT, GlobalEntityEnum.B_ASP_ALT, position);
            VolumeControl.CreateToggle("Normal Selected", "ASP Norm Out", GlobalEntityEnum.S_ASP_NORM, GlobalEntityEnum.B_ASP_NORM, position);
            boomSelected = VolumeControl.CreateToggle("Boom Selected", "ASP Boom Out", GlobalEntityEnum.S_ASP_BOOM, GlobalEntityEnum.B_ASP_BOOM, position);
            maskSelected = VolumeControl.CreateToggle("Mask Selected", "ASP Mask Out", GlobalEntityEnum.S_ASP_MASK, GlobalEntityEnum.B_ASP_MASK, position);
            rtSelected = VolumeControl.CreateToggle("RT Selected", "ASP RT Out", GlobalEntityEnum.S_ASP_RT, GlobalEntityEnum.B_ASP_RT, position, captLS);
            icSelected = VolumeControl.CreateToggle("IC Selected", "ASP IC Out", GlobalEntityEnum.S_ASP_IC, GlobalEntityEnum.B_ASP_IC, position, fSpkrLs);
        }

        private partial class VolumeControl
        {
            /// <summary>
            /// Holds the position-adjusted receive switch (set from recSwitch), not the volume
            /// input entity.
            /// </summary>
            public GlobalEntityEnum VolumeEntity;

            RadioIDEnum? radioId;

            bool isLatched;

            GaugeScale volumeScale;

            /// <summary>
            /// Translates each entity for the panel position, then creates the controls. Each
            /// control gets a delegate to the same RadioSetup instance, so they share its state.
            /// </summary>
            public VolumeControl(AudioSelectorPanel panel, string name, RadioIDEnum? radioId, int position, GlobalEntityEnum recSwitch, GlobalEntityEnum latchSwitch, GlobalEntityEnum recIndicator, GlobalEntityEnum volumeInput, GlobalEntityEnum? sendSwitch = null, GlobalEntityEnum? sendIndicator = null, GlobalEntityEnum? callIndicator = null)
            {
                // The setup fields are filled before any delegate is created, so every callback
                // sees the panel, the owner and the radio ID.
                var setup = new RadioSetup();
                setup.RadioId = radioId;
                setup.Panel = panel;
                setup.SendEntity = sendSwitch;
                setup.CallEntity = callIndicator;
                setup.Owner = this;
                this.radioId = setup.RadioId;
                // ForPosition lets one set of enum names serve all four panels. Each ID is mapped
                // before EntityLookup.Resolve is called on it.
                recSwitch = ForPosition(recSwitch, position);
                recIndicator = ForPosition(recIndicator, position);
                volumeInput = ForPosition(volumeInput, position);
                // Optional entities stay null when absent; only present ones are mapped.
                setup.SendEntity = setup.SendEntity.HasValue ? ForPosition(setup.SendEntity.Value, position) : (GlobalEntityEnum?)null;
                sendIndicator = sendIndicator.HasValue ? ForPosition(sendIndicator.Value, position) : (GlobalEntityEnum?)null;
                latchSwitch = ForPosition(latchSwitch, position);
                setup.CallEntity = setup.CallEntity.HasValue ? ForPosition(setup.CallEntity.Value, position) : (GlobalEntityEnum?)null;
                VolumeEntity = recSwitch;
                string prefix = Prefixes[position];
                volumeScale = new GaugeScale(prefix + name + " volume", ControlGroups.AudioSelector, EntityLookup.Resolve(volumeInput));
                // Only controls tied to a radio ID forward volume changes to
                // setup.OnVolumeChanged.
                if (setup.RadioId.HasValue)
                    volumeScale.ValueChanged += new GaugeScale.BrightnessChangedHandler(setup.OnVolumeChanged);
                // The subscription comes before Initialize, so if initialization raises
                // ValueChanged the handler already receives it.
                volumeScale.Initialize();
                // The lamp pairs the receive switch with its latch switch and reports changes
                // through OnLatchChanged.
                new LatchLamp(prefix + name, EntityLookup.Resolve(recSwitch), EntityLookup.Resolve(latchSwitch), ControlGroups.AudioSelector, new System.Action<bool>(setup.OnLatchChanged));
                new DisarmSwitch(prefix + name, EntityLookup.Resolve(recIndicator), ControlGroups.AudioSelector, new DisarmSwitch.DisarmStateHandler(setup.GetLatchState));
                // The send switch has two states, "Normal" and "Pushed", and its send bar reads
                // setup.GetSendState.
                if (setup.SendEntity.HasValue)
                    new MultiStateSwitch(prefix + name + " send", EntityLookup.Resolve(setup.SendEntity.Value), ControlGroups.AudioSelector, new MultiStateSwitch.ChangeCallback(setup.OnSendChanged), new string[] { "Normal", "Pushed" });
                if (sendIndicator.HasValue)
                    new DisarmSwitch(prefix + name + " send bar", EntityLookup.Resolve(sendIndicator.Value), ControlGroups.AudioSelector, new DisarmSwitch.DisarmStateHandler(setup.GetSendState));
                // The call indicator exists only when a call entity was supplied; it reads
                // setup.GetCallState.
                if (setup.CallEntity.HasValue)
                    new DisarmSwitch(prefix + name + " call",
                        EntityLookup.Resolve(setup.CallEntity.Value),
                        ControlGroups.AudioSelector,
                        new DisarmSwitch.DisarmStateHandler(setup.GetCallState));
            }

            /// <summary>
            /// Called by the panel constructor, which uses it to latch COM1.
            /// </summary>
            internal void Latch()
            {
                IsLatched = true;
            }

            private sealed partial class RadioSetup
            {
                /// <summary>
                /// Copied from the VolumeControl constructor arguments; SendEntity and CallEntity
                /// are overwritten with their position-mapped values.
                /// </summary>
                public RadioIDEnum? RadioId;
                public VolumeControl Owner;
                public AudioSelectorPanel Panel;
                public GlobalEntityEnum? SendEntity;
                public GlobalEntityEnum? CallEntity;
            }
        }

        private sealed partial class SharedCallbacks
        {
            /// <summary>
            /// Null until the first panel is constructed, after which every later panel reuses it.
            /// </summary>
            public static MultiStateSwitch.ChangeCallback SharedHandler;
            public static readonly SharedCallbacks Instance = new SharedCallbacks();
        }
    }
}
