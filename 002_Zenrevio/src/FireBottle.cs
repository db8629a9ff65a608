/*
 * Represents one of three fire bottles, selected by index (0 left, 1 right, 2 APU). The index
 * decides the bottle's name, which buses power its two lamps, and which entity IDs the lamps use
 * and bind to. A shared LampContext gives both lamp getters the bottle and its power source.
 */
using System;
using AlteLin;

internal partial class FireBottle : Element
{

    private NetworkElement dischargedFailure;

    private Aircraft aircraft;

    private int bottleIndex;

    private DateTime dischargeTime = DateTime.MinValue;

    private bool IsApuBottle
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            // Index 2 is the APU bottle, matching the naming in the constructor.
            return bottleIndex == 2;
        }
    }

    public FireBottle(Aircraft aircraft, int index, PowerSource source) : base("Fire bottle")
    {
        // The context carries the owner and source, so the lamp state getters can reach both.
        LampContext context = new LampContext();
        context.Source = source;
        context.Owner = this;
        this.aircraft = aircraft;
        bottleIndex = index;
        // Index 1 gives "R bottle", index 0 gives "L bottle", and any other index gives "APU
        // bottle".
        string bottleName = ((index == 1) ? "R" : ((index != 0) ? "APU" : "L")) + " bottle";
        // This failure has no entity ID of its own; the bottle name tells the failures apart.
        dischargedFailure = new NetworkElement(bottleName + " discharged", null, new CyvoTor.ATA(new short[] { 26 }), "The " + bottleName + " has discharged.", "Fire bottle discharged", bottleName, new Interop.GenerationMode[0]);
        // Only the left bottle's discharged lamp uses power bus 0. The right and APU bottles use
        // bus 4.
        Element daCheck = aircraft.ActiveMode.PowerBuses[(index == 0) ? 0 : 4];
        // The APU bottle's green indicator runs from the battery bus. The left and right bottles
        // use power bus 4.
        Element abCheck = (index == 2) ? aircraft.ActiveMode.BatteryBus : aircraft.ActiveMode.PowerBuses[4];
        // These four selections test index 1 first, then 0, with everything else treated as the
        // APU. Each picks that bottle's lamp and link entity IDs.
        ObdeTro.GlobalEntityEnum dischargedEntity = (ObdeTro.GlobalEntityEnum)((index != 1) ? ((index != 0) ? 77 : 71) : 70);
        ObdeTro.GlobalEntityEnum dischargedLinkEntity = (ObdeTro.GlobalEntityEnum)((index != 1) ? ((index != 0) ? 1429 : 1427) : 1428);
        ObdeTro.GlobalEntityEnum indicatorEntity = (ObdeTro.GlobalEntityEnum)((index != 1) ? ((index != 0) ? 78 : 79) : 80);
        ObdeTro.GlobalEntityEnum indicatorLinkEntity = (ObdeTro.GlobalEntityEnum)((index != 1) ? ((index != 0) ? 1432 : 1430) : 1431);
        // The discharged lamp depends on daCheck and is also bound to its link entity.
        new IndicatorLamp(bottleName + " discharged", EntityResolver.ToEntityId(dischargedEntity), PanelCategory.Fire, daCheck, new IndicatorLamp.IndicatorStateGetter(context.GetDischargeState)).BindEntity(EntityResolver.ToEntityId(dischargedLinkEntity), false);
        new IndicatorLamp(bottleName + " indicator", EntityResolver.ToEntityId(indicatorEntity), PanelCategory.Fire, abCheck, new IndicatorLamp.IndicatorStateGetter(context.GetIndicatorState), BeldaLor.IndicatorColor.GREEN).BindEntity(EntityResolver.ToEntityId(indicatorLinkEntity), false);
    }

    private sealed partial class LampContext
    {
        public FireBottle Owner;

        public PowerSource Source;
    }
}
