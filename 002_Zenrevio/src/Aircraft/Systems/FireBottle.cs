/*
 * Binds one fire bottle, selected by index, to a discharge warning and to two overhead disarm
 * switches. Index 0 is the left bottle, 1 the right, and any other index takes the APU names and
 * entities. Both switches take their light state from the warning flag and from whether this is
 * the APU bottle.
 */
namespace Aircraft_Systems
{
    class FireBottle : EntityBinding
    {
        readonly CallbackObject dischargeWarning;
        readonly AircraftBridge systems;
        readonly int index;

        public FireBottle(AircraftBridge systems, int index, IAircraftSource source) : base("Fire bottle")
        {
            this.systems = systems;
            this.index = index;

            // Index 1 gives "R bottle", 0 gives "L bottle", and every other index gives "APU
            // bottle".
            string name = $"{(index == 1 ? "R" : (index == 0) ? "L" : "APU")} bottle";

            this.dischargeWarning = new CallbackObject($"{name} discharged", null, new ActionScope(new short[] { 0x1A }), $"The {name} has discharged.", "Fire bottle discharged", name, new ActionOption[] { });

            // Discharge switch: its parent is element 0 of the array for the left bottle and
            // element 4 for every other index. Its light is always bright for the APU bottle and
            // otherwise follows the discharge warning flag. The trailing call attaches a second
            // entity with false.
            new DisarmSwitch($"{name} discharged", EntityLookup._Rkqa7kAlgxefFQquZIquQodqpzP(index == 1 ? ObdeTro.GlobalEntityEnum.N_OH_FIRE_BOTTUE_R_DISCHARGE : (index == 0) ? ObdeTro.GlobalEntityEnum.N_OH_FIRE_BOTTUE_L_DISCHARGE : ObdeTro.GlobalEntityEnum.N_OH_FIRE_BOTTUE_APU_DISCHARGE), ControlGroups._HnhwGRGSWXoSdFlJJD81hsD1WfB, systems._9afi3uijTxiQoltcnYLLd8xKh5c._CTM9ri8PbGkWvQt1aeNZ4VwUZBg[index == 0 ? 0 : 4], new DisarmSwitch.DisarmStateHandler(() => this.IsApu ? CyvoTor.IndicatorState.Bright : (dischargeWarning._oLbdhus4Ay1t5f5IetzyvvTBGDe ? CyvoTor.IndicatorState.Bright : CyvoTor.IndicatorState.Off)))._YDC5UX644e8Z6LyaBaPeaO9Gklx(EntityLookup._Rkqa7kAlgxefFQquZIquQodqpzP(index == 1 ? ObdeTro.GlobalEntityEnum.V_OH_FIRE_BOTTLE_R_DIS : (index == 0) ? ObdeTro.GlobalEntityEnum.V_OH_FIRE_BOTTLE_L_DIS : ObdeTro.GlobalEntityEnum.V_OH_FIRE_BOTTLE_APU_DIS), false);

            // The indicator switch uses a separate parent for index 2 and element 4 of the array
            // for every other index.
            EntityBinding indicatorParent = index == 2 ? systems._9afi3uijTxiQoltcnYLLd8xKh5c._ECPkAKgdfaRjhOF8ZNWQeslfKio : systems._9afi3uijTxiQoltcnYLLd8xKh5c._CTM9ri8PbGkWvQt1aeNZ4VwUZBg[4];

            // Uses the same light rule as the discharge switch, shown in green.
            new DisarmSwitch($"{name} indicator", EntityLookup._Rkqa7kAlgxefFQquZIquQodqpzP(index == 1 ? ObdeTro.GlobalEntityEnum.V_OH_LIGHT_FIRE_BOTTLE_R : (index == 0) ? ObdeTro.GlobalEntityEnum.V_OH_LIGHT_FIRE_BOTTLE_L : ObdeTro.GlobalEntityEnum.V_OH_LIGHT_FIRE_BOTTLE_APU), ControlGroups._HnhwGRGSWXoSdFlJJD81hsD1WfB, indicatorParent, new DisarmSwitch.DisarmStateHandler(() => this.IsApu || this.dischargeWarning._oLbdhus4Ay1t5f5IetzyvvTBGDe ? CyvoTor.IndicatorState.Bright : CyvoTor.IndicatorState.Off), BeldaLor.IndicatorColor.GREEN)._YDC5UX644e8Z6LyaBaPeaO9Gklx(EntityLookup._Rkqa7kAlgxefFQquZIquQodqpzP(index == 1 ? ObdeTro.GlobalEntityEnum.V_OH_LIGHT_FIRE_BOTTLE_R_2 : (index == 0) ? ObdeTro.GlobalEntityEnum.V_OH_LIGHT_FIRE_BOTTLE_L_2 : ObdeTro.GlobalEntityEnum.V_OH_LIGHT_FIRE_BOTTLE_APU_2), false);
        }

        private System.DateTime dischargeTime = System.DateTime.MinValue;
        /// <summary>
        /// Only index 2 counts as APU here, although the naming treats any index other than 0 or 1
        /// as APU.
        /// </summary>
        bool IsApu => this.index == 2;

        public void Discharge(int value)
        {
        }
    }
}
