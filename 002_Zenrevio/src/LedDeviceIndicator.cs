/*
 * Builds one leading-edge device indicator for a slat or a flap, made of two or three overhead
 * lamps that share one power source and one test switch. The constructor fills a single
 * StateContext with the transit, extended and optional full-extended entities, the test switch and
 * the owner. It then binds each lamp's state getter to a method of that context, so all lamps of
 * one indicator read the same data. FlushBuffers and the three getters hand their work to
 * delegates fetched by key from Module1.Invoke, and any exception passes through unchanged.
 */
using System.Linq;
using AlteLin;

internal class LedDeviceIndicator : Element
{
    private double? lastUpdateTime = null;
    /// <summary>
    /// Which side the indicator belongs to; LedDevicePanel passes 0 or 1.
    /// </summary>
    private int side;
    /// <summary>
    /// True for slats and false for flaps; it picks the name prefix below.
    /// </summary>
    private bool isSlat;
    private bool latched;
    private static bool sharedState;

    internal LedDeviceIndicator(int index, int side, MultiStateSwitch testSwitch, bool isSlat, bool hasFullExtended, ObdeTro.GlobalEntityEnum transitEntity, ObdeTro.GlobalEntityEnum extendedEntity, ObdeTro.GlobalEntityEnum fullExtendedEntity, Element powerSource)
    {
        // There is one context per indicator, and the lamps created below keep delegates to its
        // methods, so changing these fields later changes what every lamp of this indicator
        // reports.
        LedDeviceIndicator.StateContext context = new LedDeviceIndicator.StateContext();
        context.transitEntity = transitEntity;
        context.control = testSwitch;
        context.extendedEntity = extendedEntity;
        context.hasFullExtended = hasFullExtended;
        context.fullExtendedEntity = fullExtendedEntity;
        context.owner = (this);
        this.side = side;
        this.isSlat = isSlat;
        string deviceType = isSlat ? "Slats" : "Flaps";
        // For example, a slat with index 3 gets the name "LEDevices Slats 3", and its lamps get
        // names such as "Slats transit 3".
        this.ElementName = string.Concat(new object[]
        {
            "LEDevices ",
            deviceType,
            " ",
            index
        });
        new IndicatorLamp(string.Concat(new object[]
        {
            deviceType,
            " transit ",
            index
        }), EntityResolver.ToEntityId(context.transitEntity), ElementCategory.Overhead, powerSource, new IndicatorLamp.IndicatorStateGetter(context.GetTransitState), BeldaLor.IndicatorColor.RED);
        new IndicatorLamp(string.Concat(new object[]
        {
            deviceType,
            " extended ",
            index
        }), EntityResolver.ToEntityId(context.extendedEntity), ElementCategory.Overhead, powerSource, new IndicatorLamp.IndicatorStateGetter(context.GetExtendedState), BeldaLor.IndicatorColor.GREEN);
        // Only slats get a third lamp; flap indicators are built with hasFullExtended false and
        // I_NONE, so their fullExtendedEntity never becomes a lamp.
        if (context.hasFullExtended)
        {
            new IndicatorLamp(string.Concat(new object[]
            {
                deviceType,
                " fullExtended ",
                index
            }), EntityResolver.ToEntityId(context.fullExtendedEntity), ElementCategory.Overhead, powerSource, new IndicatorLamp.IndicatorStateGetter(context.GetFullExtendedState), BeldaLor.IndicatorColor.GREEN);
        }
    }

    public override void FlushBuffers(double value)
    {
        // Calls the handler stored under key 903 with this indicator and the value; the catch only
        // rethrows, which keeps the original stack trace.
        try
        {
            ((UpdateHandler)Module1.Invoke.Invoke(903))(this, value);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Holds the per-indicator inputs that the lamp getters need; its fields are public so the
    /// constructor can fill them one by one.
    /// </summary>
    private sealed class StateContext
    {
        private delegate CyvoTor.IndicatorState TransitStateGetter(LedDeviceIndicator.StateContext context);

        private delegate CyvoTor.IndicatorState ExtendedStateGetter(LedDeviceIndicator.StateContext context);

        private delegate CyvoTor.IndicatorState FullExtendedStateGetter(LedDeviceIndicator.StateContext context);

        public ObdeTro.GlobalEntityEnum transitEntity;

        public MultiStateSwitch control;

        public LedDeviceIndicator owner;

        public ObdeTro.GlobalEntityEnum extendedEntity;

        public bool hasFullExtended;

        public ObdeTro.GlobalEntityEnum fullExtendedEntity;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public StateContext()
        {
        }

        internal CyvoTor.IndicatorState GetTransitState()
        {
            try
            {
                return ((TransitStateGetter)Module1.Invoke.Invoke(904))(this);
            }
            catch
            {
                throw;
            }
        }

        internal CyvoTor.IndicatorState GetExtendedState()
        {
            try
            {
                return ((ExtendedStateGetter)Module1.Invoke.Invoke(905))(this);
            }
            catch
            {
                throw;
            }
        }

        internal CyvoTor.IndicatorState GetFullExtendedState()
        {
            try
            {
                return ((FullExtendedStateGetter)Module1.Invoke.Invoke(906))(this);
            }
            catch
            {
                throw;
            }
        }
    }

    private delegate void UpdateHandler(LedDeviceIndicator target, double value);
}
