/*
 * Runs a single-instance WCF service that tracks the state of cockpit elements for panel clients.
 * The constructor registers the instance as DeviceElement.ActiveClient and takes every switch,
 * lamp, analog value, gate and gauge that passes ElementFilters. For each one it attaches a change
 * handler and passes the element's current value to RecordState. Radios, the controls value list
 * and the navigation display's VOR values are wired the same way, then a background updater thread
 * starts. All handlers share one ConstructorScope whose owner field points back to this client,
 * and getInitialState hands callers a locked copy of the states map.
 */
using CyvoTor;
using BeldaLor;
using ObdeTro;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.Threading;

[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, AddressFilterMode = AddressFilterMode.Any, MaxItemsInObjectGraph = 1000000000)]
internal partial class PanelClient : IHostLifecycle, IPanels
{
    private static PanelClient instance;
    private Thread updaterThread;
    /// <summary>
    /// One FIFO queue of PendingState entries per entity id, so several pending values for the same
    /// id stay in arrival order.
    /// </summary>
    private Dictionary<GlobalEntityId, Queue<PendingState>> pendingStates = new Dictionary<GlobalEntityId, Queue<PendingState>>();
    private List<GlobalEntityId> changedIds = new List<GlobalEntityId>();
    private ObservableCollection<PanelSubscription> subscribers = new ObservableCollection<PanelSubscription>();
    /// <summary>
    /// Latest integer state per entity id; getInitialState locks this map itself, so code that
    /// writes it should take the same lock.
    /// </summary>
    private Dictionary<GlobalEntityId, int> states = new Dictionary<GlobalEntityId, int>();
    private Queue<panelUpdate> panelUpdates = new Queue<panelUpdate>();
    /// <summary>
    /// Starts unsignaled, so a waiter blocks until the first Set; each Set releases one waiter and
    /// then resets itself.
    /// </summary>
    private AutoResetEvent updateSignal = new AutoResetEvent(initialState: false);

    public PanelClient()
    {
        // This one object is shared by every handler created below, giving them all the same route
        // back to this client and to the navigation panel.
        ConstructorScope scope = new ConstructorScope
        {
            owner = this
        };
        DeviceElement.ActiveClient = this;
        if (ProtocolData.clientLogging)
        {
            AircraftOptions.FeatureFlags.LogClientStart(this);
        }
        // The foreach casts each filtered element to MultiStateSwitch, so any element that reports
        // SWITCH must really be one, or the loop throws InvalidCastException.
        foreach (MultiStateSwitch element in ((IEnumerable<DeviceElement>)DeviceElement.GetAll()).Where(ElementFilters.Instance.IsSwitch).Where(ElementFilters.Instance.AcceptsSwitch))
        {
            SwitchHandler handler = new SwitchHandler
            {
                Scope = scope,
                Switch = element
            };
            // The handler is attached before the current state is read, so a change that lands
            // between these two lines still reaches the handler.
            element.StateChanged += new MultiStateSwitch.StateChangedHandler(handler.OnStateChanged);
            RecordState(element, element.GetId(), false);
        }
        foreach (IndicatorLamp element in ((IEnumerable<DeviceElement>)DeviceElement.GetAll()).Where(ElementFilters.Instance.IsIndicator).Where(ElementFilters.Instance.AcceptsIndicator))
        {
            IndicatorHandler handler = new IndicatorHandler
            {
                Scope = scope,
                Lamp = element
            };
            element.StateChanged += new IndicatorLamp.IndicatorStateChangedHandler(handler.OnStateChanged);
            // Lamps record under the element with its State, while switches record under the
            // element with GetId.
            RecordState(element, element.State, false);
        }
        foreach (AnalogValueElement element in ((IEnumerable<DeviceElement>)DeviceElement.GetAll()).Where(ElementFilters.Instance.IsAnalog).Where(ElementFilters.Instance.AcceptsAnalog))
        {
            AnalogHandler handler = new AnalogHandler
            {
                Scope = scope,
                Element = element
            };
            handler.Element.ValueChanged += new AnalogValueElement.ValueChangedHandler(handler.OnValueChanged);
            RecordState(handler.Element.EntityId, handler.Element.GetCurrentValue(), false);
        }
        foreach (GateElement element in ((IEnumerable<DeviceElement>)DeviceElement.GetAll()).Where(ElementFilters.Instance.IsGate).Where(ElementFilters.Instance.AcceptsGate))
        {
            GateHandler handler = new GateHandler
            {
                Scope = scope,
                Gate = element
            };
            handler.Gate.StateChanged += new GateElement.GateChangedHandler(handler.OnStateChanged);
            // A gate is stored as 1 when on and 0 when off.
            RecordState(handler.Gate.EntityId, handler.Gate.IsOn() ? 1 : 0, false);
        }
        foreach (GaugeElement element in ((IEnumerable<DeviceElement>)DeviceElement.GetAll()).Where(ElementFilters.Instance.IsGauge).Where(ElementFilters.Instance.AcceptsGauge))
        {
            GaugeHandler handler = new GaugeHandler
            {
                Scope = scope,
                Gauge = element
            };
            handler.Gauge.ValueChanged += new GaugeElement.ValueChangedHandler(handler.OnValueChanged);
            // Math.Round defaults to round-half-to-even, so a gauge value of 2.5 is recorded as 2
            // and 3.5 as 4.
            RecordState(handler.Gauge.EntityId, (int)Math.Round(handler.Gauge.GetCurrentValue()), false);
        }
        // Changes to the controls value list go to this client's own OnValuesChanged rather than
        // to a per-element handler.
        Aircraft.Instance.ActiveMode.Controls.ValueList.ValuesChanged += new MultiValueElement.ValuesChangedHandler(OnValuesChanged);
        // The panel is stored on the scope before its VOR handler is attached, so
        // scope.OnVorValuesChanged already has it when the first event arrives.
        scope.navigationPanel = Aircraft.Instance.NavDisplay;
        scope.navigationPanel.vorDisplay.Values.ValuesChanged += new MultiValueElement.ValuesChangedHandler(scope.OnVorValuesChanged);
        foreach (ParentSystem radio in Aircraft.Instance.RadioInfos.Values)
        {
            RadioHandler handler = new RadioHandler
            {
                Scope = scope,
                PrimaryId = radio.PrimaryEntity,
                SecondaryId = radio.SecondaryEntity,
                Radio = radio
            };
            radio.PrimaryChanged += new ParentSystem.RadioChangedHandler(handler.OnPrimaryChanged);
            // PrimaryEntity.Value throws if the radio has no primary entity, so every radio must
            // have one, while the secondary one is optional.
            RecordState(EntityResolver.ToEntityId(radio.PrimaryEntity.Value), radio.PrimaryValue, false);
            // SecondaryId was copied from radio.SecondaryEntity, so this skips both the secondary
            // state and its subscription for radios with only one entity.
            if (handler.SecondaryId.HasValue)
            {
                RecordState(EntityResolver.ToEntityId(radio.SecondaryEntity.Value), radio.SecondaryValue, false);
                radio.SecondaryChanged += new ParentSystem.RadioChangedHandler(handler.OnSecondaryChanged);
            }
        }
        // As a background thread it does not keep the process alive once the foreground threads
        // end.
        updaterThread = new Thread(RunUpdater)
        {
            IsBackground = true,
            Name = "Panel client updater"
        };
        updaterThread.Start();
    }

    /// <summary>
    /// Returns a copy of the map taken under its lock, so the reply is not serialized while the
    /// handlers change the map.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Dictionary<GlobalEntityId, int> getInitialState()
    {
        lock (states) return new Dictionary<GlobalEntityId, int>(states);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void guard()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Dictionary<GlobalEntityId, double> getInitialStateDouble()
    {
        // Always a new empty map, so callers of this method receive no values.
        return new Dictionary<GlobalEntityId, double>();
    }

    /// <summary>
    /// Links a client callback to a named panel; the id lists are filled in later and are null
    /// until then.
    /// </summary>
    internal class PanelSubscription
    {
        public IPanelCallback Callback;

        public string PanelName;

        public List<GlobalEntityId> SubscribedIds;

        public List<GlobalEntityId> ValueIds;

        public PanelSubscription(IPanelCallback callback, string panelName)
        {
            Callback = callback;
            PanelName = panelName;
            // A null SubscribedIds marks a subscription whose id list has not been given yet, as
            // distinct from an empty list.
            SubscribedIds = null;
        }
    }

    private sealed partial class ConstructorScope
    {
        /// <summary>
        /// Set once in the constructor, before the VOR values handler is attached.
        /// </summary>
        public NavigationPanel navigationPanel;

        /// <summary>
        /// The way back from every handler to the PanelClient that created it.
        /// </summary>
        public PanelClient owner;
    }

    private sealed partial class SwitchHandler
    {
        public MultiStateSwitch Switch;

        /// <summary>
        /// The shared scope, through which the handler reaches the owning client.
        /// </summary>
        public ConstructorScope Scope;
    }

    private sealed partial class IndicatorHandler
    {
        public IndicatorLamp Lamp;

        public ConstructorScope Scope;
    }

    private sealed partial class AnalogHandler
    {
        public AnalogValueElement Element;

        public ConstructorScope Scope;
    }

    private sealed partial class GateHandler
    {
        public GateElement Gate;

        public ConstructorScope Scope;
    }

    private sealed partial class GaugeHandler
    {
        public GaugeElement Gauge;

        public ConstructorScope Scope;
    }

    private sealed partial class RadioHandler
    {
        /// <summary>
        /// Copied from the radio's primary entity when the handler is built.
        /// </summary>
        public GlobalEntityEnum? PrimaryId;

        public ParentSystem Radio;

        /// <summary>
        /// Null for radios without a secondary entity; the constructor checks it before subscribing
        /// to SecondaryChanged.
        /// </summary>
        public GlobalEntityEnum? SecondaryId;

        public ConstructorScope Scope;
    }

    [Serializable]
    private sealed partial class ElementFilters
    {
        /// <summary>
        /// The single filter object whose methods the constructor passes as Where predicates.
        /// </summary>
        public static readonly ElementFilters Instance = new ElementFilters();

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool IsSwitch(DeviceElement element)
        {
            // Each Is method tests only the reported element type; the constructor applies the
            // matching Accepts filter as a separate second step.
            return element.GetElementType() == IOElementType.SWITCH;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool IsIndicator(DeviceElement element)
        {
            return element.GetElementType() == IOElementType.INDICATOR;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool IsAnalog(DeviceElement element)
        {
            return element.GetElementType() == IOElementType.ANALOG;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool IsGate(DeviceElement element)
        {
            return element.GetElementType() == IOElementType.GATE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool IsGauge(DeviceElement element)
        {
            return element.GetElementType() == IOElementType.GAUGE;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal PackageInfo ToPackageInfo(PanelSubscription subscription)
        {
            // Every subscription maps to a BrasaTor package named after its panel, so two
            // subscriptions with the same panel name give equal package data.
            return new PackageInfo(PackageEnum.BrasaTor, subscription.PanelName);
        }
    }

    /// <summary>
    /// A queued state for one entity: the integer value together with a message string.
    /// </summary>
    private struct PendingState
    {
        public int Value;

        public string Message;
    }
}
