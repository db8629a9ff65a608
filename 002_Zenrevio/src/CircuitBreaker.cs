/*
 * A two-position breaker switch with positions "Pulled" and "Normal" that logs relay input, can
 * attach a popped network element plus a gate popup, and records every constructed instance in a
 * static list. Create hands a factory to MultiStateSwitch.Register; the factory builds the breaker
 * and appends it to MultiStateSwitch.Created. The static helpers search Instances by label and
 * position. Initialize must run after the breakers are built, because it reads Instances.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using AlteLin;

public class CircuitBreaker : MultiStateSwitch {
    public bool Tripped;
    public double Capacity;
    public string Label;
    public bool HasPopup;
    public NetworkElement PoppedElement;
    public GateElement Popup;

    public bool IsPulled => GetId() == 0;

    public CircuitBreaker(string name, BeldaLor.GlobalEntityId id, double capacity, string label, bool tripped, BeldaLor.GlobalEntityId popupId, BeldaLor.GlobalEntityId networkId, bool hasPopup = true)
    : base(name, id, ElementCategory.CircuitBreaker, 1, new string[] { "Pulled", "Normal" }) {
        Tripped = tripped;
        Capacity = capacity;
        Label = label;
        HasPopup = hasPopup;
        // Bypass starts set exactly when no popup is requested, which arms the one-time pulse in
        // Refresh.
        IsBypassed = !hasPopup;

        if (popupId != null) {
            // Example: "PANEL A1" gives section "PANEL" and notes "A1". A single word "A1" gives
            // section "CB" and notes "A1". Any words past the second are dropped.
            string[] s2 = label.Split(' ');
            string s3 = s2.Length == 1 ? "CB" : s2[0];
            string s4 = s2.Length == 1 ? label : s2[1];
            if (hasPopup) {
                PoppedElement = new NetworkElement("CB " + name, networkId, new CyvoTor.ATA(new short[] { 31, 10 }), "CB " + name + " popped", s3, s4, Array.Empty<Dependency>()) { Section = s3, Notes = s4 };
                Popup = new GateElement(name + " cb popup", ElementCategory.CircuitBreaker, popupId, new GateElement.GateStateQuery(ShouldPopup));
                // Any update to the popped element selects index 1 on this breaker.
                PoppedElement.Updated += new NetworkElement.ElementChangedHandler(OnPopupUpdated);
            }
        }
        Instances.Add(this);
    }

    public static Element Create(string name, BeldaLor.GlobalEntityId id, double capacity, string label, Element parent, bool tripped = true, BeldaLor.GlobalEntityId popupId = null, BeldaLor.GlobalEntityId networkId = null, bool hasPopup = true) => MultiStateSwitch.Register(Switches, name, id, ElementCategory.CircuitBreaker, new short[] { 31, 10 }, label, 1, new string[] { "Pulled", "Normal" }, Array.Empty<Dependency>(), parent, ControlMode.Default, DefaultPriority, false, (new Func<CircuitBreaker>(() => {
            var breaker = new CircuitBreaker(name, id, capacity, label, tripped, popupId, networkId, hasPopup);
            (MultiStateSwitch.Created ?? (MultiStateSwitch.Created = new List<SwitchBase>())).Add(breaker);
            return breaker;
        })())).Element;

    public override void SetIndicator(int index, bool on, string source, bool force = false) {
        // Unless the call is forced, input is ignored while any fault level is present.
        if (!force && GetFaultLevel() != 0) {
            return;
        }
        else if (!AcceptsInput(on)) {
            return;
        }
        else if (index == 1) {
            if (on) {
                Log("Relay", Label, "Pulled ON", "");
                SetPosition(1);
            }
            else {
                Log("Relay", Label, "Normal!", "");
                SetPosition(0);
            }
        }
    }

    public override OutputCategory CreateSnapshot() => OutputCategory.CircuitBreakers;

    private bool ShouldPopup() {
        // With no fault, the configured popup setting decides; any fault forces the popup.
        if (GetFaultLevel() == 0) {
            return GetConfiguration().PopupEnabled[ElementCategory.CircuitBreaker];
        }
        return true;
    }

    public override void Refresh() {
        // Clearing the bypass flag makes the pulse fire once. The return to position 0 happens 500
        // ms later on a background thread, so Refresh does not block.
        if (IsBypassed && Value < GetThreshold() + Capacity) {
            SetPosition(1);
            IsBypassed = false;
            Thread thread = new System.Threading.Thread(() => {
                Thread.Sleep(500);
                SetPosition(0);
            });

            thread.IsBackground = true;
            thread.Start();
            return;
        }
    }

    private void OnPopupUpdated() => SelectIndex(1);

    /// <summary>
    /// True when a breaker with this label has Value 0.
    /// </summary>
    public static bool IsSupported(string label)
        => Instances.Any(x => x.Label == label && x.Value == 0);

    public static bool IsRecognized(string label)
        => Instances.Any(x => x.Label == label && x.Value == 1);

    public static void Initialize()
        => Instances.ForEach(x => { if (x.IsPulled && x.ShouldPopup()) x.SelectIndex(1); });

    /// <summary>
    /// Writes one '/'-separated entity path per line for each pulled breaker.
    /// </summary>
    public static string GetDescription() {
        var sb = new System.Text.StringBuilder();
        Instances.ForEach(x => {
            if (x.IsPulled)
                sb.AppendLine(x.EntityId.ToPath(false, '/'));
        });
        return sb.ToString();
    }

    /// <summary>
    /// Each constructor call appends here, and the code never removes entries.
    /// </summary>
    public static List<CircuitBreaker> Instances = new List<CircuitBreaker>();
}
