/*
 * Draws a brake pressure dial as one control, with a background, a needle, a hub and an overlay
 * all cut from one sprite sheet. Each frame is composed on a 600x600 offscreen canvas, then scaled
 * into the client area. ApplyRemoteData feeds remote data to the interpolator.
 * PullInterpolatedValues copies the interpolated value into BrakePressure, which sets needsRedraw
 * only when the value changes at two decimals.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObdeTro;
using BeldaLor;
using System.Windows.Forms;

namespace Gauges
{
	sealed class BrakePressureGauge : CockpitPanelBase
	{
		private double brakePressure;
		private Bitmap canvas;
		private Bitmap backgroundImage;
		private Bitmap needleImage;
		private Bitmap overlayImage;
		private Bitmap hubImage;

		private Interpolator pressureInterpolator = new Interpolator("brakePressure", 0, 2000, false);

		public BrakePressureGauge()
		{
			this.DoubleBuffered = true;
			this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			BackColor = Color.Transparent;
			var pixelFormat = Resources2.brake_pressure_collected.PixelFormat;
			backgroundImage = Resources2.brake_pressure_collected.Clone(new Rectangle(0, 0, 600, 600), pixelFormat);
			canvas = Resources2.brake_pressure_collected.Clone(new Rectangle(0, 0, 600, 600), pixelFormat);
			overlayImage = Resources2.brake_pressure_collected.Clone(new Rectangle(815, 0, 600, 600), pixelFormat);
			needleImage = Resources2.brake_pressure_collected.Clone(new Rectangle(629, 15, 54, 198), pixelFormat);
			hubImage = Resources2.brake_pressure_collected.Clone(new Rectangle(634, 244, 140, 140), pixelFormat);
			// Only the background layer gets a transparent key colour; the canvas is cleared to
			// transparent on every paint anyway.
			backgroundImage.MakeTransparent();
		}

		public double BrakePressure
		{
			get { return brakePressure; }
			set
			{
				// Changes of less than one hundredth after rounding do not trigger a repaint.
				if (Math.Round(value, 2) == Math.Round(this.brakePressure, 2)) { return; }
				this.brakePressure = value;
				this.needsRedraw = true;
			}
		}

		/// <summary>
		/// Piecewise linear, one segment per 1000 units, each about 60 degrees wide. For example,
		/// 1500 gives -122 + 60*500/1000 = -92 degrees and 0 gives -183. Values of 3000 and above
		/// keep the 59-per-1000 slope with no upper clamp.
		/// </summary>
		private float NeedleAngle
		{
			get
			{
				if (this.BrakePressure < 1000) { return (float)(-183 + (61 * this.BrakePressure / 1000)); }
				if (this.BrakePressure < 2000) { return (float)(-122 + (60 * (this.BrakePressure -1000) / 1000)); }
				if (this.BrakePressure < 3000) { return (float)(-62 + (59 * (this.BrakePressure - 2000) / 1000)); }
				return (float)(-3 + (59 * (this.BrakePressure - 3000) / 1000));
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			using (var graphics = Graphics.FromImage(this.canvas))
			{
				graphics.Clear(Color.Transparent);
				graphics.DrawImage(this.backgroundImage, 0, 0);
				// Moves the origin to the dial centre so the needle rotates about it.
				graphics.TranslateTransform(300, 300);
				graphics.RotateTransform(this.NeedleAngle);
				// Offset -27 centres the 54-pixel-wide needle on the pivot, and -190 puts its tip
				// up with 8 of its 198 pixels below the pivot.
				graphics.DrawImage(this.needleImage, -27, -190);
				// Undoes the rotation so the hub and overlay are drawn upright; the translation
				// stays, hence the negative offsets below.
				graphics.RotateTransform(-this.NeedleAngle);
				graphics.DrawImage(this.hubImage, -70, -74);
				graphics.DrawImage(this.overlayImage, -300, -300);
			}
			// Scales the whole 600x600 canvas to whatever size the control has.
			e.Graphics.DrawImage(canvas, ClientRectangle, new Rectangle(0, 0, 600, 600), GraphicsUnit.Pixel);
		}

		internal override void ApplyRemoteData(ObdeTro.RemoteData remoteData, ObdeTro.EFIS[] efis, ObdeTro.RouteData routeData, BeldaLor.TCASData tcasData)
		{
			if (remoteData != null) { pressureInterpolator.feed((BeldaLor.RemoteData)remoteData); }
		}

		internal override void PullInterpolatedValues()
		{
			this.BrakePressure = this.pressureInterpolator.value;
		}

		internal override DisplayContainer.PanelFlags GetPanelKind()
		{
			return DisplayContainer.PanelFlags.Displayed;
		}
	}
}
