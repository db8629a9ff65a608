/*
 * Draws a radio magnetic indicator: a compass card turned by heading, two bearing needles, three
 * failure flags and two source switches. ApplyRemoteData reads the remote data and sets the switch
 * and flag properties directly. It feeds target angles for the heading and the needles into
 * interpolators. PullInterpolatedValues then copies the smoothed angles into the Heading and
 * bearing properties, whose setters raise needsRedraw only on a change. OnPaint either builds the
 * dial from sprites cut out of one resource bitmap onto an offscreen canvas, or, when the
 * photorealistic setting is off, draws it as vectors in a 100×100 unit space.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using BeldaLor;
using ObdeTro;

namespace Gauges {
	/// <summary>
	/// The two constructors differ only in withoutFrame, which turns off the frame bitmap, the
	/// vector bezel, the switch labels and the knobs, and fills the mask black instead of dim gray.
	/// </summary>
	class RadioMagneticIndicator: CockpitPanelBase {
		GraphicsPath bezelPath;
		GraphicsPath maskPath;
		GraphicsPath tickMarkPath;

		GraphicsPath needle1HeadPath;
		GraphicsPath needle2HeadPath;

		GraphicsPath needle2BodyPath;
		GraphicsPath switchKnobPath;

		bool withoutFrame;

		/// <summary>
		/// Chains to the parameterless constructor first, so every path, image and knob element is
		/// built before the flag is stored.
		/// </summary>
		public RadioMagneticIndicator ( bool withoutFrame ) : this () {
			this.withoutFrame = withoutFrame;
		}

		List<Interpolator> interpolators = new List<Interpolator>();

		Pen whitePen = new Pen(Brushes.White, 0.8f);
		Pen framePen = new Pen(Brushes.DarkGray, 0.5f);
		Pen dashedPen = new Pen(Brushes.White, 0.8f);

		Font scaleFont = new Font("Tahoma", 8, GraphicsUnit.Pixel);
		Font labelFont = new Font("Tahoma", 5, GraphicsUnit.Pixel);

		StringFormat centeredFormat = new StringFormat();

		BackgroundRenderer renderer = new BackgroundRenderer();

		Interpolator headingInterpolator = new Interpolator(90, true);
		Interpolator[] needleInterpolators = {
			new Interpolator (90, true),
			new Interpolator (90, true),
		};

		/// <summary>
		/// Offscreen surface cloned from the sheet, so it has the sheet's pixel format; OnPaint
		/// clears it and rebuilds it on every photorealistic paint.
		/// </summary>
		Bitmap canvas;
		Bitmap frameImage;

		Bitmap backgroundImage;
		Bitmap compassCardImage;
		Bitmap glassImage;

		Bitmap needle1Image;
		Bitmap needle2Image;

		Bitmap nav1FlagImage;
		Bitmap nav2FlagImage;
		Bitmap headingFlagImage;

		Bitmap knob1Image;
		Bitmap knob2Image;

		Bitmap hubImage;

		/// <summary>
		/// The flags start shown, so the dial shows its failure flags until remote data clears
		/// them.
		/// </summary>
		bool nav1Flag = true;
		bool nav2Flag = true;
		bool headingFlag = true;

		bool nav1Switch;
		bool nav2Switch;

		double nav1BearingAngle;
		double nav2BearingAngle;
		double headingAngle;

		public RadioMagneticIndicator () {
			DoubleBuffered = true;

			centeredFormat.Alignment = centeredFormat.LineAlignment = StringAlignment.Center;

			needleInterpolators[0].inhibitJump = needleInterpolators[1].inhibitJump = true;
			headingInterpolator.inhibitJump = true;

			dashedPen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

			bezelPath = new GraphicsPath();
			maskPath = new GraphicsPath();

			bezelPath.AddLines(new PointF[]{
				new PointF (-36,-49),
				new PointF ( 36,-49),
				new PointF ( 49,-36),
				new PointF ( 49, 36),
				new PointF ( 36, 49),
				new PointF (-36, 49),
				new PointF (-49, 36),
				new PointF (-49,-36),
				new PointF (-36,-49),
			});

			// The mask is the bezel octagon scaled to 80% about the origin plus the 70-unit dial
			// circle; with the path's default alternate fill the circle stays a hole, so filling
			// paints only the ring between them.
			maskPath = (GraphicsPath) bezelPath.Clone();

			maskPath.Transform(new System.Drawing.Drawing2D.Matrix(0.8f, 0, 0, 0.8f, 0, 0));

			maskPath.AddEllipse(-35, -35, 70, 70);

			// A small triangle just outside the dial radius of 35 at the top; rotated copies of it
			// are drawn later.
			tickMarkPath = new GraphicsPath();
			tickMarkPath.AddLines(new PointF[]{
				new PointF (0, -35),
				new PointF (-1, -37),
				new PointF (1, -37),
				new PointF (0, -35),
			});

			needle1HeadPath = new GraphicsPath();
			needle1HeadPath.AddLines(new PointF[]{
				new PointF (0, -32),
				new PointF (3, -22),
				new PointF (0, -23),
				new PointF (-3, -22),
				new PointF (0, -32),
			});

			needle2HeadPath = new GraphicsPath();
			needle2HeadPath.AddLines(new PointF[]{
				new PointF (0, -32),
				new PointF (3, -22),
				new PointF (-3, -22),
				new PointF (0, -32),
			});

			// A 4-unit-wide shaft from -22 to 22 with a thin tail out to 32, traced as an outline,
			// not filled.
			needle2BodyPath = new GraphicsPath();
			needle2BodyPath.AddLines(new PointF[]{
				new PointF (-2, -22),
				new PointF ( 2, -22),
				new PointF ( 2,  22),
				new PointF ( 0,  27),
				new PointF ( 0,  32),
				new PointF ( 0,  27),
				new PointF (-2,  22),
				new PointF (-2, -22),
			});

			switchKnobPath = new GraphicsPath();
			// A 225° arc starting at -22.5° leaves a gap at the top; the line to (0,-7) and the
			// closing edge turn that gap into a pointer.
			switchKnobPath.AddArc(-4, -4, 8, 8, -22.5f,225);
			switchKnobPath.AddLine(switchKnobPath.GetLastPoint(), new PointF (0, -7));
			switchKnobPath.CloseFigure();

			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			BackColor = Color.Transparent;

			// Every sprite is cut from the same sheet in its own pixel format.
			var m = Resources2.VorAdf.PixelFormat;

			backgroundImage = Resources2.VorAdf.Clone(new Rectangle (0, 0, 381, 381), m);
			frameImage = Resources2.VorAdf.Clone(new Rectangle (345, 871, 505, 505), m);

			compassCardImage = Resources2.VorAdf.Clone(new Rectangle (400, 0, 386, 386), m);
			glassImage = Resources2.VorAdf.Clone(new Rectangle (372, 394, 454, 454), m);

			needle1Image = Resources2.VorAdf.Clone(new Rectangle (837,  32,  52, 278), m);
			needle2Image = Resources2.VorAdf.Clone(new Rectangle (903,  32,  52, 278), m);

			nav1FlagImage = Resources2.VorAdf.Clone(new Rectangle (23, 403, 66, 248), m);
			nav2FlagImage = Resources2.VorAdf.Clone(new Rectangle (117, 403, 66, 248), m);
			headingFlagImage = Resources2.VorAdf.Clone(new Rectangle (10, 664, 229, 82), m);

			knob1Image = Resources2.VorAdf.Clone(new Rectangle (33, 784, 74, 117), m);
			knob2Image = Resources2.VorAdf.Clone(new Rectangle (122, 784, 74, 117), m);

			hubImage = Resources2.VorAdf.Clone(new Rectangle (892, 589, 55, 55), m);

			canvas = Resources2.VorAdf.Clone(new Rectangle (0, 0, 506, 506), m);

			// Two knob elements in the 505-pixel frame space with angle pairs {0, 90} and {0,
			// -90}; they are drawn only when the frame is drawn.
			AddElement (new RotaryKnob2 ( 75, 430, new Size (505, 505), GlobalEntityEnum.RMI_SWITCH_1, false, knob1Image, new float[] {0, 90}), new Size (505, 505));
			AddElement (new RotaryKnob2 (435, 430, new Size (505, 505), GlobalEntityEnum.RMI_SWITCH_2, false, knob2Image, new float[] {0, -90}), new Size (505, 505));
		}

		/// <summary>
		/// Like the other switch and flag setters, this ignores writes equal to the current value,
		/// so needsRedraw is set only on a real change.
		/// </summary>
		public bool Nav1SwitchState {
			get {
				return nav1Switch;
			}
			set {
				if (value == nav1Switch)
					return;

				nav1Switch = value;
				needsRedraw = true;
			}
		}

		public bool Nav2SwitchState {
			get {
				return nav2Switch;
			}
			set {
				if (value == nav2Switch)
					return;

				nav2Switch = value;
				needsRedraw = true;
			}
		}

		public bool Nav1FlagShown {
			get {
				return nav1Flag;
			}
			set {
				if (value == nav1Flag)
					return;

				nav1Flag = value;
				needsRedraw = true;
			}
		}

		public bool Nav2FlagShown {
			get {
				return nav2Flag;
			}
			set {
				if (value == nav2Flag)
					return;

				nav2Flag = value;
				needsRedraw = true;
			}
		}

		public bool HeadingFlagShown {
			get {
				return headingFlag;
			}
			set {
				if (value == headingFlag)
					return;

				headingFlag = value;
				needsRedraw = true;
			}
		}

		public double Nav1Bearing {
			get {
				return nav1BearingAngle;
			}
			set {
				// Compared after rounding to two decimals: 10.001 and 10.004 both give 10.00, so
				// the write is ignored and the old value is kept.
				if (Math.Round (value, 2) == Math.Round (nav1BearingAngle, 2))
					return;

				nav1BearingAngle = value;
				needsRedraw = true;
			}
		}

		public double Nav2Bearing {
			get {
				return nav2BearingAngle;
			}
			set {
				if (Math.Round (value, 2) == Math.Round (nav2BearingAngle, 2))
					return;

				nav2BearingAngle = value;
				needsRedraw = true;
			}
		}

		public double Heading {
			get {
				return headingAngle;
			}
			set {
				if (Math.Round (value, 2) == Math.Round (headingAngle, 2))
					return;

				headingAngle = value;
				needsRedraw = true;
			}
		}

		protected override void OnPaint (PaintEventArgs e) {
			if (! DisplayForm.instance.settings.Photorealistic) {
				DrawDisabledDial (e);
				return;
			}

			// The renderer brackets the frame so that its FrameRate can be read after EndFrame.
			renderer.BeginFrame(e.Graphics);

			using (var g = Graphics.FromImage (canvas)) {
				g.Clear(Color.Transparent);

				g.DrawImage (backgroundImage, 62, 62);

				g.TranslateTransform (253, 253);

				// The rotations add up. With Heading 30, Nav2 100 and Nav1 50, the card is at -30,
				// needle 2 at 70, and after the difference rotation needle 1 is at 20. The 52×278
				// needles drawn at (-26,-139) are centered on the pivot at (253,253).
				g.RotateTransform ((float) -Heading);

				g.DrawImage (compassCardImage, -193, -193);

				g.RotateTransform ((float) Nav2Bearing);
				g.DrawImage (needle2Image, -26, -139);
				
				g.RotateTransform ((float) (Nav1Bearing - Nav2Bearing));
				g.DrawImage (needle1Image, -26, -139);

				// Reset so the flags, glass and hub are placed in plain canvas pixels.
				g.ResetTransform ();

				if (Nav1FlagShown)
					g.DrawImage (nav1FlagImage, 90, 200);

				if (Nav2FlagShown)
					g.DrawImage (nav2FlagImage, 347, 200);

				if (HeadingFlagShown)
					g.DrawImage (headingFlagImage, 180, 65);

				// The glass and hub go last, so they cover the needles and the flags.
				g.DrawImage (glassImage, 32, 32);

				g.DrawImage (hubImage, 229, 226);

				if (DisplayForm.instance.settings.ShowFrame && ! withoutFrame) {
					g.DrawImage (frameImage, 0, 0);
					DrawElements (g, Size);
				}

				// Only the 505×505 top-left area of the canvas is scaled into the client
				// rectangle.
				e.Graphics.DrawImage (canvas, ClientRectangle, new Rectangle (0, 0, 505, 505), GraphicsUnit.Pixel);

				renderer.EndFrame();
			}

			// Exponential moving average: each frame adds 10% of the new rate to 90% of the old
			// value in slot 2.
			DisplayForm.instance.standbyFps[2] = 0.9 * DisplayForm.instance.standbyFps[2]
				+ 0.1 * renderer.FrameRate
				;
		}

		protected void DrawDisabledDial (PaintEventArgs e) {
			Graphics g = e.Graphics;

			DisplayForm.instance.ApplyTextQuality (g);

			// Lays out the dial in 100×100 units and then centers the origin; a control that is
			// not square stretches the dial.
			g.ScaleTransform (Width / 100f, Height / 100f);

			g.Clear(Color.Black);

			g.TranslateTransform (50, 50);

			// The centered, unrotated transform is saved here and restored before the flags are
			// drawn.
			var state = g.Save ();

			if (DisplayForm.instance.settings.ShowFrame && ! withoutFrame) {
				g.FillPath(Brushes.Gray, bezelPath);
				g.DrawPath(framePen, bezelPath);
			}

			g.FillEllipse(Brushes.Black, -35, -35, 70, 70);

			// compass rose
			g.RotateTransform(-(float) Heading);

			// Eighteen 5° steps, each drawing four ticks 90° apart, cover all 72 five-degree
			// marks; multiples of 10 are 3 units long, the rest 2. The loop leaves an extra 90°,
			// which the next rotation removes.
			for (int i = 0; i < 90; i += 5) {
				var l = (i % 10 == 0) ? 3 : 2;

				g.DrawLine(whitePen, 0, -32, 0, -32 - l);
				g.DrawLine(whitePen, 0,  32, 0,  32 + l);

				g.DrawLine(whitePen, -32, 0, -32 - l, 0);
				g.DrawLine(whitePen,  32, 0,  32 + l, 0);

				g.RotateTransform(5);
			}

			g.RotateTransform(-90);

			// Twelve labels 30° apart showing i/10, so the numbers run from 0 to 33.
			for (int i = 0; i < 360; i += 30) {
				RectangleF digitRect = new RectangleF(-6, -30, 12, 8);

				g.DrawString((i / 10).ToString(), scaleFont, Brushes.White, digitRect, centeredFormat);

				g.RotateTransform(30);
			}

			// The heading rotation is still active, so needle 1 points to Nav1Bearing - Heading,
			// and the difference rotation then brings needle 2 to Nav2Bearing - Heading, matching
			// the photorealistic path.
			g.RotateTransform((float) Nav1Bearing);

			g.DrawLine(dashedPen, 0, 32, 0, -27);
			g.FillPath(Brushes.White, needle1HeadPath);

			g.RotateTransform((float) (Nav2Bearing - Nav1Bearing));
			g.FillPath(Brushes.White, needle2HeadPath);
			g.DrawPath(whitePen, needle2BodyPath);

			g.FillEllipse(Brushes.DimGray, -3,-3, 6,6);

			g.Restore(state);

			if (Nav1FlagShown)
				g.FillRectangle(Brushes.Red, -33, -5, 5, 25);

			if (Nav2FlagShown)
				g.FillRectangle(Brushes.Red, 28, -5, 5, 25);

			if (HeadingFlagShown) {
				var flagState = g.Save ();

				g.TranslateTransform(-10, -30);
				g.RotateTransform(-20);

				g.FillRectangle(Brushes.Red, 0, 0, 25, 6);
				g.DrawString("HDG", labelFont, Brushes.Black, 0, 0);

				g.Restore(flagState);
			}

			// Painted over everything drawn so far, hiding all but the 35-unit dial circle.
			g.FillPath(withoutFrame ? Brushes.Black : Brushes.DimGray, maskPath);

			// Seven ticks 45° apart, from -135° to +135°, with none at the bottom; the loop ends
			// at 180° total, which the next rotation undoes.
			g.RotateTransform(-135);

			for (int i = 0; i < 7; i++) {
				g.DrawPath(whitePen, tickMarkPath);

				g.RotateTransform(45);
			}

			g.RotateTransform(-180);

			if (! withoutFrame) {
				RectangleF labelRect = new RectangleF(-37, 10, 5, 30);

				g.DrawString("VOR", labelFont, Brushes.White, labelRect);

				labelRect.X += 70;

				g.DrawString("VOR", labelFont, Brushes.White, labelRect);

				labelRect = new RectangleF(-25, 33, 30, 5);

				g.DrawString("ADF", labelFont, Brushes.White, labelRect);

				labelRect.X += 40;

				g.DrawString("ADF", labelFont, Brushes.White, labelRect);

				// An unswitched knob 1 turns 90° and is turned back before the 70-unit move to
				// knob 2; knob 2 turns -90° and is left there.
				g.TranslateTransform(-35, 36);

				if (! Nav1SwitchState)
					g.RotateTransform(90);

				g.DrawPath(whitePen, switchKnobPath);
				g.FillPath(Brushes.Black, switchKnobPath);

				if (! Nav1SwitchState)
					g.RotateTransform(-90);

				g.TranslateTransform(70, 0);

				if (! Nav2SwitchState)
					g.RotateTransform(-90);

				g.DrawPath(whitePen, switchKnobPath);
				g.FillPath(Brushes.Black, switchKnobPath);
			}
		}

		internal override void ApplyRemoteData (ObdeTro.RemoteData data, EFIS[] efis, RouteData route, TCASData tcas) {
			foreach (var interpolator in interpolators)
				interpolator.feed (data);

			// With no data, all three flags are shown and the interpolators keep their previous
			// targets.
			if (data == null) {
				Nav2FlagShown = HeadingFlagShown = Nav1FlagShown = true;
				return;
			}

			var nav1Status = data.getBoolArray ("nav1status");
			var nav2Status = data.getBoolArray ("nav2status");

			var switches = data.getBoolArray ("rmiSwitches");

			Nav1SwitchState = switches[0];
			Nav2SwitchState = switches[1];

			var nav1Data = data.getDoubleArray ("nav1data");
			var nav2Data = data.getDoubleArray ("nav2data");

			var irsState = data.getDoubleArray ("irsState");

			double? heading = data.getDouble ("heading");

			// The heading flag shows when bit 0x04 of the first irsState value is clear; heading
			// is then forced to 0, and a null heading also becomes 0.
			HeadingFlagShown = ((int)irsState [0] & 0x04) == 0;

			if (HeadingFlagShown)
				heading = 0;

			double headingValue = heading == null ? 0 : heading.Value;

			headingInterpolator.feed (headingValue);

			// With the switch on, the flag shows if status is null, status[0] is false or
			// status[2] is true; otherwise the needle aims at nav1Data[2] - 180. With the switch
			// off, only status[6] decides, and the target is nav1Data[3] plus heading, such as 40
			// + 30 = 70. A flagged needle parks at heading + 90.
			if (Nav1SwitchState) {
				Nav1FlagShown = nav1Status == null || ! nav1Status[0] || nav1Status[2]
					;

				if (! Nav1FlagShown)
					needleInterpolators[0].feed (nav1Data[2] - 180);
				else
					needleInterpolators[0].feed (headingValue + 90);
			} else {
				Nav1FlagShown = nav1Status == null || ! nav1Status[6];

				if (! Nav1FlagShown)
					needleInterpolators[0].feed (nav1Data[3] + headingValue);
				else
					needleInterpolators[0].feed (headingValue + 90);
			}

			// Same rules as needle 1, using the nav2 arrays and the second interpolator.
			if (Nav2SwitchState) {
				Nav2FlagShown = nav2Status == null || ! nav2Status[0] || nav2Status[2]
					;

				if (! Nav2FlagShown)
					needleInterpolators[1].feed (nav2Data[2] - 180);
				else
					needleInterpolators[1].feed (headingValue + 90);
			} else {
				Nav2FlagShown = nav2Status == null || ! nav2Status[6];

				if (! Nav2FlagShown)
					needleInterpolators[1].feed (nav2Data[3] + headingValue);
				else
					needleInterpolators[1].feed (headingValue + 90);
			}
		}

		/// <summary>
		/// Goes through the setters, so a redraw is requested only when a rounded value changes.
		/// </summary>
		internal override void PullInterpolatedValues () {
			Heading = headingInterpolator.value;
			Nav1Bearing = needleInterpolators[0].value;
			Nav2Bearing = needleInterpolators[1].value; 
		}

		internal override DisplayContainer.PanelFlags GetPanelKind () {
			return DisplayContainer.PanelFlags.Displayed;
		}
	}

	/// <summary>
	/// Sealed variant that passes true to its base constructor.
	/// </summary>
	sealed class EnabledToggleSource: RmiIndicator {
		public EnabledToggleSource (): base (true) {
		}
	}

	/// <summary>
	/// Sealed variant that passes false to its base constructor.
	/// </summary>
	sealed class DisabledToggleSource: RmiIndicator {
		public DisabledToggleSource (): base (false) {
		}
	}
}
