/*
 * Draws a standby attitude display on a 490x471 offscreen canvas. The display has a horizon
 * shifted by pitch and rotated by roll, a roll pointer, two deviation pointers, warning flags, a
 * frame and an overlay, and a 370x370 region of the canvas is scaled into the control.
 * ApplyRemoteData feeds every interpolator and keeps the latest non-null remote data.
 * PullInterpolatedValues reads attitude, power and navigation status from that data and sets the
 * properties, each of which raises needsRedraw only on change. Pitch and Roll are assigned before
 * PowerOn, so they follow the power state from the previous pull.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ObdeTro;
using BeldaLor;

namespace Gauges
{
	sealed class StandbyIndicator : CockpitPanelBase
	{
		private bool powerOn;

		private double pitch;
		private double roll;
		private double? leftIndicatorOffset;
		private double? rightIndicatorOffset;

		private ObdeTro.RemoteData remoteData;

		private const int CanvasWidth = 490;
		private const int CanvasHeight = 471;

		/// <summary>
		/// Created once in the constructor and reused for every frame, so canvas is drawn in place.
		/// </summary>
		private Graphics canvasGraphics;
		private Bitmap horizonImage;
		private Bitmap scaleImage;
		private Bitmap frameImage;
		private Bitmap rollPointerImage;
		private Bitmap overlayImage;
		private Bitmap rightIndicatorImage;
		private Bitmap leftIndicatorImage;
		private Bitmap rightFlagImage;
		private Bitmap leftFlagImage;
		private Bitmap powerFlagImage;
		private Bitmap canvas;

		private List<Interpolator> allInterpolators = new List<Interpolator>();
		/// <summary>
		/// Index 0 supplies pitch and index 1 supplies roll in PullInterpolatedValues.
		/// </summary>
		private Interpolator[] attitudeInterpolators = new Interpolator[] {
			new Interpolator("isis", 0, 30, true),
			new Interpolator("isis", 1, 30, true)
		};
		/// <summary>
		/// Index 0 drives the right pointer and index 1 the left pointer.
		/// </summary>
		private Interpolator[] navInterpolators = new Interpolator[] {
			new Interpolator("nav1data", 1, 100, false),
			new Interpolator("nav1data", 5, 100, false)
		};
		private BackgroundRenderer renderer = new BackgroundRenderer();

		public StandbyIndicator()
		{
			var pixelFormat = Resources2.standby_elements.PixelFormat;

			this.SetStyle(ControlStyles.Opaque, true);
			this.DoubleBuffered = true;

			allInterpolators.AddRange(attitudeInterpolators);
			allInterpolators.AddRange(navInterpolators);

			horizonImage = Resources2.standby_elements.Clone(new Rectangle(0, 0, CanvasWidth, CanvasHeight), pixelFormat);
			scaleImage = Resources2.standby_elements.Clone(new Rectangle(504, 8, 304, 304), pixelFormat);
			frameImage = Resources2.standby_elements.Clone(new Rectangle(642, 570, 340, 340), pixelFormat);
			overlayImage = Resources2.standby_elements.Clone(new Rectangle(0, 494, 600, 480), pixelFormat);
			rollPointerImage = Resources2.standby_elements.Clone(new Rectangle(525, 410, 210, 52), pixelFormat);
			leftIndicatorImage = Resources2.standby_elements.Clone(new Rectangle(532, 354, 250, 27), pixelFormat);
			leftFlagImage = Resources2.standby_elements.Clone(new Rectangle(870, 295, 38, 141), pixelFormat);
			rightIndicatorImage = Resources2.standby_elements.Clone(new Rectangle(845, 10, 27, 250), pixelFormat);
			rightFlagImage = Resources2.standby_elements.Clone(new Rectangle(933, 303, 38, 119), pixelFormat);
			powerFlagImage = Resources2.standby_elements.Clone(new Rectangle(860, 455, 123, 38), pixelFormat);
			canvas = Resources2.standby_elements.Clone(new Rectangle(0, 0, CanvasWidth, CanvasHeight), pixelFormat);
			canvasGraphics = Graphics.FromImage(canvas);
		}

		public double Pitch
		{
			get { return pitch; }
			set
			{
				// NaN and changes below two decimals are dropped, and while power is off the last
				// pitch stays frozen.
				if (Double.IsNaN(value) || Math.Round(pitch, 2) == Math.Round(value, 2) || !this.PowerOn) { return; }
				pitch = NormalizeAngle(value);
				this.needsRedraw = true;
			}
		}

		public double Roll
		{
			get { return roll; }
			set
			{
				if (Double.IsNaN(value) || Math.Round(roll, 2) == Math.Round(value, 2) || !this.PowerOn) { return; }
				roll = NormalizeAngle(value);
				this.needsRedraw = true;
			}
		}

		public double? RightIndicatorOffset
		{
			get { return rightIndicatorOffset; }
			set
			{
				// Null to null is no change, and comparison is at three decimals; a switch between
				// null and a value always redraws because it toggles a flag.
				if (!rightIndicatorOffset.HasValue && !value.HasValue) { return; }
				if (rightIndicatorOffset.HasValue && value.HasValue && Math.Round(rightIndicatorOffset.Value, 3) == Math.Round(value.Value, 3)) { return; }
				rightIndicatorOffset = value;
				this.needsRedraw = true;
			}
		}

		public double? LeftIndicatorOffset
		{
			get { return leftIndicatorOffset; }
			set
			{
				if (!leftIndicatorOffset.HasValue && !value.HasValue) { return; }
				if (leftIndicatorOffset.HasValue && value.HasValue && Math.Round(leftIndicatorOffset.Value, 3) == Math.Round(value.Value, 3)) { return; }
				leftIndicatorOffset = value;
				this.needsRedraw = true;
			}
		}

		public bool PowerOn
		{
			get { return powerOn; }
			set
			{
				if (value == powerOn) { return; }
				powerOn = value;
				this.needsRedraw = true;
			}
		}

		/// <summary>
		/// Only values above 180 are shifted, for example 350 becomes -10. Values at or below 180,
		/// including those under -180, pass through unchanged.
		/// </summary>
		public double NormalizeAngle(double angle)
		{
			if (angle <= 180) { return angle; }
			return -360 + angle;
		}

		/// <summary>
		/// Uses 4.6 pixels per degree with the sign flipped. For example, a pitch of 10 gives -46,
		/// so the horizon origin moves from y 235 down to 281.
		/// </summary>
		private float PitchToPixels(double pitch)
		{
			return (float)(pitch * -4.6);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			this.renderer.BeginFrame(e.Graphics);
			this.canvasGraphics.Clear(Color.Black);
			var state = this.canvasGraphics.Save();
			// Clips the horizon to the 290x270 window so the large image does not spill onto the
			// scale and frame.
			this.canvasGraphics.SetClip(new Rectangle(100, 100, 290, 270));
			this.canvasGraphics.TranslateTransform(245, 235 - PitchToPixels(Pitch));
			this.canvasGraphics.RotateTransform((float)(-Roll));
			this.canvasGraphics.DrawImageUnscaled(horizonImage, -240, -242);
			// Each Restore resets both the clip and the transforms before the next layer group.
			this.canvasGraphics.Restore(state);
			state = this.canvasGraphics.Save();
			this.canvasGraphics.DrawImageUnscaled(scaleImage, 93, 93);
			// For the left pointer, an offset of 1 moves it from y 219 up to 179, that is 40
			// pixels per unit.
			if (this.LeftIndicatorOffset.HasValue) { this.canvasGraphics.DrawImage(this.leftIndicatorImage, 95, 219 + (float)this.LeftIndicatorOffset * -1 * 40); }
			// The right pointer moves horizontally by 40 pixels per unit from x 227.
			if (this.RightIndicatorOffset.HasValue) { this.canvasGraphics.DrawImage(this.rightIndicatorImage, 227 + (float)this.RightIndicatorOffset.Value * 40, 90); }
			this.canvasGraphics.TranslateTransform(245, 235);
			// The roll pointer rotates with the horizon about the same centre but ignores pitch.
			this.canvasGraphics.RotateTransform((float)(-Roll));
			this.canvasGraphics.DrawImageUnscaled(rollPointerImage, -rollPointerImage.Width / 2 + 2, -rollPointerImage.Height / 2 - 120);
			this.canvasGraphics.Restore(state);
			state = this.canvasGraphics.Save();
			this.canvasGraphics.DrawImageUnscaled(frameImage, (CanvasWidth - frameImage.Width) / 2, (CanvasHeight - frameImage.Height) / 2 + 7);
			// Flags are drawn in place of any pointer whose offset is null and, below, when power
			// is off.
			if (!this.LeftIndicatorOffset.HasValue) { this.canvasGraphics.DrawImageUnscaled(leftFlagImage, 125, 90); }
			if (!this.RightIndicatorOffset.HasValue) { this.canvasGraphics.DrawImageUnscaled(rightFlagImage, 230, 310); }
			if (!this.PowerOn) { this.canvasGraphics.DrawImageUnscaled(powerFlagImage, 270, 115); }
			this.canvasGraphics.DrawImageUnscaled(overlayImage, (CanvasWidth - overlayImage.Width) / 2 - 8, (CanvasWidth - overlayImage.Height) / 2 - 18);
			e.Graphics.DrawImage(canvas, ClientRectangle, new Rectangle(60, 50, 370, 370), GraphicsUnit.Pixel);
			this.renderer.EndFrame();
			// Smooths the frame rate as a running average. For example, an old value of 30 and a
			// new rate of 40 give 31.
			DisplayForm.instance.standbyFps[0] = 0.9 * DisplayForm.instance.standbyFps[0] + 0.1 * this.renderer.FrameRate;
		}

		internal override void ApplyRemoteData(ObdeTro.RemoteData remoteData, ObdeTro.EFIS[] efis, ObdeTro.RouteData routeData, BeldaLor.TCASData tcasData)
		{
			foreach (var interpolator in allInterpolators)
				interpolator.feed((BeldaLor.RemoteData)remoteData);

			// Keeps the previous data when null arrives, so the pull still reads the last known
			// status.
			if (remoteData != null) { this.remoteData = remoteData; }
		}

		internal override void PullInterpolatedValues()
		{
			this.Pitch = this.attitudeInterpolators[0].value;
			this.Roll = this.attitudeInterpolators[1].value;
			if (this.remoteData != null)
			{
				var navStatus = ((BeldaLor.RemoteData)this.remoteData).getBoolArray("nav1status");
				var power = ((BeldaLor.RemoteData)this.remoteData).getBoolArray("power");
				var navData = ((BeldaLor.RemoteData)this.remoteData).getDoubleArray("nav1data");
				// The left pointer needs status bit 3, and the right pointer needs bits 0 and 2
				// together.
				var leftValid = navStatus[3];
				var rightValid = navStatus[0] && navStatus[2];
				var reversed = navStatus[7];
				var heading = (int)navData[0];
				var course = (float)navData[8];
				// The left pointer is also hidden when the heading and course differ by more than
				// 90 according to util.headingDelta.
				if (Math.Abs(util.headingDelta(heading, course)) > 90)
					leftValid = false;
				// Mode 1 disables both pointers. Mode 2 inverts the right deviation and hides the
				// left pointer.
				var attitudeMode = (int)this.remoteData.getDoubleOrZero("standbyAttitude");
				var backCourse = attitudeMode == 2;
				var indicatorsEnabled = attitudeMode != 1;
				var rightDeviation = this.navInterpolators[0].value * (reversed ? -1 : 1);
				// Missing power data counts as off, and otherwise element 2 decides.
				this.PowerOn = power == null ? false : power[2];
				this.RightIndicatorOffset = !(indicatorsEnabled && rightValid) ? (double?)null : rightDeviation * (backCourse ? -1 : 1);
				this.LeftIndicatorOffset = !((indicatorsEnabled && !backCourse) && leftValid) ? (double?)null : -this.navInterpolators[1].value;
			}
		}

		internal override DisplayContainer.PanelFlags GetPanelKind()
		{
			return DisplayContainer.PanelFlags.Displayed;
		}
	}
}
