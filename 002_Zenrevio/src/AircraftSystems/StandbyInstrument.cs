/*
 * Sets up the standby instrument on the main instrument panel. The constructor stores the aircraft
 * model and parent component, sets full brightness, and creates six two-position push switches (+,
 * -, HP/IN, RST, APP and baro STD) and a baro encoder. Each control is wired to a handler on one
 * InitScope object that holds the model and a back-reference to this instrument. Only the +, -,
 * HP/IN and RST switches are kept in fields. Mode, test and fault state are exposed through
 * properties whose setters are private, while Brightness can be set from outside.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using SharpDX.DirectInput;

using UsbWrapper;

namespace AircraftSystems
{
    partial class StandbyInstrument : CockpitComponent
    {
        private AircraftModel dataSource;
        private CockpitComponent parent;

        /// <summary>
        /// These timestamps start at DateTime.MinValue, so each is earlier than any real time until
        /// it is first assigned.
        /// </summary>
        private DateTime lastStatusRead = DateTime.MinValue;
        private bool isDisplayEnabled;
        private DateTime lastDisplayUpdate = DateTime.MinValue;

        private ComponentState plusButton;
        private ComponentState minusButton;
        private ComponentState resetButton;

        private MultiPositionSwitch hpInchButton;

        private DateTime lastFaultCheck = DateTime.MinValue;
        private int brightness = 0;
        public bool IsReady;

        private Stopwatch stopwatch = new Stopwatch();
        private DateTime lastPressureChange = DateTime.MinValue;
        private double baroSetting = 1013;
        private bool isBaroStandard;
        private DateTime lastBaroSync = DateTime.MinValue;

        /// <summary>
        /// The setter stores the value unchanged; the constructor sets it to 0xff, which is 255.
        /// </summary>
        public int Brightness
        {
            get => brightness;
            set
            {
                brightness = value;
            }
        }

        private bool isAutoMode;
        /// <summary>
        /// IsAutoMode, IsTestActive and IsFaultActive can be read by any caller but changed only
        /// from inside this class.
        /// </summary>
        public bool IsAutoMode
        {
            get => isAutoMode;
            private set
            {
                isAutoMode = value;
            }
        }

        private bool isTestActive;
        public bool IsTestActive
        {
            get => isTestActive;
            private set
            {
                isTestActive = value;
            }
        }

        private bool isFaultActive;
        public bool IsFaultActive
        {
            get => isFaultActive;
            private set
            {
                isFaultActive = value;
            }
        }

        /// <summary>
        /// v is the aircraft model, kept as dataSource and also handed to the scope; w is kept as
        /// parent; the base component name is "ISIS".
        /// </summary>
        public StandbyInstrument(AircraftModel v, CockpitComponent w)
            : base("ISIS")
        {
            // Every control's handler is a method on this one scope, so it is created before any
            // control and is shared by all of them.
            InitScope x = new InitScope
            {
                dataSource = v,
                owner = this
            };

            this.Brightness = 0xff;
            // The model is read back from the scope, so dataSource and the scope hold the same
            // reference.
            this.dataSource = x.dataSource;
            this.parent = w;

            // Each push switch gets the same two position names, "Off" and "Pushed", and is found
            // through its own panel entity.
            this.plusButton = new MultiPositionSwitch("ISFD +",
                EntityLookup.GetEntity(ObdeTro.GlobalEntityEnum.S_MIP_ISFD_PLUS),
                AnnunciatorPanel.Mip,
                new MultiPositionSwitch.ActionHandler(
                    x.IncrementIsfd), new string[]
            {
                "Off", "Pushed"
            });

            this.minusButton = new MultiPositionSwitch("ISFD -",
                EntityLookup.GetEntity(ObdeTro.GlobalEntityEnum.S_MIP_ISFD_MINUS),
                AnnunciatorPanel.Mip,
                new MultiPositionSwitch.ActionHandler(
                    x.DecrementIsfd), new string[]
            {
                "Off", "Pushed"
            });

            this.hpInchButton = new MultiPositionSwitch("ISFD HP/IN",
                EntityLookup.GetEntity(ObdeTro.GlobalEntityEnum.S_MIP_ISFD_HP_INCH),
                AnnunciatorPanel.Mip,
                new MultiPositionSwitch.ActionHandler(
                    x.SetIsfdHpInch), new string[]
            {
                "Off", "Pushed"
            });

            this.resetButton = new MultiPositionSwitch("ISFD RST",
                EntityLookup.GetEntity(ObdeTro.GlobalEntityEnum.S_MIP_ISFD_RST),
                AnnunciatorPanel.Mip,
                new MultiPositionSwitch.ActionHandler(
                    x.ResetIsfd), new string[]
            {
                "Off", "Pushed"
            });

            var appButton = new MultiPositionSwitch("ISFD APP",
                EntityLookup.GetEntity(ObdeTro.GlobalEntityEnum.S_MIP_ISFD_APP),
                AnnunciatorPanel.Mip,
                new MultiPositionSwitch.ActionHandler(
                    x.ApplyIsfd),
                new string[]
                {
                    "Off", "Pushed"
                });

            // The encoder reports through an integer setter delegate rather than through named
            // positions.
            var baro = new BaroEncoder("ISFD baro encoder",
                EntityLookup.GetEntity(ObdeTro.GlobalEntityEnum.E_MIP_ISFD_BARO),
                AnnunciatorPanel.Mip,
                new BaroEncoder.IntSetter(x.SetBaroEncoder)
            );

            var baroStd = new MultiPositionSwitch("ISFD baro STD",
                EntityLookup.GetEntity(ObdeTro.GlobalEntityEnum.S_MIP_ISFD_BARO_STD),
                AnnunciatorPanel.Mip,
                new MultiPositionSwitch.ActionHandler(
                    x.SetBaroStandard),
                new string[]
                {
                    "Off", "Pushed"
                });
        }

        private sealed partial class InitScope
        {
            public StandbyInstrument owner;
            public AircraftModel dataSource;
        }
    }
}
