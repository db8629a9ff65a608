/*
 * A speed trim control group that declares a speed-trim failure callback and wires the overhead
 * SPEED TRIM indicator as a disarm switch, fed by the given source, in the flight-control warning
 * group.
 */
namespace Aircraft_Systems
{
    internal partial class SpeedTrimWarning : ControlGroup
    {
        private CallbackObject fault = new CallbackObject("Speed trim fail", null, new ActionScope(new short[]
        {
            27
        }), "Speed trim system failure.", "Trim", "Speed trim", new ActionOption[0]);

        public SpeedTrimWarning(EntityBinding[] sources, EntityBinding source) : base("Speedtrim", sources)
        {
            // The switch asks GetIndicatorState for its lamp state.
            new DisarmSwitch("Speed Trim Fail", "SPEED TRIM", EntityLookup.Get(ObdeTro.GlobalEntityEnum.I_OH_SPEED_TRIM), ControlGroups.Overhead, source, new DisarmSwitch.DisarmStateHandler(this.GetIndicatorState), WarningLookup.FromGroup(ZenreVio.warningGroupEnum.FLT_CONT));
        }
    }
}
