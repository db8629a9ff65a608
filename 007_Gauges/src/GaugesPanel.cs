/*
 * Seven owner-drawn overhead gauge controls, each built from a dial cut out of the shared
 * `OVH_Gauges` sprite sheet plus needle and hub sprites cut from `brake_pressure_collected`. Data
 * flows in three steps: `ApplyRemoteData` feeds a non-null `RemoteData` into one or two
 * `Interpolator`s, `PullInterpolatedValues` copies their `value` into properties, and each
 * property setter sets `needsRedraw` only when the value changes at two decimal places. `OnPaint`
 * then turns each value into a needle angle, composes dial, needles and hub on an off-screen
 * canvas, and stretches that canvas over the client area. The first four classes derive from
 * `GaugeBase2` and hold their own fields and drawing code. The last three derive from
 * `OvhGaugeBase` and, in the code shown, only fill the inherited bitmaps, interpolator and
 * calibrator.
 */
using BeldaLor;
using ObdeTro;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Gauges {
    /// <summary>
    /// Single-needle dial cut as 500×485 pixels, with the needle angle linear in the value.
    /// </summary>
    sealed class OvhSingleNeedleGauge : GaugeBase2{
        private double needleValue;
        /// <summary>
        /// Scratch bitmap that is cleared and redrawn on every paint, so it must not alias
        /// `backgroundImage`. That is why the constructor clones the sheet region twice.
        /// </summary>
        private Bitmap canvasImage;
        private Bitmap backgroundImage;
        private Bitmap needleImage;
        private Bitmap hubImage;
        /// <summary>
        /// Shares the `"ovhGauges"` source with every gauge here. The second argument differs per
        /// gauge (0 to 8 across the file), and 200 matches most gauges except the calibrated dual
        /// one.
        /// </summary>
        private BeldaLor.Interpolator valueInterpolator = new BeldaLor.Interpolator("ovhGauges", 0, 200, false);
        public OvhSingleNeedleGauge()
        {
            DoubleBuffered = true;
            // With `Opaque` set, the framework skips painting the background, so the final
            // full-size `DrawImage` in `OnPaint` is what covers the client area.
            SetStyle(ControlStyles.Opaque, true);
            BackColor = Color.Transparent;
            PixelFormat OVH_Gauges_PixelFormat = Resources2.OVH_Gauges.PixelFormat;
            backgroundImage = Resources2.OVH_Gauges.Clone(new Rectangle(1790, 870, 500, 485), OVH_Gauges_PixelFormat);
            canvasImage = Resources2.OVH_Gauges.Clone(new Rectangle(1790, 870, 500, 485), OVH_Gauges_PixelFormat);
            needleImage = Resources2.brake_pressure_collected.Clone(new Rectangle(629, 15, 54, 198), OVH_Gauges_PixelFormat);
            hubImage = Resources2.brake_pressure_collected.Clone(new Rectangle(634, 244, 140, 140), OVH_Gauges_PixelFormat);
            // Only the background copy gets transparency; `canvasImage` is cleared to transparent
            // before every draw anyway.
            backgroundImage.MakeTransparent();
        }
        public double NeedleValue{
           
            get => needleValue;
            set {

                // Comparing rounded values skips tiny changes. For example, 12.344 and 12.336 both
                // round to 12.34, so the setter returns early, the field keeps its old value and
                // no redraw is flagged.
                if (Math.Round(value,2) == Math.Round(needleValue,2)) return;
                needleValue = value;
                needsRedraw = true;
            }
        }
        /// <summary>
        /// Maps 0 to -235°, 500 to -122.5° and 1000 to -10°, a 225° sweep. Values outside 0–1000
        /// keep extending the line past those ends, because nothing clamps them.
        /// </summary>
        private float needleAngle => -235f + (float)(NeedleValue * (225) / 1000.0);
        protected override void OnPaint(PaintEventArgs e)
        {
            // The `using` block disposes the `Graphics` before the canvas is copied to the screen.
            using (Graphics graphics = Graphics.FromImage(canvasImage)) {
                graphics.Clear(Color.Transparent);
                graphics.DrawImage(backgroundImage, 0, 0);
                // Moves the origin to the canvas centre (half of 500 and 485), which is the needle
                // pivot.
                graphics.TranslateTransform(250, 242.5f);
                graphics.RotateTransform(needleAngle);
                // The x offset of -27 centres the 54-pixel-wide needle on the pivot. The y offset
                // of -190 leaves 8 of its 198 pixels below the pivot.
                graphics.DrawImage(needleImage, -27, -190);
                // Undoing the rotation keeps the hub upright. The hub's 140-pixel sprite sits at
                // about -70, centred on the pivot.
                graphics.RotateTransform(-needleAngle);
                graphics.DrawImage(hubImage, -70, -74);
            }
            // Stretches the whole 500×485 canvas into `ClientRectangle`, so the control can be any
            // size, but the aspect ratio is not kept.
            e.Graphics.DrawImage(canvasImage, ClientRectangle, new Rectangle(0, 0, 500, 485), GraphicsUnit.Pixel);
        }
        /// <summary>
        /// Reads only `remoteData`; the EFIS, route and TCAS arguments are ignored. A null
        /// `remoteData` leaves the interpolator unfed, and it keeps whatever it last held.
        /// </summary>
        internal override void ApplyRemoteData(ObdeTro.RemoteData remoteData, ObdeTro.EFIS[] efis, ObdeTro.RouteData routeData, BeldaLor.TCASData tcasData)
        {
            if (remoteData != null)
            {
                valueInterpolator.feed((BeldaLor.RemoteData)remoteData);
            }
        }
        /// <summary>
        /// Assigning through the property means an unchanged value (at two decimals) causes no
        /// redraw.
        /// </summary>
        internal override void PullInterpolatedValues()
        {
            NeedleValue = valueInterpolator.value;
        }
        internal override DisplayContainer.PanelFlags GetPanelKind()
        {
            return DisplayContainer.PanelFlags.Continuous;
        }
    }
    /// <summary>
    /// Two needles on one pivot over a 570×495 dial, each with its own interpolator (indices 1 and
    /// 2) and the same linear scale.
    /// </summary>
    sealed class OvhDualNeedleGauge : GaugeBase2{
        private double firstValue;
        private double secondValue;
        private Bitmap canvasImage;
        private Bitmap backgroundImage;
        private Bitmap needleImage;
        private Bitmap hubImage;
        private BeldaLor.Interpolator firstInterpolator = new BeldaLor.Interpolator("ovhGauges", 1, 200, false);
        private BeldaLor.Interpolator secondInterpolator = new BeldaLor.Interpolator("ovhGauges", 2, 200, false);
        public OvhDualNeedleGauge()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.Opaque, true);
            BackColor = Color.Transparent;
            PixelFormat OVH_Gauges_PixelFormat = Resources2.OVH_Gauges.PixelFormat;
            backgroundImage = Resources2.OVH_Gauges.Clone(new Rectangle(2205, 85, 570, 495), OVH_Gauges_PixelFormat);
            canvasImage = Resources2.OVH_Gauges.Clone(new Rectangle(2205, 85, 570, 495), OVH_Gauges_PixelFormat);
            needleImage = Resources2.brake_pressure_collected.Clone(new Rectangle(629, 15, 54, 198), OVH_Gauges_PixelFormat);
            hubImage = Resources2.brake_pressure_collected.Clone(new Rectangle(634, 244, 140, 140), OVH_Gauges_PixelFormat);
            backgroundImage.MakeTransparent();
        }
        public double FirstValue{
           
            get => firstValue;
            set {

                if (Math.Round(value,2) == Math.Round(firstValue,2)) return;
                firstValue = value;
                needsRedraw = true;
            }
        }
        public double SecondValue{
           
            get => secondValue;
            set {

                if (Math.Round(value,2) == Math.Round(secondValue,2)) return;
                secondValue = value;
                needsRedraw = true;
            }
        }
        /// <summary>
        /// Maps 0 to -210°, 40 to -85° and 80 to 40°, a 250° sweep shared by both needles.
        /// </summary>
        private float firstNeedleAngle => -210f + (float)(FirstValue * (250) / 80.0);
        private float secondNeedleAngle => -210f + (float)(SecondValue * (250) / 80.0);
        protected override void OnPaint(PaintEventArgs e)
        {
            using (Graphics graphics = Graphics.FromImage(canvasImage)) {
                graphics.Clear(Color.Transparent);
                graphics.DrawImage(backgroundImage, 0, 0);
                // The pivot is at x 330, right of the 570-pixel canvas's centre (285), and at the
                // vertical centre (247.5).
                graphics.TranslateTransform(330, 247.5f);
                graphics.RotateTransform(firstNeedleAngle);
                graphics.DrawImage(needleImage, -27, -190);
                // Each rotation is undone before the next, so the second needle's angle is
                // measured from the same unrotated frame rather than added to the first.
                graphics.RotateTransform(-firstNeedleAngle);
                graphics.RotateTransform(secondNeedleAngle);
                graphics.DrawImage(needleImage, -27, -190);
                graphics.RotateTransform(-secondNeedleAngle);
                graphics.DrawImage(hubImage, -70, -74);
            }
            // The source rectangle must match the 570×495 canvas size, or the copy would crop or
            // pad.
            e.Graphics.DrawImage(canvasImage, ClientRectangle, new Rectangle(0, 0, 570, 495), GraphicsUnit.Pixel);
        }
        internal override void ApplyRemoteData(ObdeTro.RemoteData remoteData, ObdeTro.EFIS[] efis, ObdeTro.RouteData routeData, BeldaLor.TCASData tcasData)
        {
            if (remoteData != null)
            {
                firstInterpolator.feed((BeldaLor.RemoteData)remoteData);
                secondInterpolator.feed((BeldaLor.RemoteData)remoteData);
            }
        }
        internal override void PullInterpolatedValues()
        {
            FirstValue = firstInterpolator.value;
            SecondValue = secondInterpolator.value;
        }
        internal override DisplayContainer.PanelFlags GetPanelKind()
        {
            return DisplayContainer.PanelFlags.Continuous;
        }
    }
    /// <summary>
    /// Two needles on a 720×720 dial. The primary needle goes through a calibrator, and the
    /// secondary is linear over a full turn.
    /// </summary>
    sealed class OvhCalibratedDualGauge : GaugeBase2{
        private double primaryValue;
        private double secondaryValue;
        private Bitmap canvasImage;
        private Bitmap backgroundImage;
        private Bitmap needleImage;
        private Bitmap hubImage;
        /// <summary>
        /// The arguments, read in order, alternate between a rising series from 0 to 45000 and a
        /// rising series from 0 to 330. The result of `convert` is used directly as degrees.
        /// </summary>
        private BeldaLor.SimpleCalibrator primaryCalibrator = new BeldaLor.SimpleCalibrator(0, 0, 5000, 60, 10000, 120, 15000, 160, 25000, 210, 30000, 255, 35000, 270, 40000, 300, 45000, 330);
        /// <summary>
        /// Both interpolators here pass 1000 where the other gauges pass 200. The primary uses
        /// index 4 and the secondary index 3.
        /// </summary>
        private BeldaLor.Interpolator primaryInterpolator = new BeldaLor.Interpolator("ovhGauges", 4, 1000, false);
        private BeldaLor.Interpolator secondaryInterpolator = new BeldaLor.Interpolator("ovhGauges", 3, 1000, false);
        public OvhCalibratedDualGauge()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.Opaque, true);
            BackColor = Color.Transparent;
            PixelFormat OVH_Gauges_PixelFormat = Resources2.OVH_Gauges.PixelFormat;
            backgroundImage = Resources2.OVH_Gauges.Clone(new Rectangle(170, 910, 720, 720), OVH_Gauges_PixelFormat);
            canvasImage = Resources2.OVH_Gauges.Clone(new Rectangle(170, 910, 720, 720), OVH_Gauges_PixelFormat);
            needleImage = Resources2.brake_pressure_collected.Clone(new Rectangle(629, 15, 54, 198), OVH_Gauges_PixelFormat);
            hubImage = Resources2.brake_pressure_collected.Clone(new Rectangle(634, 244, 140, 140), OVH_Gauges_PixelFormat);
            backgroundImage.MakeTransparent();
        }
        public double PrimaryValue{
           
            get => primaryValue;
            set {

                if (Math.Round(value,2) == Math.Round(primaryValue,2)) return;
                primaryValue = value;
                needsRedraw = true;
            }
        }
        public double SecondaryValue{
           
            get => secondaryValue;
            set {

                if (Math.Round(value,2) == Math.Round(secondaryValue,2)) return;
                secondaryValue = value;
                needsRedraw = true;
            }
        }
        /// <summary>
        /// Maps 0 to 0° and 11 to 359°; for example, 5.5 gives 179.5°. There is no offset, so 0
        /// points straight up in the sprite's own direction.
        /// </summary>
        private float secondaryAngle => (float)(SecondaryValue * (359) / 11.0);
        private float primaryAngle => (float)primaryCalibrator.convert(PrimaryValue);
        protected override void OnPaint(PaintEventArgs e)
        {
            using (Graphics graphics = Graphics.FromImage(canvasImage)) {
                graphics.Clear(Color.Transparent);
                graphics.DrawImage(backgroundImage, 0, 0);
                // The pivot at (360, 355) sits 5 pixels above the vertical centre of the 720-pixel
                // canvas.
                graphics.TranslateTransform(360, 355);
                graphics.RotateTransform(primaryAngle);
                // Drawn at -120 instead of -190, the primary needle reaches only 120 pixels from
                // the pivot and its other 78 pixels extend past it. This makes it the shorter of
                // the two.
                graphics.DrawImage(needleImage, -27, -120);
                graphics.RotateTransform(-primaryAngle);
                graphics.RotateTransform(secondaryAngle);
                // The secondary needle uses the same offset as the other gauges, so it reaches the
                // full 190 pixels.
                graphics.DrawImage(needleImage, -27, -190);
                graphics.RotateTransform(-secondaryAngle);
                graphics.DrawImage(hubImage, -70, -74);
            }
            e.Graphics.DrawImage(canvasImage, ClientRectangle, new Rectangle(0, 0, 720, 720), GraphicsUnit.Pixel);
        }
        internal override void ApplyRemoteData(ObdeTro.RemoteData remoteData, ObdeTro.EFIS[] efis, ObdeTro.RouteData routeData, BeldaLor.TCASData tcasData)
        {
            // The secondary interpolator is fed before the primary, while `PullInterpolatedValues`
            // reads the primary first.
            if (remoteData != null)
            {
                secondaryInterpolator.feed((BeldaLor.RemoteData)remoteData);
                primaryInterpolator.feed((BeldaLor.RemoteData)remoteData);
            }
        }
        internal override void PullInterpolatedValues()
        {
            PrimaryValue = primaryInterpolator.value;
            SecondaryValue = secondaryInterpolator.value;
        }
        internal override DisplayContainer.PanelFlags GetPanelKind()
        {
            return DisplayContainer.PanelFlags.Continuous;
        }
    }
    /// <summary>
    /// A one-needle 460×460 dial whose angle comes wholly from `calibrator.convert`. With no
    /// arguments given to the calibrator, the mapping is whatever `SimpleCalibrator`'s
    /// parameterless constructor sets up.
    /// </summary>
    sealed class OvhCalibratedGauge : GaugeBase2{
        private double currentValue;
        private Bitmap canvasImage;
        private Bitmap backgroundImage;
        private Bitmap needleImage;
        private Bitmap hubImage;
        private BeldaLor.Interpolator valueInterpolator = new BeldaLor.Interpolator("ovhGauges", 5, 200, false);
        private BeldaLor.SimpleCalibrator calibrator = new BeldaLor.SimpleCalibrator();
        public OvhCalibratedGauge()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.Opaque, true);
            BackColor = Color.Transparent;
            PixelFormat OVH_Gauges_PixelFormat = Resources2.OVH_Gauges.PixelFormat;
            backgroundImage = Resources2.OVH_Gauges.Clone(new Rectangle(1165, 885, 460, 460), OVH_Gauges_PixelFormat);
            canvasImage = Resources2.OVH_Gauges.Clone(new Rectangle(1165, 885, 460, 460), OVH_Gauges_PixelFormat);
            needleImage = Resources2.brake_pressure_collected.Clone(new Rectangle(629, 15, 54, 198), OVH_Gauges_PixelFormat);
            hubImage = Resources2.brake_pressure_collected.Clone(new Rectangle(634, 244, 140, 140), OVH_Gauges_PixelFormat);
            backgroundImage.MakeTransparent();
        }
        public double Value{
           
            get => currentValue;
            set {

                if (Math.Round(value,2) == Math.Round(currentValue,2)) return;
                currentValue = value;
                needsRedraw = true;
            }
        }
        /// <summary>
        /// `convert`'s result is used directly as degrees, with no offset like the one the linear
        /// gauges add.
        /// </summary>
        private float needleAngle => (float)calibrator.convert(Value);
        protected override void OnPaint(PaintEventArgs e)
        {
            using (Graphics graphics = Graphics.FromImage(canvasImage)) {
                graphics.Clear(Color.Transparent);
                graphics.DrawImage(backgroundImage, 0, 0);
                // Places the pivot at the exact centre of the 460×460 canvas.
                graphics.TranslateTransform(230, 230);
                graphics.RotateTransform(needleAngle);
                graphics.DrawImage(needleImage, -27, -190);
                graphics.RotateTransform(-needleAngle);
                graphics.DrawImage(hubImage, -70, -74);
            }
            e.Graphics.DrawImage(canvasImage, ClientRectangle, new Rectangle(0, 0, 460, 460), GraphicsUnit.Pixel);
        }
        internal override void ApplyRemoteData(ObdeTro.RemoteData remoteData, ObdeTro.EFIS[] efis, ObdeTro.RouteData routeData, BeldaLor.TCASData tcasData)
        {
            // Same rule as the other gauges: null data means no feed, and the interpolator keeps
            // its previous state.
            if (remoteData != null)
            {
                this.valueInterpolator.feed((BeldaLor.RemoteData)remoteData);
            }
        }
        internal override void PullInterpolatedValues()
        {
            Value = valueInterpolator.value;
        }
        internal override DisplayContainer.PanelFlags GetPanelKind()
        {
            return DisplayContainer.PanelFlags.Continuous;
        }
    }
    /// <summary>
    /// Assigns only inherited fields; the drawing, data feed and redraw flagging are not defined in
    /// this class. Its dial is a 465×465 region of the sheet.
    /// </summary>
    sealed class OvhTrimGauge : OvhGaugeBase{
        public OvhTrimGauge()
        {
            PixelFormat OVH_Gauges_PixelFormat = Resources2.OVH_Gauges.PixelFormat;
            backgroundImage = Resources2.OVH_Gauges.Clone(new Rectangle(865, 75, 465, 465), OVH_Gauges_PixelFormat);
            canvasImage = Resources2.OVH_Gauges.Clone(new Rectangle(865, 75, 465, 465), OVH_Gauges_PixelFormat);
            needleImage = Resources2.brake_pressure_collected.Clone(new Rectangle(629, 15, 54, 198), OVH_Gauges_PixelFormat);
            hubImage = Resources2.brake_pressure_collected.Clone(new Rectangle(634, 244, 140, 140), OVH_Gauges_PixelFormat);
            backgroundImage.MakeTransparent();
            // Index 6 gives this gauge its own interpolator, separate from the other gauges that
            // read `"ovhGauges"`.
            valueInterpolator = new Interpolator("ovhGauges", 6, 200, false);
            // The arguments alternate between 0, 10 and 20 and between -130, 0 and 130. The middle
            // pair lines up with 0°, and the ends are symmetric.
            calibrator = new SimpleCalibrator(0, -130, 10, 0, 20, 130);
        }
    }
    /// <summary>
    /// Same setup as the trim gauge, but it cuts a different 465×465 region of the sheet and uses
    /// interpolator index 7.
    /// </summary>
    sealed class OvhRudderGauge : OvhGaugeBase{
        public OvhRudderGauge()
        {
            PixelFormat OVH_Gauges_PixelFormat = Resources2.OVH_Gauges.PixelFormat;
            backgroundImage = Resources2.OVH_Gauges.Clone(new Rectangle(194, 92, 465, 465), OVH_Gauges_PixelFormat);
            canvasImage = Resources2.OVH_Gauges.Clone(new Rectangle(194, 92, 465, 465), OVH_Gauges_PixelFormat);
            needleImage = Resources2.brake_pressure_collected.Clone(new Rectangle(629, 15, 54, 198), OVH_Gauges_PixelFormat);
            hubImage = Resources2.brake_pressure_collected.Clone(new Rectangle(634, 244, 140, 140), OVH_Gauges_PixelFormat);
            backgroundImage.MakeTransparent();
            valueInterpolator = new Interpolator("ovhGauges", 7, 200, false);
            // The arguments alternate between -60 and 60 and between -135 and 135, a symmetric
            // pair centred on 0.
            calibrator = new SimpleCalibrator(-60, -135, 60, 135);
        }
    }
    /// <summary>
    /// Same setup as the trim and rudder gauges, with a 580×580 dial region and interpolator index
    /// 8.
    /// </summary>
    sealed class OvhFuelGauge : OvhGaugeBase{
        public OvhFuelGauge()
        {
            PixelFormat OVH_Gauges_PixelFormat = Resources2.OVH_Gauges.PixelFormat;
            backgroundImage = Resources2.OVH_Gauges.Clone(new Rectangle(1520, 80, 580, 580), OVH_Gauges_PixelFormat);
            canvasImage = Resources2.OVH_Gauges.Clone(new Rectangle(1520, 80, 580, 580), OVH_Gauges_PixelFormat);
            needleImage = Resources2.brake_pressure_collected.Clone(new Rectangle(629, 15, 54, 198), OVH_Gauges_PixelFormat);
            hubImage = Resources2.brake_pressure_collected.Clone(new Rectangle(634, 244, 140, 140), OVH_Gauges_PixelFormat);
            backgroundImage.MakeTransparent();
            valueInterpolator = new BeldaLor.Interpolator("ovhGauges", 8, 200, false);
            calibrator = new SimpleCalibrator(System.Array.Empty<int>());
        }
    }
}
