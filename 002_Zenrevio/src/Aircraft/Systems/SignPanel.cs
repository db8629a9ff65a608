/*
 * Builds the overhead seatbelt and no-smoking signs, each as a SignEntry stored under its
 * SignKind. Every entry ties an Off/Auto/On switch, a lamp annunciator, a delayed power condition
 * and an audio cue to the same two buses. Small holder classes (PanelContext, SignContext,
 * SwitchContext) carry the values the delegates need, so the switch callback, the lamp check and
 * the power check all read shared objects when they are invoked. The lamp and IsActive both go
 * through each entry's activeCheck field, which is assigned only once that entry's switch exists.
 */
using System.Collections.Generic;

namespace Aircraft_Systems
{
    internal partial class SignPanel
    {
        /// <summary>
        /// Keyed by SignKind; the constructor assigns each of the two kinds once, so the map holds
        /// exactly two entries.
        /// </summary>
        private readonly Dictionary<SignKind, SignEntry> signs;

        public SignPanel(AircraftBridge bridge)
        {
            // The bridge is held in a PanelContext so the delegates passed below read it each time
            // they are invoked, not only during construction.
            PanelContext context = new PanelContext();
            context.panel = bridge;

            Dictionary<SignKind, SignEntry> entries = new Dictionary<SignKind, SignEntry>();
            // Both signs take the first primary and first secondary bus as sources and share one
            // sound file. They differ in name, entities and the panel-level check passed last:
            // seatbelt gets IsSourcePowered, no-smoking gets IsPanelOn.
            entries[SignKind.Seatbelt] = new SignEntry(SignKind.Seatbelt, "Seatbelt", "signs.wav", ObdeTro.GlobalEntityEnum.B_SEATBELT_SIGN, ObdeTro.GlobalEntityEnum.S_OH_SEATBELT, new EntityBinding[]
            {
                context.panel.Electrical.PrimaryBuses[0],
                context.panel.Electrical.SecondaryBuses[0]
            }, new SignEntry.ActiveCheck(context.IsSourcePowered));

            entries[SignKind.Nosmoking] = new SignEntry(SignKind.Nosmoking, "No Smoking", "signs.wav", ObdeTro.GlobalEntityEnum.B_NO_SMOKING_SIGN, ObdeTro.GlobalEntityEnum.S_OH_NO_SMOKING, new EntityBinding[]
            {
                context.panel.Electrical.PrimaryBuses[0],
                context.panel.Electrical.SecondaryBuses[0]
            }, new SignEntry.ActiveCheck(context.IsPanelOn));

            this.signs = entries;
        }

        private partial class SignEntry : EntityBinding
        {
            private readonly SignKind kind;

            private readonly DelayedCondition condition;

            private readonly GuardedExecution audio;

            private readonly SignEntry.ActiveCheck activeCheck;

            private bool modeOff;

            private bool modeOn;

            private bool cuePlayed;

            internal SignEntry(SignKind kind, string name, string soundFile, ObdeTro.GlobalEntityEnum signEntity, ObdeTro.GlobalEntityEnum switchEntity, EntityBinding[] sources, SignEntry.ActiveCheck activeCheckSource)
            {
                // SignContext keeps the constructor arguments together with this entry, so the
                // lamp check can reach back into the entry's activeCheck field.
                SignEntry.SignContext signContext = new SignEntry.SignContext();
                signContext.sources = sources;
                signContext.activeCheckSource = activeCheckSource;
                signContext.owner = this;

                SignEntry.SwitchContext switchContext = new SignEntry.SwitchContext();
                switchContext.context = signContext;

                this.kind = kind;
                // The delayed condition polls the source-power check through the shared context;
                // IsConditionMet only reads its current result.
                this.condition = new DelayedCondition(new DelayedCondition.ConditionCheck(switchContext.context.IsSourcePowered));
                this.audio = new GuardedExecution(name + " Audio", soundFile, false, null, true);

                // The annunciator is not kept in a field. Its state check calls IsOwnerActive,
                // which invokes activeCheck, and that field is still null until the last line of
                // this constructor runs.
                new Annunciator(name + " sign", ControlGroups.Overhead, EntityLookup.Get(signEntity), new Annunciator.StateCheck(switchContext.context.IsOwnerActive));
                // Position changes go to SetMode on the shared context. The switch is also stored
                // in switchContext so IsLit can consult it.
                switchContext.indicator = new MultiStateSwitch(name, EntityLookup.Get(switchEntity), ControlGroups.Overhead, new MultiStateSwitch.ChangeCallback(switchContext.context.SetMode), new string[]
                {
                    "Off",
                    "Auto",
                    "On"
                });

                // Assigned last because IsLit depends on the switch created above. IsActive and
                // the annunciator both use this delegate, not the activeCheckSource argument.
                this.activeCheck = new SignEntry.ActiveCheck(switchContext.IsLit);
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool IsActive()
            {
                return this.activeCheck();
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            private bool IsConditionMet()
            {
                return this.condition.IsConditionMet;
            }

            private sealed partial class SignContext
            {
                public EntityBinding[] sources;

                public SignEntry owner;

                public SignEntry.ActiveCheck activeCheckSource;

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                public SignContext()
                {
                }

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                internal bool IsOwnerActive()
                {
                    // Reads the field at call time, so it sees the delegate assigned at the end of
                    // the SignEntry constructor.
                    return this.owner.activeCheck();
                }
            }

            private sealed partial class SwitchContext
            {
                public IAircraftSource indicator;

                public SignEntry.SignContext context;

                [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
                public SwitchContext()
                {
                }
            }

            internal delegate bool ActiveCheck();
        }

        private sealed partial class PanelContext
        {
            public AircraftBridge panel;

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            public PanelContext()
            {
            }

            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            internal bool IsPanelOn()
            {
                return this.panel.IsPanelPowered;
            }
        }

        private enum SignKind
        {
            Seatbelt,
            Nosmoking
        }
    }
}
