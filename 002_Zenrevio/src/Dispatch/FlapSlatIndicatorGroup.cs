/*
 * Builds the red transit lamp, the green extended lamp and, when requested, a green full-extended
 * lamp for one numbered flap or slat group in the LEDevices category. The constructor copies its
 * entity ids and indicator source into a FlapSlatContext and gives each lamp one of that context's
 * state getters. The lamps therefore read their state through the context, which holds a
 * back-reference to this group.
 */
using CyvoTor;
using ProsimModels;
using ObdeTro;
using System.Runtime.CompilerServices;

namespace Dispatch;

internal partial class FlapSlatIndicatorGroup : IPanelHost
{
    private double? lastPressure;

    private int channel;

    private bool isSlats;

    private bool inTransit;

    private static bool sharedFlag;

    /// <summary>
    /// The number only labels the panel and the lamps. channelNumber and slats are kept in fields,
    /// and the remaining arguments go into the context.
    /// </summary>
    internal FlapSlatIndicatorGroup(int number, int channelNumber, IEntryProvider indicator, bool slats, bool hasFullExtended, GlobalEntityEnum transitEntity, GlobalEntityEnum extendedEntity, GlobalEntityEnum fullExtendedEntity, IPanelHost host)
    {
        FlapSlatContext context = new FlapSlatContext();
        context.transitEntity = transitEntity;
        context.indicator = indicator;
        context.extendedEntity = extendedEntity;
        context.hasFullExtended = hasFullExtended;
        context.fullExtendedEntity = fullExtendedEntity;
        context.owner = this;
        channel = channelNumber;
        isSlats = slats;
        // For slats true and number 2, the panel name is "LEDevices Slats 2" and the lamps are
        // "Slats transit 2" and "Slats extended 2".
        string text = (slats ? "Slats" : "Flaps");
        panelName = "LEDevices " + text + " " + number;
        _ = new ColoredIndicator(text + " transit " + number, EntityIds.Resolve(context.transitEntity), Categories.LeDevices, host, new ColoredIndicator.StateGetter(context.GetTransitState), BeldaLor.IndicatorColor.RED);
        _ = new ColoredIndicator(text + " extended " + number, EntityIds.Resolve(context.extendedEntity), Categories.LeDevices, host, new ColoredIndicator.StateGetter(context.GetExtendedState), BeldaLor.IndicatorColor.GREEN);
        // Without hasFullExtended, fullExtendedEntity is stored but never resolved, and only two
        // lamps are created.
        if (context.hasFullExtended)
        {
            _ = new ColoredIndicator(text + " fullExtended " + number, EntityIds.Resolve(context.fullExtendedEntity), Categories.LeDevices, host, new ColoredIndicator.StateGetter(context.GetFullExtendedState), BeldaLor.IndicatorColor.GREEN);
        }
    }

    private sealed partial class FlapSlatContext
    {
        public GlobalEntityEnum transitEntity;

        public IEntryProvider indicator;

        public FlapSlatIndicatorGroup owner;

        public GlobalEntityEnum extendedEntity;

        public bool hasFullExtended;

        public GlobalEntityEnum fullExtendedEntity;
    }
}
