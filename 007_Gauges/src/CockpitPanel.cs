/*
 * Builds the captain's cockpit panel on a copy of the captain artwork: display instruments are
 * placed at fixed points with their own sizes, then knobs, lamps, toggle switches and gauges are
 * added with coordinates in the layout's pixel space. Each control receives PanelLayout.Size as
 * the reference it scales its position against when shown in a smaller or larger box. Last, a
 * cropped region of the knob sprite sheet is painted twice into the layout bitmap itself, so it
 * becomes part of the background rather than a separate element.
 */
using System.Windows.Forms;
using System.Drawing;
using ObdeTro;
using BeldaLor;

namespace Gauges
{
    internal sealed class CockpitPanel : PanelForm
    {
        Bitmap tcas;
        Bitmap MECAM;
        IndicatorGauge capHorizon;

        /// <summary>
        /// The base gets a fresh Bitmap built from the captain artwork rather than the resource
        /// object itself.
        /// </summary>
        public CockpitPanel() : base(new Bitmap(Resources2.FPTCaptain))
        {
            // Placed elements take a position plus an explicit size in layout pixels; the two
            // 1135-pixel displays sit side by side at y 855.
            AddPlacedElement(new PanelForm.PlacedElement(new SignedSingleDigitFormat(), new Point(510, 745), new System.Drawing.Size(530, 530)));
            AddPlacedElement(new PanelForm.PlacedElement(new CaptainOutboardDisplay(), new Point(1225, 855), new System.Drawing.Size(1135, 1135)));
            AddPlacedElement(new PanelForm.PlacedElement(new AttitudeDial(), new Point(2592, 855), new System.Drawing.Size(1135, 1135)));
            AddPlacedElement(new PanelForm.PlacedElement(new SixpackCaptainDisplay(), new Point(2165, 32), new System.Drawing.Size(380, 218)));

            // From here on each control is positioned in layout pixels and given the layout size
            // as its scaling reference.
            AddElement(new RotaryKnob2(2281, 575, PanelLayout.Size, GlobalEntityEnum.TCArms_AOA_ANGLE_L, new float[] { 0,-45,45, 90, 135 }));
            AddElement(new RotaryKnob2(2638, 575, PanelLayout.Size, GlobalEntityEnum.TCArms_AOA_ANGLE_R, new float[] { 0,45, -45, }));
            // This lamp is the only one here given two entity ids; the others take one.
            AddElement(new LampLabel("BELOW G/S PUSH INHIBIT", GlobalEntityEnum.HYD_EMER_GEN_OFF, GlobalEntityEnum.GPWS_LEFT_BRR_OUTER_LIGHT, 1245, 632, PanelLayout.Size, LampLabel.LampState.Orange));
            AddElement(new LampLabel("TAKEOFF CONFIG", GlobalEntityEnum.OTTO_TAKEOFF_CONFIG, 2862, 632, PanelLayout.Size, LampLabel.LampState.Red));
            AddElement(new LampLabel("CABIN ALTITUDE", GlobalEntityEnum.ACIND_CAB_ALT_HORN, 3056, 632, PanelLayout.Size, LampLabel.LampState.Red));
            AddElement(new LampLabel("SPEEDBRAKE ARMED", GlobalEntityEnum.ACIND_ECS_ARM, 3249, 549, PanelLayout.Size, LampLabel.LampState.Green));
            AddElement(new LampLabel("SPEEDBRAKE DO NOT ARM", GlobalEntityEnum.GEAR_SPOILERS_FAULT, 3249, 632, PanelLayout.Size, LampLabel.LampState.Orange));
            AddElement(new ToggleSwitch("A/P P/RST", GlobalEntityEnum.PFD_AP_PULLTAB_TRIG, GlobalEntityEnum.PFD_AP_DATA, GlobalEntityEnum.PFD_AP_TEXT, 3061, 349, PanelLayout.Size));
            AddElement(new ToggleSwitch("A/T P/RST", GlobalEntityEnum.PFD_AT_PULLTAB_TRIG, GlobalEntityEnum.PFD_AT_DATA, GlobalEntityEnum.PFD_AT_TEXT, 3188, 349, PanelLayout.Size));
            // The FMC switch passes GlobalEntityEnum.None where the other two switches pass a data
            // entity.
            AddElement(new ToggleSwitch("FMC P/RST", GlobalEntityEnum.PFD_FMC_PULLTAB_TRIG, GlobalEntityEnum.None, GlobalEntityEnum.PFD_FMC_TEXT, 3314, 349, PanelLayout.Size));
            AddElement(new IndicatorGauge(GlobalEntityEnum.GEAR_LEVER, 3471, 398, PanelLayout.Size, false, new int[] { 1, 2, 0 }, new int[] { 2, 2, -1 }, 1f));
            AddElement(new IndicatorGauge(GlobalEntityEnum.BRAKE_FAN, 3649, 430, PanelLayout.Size, false, new int[] { 2, 1, 0 }, new int[] { 2, -1, -1 }, 1f));
            AddElement(new RotaryKnob(GlobalEntityEnum.TCAS_UP_CMD, 675,2075, -160f, 160f, 500, false, PanelLayout.Size));
            AddElement(new RotaryKnob(GlobalEntityEnum.TCAS_DOWN_CMD, 814 ,2075, -160f, 160f, 500, false, PanelLayout.Size));
            AddElement(new RotaryKnob(GlobalEntityEnum.AUTOCOMMAND_UPCMD, 954, 2075, -160f, 160f, 500, false, PanelLayout.Size));
            AddElement(new RotaryKnob(GlobalEntityEnum.AUTOCOMMAND_DOWNCMD, 970, 1924, -160f, 160f, 500, false, PanelLayout.Size));
            // These three knobs take no entity id and pass true where the four above pass false.
            AddElement(new RotaryKnob(150, 1931, -140f, 140f, 500, true, PanelLayout.Size));
            AddElement(new RotaryKnob(391, 1931, -140f, 140f, 500, true, PanelLayout.Size));
            AddElement(new RotaryKnob(679, 1931, -140f, 140f, 500, true, PanelLayout.Size));
            // Both pass true, so they use the alternate entity ids defined in PanelControl and
            // CompactKnobPanel.
            AddElement(new PanelControl(1950, 40, PanelLayout.Size, true));
            AddElement(new CompactKnobPanel(1751, 40, PanelLayout.Size, true));

            // Kept in a field because the LinkedGauge on the next line is built from this same
            // instance.
            AddElement(capHorizon = new IndicatorGauge(GlobalEntityEnum.FCU_VS , 769, 1431, PanelLayout.Size, true, new int[] { 1, 0 }, null, 1f));
            AddElement(new LinkedGauge(capHorizon, 1,627, 1368,PanelLayout.Size, 1f));
            // Cropped with the layout's pixel format so it matches the bitmap it is drawn into
            // below.
            tcas = Resources2.knobmap_supermip.Clone(new Rectangle(1722, 0, 1351, 1403), PanelLayout.PixelFormat);
            MECAM = Resources2.knobmap_supermip.Clone(new Rectangle(113, 690, 590, 590), PanelLayout.PixelFormat);
            // The using block disposes the Graphics when drawing ends; the image is baked into
            // PanelLayout here, and OnPaint adds nothing, so it is not redrawn on each paint.
            using (var g = Graphics.FromImage(this.PanelLayout))
            {
                // Each area is filled black first so any transparent pixels in the crop show black
                // rather than the artwork beneath; both copies sit 112 pixels left of and 98
                // pixels above the 1135-pixel displays at (1225, 855) and (2592, 855).
                g.FillRectangle(Brushes.Black, new Rectangle(1113, 757, tcas.Width, tcas.Height));
                g.FillRectangle(Brushes.Black, new Rectangle(2480, 757, tcas.Width, tcas.Height));
                g.DrawImage(tcas, 1113, 757);
                g.DrawImage(tcas, 2480, 757);
            }
        }
        /// <summary>
        /// Adds nothing to the base painting; all drawing comes from the base form and its
        /// elements.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }
    }
}
