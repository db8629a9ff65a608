/*
 * Builds the seatbelt and no-smoking cabin sign entries and keys them by sign kind. Each entry
 * ties together a button gate, an Off/Auto/On switch on an overhead light, a debouncer and an
 * audio element. Both entries use the same sound file and the aircraft's first speaker and
 * saturation elements as drives. Each entry also gets its own readiness probe.
 */
using System.Collections.Generic;
using ObdeTro;

internal partial class CabinSignSet
{
    private readonly Dictionary<SignKind, SignEntry> dict;

    public CabinSignSet(Aircraft c)
    {
        var e = new Dictionary<SignKind, SignEntry>();

        // The lambda calls IsCabinReady each time the probe runs, so readiness is read live rather
        // than fixed at construction.
        e[SignKind.Seatbelt] = new SignEntry(SignKind.Seatbelt, "Seatbelt", "signs.wav", GlobalEntityEnum.B_SEATBELT_SIGN, GlobalEntityEnum.S_OH_SEATBELT, new Element[] { c.ActiveMode.Speaker[0], c.ActiveMode.Saturation[0] }, () => IsCabinReady(c));

        // No Smoking checks the aircraft's IsValid2 flag on every call instead of the cabin-ready
        // check.
        e[SignKind.Nosmoking] = new SignEntry(SignKind.Nosmoking, "No Smoking", "signs.wav", GlobalEntityEnum.B_NO_SMOKING_SIGN, GlobalEntityEnum.S_OH_NO_SMOKING, new Element[] { c.ActiveMode.Speaker[0], c.ActiveMode.Saturation[0] }, () => c.IsValid2);

        dict = e;
    }

    private enum SignKind
    {
        Seatbelt,
        Nosmoking
    }

    private partial class SignEntry : Element
    {
        private readonly SignKind kind;
        private readonly Debouncer debouncer;
        private readonly AudioElement audio;
        private readonly ActiveProbe activeProbe;
        private bool off2, off3, off4;

        internal SignEntry(SignKind type, string dictKey, string file, GlobalEntityEnum button, GlobalEntityEnum light, Element[] drives, ActiveProbe state)
        {
            kind = type;
            // The debouncer's condition closes over drives and state, so it is re-evaluated
            // against current values.
            debouncer = new Debouncer(() => CanActivate(drives, state));
            audio = new AudioElement($"{dictKey} Audio", file, false, null, true, 1);

            // The gate gets a lambda rather than activeProbe itself, because the field is still
            // null here. The lambda reads the field only when called, after the field is set
            // below.
            new GateElement($"{dictKey} sign", Common.sec, EntityResolver.ToEntityId(button), () => activeProbe());

            // Every switch move passes the old and new state to SetLevels, along with the same
            // drives and probe.
            MIPSwitch switchItem = new MultiStateSwitch(dictKey, EntityResolver.ToEntityId(light),
                Common.sec, (oldState, newState) => SetLevels(drives, state, oldState, newState), new string[] { "Off", "Auto", "On" });

            // This is set last because it needs switchItem.
            activeProbe = () => IsSwitchActive(switchItem, drives, state);
        }

        internal bool CheckActive()
        {
            return activeProbe.Invoke();
        }

        private bool IsDebounced()
        {
            return debouncer.IsTriggered;
        }

        internal delegate bool ActiveProbe();
    }
}
