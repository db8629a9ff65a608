/*
 * Draws a flight display: an attitude ball with pitch ladder and roll scale, speed and altitude
 * tapes with rolling digit wheels, a heading arc, a baro header and approach deviation scales. It
 * can be framed in a bezel bitmap that carries clickable lamps and a switch. ApplyRemoteData feeds
 * every interpolator from the incoming remote data and copies counters and mode flags into
 * properties. PullInterpolatedValues then reads the interpolators into the flight-value
 * properties. Each setter raises needsRedraw only when its value really changes. OnPaint maps the
 * control to a 100-by-100 unit space, and DrawDisplay composes the parts, using saved graphics
 * states to keep each part's transforms and clip apart.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ObdeTro;
using BeldaLor;
namespace Gauges
{
    class IsfdPanel : CockpitPanelBase
    {
        /// <summary>
        /// Static, so all panels share one copy. The first constructor cuts it from the resource
        /// sheet, and OnPaint draws it over the display when withBezel is set.
        /// </summary>
        static Bitmap bezelImage;
        /// <summary>
        /// displayBaro drives the header text and is change-checked at whole units. altimeterBaro
        /// feeds the altitude calculation and is change-checked at two decimals.
        /// </summary>
        private double pitch, roll, airspeed, altitude, heading, altimeterBaro, displayBaro;
        /// <summary>
        /// Null hides the matching deviation pointer, but its scale strip and dots are still drawn.
        /// </summary>
        private double? courseLeft, courseRight;
        /// <summary>
        /// When this has a value, DrawDisplay shows the INIT countdown flag instead of the attitude
        /// ball.
        /// </summary>
        private int? initSeconds;
        private int brightness, attSeconds;
        private bool inHg, approachMode, bcrsMode, stdMode, withBezel;
        private GraphicsPath rollPointerPath, pitchClipPath, aircraftSymbolPath, deviationPointerPath;
        /// <summary>
        /// Holds every interpolator that ApplyRemoteData feeds; the constructor fills it from the
        /// arrays below.
        /// </summary>
        private List<Interpolator> interpolators = new List<Interpolator>();
        private Pen whitePen = new Pen(Color.White,.7f);
        private Pen thinWhitePen = new Pen(Color.White, .4f);
        private Pen magentaPen = new Pen(Palette.magenta, .6f);
        private Pen orangePen = new Pen(Palette.orange, .6f);
        private Font pitchFont = new Font(DisplayForm.DisplayFont, 7f, GraphicsUnit.Pixel);
        private Font tapeFont = new Font(DisplayForm.DisplayFont, 8f, GraphicsUnit.Pixel);
        private Font wheelFont = new Font(DisplayForm.DisplayFont, 9f, GraphicsUnit.Pixel);
        private Font headingFont = new Font(DisplayForm.DisplayFont, 8f, GraphicsUnit.Pixel);
        private Font baroFont = new Font(DisplayForm.DisplayFont, 10f, GraphicsUnit.Pixel);
        private Font modeFont = new Font(DisplayForm.DisplayFont, 10f, GraphicsUnit.Pixel);
        private Font flagFont = new Font(DisplayForm.DisplayFont, 8f, GraphicsUnit.Pixel);
        private StringFormat pitchFormat = new StringFormat();
        private Rectangle speedBox, altitudeBox;
        private NumberWheel[] speedWheels = new NumberWheel[3];
        private NumberWheel[] altitudeWheels = new NumberWheel[4];
        /// <summary>
        /// Read by position in PullInterpolatedValues: 0 is pitch, 1 is roll, 2 is heading, and 3
        /// is the altitude value passed to indicatedAlt.
        /// </summary>
        private Interpolator[] attitudeInterpolators = new Interpolator[] { new Interpolator("isis", 0, 30, true), new Interpolator("isis", 1, 30, true), new Interpolator("isis", 2, 30, true), new Interpolator("baroAlt", 2, 10000, false) };
        /// <summary>
        /// Index 0 becomes CourseLeft and index 1 becomes CourseRight.
        /// </summary>
        private Interpolator[] navInterpolators = new Interpolator[] { new Interpolator("nav1data", 1, 100, false), new Interpolator("nav1data", 5, 100, false) };
        private Interpolator speedInterpolator = new Interpolator("speed", 0, 100, false), verticalSpeedInterpolator = new Interpolator("vs", 0, 4000, false), baroInterpolator = new Interpolator("isis", 6, 100, false);
        private ObdeTro.RemoteData remoteData;
        private EFIS efis = new EFIS();
        /// <summary>
        /// Builds all fixed geometry once in the 100-unit display space, so painting only
        /// transforms, fills and strokes these paths. With a bezel it also adds the lamps and the
        /// step switch.
        /// </summary>
        public IsfdPanel(bool withBezel)
        {

            DoubleBuffered = true;
            this.withBezel = withBezel;
            BackColor = Color.Transparent;
            Brightness = 255;
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // The null check keeps the clone to a single one across instances.
            if (bezelImage == null)
            {
                bezelImage = Resources2.isfd_map.Clone(new Rectangle(100, 655, 561, 561), Resources2.isfd_map.PixelFormat);
            }

            // Both boxes span y 47 to 61, around the y = 53 line where SpeedToY and AltitudeToY
            // place the current value.
            speedBox = new Rectangle(-1, 47, 17, 14);
            altitudeBox = new Rectangle(75, 47, 26, 14);

            // Wheels are built from the last index to the first because each constructor takes the
            // wheel built just before it; the last wheel gets null. The third argument grows
            // tenfold toward index 0.
            speedWheels[2] = new NumberWheel(wheelFont, null, 1, 1, 1, NumberWheel.ZeroTypeEnum.mod, 10, 47, 10, 14, Palette.green);
            speedWheels[1] = new NumberWheel(wheelFont, speedWheels[2], 10, 1, 1, NumberWheel.ZeroTypeEnum.mod, 5, 47, 10, 14, Palette.green);
            speedWheels[0] = new NumberWheel(wheelFont, speedWheels[1], 100, 1, 1, NumberWheel.ZeroTypeEnum.mod, 0, 47, 10, 14, Palette.green);
            speedWheels[0].lineHeight = speedWheels[1].lineHeight = 10;
            speedWheels[2].lineHeight = 7;
            speedWheels[0].shiftY(1.4f);
            speedWheels[1].shiftY(1.4f);
            speedWheels[2].shiftY(1.4f);

            // Same chain as the speed wheels. Index 0 uses ZeroTypeEnum.round and half the width,
            // and index 3 takes 10, 10, 2 instead of the single-step values.
            altitudeWheels[3] = new NumberWheel(wheelFont, null, 10, 10, 2, NumberWheel.ZeroTypeEnum.mod, 90, 47, 10, 14, Palette.green);
            altitudeWheels[2] = new NumberWheel(wheelFont, altitudeWheels[3], 100, 1, 1, NumberWheel.ZeroTypeEnum.mod, 86, 47, 10, 14, Palette.green);
            altitudeWheels[1] = new NumberWheel(wheelFont, altitudeWheels[2], 1000, 1, 1, NumberWheel.ZeroTypeEnum.mod, 82, 47, 10, 14, Palette.green);
            altitudeWheels[0] = new NumberWheel(wheelFont, altitudeWheels[1], 10000, 1, 1, NumberWheel.ZeroTypeEnum.round, 78, 47, 5, 14, Palette.green);
            altitudeWheels[0].lineHeight = 15;
            altitudeWheels[3].lineHeight = 7f;
            altitudeWheels[0].shiftY(1.4f);
            altitudeWheels[1].shiftY(1.4f);
            altitudeWheels[2].shiftY(1.5f);

            // A small triangle between radius 35 and 40 above the centre, filled at the zero mark
            // of the roll scale.
            Point[] pointerPoints = new Point[] {
                new Point(-3,-40),new Point(3,-40),new Point(0,-35)
            };

            rollPointerPath = new GraphicsPath();
            rollPointerPath.AddLines(pointerPoints);
            rollPointerPath.CloseFigure();

            // Two 120-degree arcs of a radius-35 circle are added: the top arc from -150 to -30
            // degrees and the bottom arc from 30 to 150. Closing the figure joins their ends with
            // vertical chords at about x = ±30.3 (35·cos 30°). The ladder is therefore clipped to
            // a circle with flattened sides.
            Rectangle arcBounds = new Rectangle(-35, -35, 70, 70);
            pitchClipPath = new GraphicsPath();
            float arc_crossing_angle = 30;
            pitchClipPath.AddArc(arcBounds, arc_crossing_angle - 180, 180 - 2 * arc_crossing_angle);
            pitchClipPath.AddArc(arcBounds, arc_crossing_angle, 180 - 2 * arc_crossing_angle);
            pitchClipPath.CloseFigure();

            // Two mirrored closed L-shapes form the aircraft symbol. Each has a 3-unit-high bar
            // from x 5 to 20 (or -20 to -5) and a drop to y = 6 at its inner end. DrawAttitude
            // fills them black and outlines them white.
            aircraftSymbolPath = new GraphicsPath();
            aircraftSymbolPath.AddLine(-20, 1.5f, -20, -1.5f);
            aircraftSymbolPath.AddLine(-20, -1.5f, -5, -1.5f);
            aircraftSymbolPath.AddLine(-5, -1.5f, -5, 6);
            aircraftSymbolPath.AddLine(-5, 6, -8, 6);
            aircraftSymbolPath.AddLine(-8, 6, -8, 1.5f);
            aircraftSymbolPath.AddLine(-8, 1.5f, -20, 1.5f);
            aircraftSymbolPath.CloseFigure();
            aircraftSymbolPath.AddLine(20, 1.5f, 20, -1.5f);
            aircraftSymbolPath.AddLine(20, -1.5f, 5, -1.5f);
            aircraftSymbolPath.AddLine(5, -1.5f, 5, 6);
            aircraftSymbolPath.AddLine(5, 6, 8, 6);
            aircraftSymbolPath.AddLine(8, 6, 8, 1.5f);
            aircraftSymbolPath.AddLine(8, 1.5f, 20, 1.5f);

            // A diamond 6 units wide and 5 units tall, centred on the origin so DrawDeviationScale
            // can place it with a single translation.
            deviationPointerPath = new GraphicsPath();
            deviationPointerPath.AddLines(new PointF[] {
                new PointF(0, (float)-2.5),
                new PointF((float)3, 0),
                new PointF(0, (float)2.5),new PointF((float)-3, 0)
            });
            deviationPointerPath.CloseFigure();

            interpolators.AddRange(attitudeInterpolators);
            interpolators.Add(speedInterpolator);
            interpolators.Add(baroInterpolator);
            interpolators.AddRange(navInterpolators);


            // Hit targets only exist when the bezel is drawn.
            if (withBezel)
            {
                HitTargets.Add(new IndicatorLamp(GlobalEntityId.fromId(881), new Rectangle(4, 20, 7, 23)));
                HitTargets.Add(new IndicatorLamp(GlobalEntityId.fromId(882), new Rectangle(4, 54, 7, 23)));
                HitTargets.Add(new IndicatorLamp(GlobalEntityId.fromId(885), new Rectangle(23, 4, 23, 7)));
                HitTargets.Add(new IndicatorLamp(GlobalEntityId.fromId(883), new Rectangle(54, 4, 23, 7)));
                HitTargets.Add(new IndicatorLamp(GlobalEntityId.fromId(884), new Rectangle(25, 89, 23, 7)));
                AddElement(new StepSwitch((GlobalEntityEnum)886, 465, 471,
                    80, bezelImage.Size), bezelImage.Size);
            }

        }

        /// <summary>
        /// Values above 180 have 360 subtracted: 350 becomes -10, while 180 and anything below it
        /// pass through unchanged.
        /// </summary>
        public double NormalizeAngle(
            double angle)
        {
            return angle <= 180 ? angle :
                -360 + angle;
        }

        public int? InitSeconds
        {
            get
            {
                return initSeconds;
            }
            set
            {
                // Setting an equal value returns early, so needsRedraw is raised only on a real
                // change. Every setter below follows this pattern.
                if (initSeconds == value)
                {
                    return;
                }
                initSeconds = value;
                needsRedraw = true;
            }
        }

        public int Brightness
        {
            get
            {
                return brightness;
            }
            set
            {
                if (brightness == value)
                {
                    return;
                }
                brightness = value;
                needsRedraw = true;
            }
        }

        public int AttSeconds
        {
            get
            {
                return attSeconds;
            }
            set
            {
                if (attSeconds == value)
                {
                    return;
                }
                attSeconds = value;
                needsRedraw = true;
            }
        }

        public double Pitch
        {
            get
            {
                return pitch;
            }
            set
            {
                // NaN is ignored, so the last good pitch stays on screen. Values are compared at
                // two decimals, so 5.001 followed by 5.004 triggers no redraw. The check uses the
                // raw input while the stored value is normalised.
                if (double.IsNaN(value) || Math.Round(pitch, 2) == Math.Round(value, 2))
                {
                    return;
                }
                pitch = NormalizeAngle(value);
                needsRedraw = true;
            }
        }

        public double Roll
        {
            get
            {
                return roll;
            }
            set
            {
                if (double.IsNaN(value) || Math.Round(roll, 2) == Math.Round(value, 2))
                {
                    return;
                }
                roll = NormalizeAngle(value);
                needsRedraw = true;
            }
        }

        public double Airspeed
        {
            get
            {
                // The getter also floors at 30, matching the lowest speed the tape labels, so a
                // stored 12 reads as 30.
                return Math.Max(30, airspeed);
            }
            set
            {
                if (Math.Round(airspeed, 2) == Math.Round(value, 2))
                {
                    return;
                }
                airspeed = Math.Max(value, 30);
                needsRedraw = true;
            }
        }

        public double Altitude
        {
            get
            {
                return altitude;
            }
            set
            {
                // Altitude is compared at one decimal, a coarser test than the angles use.
                if (Math.Round(altitude, 1) == Math.Round(value, 1))
                {
                    return;
                }
                altitude = value;
                needsRedraw = true;
            }
        }

        public double Heading
        {
            get
            {
                return heading;
            }
            set
            {
                if (Math.Round(heading, 2) == Math.Round(value, 2))
                {
                    return;
                }
                heading = value;
                needsRedraw = true;
            }
        }

        private double AltimeterBaro
        {
            get
            {
                return altimeterBaro;
            }
            set
            {
                if (Math.Round(value, 2) == Math.Round(altimeterBaro, 2))
                {
                    return;
                }
                altimeterBaro = value;
                needsRedraw = true;
            }
        }

        private double DisplayBaro
        {
            get
            {
                return displayBaro;
            }
            set
            {
                // Compared at whole units, so 1013.2 followed by 1013.4 does not redraw.
                if (Math.Round(value) == Math.Round(displayBaro))
                {
                    return;
                }
                displayBaro = value;
                needsRedraw = true;
            }
        }

        public double? CourseLeft
        {
            get
            {
                return courseLeft;
            }
            set
            {
                // Null followed by null is no change. A switch between null and a value is always
                // a change. Two values are compared at two decimals.
                if (!courseLeft.HasValue && !value.HasValue)
                {
                    return;
                }
                if (courseLeft.HasValue && value.HasValue &&
                    Math.Round(courseLeft.Value, 2) == Math.Round(value.Value, 2))
                {
                    return;
                }
                courseLeft = value;
                needsRedraw = true;
            }
        }

        public double? CourseRight
        {
            get
            {
                return courseRight;
            }
            set
            {
                if (!courseRight.HasValue && !value.HasValue)
                {
                    return;
                }
                if (courseRight.HasValue && value.HasValue &&
                    Math.Round(courseRight.Value, 2) == Math.Round(value.Value, 2))
                {
                    return;
                }
                courseRight = value;
                needsRedraw = true;
            }
        }

        public bool InHg
        {
            get
            {
                return inHg;
            }
            set
            {
                if (value == inHg)
                {
                    return;
                }
                needsRedraw = true;
                inHg = value;
            }
        }

        public bool ApproachMode
        {
            get
            {
                return approachMode;
            }
            set
            {
                if (value == approachMode)
                {
                    return;
                }
                needsRedraw = true;
                approachMode = value;
            }
        }

        public bool BcrsMode
        {
            get
            {
                return bcrsMode;
            }
            set
            {
                if (value == bcrsMode)
                {
                    return;
                }
                needsRedraw = true;
                bcrsMode = value;
            }
        }

        public bool StdMode
        {
            get
            {
                return stdMode;
            }
            set
            {
                if (value == stdMode)
                {
                    return;
                }
                needsRedraw = true;
                stdMode = value;
            }
        }

        /// <summary>
        /// All interpolators are fed first, so baroInterpolator.value read below already includes
        /// this update. The panel counts as powered when power[2] or isisFlags[4] is true.
        /// efisData[0] replaces the default EFIS used by the altitude calculation.
        /// </summary>
        internal override void ApplyRemoteData(
            ObdeTro.RemoteData remoteData,
            EFIS[] efisData,
            RouteData routeData,
            TCASData tcasData)
        {

            foreach (Interpolator interpolator in interpolators)
            {
                interpolator.feed(remoteData);
            }

            if (remoteData != null)
            {
                var power = remoteData.getBoolArray("power");
                var isisValues = remoteData.getDoubleArray("isis");
                var isisFlags = remoteData.getBoolArray("isis");

                DisplayBaro = baroInterpolator.value;
                // Null when the array is missing, has at most three elements, or element 3 is
                // zero; otherwise the value is truncated, so 12.7 becomes 12.
                InitSeconds = isisValues == null || isisValues.Length <= 3 || isisValues[3] == 0 ? null :
                    (int?)isisValues[3];
                Brightness = (int)isisValues[4];
                AttSeconds = (int)isisValues[5];
                InHg = isisFlags[0];
                ApproachMode = isisFlags[1];
                BcrsMode = isisFlags[2];
                StdMode = isisFlags[3];
                SetPowered(power[2] || isisFlags[4]);
                // Kept for PullInterpolatedValues, which reads qnh and the nav arrays from it.
                this.remoteData = remoteData;
            }

            if (efisData != null)
            {
                this.efis = efisData[0];
            }
        }
        /// <summary>
        /// Turns the current interpolated values into properties, and their setters decide whether
        /// a redraw is needed. Heading is set to NaN when its interpolator reports NaN, and
        /// DrawHeading then shows the HDG flag.
        /// </summary>
        internal override void PullInterpolatedValues()
        {
            Pitch = attitudeInterpolators[0].value;
            Roll = attitudeInterpolators[1].value;
            Heading = attitudeInterpolators[2].isNan ? double.NaN :
                attitudeInterpolators[2].value;
            Airspeed = speedInterpolator.value;

            // Falls back to 1013 while no remote data has been stored.
            double qnh = remoteData?.getDouble("qnh") ?? 1013;
            AltimeterBaro = baroInterpolator.value;
            // Altitude is not read directly: efis.indicatedAlt derives it from the fourth attitude
            // interpolator, qnh and the selected baro.
            Altitude = efis.indicatedAlt(
                attitudeInterpolators[3].value,
                qnh, AltimeterBaro);

            if (this.remoteData != null)
            {
                var navStatus = remoteData.getBoolArray("nav1status");
                var navData = remoteData.getDoubleArray("nav1data");
                // Localizer validity comes from status bit 3. Glideslope validity needs both bit 0
                // and bit 2.
                bool localizerValid = navStatus[3];
                bool glideslopeValid = navStatus[0] && navStatus[2];
                int course = (int)navData[0];
                float navHeading = (float)navData[8];
                // The localizer is treated as invalid when util.headingDelta between the course
                // and navData[8] exceeds 90 in magnitude.
                if (Math.Abs(util.headingDelta(course, navHeading)) > 90)
                {
                    localizerValid = false;
                }
                // CourseLeft carries the first nav value, with its sign flipped in BCRS mode.
                // CourseRight carries the second nav value, always negated. Either becomes null
                // when its validity fails.
                CourseLeft = !glideslopeValid ? null :
                    (double?)navInterpolators[0].value * (this.BcrsMode ? -1 : 1);
                CourseRight = !localizerValid ? null :
                    (double?)-navInterpolators[1].value;
            }
        }
        internal override DisplayContainer.PanelFlags GetPanelKind()
        {
            return DisplayContainer.PanelFlags.Displayed;
        }

        #region drawing

        /// <summary>
        /// Draws a black strip 42 wide from y 24 to 29, with dots at x ±9 and ±18. The pointer x is
        /// 18·deviation/2.5, so 1.25 lands on an inner dot and 2.5 on an outer one. Inside 2.4 the
        /// diamond is filled; beyond that only its outline is drawn.
        /// </summary>
        private void DrawDeviationScale(Graphics g,
            double? deviation)
        {
            g.FillRectangle(Brushes.Black, new RectangleF(-21, 24, 42, 5));
            if (deviation.HasValue)
            {
                float pointerY = 26.5f;
                float pointerX = (float)(18 * deviation / 2.5);
                g.TranslateTransform(pointerX,
                    pointerY);
                if (Math.Abs(deviation.Value) < 2.4)
                {
                    g.FillPath(Palette.magentaBrush, deviationPointerPath);
                }
                else
                {
                    g.DrawPath(magentaPen, deviationPointerPath);
                }
                // The translation is undone by hand so the centre line and dots are drawn in the
                // strip's own frame.
                g.TranslateTransform(-pointerX,
                    -pointerY);

                g.DrawLine(thinWhitePen, 0, 24, 0, 29);
            }


            for (int dot = -2; dot <= 2; dot++)
            {
                if (dot == 0)
                {
                    continue;
                }

                g.DrawEllipse(thinWhitePen,
                    dot * 9 - 1, 25.5f, 2, 2);
            }
        }


        /// <summary>
        /// Centres everything at (46, 53) and draws in three passes, each in its own saved state:
        /// the sky and ground, the pitch ladder clipped to pitchClipPath, and the roll scale. The
        /// aircraft symbol and the deviation scales are drawn last.
        /// </summary>
        private void DrawAttitude(Graphics g)
        {
            pitchFormat.LineAlignment = StringAlignment.Center;

            g.TranslateTransform(46, 53);
            g.SetClip(new Rectangle(-32, -41, 65, 71));
            GraphicsState xsaved = g.Save();
            g.RotateTransform((float)-Roll);
            // Pitch is scaled at 100 units per 60 degrees (about 1.67 per degree); positive pitch
            // moves the horizon down.
            g.TranslateTransform(0,
                100 * (float)Pitch / 60);
            // The 200-unit halves cover the clip rectangle at any roll angle.
            g.FillRectangle(Palette.attitudeSkyBrush, -100, -200, 200, 200);
            g.FillRectangle(Palette.attitudeGroundBrush, -100, 0, 200, 200);
            g.DrawLine(whitePen, -150, 0, 150, 0);
            g.Restore(xsaved);
            xsaved = g.Save();
            g.SetClip(new Rectangle(-32, -41, 65, 71));
            g.SetClip(pitchClipPath, CombineMode.Intersect);
            g.RotateTransform((float)-Roll);
            g.TranslateTransform(0, 100 * (float)Pitch / 60);
            // Draws 20 rungs 2.5 degrees apart, starting ten steps below the current pitch. For
            // Pitch 7, firstStep is 2 − 10 = −8, giving rungs from −20 to 27.5.
            int firstStep = (int)(Pitch / 2.5);
            firstStep -= 10;
            for (int i = 0; i < 20; i++)
            {
                float pitchValue = 2.5f * (firstStep + i);
                float y = -100 * pitchValue / 60;
                // Zero is skipped because the horizon line was already drawn.
                if (pitchValue == 0)
                {
                    continue;
                }

                float halfWidth = 17;

                // Multiples of 10 get a full 34-unit rung labelled on both sides with the absolute
                // value. Multiples of 5 get half that width, and the 2.5 steps get a quarter.
                if (pitchValue % 10 == 0)
                {
                    RectangleF labelRect = new RectangleF(-halfWidth - 8f, y - 3.4f,
                        10, 8);
                    g.DrawString(Math.Abs(pitchValue).ToString(), pitchFont,
                            Brushes.White, labelRect, pitchFormat);
                    // Moves the label to the right side by 2·17 + 7.5 = 41.5 units.
                    labelRect.X += halfWidth * 2 + 7.5f;
                    g.DrawString(Math.Abs(pitchValue).ToString(), pitchFont,
                            Brushes.White, labelRect, pitchFormat);
                }
                else
                {
                    if (pitchValue % 5 == 0)
                    {
                        halfWidth /= 2f;
                    }
                    else
                    {
                        halfWidth /= 4f;
                    }
                }
                g.DrawLine(whitePen,
                    -halfWidth, y,
                    halfWidth, y);
            }
            g.Restore(xsaved);
            // The pointer triangle is drawn under the roll rotation. The restore at the start of
            // each loop pass undoes that rotation, so the scale marks stay fixed while the pointer
            // turns.
            xsaved = g.Save();
            g.RotateTransform((float)-Roll);
            g.DrawLine(whitePen, -4, -30, 0, -35);
            g.DrawLine(whitePen, 4, -30, 0, -35);
            g.DrawLine(whitePen, -4, -30, 4, -30);
            int[] rollMarks = new int[] { 45, 30, 20, 10, 0, -10, -20, -30, -45 };
            for (int i = 0; i < rollMarks.Length; i++)
            {
                g.Restore(xsaved);
                xsaved = g.Save();
                g.RotateTransform(rollMarks[i]);

                if (rollMarks[i] == 0)
                {
                    g.FillPath(Brushes.White, rollPointerPath);
                }
                else
                {
                    // The ±30 marks are longer, reaching from radius 45 instead of 40.
                    int tickStart = (Math.Abs(rollMarks[i]) == 30) ?
                        -45 : -40;
                    g.DrawLine(whitePen, 0, tickStart, 0, -35);
                }

            }
            g.Restore(xsaved);

            // After the final restore only the centre translation and clip remain, so the symbol
            // stays level and centred.
            g.FillPath(Brushes.Black, aircraftSymbolPath);
            g.DrawPath(whitePen, aircraftSymbolPath);

            g.FillRectangle(Brushes.Black, -1.5f, -1.5f, 3, 3);
            g.DrawRectangle(whitePen, -1.5f, -1.5f, 3, 3);

            // The horizontal strip appears in both APP and BCRS modes.
            if (ApproachMode || BcrsMode)
            {
                DrawDeviationScale(g, CourseLeft);
            }

            // In APP mode a second strip is turned a quarter turn and pulled 3 units toward the
            // centre for CourseRight.
            if (ApproachMode)
            {
                g.RotateTransform(-90);
                g.TranslateTransform(0, -3);
                DrawDeviationScale(g, CourseRight);
            }
        }

        /// <summary>
        /// Places the current airspeed at y 53, at 0.90638 units per knot, with higher speeds
        /// further up. A speed 10 above current maps to y ≈ 43.94.
        /// </summary>
        private float SpeedToY(double speed)
        {
            return (float)((speed - Airspeed) * -0.90638) + 53f;
        }
        /// <summary>
        /// Uses 0.09 units per foot, so 100 above the current altitude maps to y = 44.
        /// </summary>
        private float AltitudeToY(double alt)
        {
            return (float)((alt - Altitude) * (-0.09) + 53);

        }

        private void DrawSpeedTape(Graphics g)
        {
            g.FillRectangle(Brushes.Gray, new Rectangle(0, 0, 13, 100));
            // For Airspeed 123, firstSpeed is 120 − 70 = 50, and the 14 marks run from 50 to 180.
            // Marks below 30 are skipped.
            int firstSpeed = (int)(Airspeed / 10) * 10 - 70;

            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = StringAlignment.Far;
            RectangleF rect = new Rectangle(0, 0, 13, 8);
            for (int i = 0; i < 14; i++)
            {
                int speed = firstSpeed + i * 10;
                if (speed < 30)
                {
                    continue;
                }
                float y = SpeedToY(speed);
                // Multiples of 20 get a label and a short tick; other marks get a longer tick.
                if (speed % 20 == 0)
                {
                    rect.Y = y - 3;
                    g.DrawString(speed.ToString(), tapeFont,
                        Brushes.White, rect, format);

                    g.DrawLine(whitePen, 12, y, 13, y);
                }
                else
                {
                    g.DrawLine(whitePen, 10, y, 13, y);
                }
            }

            // The box and wheels are painted after the tape so they cover it at the centre line.
            // The wheels are painted from the last index to the first.
            g.FillRectangle(Brushes.Black, speedBox);
            g.DrawRectangle(whitePen, speedBox);
            for (int i = speedWheels.Length - 1; i >= 0; i--)
            {
                speedWheels[i].paint(g, Airspeed);
            }
        }


        private void DrawAltitudeTape(Graphics g)
        {
            g.FillRectangle(Brushes.Gray, new Rectangle(80, 0, 20, 100));

            // For Altitude 1234, the start is 1200 − 400 = 800, and 12 marks run to 1900. The cast
            // truncates toward zero, so −150 starts at −500.
            int firstAltitude = (int)(Altitude / 100) * 100 - 400;


            StringFormat format = new StringFormat();
            format.LineAlignment = StringAlignment.Center;
            format.Alignment = StringAlignment.Near;
            RectangleF rect = new Rectangle(80, 0, 20, 9);
            for (int i = 0; i < 12; i++)
            {
                int alt = firstAltitude + i * 100;
                float y = AltitudeToY(alt);
                // Multiples of 200 get a label and no tick; the others get a tick only.
                if (alt % 200 == 0)
                {
                    rect.Y = y - 3;
                    g.DrawString(alt.ToString(), tapeFont,
                        Brushes.White, rect, format);
                }
                else
                {
                    g.DrawLine(whitePen, 80, y, 83, y);
                }
            }

            g.FillRectangle(Brushes.Black, altitudeBox);
            g.DrawRectangle(whitePen, altitudeBox);
            for (int i = altitudeWheels.Length - 1; i >= 0; i--)
            {
                altitudeWheels[i].paint(g, Altitude);
            }
        }

        /// <summary>
        /// Centres the text on (x, y) with a box padded 1 unit on each side. The text is nudged
        /// right by half the pen width and down 1.5 units inside that box.
        /// </summary>
        private void DrawFlag(Graphics g,
            float x, float y,
            string text, bool boxed = true)
        {
            StringFormat format = new StringFormat();
            format.LineAlignment = format.Alignment = StringAlignment.Center;
            SizeF textSize = g.MeasureString(text,
                flagFont);
            RectangleF box = new RectangleF(x - textSize.Width / 2 - 1,
                y - textSize.Height / 2 - 1, textSize.Width + 2, textSize.Height + 2);
            if (boxed)
            {
                g.DrawRectangle(orangePen, box.X, box.Y, box.Width, box.Height);
            }
            box.X += orangePen.Width / 2;
            box.Y += 1.5f;
            g.DrawString(text, flagFont, Palette.orangeBrush,
                box, format);

        }
        /// <summary>
        /// Centres the flag on the rectangle, using integer division for the midpoint.
        /// </summary>
        private void DrawFlag(Graphics g,
            Rectangle area,
            string text)
        {
            DrawFlag(g,
                area.X + area.Width / 2,
                area.Y + area.Height / 2, text);

        }

        /// <summary>
        /// The arc has radius 85 and is centred at (46, 172), far below the display, so only its
        /// top shows through the clip from y 83 to 100. A NaN heading draws only the HDG flag.
        /// </summary>
        private void DrawHeading(
            Graphics g)
        {
            Rectangle arcBounds = new Rectangle(-85, -85, 170, 170);
            if (double.IsNaN(Heading))
            {
                DrawFlag(g, 46, 92, "HDG");
                return;
            }
            g.SetClip(new Rectangle(14, 83, 65, 17));

            g.DrawLines(whitePen,
                new PointF[] {
                new PointF(46,87),
                new PointF(43,83),
                new PointF(49,83),
                new PointF(46,87)});

            g.TranslateTransform(46, 172);
            g.FillPie(Brushes.Gray, arcBounds, 180f, 180f);
            // For Heading 237, roundedHeading is 230 and firstHeading is 210. The rotation of −27
            // degrees brings the 237 position upright under the fixed pointer.
            int roundedHeading = (int)Heading / 10 * 10;
            int firstHeading = roundedHeading - 20;


            g.RotateTransform((float)(-20 - (Heading - roundedHeading)));

            Rectangle labelRect = new Rectangle(-5, -80, 10, 10);

            StringFormat format = new StringFormat();
            format.LineAlignment =
                format.Alignment =
                StringAlignment.Center;

            for (int i = 0; i < 11; i++)
            {
                // Adding 360 before the modulo wraps negative values: Heading 5 gives firstHeading
                // −20, which becomes 340.
                int hdg = (firstHeading + 5 * i + 360) % 360;
                float len = 80;
                // Tens are labelled heading/10 (so 210 shows as 21) and get a longer tick from
                // radius 80. Fives start at radius 82.
                if (hdg % 10 == 0)
                {
                    g.DrawString((hdg / 10).ToString(), headingFont,
                        Brushes.White, labelRect, format);
                }
                else
                {
                    len += 2;
                }
                g.DrawLine(whitePen,
                    0, -len, 0, -85);
                g.RotateTransform(5);

            }

        }
        #endregion
        #region paint
        /// <summary>
        /// With a bezel, the control is mapped to 140 units with a 20-unit margin, and the display
        /// is clipped to the central 100. The bezel is then drawn over it in pixel coordinates
        /// after the reset.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            DisplayForm.instance.ApplyTextQuality(g);

            if (withBezel)
            {
                g.ScaleTransform(Width / 140f, Height / 140f);
                g.TranslateTransform(20, 20);
                g.SetClip(new Rectangle(0, 0, 100, 100));
            }
            else
            {
                g.ScaleTransform(Width / 100f, Height / 100f);
            }

            DrawDisplay(g);
            if (withBezel)
            {
                g.ResetTransform();
                g.ResetClip();
                g.DrawImage(bezelImage, 0, 0, Width, Height);
            }
        }


        /// <summary>
        /// The order matters: attitude first, then the tapes, header and heading, and the
        /// brightness overlay last over the full 100-unit area.
        /// </summary>
        private void DrawDisplay(Graphics g)
        {
            g.Clear(Palette.tftBackground);


            GraphicsState xsaved = g.Save();
            // The INIT countdown, or an ATT countdown when AttSeconds is non-zero, replaces the
            // attitude ball entirely.
            if (InitSeconds.HasValue)
            {
                DrawFlag(g, 46, 70,
                    string.Format("INIT {0:0}s", InitSeconds.Value), true);
                DrawFlag(g, 46, 40,
                    "ATT ", true);
            }
            else if (AttSeconds != 0)
            {
                DrawFlag(g, 46, 40,
                    "ATT ", true);

                DrawFlag(g, 46, 30,
                    string.Format("ATT {0:0}s", AttSeconds), false);
            }
            else
            {

                DrawAttitude(g);
            }
            g.Restore(xsaved);
            xsaved = g.Save();

            DrawSpeedTape(g);
            DrawAltitudeTape(g);

            Rectangle headerRect = new Rectangle(14, 0, 65, 12);
            StringFormat format = new StringFormat();
            format.Alignment = StringAlignment.Far;
            format.LineAlignment = StringAlignment.Center;
            string baroText = null;
            // STD takes precedence over the unit choice. In inches, 1013 × 0.02953 ≈ 29.91 and
            // prints as "29.91 IN".
            if (StdMode)
            {
                baroText = "STD";
            }
            else if (InHg)
            {
                baroText = string.Format("{0:00.00} IN",
                    DisplayBaro * 0.0295299997f);
            }
            else
            {
                baroText = string.Format("{0:0000} HPA",
                    DisplayBaro);
            }
            g.DrawString(
                   baroText, baroFont, Palette.greenBrush,
                   headerRect, format);
            // BCRS takes precedence over APP. The mode text shares the header rectangle but is
            // aligned to the left.
            string modeText = BcrsMode ? "BCRS" : ApproachMode ? "APP" : null;
            if (modeText != null)
            {
                format.Alignment = StringAlignment.Near;
                g.DrawString(
                   modeText, modeFont, Palette.greenBrush,
                   headerRect, format);
            }
            DrawHeading(g);
            g.Restore(xsaved);
            // Drawn after the restore, so the full 100-unit area is covered regardless of the
            // heading transform.
            DrawBrightness(
                    g, this, Brightness,
                    new Rectangle(0, 0, 100, 100));

        }
        #endregion

    }

}
