/*
 * Builds the overhead seatbelt and no-smoking signs for an aircraft model. The constructor makes
 * one SignEntry per SignKind, and each entry wires a label, an Off/Auto/On selector, a condition
 * monitor and an audio cue to the model through a SignBinding. Both entries get index 0 of the
 * primary and secondary electrical buses, and they differ only in the delegate that decides their
 * state.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net.Sockets;
using System.IO.Ports;
using System.Security.Cryptography;
using System.Xml.Serialization;

using Phidget21;
using Phidget21.Event;

using ObdeTro;

namespace FlightSimBridge
{
    partial class SignPanel
    {
        private enum SignKind{
    Seatbelt,
    Nosmoking,}

        /// <summary>
        /// Holds one entry per SignKind, filled once in the constructor.
        /// </summary>
        private readonly Dictionary<SignKind, SignEntry> signs;

        public SignPanel(AircraftModel c)
        {
            // The context keeps the model so that the check delegates made below can read it
            // later, when the controls call them.
            var context = new SignContext();
            context.Source = c;
            var entries = new Dictionary<SignKind, SignEntry>();
            entries[SignKind.Seatbelt] = new SignEntry(SignKind.Seatbelt, "Seatbelt", "signs.wav", GlobalEntityEnum.B_SEATBELT_SIGN, GlobalEntityEnum.S_OH_SEATBELT, new BaseSystem[] { context.Source.Electrical.PrimaryBuses[0], context.Source.Electrical.SecondaryBuses[0] }, context.IsSignLit);
            // The no-smoking check reads the model's NoSmokingAuto flag through
            // SignContext.IsSourceReady.
            entries[SignKind.Nosmoking] = new SignEntry(SignKind.Nosmoking, "No Smoking", "signs.wav", GlobalEntityEnum.B_NO_SMOKING_SIGN, GlobalEntityEnum.S_OH_NO_SMOKING, new BaseSystem[] { context.Source.Electrical.PrimaryBuses[0], context.Source.Electrical.SecondaryBuses[0] }, context.IsSourceReady);

            signs = entries;
        }

        private partial class SignEntry : BaseSystem
        {
            private readonly SignKind kind;
            private readonly ConditionMonitor condition;
            private readonly AudioCue audio;
            private readonly SignStateCheck enabledCheck;
            private bool previousLit;
            private bool currentLit;
            private bool soundPending;

            /// <summary>
            /// v is the kind, w is the display name reused for the sign label, selector and audio
            /// cue, x is the sound file, y and z are the label and selector entities, aa is the
            /// buses and ab is the state check.
            /// </summary>
            internal SignEntry(SignKind v, string w, string x, GlobalEntityEnum y, GlobalEntityEnum z, BaseSystem[] aa, SignStateCheck ab)
            {
                var binding = new SignBinding();
                binding.signItems = aa;
                binding.stateCheck = ab;
                binding.owner = this;
                var host = new SignBindingHost();
                host.binding = binding;
                kind = v;
                condition = new ConditionMonitor(host.binding.CanShowSign);
                audio = new AudioCue(w + " Audio", x, false, null, true, 1);

                // The label's callback, IsSignActive, goes through the owner's enabledCheck, so it
                // reports the same value as IsVisible.
                new LabelControl(w + " sign", Availability.Overhead, EntityLookup.Get(y), host.binding.IsSignActive);

                // Selector positions are Off, Auto and On, in that order, and changes go to
                // SetLevels.
                host.selector = new ButtonControl(w, EntityLookup.Get(z), Availability.Overhead, host.binding.SetLevels, new string[] { "Off", "Auto", "On" });

                enabledCheck = host.IsEnabled;
            }

            internal bool IsVisible() => enabledCheck();

            private bool ConditionMet() => condition.IsConditionMet;

            internal delegate bool SignStateCheck();

            private sealed partial class SignBinding
            {
                public BaseSystem[] signItems;
                public SignEntry owner;
                public SignStateCheck stateCheck;

                internal bool IsSignActive() => owner.enabledCheck();
            }

            private sealed partial class SignBindingHost
            {
                public IFlightIdentity selector;
                public SignBinding binding;
            }
        }

        private sealed partial class SignContext
        {
            public AircraftModel Source;

            internal bool IsSourceReady() => Source.NoSmokingAuto;
        }
    }
}
