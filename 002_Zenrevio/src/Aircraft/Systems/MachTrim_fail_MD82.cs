/*
 * Holds two partial classes: a mach trim fault group that exposes a failure callback and a "MACH
 * TRIM" disarm switch tied to the FLT_CONT warning group, and an MFD selector that wires two push
 * switches to change handlers and tracks an MfdMode.
 */
using System.Runtime.CompilerServices;
using ObdeTro;

namespace Aircraft_Systems
{
    internal partial class MachTrimFault : ControlGroup
    {
        private CallbackObject _machTrimFail = new CallbackObject("Mach trim fail", null, new ActionScope(new short[] { 27 }), "Mach trim system failure.", "Trim", "Mach trim");

        /// <summary>
        /// data goes to the base group named "Machtrim", while binding goes only to the disarm
        /// switch, whose state comes from isMachTrimFailOn.
        /// </summary>
        public MachTrimFault(EntityBinding[] data, EntityBinding binding) : base("Machtrim", data)
        {
            new DisarmSwitch("Mach Trim Fail", "MACH TRIM", EntityLookup.GetEntityId(GlobalEntityEnum.I_OH_MACH_TRIM), ControlGroups.Overhead, binding,
                new DisarmSwitch.DisarmStateHandler(isMachTrimFailOn), WarningLookup.GetWarningGroup(ZenreVio.warningGroupEnum.FLT_CONT));
        }
    }

    internal partial class MfdSelector
    {
        /// <summary>
        /// Only this class can set IsEngaged; other classes can only read it.
        /// </summary>
        public bool IsEngaged { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        /// <summary>
        /// Starts at SEI, the same value ResetMode restores.
        /// </summary>
        private MfdMode mode = MfdMode.SEI;

        public MfdSelector()
        {
            // The SYS and ENG buttons each have Normal and Pushed states and report changes to
            // separate handlers.
            new MultiStateSwitch("MFD SYS", EntityLookup.GetEntityId(GlobalEntityEnum.S_MFD_SYS), ControlGroups.MainPanel, new MultiStateSwitch.ChangeCallback(OnSysChanged), new [] {"Normal", "Pushed"});
            new MultiStateSwitch("MFD ENG", EntityLookup.GetEntityId(GlobalEntityEnum.S_MFD_ENG), ControlGroups.MainPanel, new MultiStateSwitch.ChangeCallback(OnEngChanged), new [] {"Normal", "Pushed"});
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public MfdMode GetMode()
        {
            return mode;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetMode()
        {
            mode = MfdMode.SEI;
        }
    }
}
