/*
 * Groups the auto slat members under one control group and drives an overhead disarm switch. The
 * switch light comes from the group's fail warning and the flaperon position.
 */
namespace Aircraft_Systems
{
    class AutoSlat : ControlGroup
    {
        bool IsFullyExtended => _LJIG1ANQzMZvVuegqGEaLkbXws._oLbdhus4Ay1t5f5IetzyvvTBGDe == CyvoTor.FlaperonsPositions.POSITION_FULL_EXT;

        CallbackObject failWarning = new CallbackObject("Auto slat fail", null, new ActionScope(new short[] { 0x1B }), "Auto slat system failure.", "Auto slat", "Auto slat", new ActionOption[] { });

        public AutoSlat(EntityBinding[] members, EntityBinding parent) : base("Autoslat", members)
        {
            new DisarmSwitch("Auto slat Fail", "AUTO SLAT", EntityLookup._Rkqa7kAlgxefFQquZIquQodqpzP(ObdeTro.GlobalEntityEnum.I_OH_AUTO_SLAT), ControlGroups._b3DxZ9tUymowA4J0n2PvIfh0u7h, parent, new DisarmSwitch.DisarmStateHandler(this.GetIndicatorState), WarningLookup._KwbdYXtY39s9uYHq6dkcIu6cp0U(ZenreVio.warningGroupEnum.FLT_CONT));
        }

        /// <summary>
        /// The light is Off while the fail warning flag is clear. With the flag set, it flashes
        /// when the flaperons are at full extension and is bright otherwise.
        /// </summary>
        CyvoTor.IndicatorState GetIndicatorState()
        {
            return this.failWarning._oLbdhus4Ay1t5f5IetzyvvTBGDe ? (this.IsFullyExtended ? CyvoTor.IndicatorState.Flashing : CyvoTor.IndicatorState.Bright) : CyvoTor.IndicatorState.Off;
        }
    }
}
