/*
 * Builds cockpit panel views in code: a CockpitPanelForm that hosts two bitmap panels, and three
 * BitmapPanel subclasses whose constructors fill themselves with positioned controls. Each
 * subclass constructor groups elements into ElementContainer objects and passes every container to
 * OnContainerChanged. Each container holds a bounding rectangle, the owning panel and its
 * elements. The radio panel also builds helper panel objects with itself as owner and registers
 * their Container properties. Element positions are written in the panel's own coordinates rather
 * than as offsets into their container. Each subclass's CreateSurface returns a background bitmap
 * from FontResources.
 */
using ObdeTro;
using _S8p927XkgK16NjztRF2RF6ANIY;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrasaTor
{
    internal partial class CockpitPanelForm : PanelView
    {
        /// <summary>
        /// Holds an OverheadPage through the base type BitmapPanel; assigned once in the
        /// constructor.
        /// </summary>
        private BitmapPanel _overheadPage;

        /// <summary>
        /// Holds an OverheadPanelView through the base type BitmapPanel; assigned once in the
        /// constructor.
        /// </summary>
        private BitmapPanel _overheadPanelView;

        public CockpitPanelForm()
        {
            // Both fields are assigned before LayoutPanels runs and before either is added to
            // Controls; the page is added first.
            _overheadPage = new OverheadPage();
            _overheadPanelView = new OverheadPanelView();
            LayoutPanels();
            base.Controls.Add((Control)_overheadPage);
            base.Controls.Add((Control)_overheadPanelView);
        }

        /// <summary>
        /// Re-runs the same layout step the constructor uses, so panel placement follows each size
        /// change.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            LayoutPanels();
        }
    }
    internal class MipBrightnessPanel : BitmapPanel
    {
        public MipBrightnessPanel()
        {
            // Cuts a 48×48 tile with top-left corner (143, 41) out of the sprite sheet, keeping
            // the sheet's pixel format, then rotates the copy 270 degrees clockwise in place.
            Bitmap brightnessIcon = FontResources.SpriteSheet.Clone(new Rectangle(143, 41, 48, 48), FontResources.SpriteSheet.PixelFormat);
            brightnessIcon.RotateFlip(RotateFlipType.Rotate270FlipNone);
            // The one rotated bitmap goes to all six LightIndicator instances across both
            // containers, so they share a single Bitmap object. This first group holds four of
            // those indicators plus three RotaryKnobElement controls.
            OnContainerChanged(new ElementContainer(new Rectangle(7, 6, 749, 246), this, new PanelElement[7]
            {
                new LightIndicator(95, 202, ObdeTro.GlobalEntityEnum.A_MIP_BRIGHTNESS_LO, brightnessIcon),
                new LightIndicator(190, 202, ObdeTro.GlobalEntityEnum.A_MIP_BRIGHTNESS_LI, brightnessIcon),
                new LightIndicator(288, 202, ObdeTro.GlobalEntityEnum.A_MIP_BRIGHTNESS_DU_L, brightnessIcon),
                new LightIndicator(288, 93, ObdeTro.GlobalEntityEnum.A_MIP_BRIGHTNESS_DU_U, brightnessIcon),
                new RotaryKnobElement(94, 95),
                new RotaryKnobElement(647, 95),
                new RotaryKnobElement(480, 95)
            }));
            // Right-hand group with the GPWS elements and the last two indicators. Each
            // GuardedSwitchCover wraps a VehicleSprite placed about 25 pixels right of and 62
            // below the cover's origin, e.g. cover (947, 79) holds sprite (972, 141).
            OnContainerChanged(new ElementContainer(new Rectangle(777, 8, 748, 245), this, new PanelElement[8]
            {
                new StationLabel("INOP", 822, 57, StationLabel.LabelColor.Yellow, ObdeTro.GlobalEntityEnum.I_MIP_GPWS_INOP, null, false),
                new StatusIndicator(862, 135, ObdeTro.GlobalEntityEnum.S_GPWS_SYS_TEST),
                new LightIndicator(1344, 202, ObdeTro.GlobalEntityEnum.A_MIP_BRIGHTNESS_RI, brightnessIcon),
                new LightIndicator(1428, 202, ObdeTro.GlobalEntityEnum.A_MIP_BRIGHTNESS_RO, brightnessIcon),
                new GuardedSwitchCover(947, 79, 0, IsLabelOn: true, OffAlwaysOverride: false, HideOuterConnectors: true, new VehicleSprite(972, 141, IsTooltipOn: true, ObdeTro.GlobalEntityEnum.S_GPWS_FLAP_INHIBIT, showAsMamual: true)),
                new GuardedSwitchCover(1000, 79, 0, IsLabelOn: true, OffAlwaysOverride: false, HideOuterConnectors: true, new VehicleSprite(1026, 141, IsTooltipOn: true, ObdeTro.GlobalEntityEnum.S_GPWS_GEAR_INHIBIT, showAsMamual: true)),
                new GuardedSwitchCover(1058, 79, 0, IsLabelOn: true, OffAlwaysOverride: false, HideOuterConnectors: true, new VehicleSprite(1082, 141, IsTooltipOn: true, ObdeTro.GlobalEntityEnum.S_GPWS_TERRAIN_INHIBIT, showAsMamual: true)),
                new RotaryKnobElement(1425, 95)
            }));
        }

        /// <summary>
        /// Returns FontResources.MipBrightnessBackground directly; this method clones or caches
        /// nothing.
        /// </summary>
        public override Bitmap CreateSurface()
        {
            return FontResources.MipBrightnessBackground;
        }
    }
    internal class MipStatusPanel : BitmapPanel
    {
        public MipStatusPanel()
        {
            // Autobrake group. The RotaryKnob gets six angle values, then six chained CreateChild
            // calls whose first arguments cover 0 to 5 once each, in the order 1, 0, 2, 3, 4, 5.
            // The value returned by the last call in the chain is what goes into the element
            // array.
            OnContainerChanged(new ElementContainer(new Rectangle(672, 3, 308, 242), this, new PanelElement[7]
            {
                new StationLabel("AUTOBRAKE DISARM", 694, 24, ObdeTro.GlobalEntityEnum.I_MIP_AUTOBRAKE_DISARM),
                new StationLabel("ANTISKID INOP", 694, 193, ObdeTro.GlobalEntityEnum.I_MIP_ANTI_SKID_INOP),
                new StationLabel("LE FLAPS TRANSIT", 811, 77, ObdeTro.GlobalEntityEnum.I_MIP_LE_FLAP_TRANSIT),
                new StationLabel("LE FLAPS EXT", 894, 77, StationLabel.LabelColor.Green, ObdeTro.GlobalEntityEnum.I_MIP_LE_FLAP_EXT),
                new StatusIndicator(856, 182, ObdeTro.GlobalEntityEnum.S_MFD_SYS),
                new StatusIndicator(923, 182, ObdeTro.GlobalEntityEnum.S_MFD_ENG),
                new RotaryKnob(736, 124, ObdeTro.GlobalEntityEnum.S_MIP_AUTOBRAKE, new int[6]
                {
                    -90,
                    -135,
                    -45,
                    0,
                    45,
                    90
                }).CreateChild(1, 15, -10, -10, -40).CreateChild(0, 30, 10, -10, -40).CreateChild(2, 20, 30, -10, -40).CreateChild(3, 5, 30, -10, -40).CreateChild(4, -10, 25, -10, -40).CreateChild(5, -15, 10, -10, -40)
            }));
            // Gear group. Each gear has two labels at the same x: the default-colour one on top
            // and a green one 39 pixels lower, e.g. nose at y 15 and y 54. Each text has a newline
            // between its two words.
            OnContainerChanged(new ElementContainer(new Rectangle(989, 4, 189, 241), this, new PanelElement[7]
            {
                new StationLabel("NOSE\nGEAR", 1040, 15, ObdeTro.GlobalEntityEnum.I_MIP_GEAR_NOSE_TRANSIT),
                new StationLabel("NOSE\nGEAR", 1040, 54, StationLabel.LabelColor.Green, ObdeTro.GlobalEntityEnum.I_MIP_GEAR_NOSE_DOWN),
                new StationLabel("LEFT\nGEAR", 1000, 96, ObdeTro.GlobalEntityEnum.I_MIP_GEAR_LEFT_TRANSIT),
                new StationLabel("LEFT\nGEAR", 1000, 135, StationLabel.LabelColor.Green, ObdeTro.GlobalEntityEnum.I_MIP_GEAR_LEFT_DOWN),
                new StationLabel("RIGHT\nGEAR", 1082, 96, ObdeTro.GlobalEntityEnum.I_MIP_GEAR_RIGHT_TRANSIT),
                new StationLabel("RIGHT\nGEAR", 1082, 135, StationLabel.LabelColor.Green, ObdeTro.GlobalEntityEnum.I_MIP_GEAR_RIGHT_DOWN),
                new MipGearIndicator(1080, 209)
            }));
            // Left-side group. The next group mirrors it with Left: false, the two switches
            // swapped in x order, and SystemStatusPanel moved to x 1622.
            OnContainerChanged(new ElementContainer(new Rectangle(0, 50, 331, 119), this, new PanelElement[3]
            {
                new FireCutoutSwitch(14, 76, Left: true),
                new MasterCautionAckSwitch(87, 76, Left: true),
                new SystemStatusPanel(isLeftAnim: true, 161, 69)
            }));
            // Positions here are panel coordinates, not offsets. The rectangle spans x 1604 to
            // 1920, and x 1849 lies inside that span, whereas as an offset from 1604 it would
            // exceed the 316 width.
            OnContainerChanged(new ElementContainer(new Rectangle(1604, 47, 316, 142), this, new PanelElement[3]
            {
                new MasterCautionAckSwitch(1770, 76, Left: false),
                new FireCutoutSwitch(1849, 76, Left: false),
                new SystemStatusPanel(isLeftAnim: false, 1622, 69)
            }));
            // Group whose buttons use the entities ending in 2. The FMC button passes null where
            // the A/P and A/T buttons pass a second I_ entity.
            OnContainerChanged(new ElementContainer(new Rectangle(1184, 1, 273, 249), this, new PanelElement[6]
            {
                new StationLabel("SPEEDBRAKE EXTENDED", 1195, 136, ObdeTro.GlobalEntityEnum.I_MIP_SPOILER_EXTEND).CreateAt(5),
                new StationLabel("BELOW G/S P-INHIBIT", 1360, 136, ObdeTro.GlobalEntityEnum.I_MIP_BELOW_GS_FO, ObdeTro.GlobalEntityEnum.S_MIP_GS_PUSH_INHIBIT),
                new PushResetButton("A/P", 1212, 33, ObdeTro.GlobalEntityEnum.S_ASA_AP2, ObdeTro.GlobalEntityEnum.I_MIP_ASA_APA_2, ObdeTro.GlobalEntityEnum.I_MIP_ASA_APR_2),
                new PushResetButton("A/T", 1274, 33, ObdeTro.GlobalEntityEnum.S_ASA_AT2, ObdeTro.GlobalEntityEnum.I_MIP_ASA_ATA_2, ObdeTro.GlobalEntityEnum.I_MIP_ASA_ATR_2),
                new PushResetButton("FMC", 1336, 33, ObdeTro.GlobalEntityEnum.S_ASA_FMC2, ObdeTro.GlobalEntityEnum.I_MIP_ASA_FMC_2, null),
                new CarriageSprite(1395, 23, ObdeTro.GlobalEntityEnum.S_ASA_TEST_2, IsVertical: true, new int[3]
                {
                    1,
                    0,
                    2
                }, new bool[2]
                {
                    true,
                    true
                })
            }));
            // Counterpart of the previous group, using the entities ending in 1. It adds the two
            // speedbrake labels and a CarriageSprite for S_MIP_LIGHTTEST, which gets the order
            // array {1, 2, 0} and no bool array.
            OnContainerChanged(new ElementContainer(new Rectangle(330, 1, 336, 249), this, new PanelElement[7]
            {
                new StationLabel("SPEEDBRAKE ARMED", 461, 124, StationLabel.LabelColor.Green, ObdeTro.GlobalEntityEnum.I_MIP_SPOILER_ARMED).CreateAt(5),
                new StationLabel("SPEEDBRAKE DO NOT ARM", 461, 162, ObdeTro.GlobalEntityEnum.I_MIP_SPEEDBRAKE_DO_NOT_ARM).CreateAt(5),
                new CarriageSprite(595, 25, ObdeTro.GlobalEntityEnum.S_MIP_LIGHTTEST, IsVertical: true, new int[3]
                {
                    1,
                    2,
                    0
                }),
                new PushResetButton("A/P", 359, 33, ObdeTro.GlobalEntityEnum.S_ASA_AP1, ObdeTro.GlobalEntityEnum.I_MIP_ASA_APA_1, ObdeTro.GlobalEntityEnum.I_MIP_ASA_APR_1),
                new PushResetButton("A/T", 420, 33, ObdeTro.GlobalEntityEnum.S_ASA_AT1, ObdeTro.GlobalEntityEnum.I_MIP_ASA_ATA_1, ObdeTro.GlobalEntityEnum.I_MIP_ASA_ATR_1),
                new PushResetButton("FMC", 483, 33, ObdeTro.GlobalEntityEnum.S_ASA_FMC1, ObdeTro.GlobalEntityEnum.I_MIP_ASA_FMC_1, null),
                new CarriageSprite(542, 23, ObdeTro.GlobalEntityEnum.S_ASA_TEST_1, IsVertical: true, new int[3]
                {
                    1,
                    0,
                    2
                }, new bool[2]
                {
                    true,
                    true
                })
            }));
            // These two VehicleSprite controls pass showAsMamual false, unlike the guarded sprites
            // in this file, which pass true.
            OnContainerChanged(new ElementContainer(new Rectangle(1458, 15, 138, 194), this, new PanelElement[2]
            {
                new VehicleSprite(1495, 109, IsTooltipOn: true, ObdeTro.GlobalEntityEnum.S_THROTTLE_FUEL_CUTOFF1, showAsMamual: false),
                new VehicleSprite(1564, 109, IsTooltipOn: true, ObdeTro.GlobalEntityEnum.S_THROTTLE_FUEL_CUTOFF2, showAsMamual: false)
            }));
        }

        /// <summary>
        /// Returns FontResources.MipStatusBackground directly; this method clones or caches
        /// nothing.
        /// </summary>
        public override Bitmap CreateSurface()
        {
            return FontResources.MipStatusBackground;
        }
    }
    internal class RadioPedestalPanel : BitmapPanel
    {
        public RadioPedestalPanel()
        {
            // The COM and NAV panels differ only in entities, position, the flag, and three
            // numbers: 118000, 136000, 25 against 108000, 117000, 50. Number 1 panels sit at x 21
            // and number 2 panels at x 1217. Index1DecXPlus10 is true for COM and false for NAV.
            EnginePanel com1Panel = new EnginePanel(this, 21, 347, ObdeTro.GlobalEntityEnum.R_COM1_ACTIVE, ObdeTro.GlobalEntityEnum.R_COM1_STANDBY, ObdeTro.GlobalEntityEnum.S_COM1_TFC, 118000, 136000, 25, Index1DecXPlus10: true);
            EnginePanel nav1Panel = new EnginePanel(this, 21, 606, ObdeTro.GlobalEntityEnum.R_NAV1_ACTIVE, ObdeTro.GlobalEntityEnum.R_NAV1_STANDBY, ObdeTro.GlobalEntityEnum.S_NAV1_TFC, 108000, 117000, 50, Index1DecXPlus10: false);
            EnginePanel com2Panel = new EnginePanel(this, 1217, 347, ObdeTro.GlobalEntityEnum.R_COM2_ACTIVE, ObdeTro.GlobalEntityEnum.R_COM2_STANDBY, ObdeTro.GlobalEntityEnum.S_COM2_TFC, 118000, 136000, 25, Index1DecXPlus10: true);
            EnginePanel nav2Panel = new EnginePanel(this, 1217, 606, ObdeTro.GlobalEntityEnum.R_NAV2_ACTIVE, ObdeTro.GlobalEntityEnum.R_NAV2_STANDBY, ObdeTro.GlobalEntityEnum.S_NAV2_TFC, 108000, 117000, 50, Index1DecXPlus10: false);
            // Each remaining helper panel receives this panel and a position; its container is
            // registered further down.
            DualEngineFirePanel dualFirePanel = new DualEngineFirePanel(this, 619, 870);
            MainFirePanel mainFirePanel = new MainFirePanel(this, 324, 28);
            CargoFirePanel centerPanel = new CargoFirePanel(this, 618, 346);
            TransponderPanel transponderPanel = new TransponderPanel(this, 618, 606);
            SwitchPanel switchPanel1 = new SwitchPanel(this, Is1: true, 16, 867);
            SwitchPanel switchPanel2 = new SwitchPanel(this, Is1: false, 1216, 867);
            WeatherRadarPanel weatherRadarPanel = new WeatherRadarPanel(this, 618, 1130);
            RudderTrimPanel rudderTrimPanel = new RudderTrimPanel(this, 612, 1814);
            Pedestal pedestal = new Pedestal(this, 16, 1600);
            // Containers are registered in the order of these calls, which differs from
            // construction order. The rudder trim container goes in after the HF and knob
            // containers, and the pedestal container goes in last.
            OnContainerChanged(com1Panel.Container);
            OnContainerChanged(nav1Panel.Container);
            OnContainerChanged(com2Panel.Container);
            OnContainerChanged(nav2Panel.Container);
            OnContainerChanged(dualFirePanel.Container);
            OnContainerChanged(mainFirePanel.Container);
            OnContainerChanged(centerPanel.Container);
            OnContainerChanged(transponderPanel.Container);
            OnContainerChanged(switchPanel1.Container);
            OnContainerChanged(switchPanel2.Container);
            OnContainerChanged(weatherRadarPanel.Container);
            // The HF panels are built inline and are not kept in locals; only their containers are
            // used.
            OnContainerChanged(new DisplayControlPanel(this, 20, 1349, ObdeTro.GlobalEntityEnum.R_HF1_ACTIVE).Container);
            OnContainerChanged(new DisplayControlPanel(this, 1213, 1349, ObdeTro.GlobalEntityEnum.R_HF2_ACTIVE).Container);
            // Two KnobControl elements at y 2044, inside a rectangle that spans y 1933 to 2120.
            OnContainerChanged(new ElementContainer(new Rectangle(5, 1933, 594, 187), this, new PanelElement[2]
            {
                new KnobControl(177, 2044),
                new KnobControl(419, 2044)
            }));
            OnContainerChanged(rudderTrimPanel.Container);
            // Door group. Both labels pass willResizeToFit false, and the knob takes the values 0,
            // -45, 45. The guarded sprite sits 24 pixels right of and 53 below its cover's origin.
            OnContainerChanged(new ElementContainer(new Rectangle(1198, 1931, 598, 192), this, new PanelElement[4]
            {
                new StationLabel("LOCK FAIL", 1456, 2000, ObdeTro.GlobalEntityEnum.I_DOOR_LOCK_FAIL, willResizeToFit: false),
                new StationLabel("AUTO UNLOCK", 1456, 2043, ObdeTro.GlobalEntityEnum.I_DOOR_AUTO_UNLOCK, willResizeToFit: false),
                new RotaryKnob(1629, 2042, ObdeTro.GlobalEntityEnum.S_FLIGHT_DEK_DOOR, new int[3]
                {
                    0,
                    -45,
                    45
                }),
                new GuardedSwitchCover(1319, 1980, 0, IsLabelOn: true, OffAlwaysOverride: false, HideOuterConnectors: true, new VehicleSprite(1343, 2033, IsTooltipOn: true, ObdeTro.GlobalEntityEnum.S_PEDESTAL_STAB_TRIM_OVERRIDE, showAsMamual: true))
            }));
            OnContainerChanged(pedestal.Container);
        }

        /// <summary>
        /// Returns FontResources.PedestalBackground directly; this method clones or caches nothing.
        /// </summary>
        public override Bitmap CreateSurface()
        {
            return FontResources.PedestalBackground;
        }
    }
}
