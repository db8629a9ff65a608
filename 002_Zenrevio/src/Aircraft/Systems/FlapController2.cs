/*
 * Wires the flap controls and displays together in the constructor. A nine-state pedestal switch,
 * an analog flap axis and a nine-detent lever share the same settings, indexed 0 to 8 from Up to
 * 40. Axis changes reach ApplyPosition through OnFlapInputChanged, and switch changes go to
 * OnFlapSwitchChanged. A load-relief disarm switch reports through GetLoadReliefState, and two
 * panel gauges read the bridge's flap values.
 */
using CyvoTor;
using System.Runtime.CompilerServices;
using SharpDX.DirectInput;
using ObdeTro;

namespace Aircraft_Systems
{
    partial class FlapController2 : EntityBinding
    {
        public double Angle;
        int currentPosition;
        int? pendingPosition;
        ControlPanel panel;
        bool inDetent;
        public bool AutoMode;
        MultiStateSwitch flapSwitch;
        public int SelectedIndex
        {
            [MethodImplAttribute(MethodImplOptions.NoInlining)]
            get
            {
                return flapSwitch.GetValueCount();
            }
        }
        public FlapController2(ControlPanel v) : base("Flap controller")
        {
            panel = v;
            flapSwitch = new MultiStateSwitch("Flap", EntityLookup.Resolve(GlobalEntityEnum.S_THROTTLE_FLAP), ControlGroups.Pedestal, new MultiStateSwitch.ChangeCallback(OnFlapSwitchChanged),
                new string[] { "Up", "1", "2", "5", "10", "15", "25", "30", "40" });

            // No field keeps this switch; its state comes from GetLoadReliefState, and
            // WithTestSwitch adds the push-to-test input with false as its second argument.
            new DisarmSwitch("Flap load relief", "FLAP LOAD RELIEF", EntityLookup.Resolve(GlobalEntityEnum.I_MIP_FLAP_LOAD_RELIEF), ControlGroups.Mip, new DisarmSwitch.DisarmStateHandler(GetLoadReliefState))
             .WithTestSwitch(EntityLookup.Resolve(GlobalEntityEnum.S_MIP_FLAP_LOAD_RELIEF_PTT), false);

            // The range 0 to 8 gives one integer step per flap setting, so a value of 3 lines up
            // with the fourth label, 5.
            GaugeScale w = new GaugeScale("Flap input", ControlGroups.Pedestal, EntityLookup.Resolve(GlobalEntityEnum.A_FLAP), 0, 8, false, null);
            w.ValueChanged += OnFlapInputChanged;

            // Each option's Position must equal its label's index in the switch and gauge arrays;
            // for example, 25 sits at 6 in all three.
            DetentLever ac = new DetentLever("Flap lever", ControlGroups.Pedestal, w);
            ac.AddOption(new DetentLever.DetentOption { Label = "Up", Position = 0 });
            ac.AddOption(new DetentLever.DetentOption { Label = "1", Position = 1 });
            ac.AddOption(new DetentLever.DetentOption { Label = "2", Position = 2 });
            ac.AddOption(new DetentLever.DetentOption { Label = "5", Position = 3 });
            ac.AddOption(new DetentLever.DetentOption { Label = "10", Position = 4 });
            ac.AddOption(new DetentLever.DetentOption { Label = "15", Position = 5 });
            ac.AddOption(new DetentLever.DetentOption { Label = "25", Position = 6 });
            ac.AddOption(new DetentLever.DetentOption { Label = "30", Position = 7 });
            ac.AddOption(new DetentLever.DetentOption { Label = "40", Position = 8 });

            var x = new string[] { "UP", "1", "2", "5", "10", "15", "25", "30", "40" };

            Gauge y = new Gauge("Flap", ControlGroups.Mip, EntityLookup.Resolve(GlobalEntityEnum.G_MIP_FLAP), EntityLookup.Resolve(GlobalEntityEnum.N_MIP_FLAP_GAUGE_LEFT), "{0}", 
            new Gauge.ValueReader(() => AircraftBridge.Instance.GetFlapValues()[0]),
                new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 }
            );

            Gauge z = new Gauge("Flap right", ControlGroups.Mip, EntityLookup.Resolve(GlobalEntityEnum.G_MIP_FLAP_RIGHT), EntityLookup.Resolve(GlobalEntityEnum.N_MIP_FLAP_GAUGE_RIGHT), "{0}", 
            new Gauge.ValueReader(() => AircraftBridge.Instance.GetFlapValues()[0]),
                new int[] { 0, 1, 2, 3, 4, 5, 6, 7, 8 }
            );

            // Both gauges share one array instance, so changing a label changes it on both.
            y.Labels = z.Labels = x;
        }
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        void OnFlapInputChanged(int v)
        {
            // Passes the scale value unchanged, so ApplyPosition gets the 0 to 8 index.
            ApplyPosition(v);
        }
    }
}
