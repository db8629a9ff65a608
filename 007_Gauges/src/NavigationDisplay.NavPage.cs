/*
 * Paints one frame of the navigation display onto a Graphics. It first draws the readouts and
 * labels in page coordinates. It then moves the origin to the compass centre and stacks
 * translations and rotations for the optional map, route and traffic, the compass rose, the course
 * line and the deviation bar. After restoring the transform it adds label boxes, MAP range labels,
 * status text and alerts. Each rotation must be undone, or the state restored, before the next
 * element is drawn, because the transforms accumulate on the one Graphics.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using ObdeTro;
using static ObdeTro.EFIS;

namespace Gauges
{
	sealed partial class NavigationDisplay : DisplayBase
	{
		private void DrawNavDisplay(Graphics gc)
		{
			StringFormat stringFormat = new StringFormat();
			RectangleF r;
			// Restored at the end of the compass section so that later text is placed in unrotated
			// page coordinates.
			GraphicsState state = gc.Save();
			string[] trafficText = null;
			if (this.isCompact)
			{
				this.DrawSpeedAndDistance(gc, 1.5f);
			}
			else
			{
				this.DrawSpeedReadout(gc);
			}
			if (Efis.mode != EfisModeEnum.PLN)
			{
				this.DrawBottomLabels(gc);
				if (Efis.mode == EfisModeEnum.VOR)
				{
					this.DrawWaypointDirection(gc, 67.0f, 87.0f);
				}
			}
			if (!this.isCompact && !this.HideSymbols)
			{
				if ((int)Efis.efisSelectors[0] != 0)
				{
					this.DrawNavLabel(gc, 0.0f, 90.0f, 1, SelectorStates[0]);
				}
				if ((int)Efis.efisSelectors[1] != 0)
				{
					this.DrawNavLabel(gc, 88.0f, 90.0f, 2, SelectorStates[1]);
				}
			}
			this.DrawGlideSlope(gc, 52.5f);
			this.DrawVerticalDeviationScale(gc, 76f);
			// All drawing from here until the first restore is relative to this compass centre,
			// and rotations pivot about it.
			gc.TranslateTransform(50f, 52.5f);
			this.DrawHeadingReadout(gc, -35f, !IsHeadingAvailable);
			GraphicsState state2;
			// The clip is limited to the map rendering, and restoring state2 removes it again.
			if (Efis.mapOptions[6] && IsFirstOfficerSide)
			{
				state2 = gc.Save();
				gc.SetClip(fillPath);
				routeRenderer.RenderMap(gc, Latitude, Longitude, BarometerSetting + Deviation, ComputeRangeScale(), Efis.zoom, Altitude, IncludeProfileData);
				gc.Restore(state2);
			}
			bool flag;
			if (IsFirstOfficerSide)
			{
				state2 = gc.Save();
				gc.SetClip(outerPath);
				// flag is true when DrawMap returns false, and on the captain side it is always
				// true; in MAP mode it brings up the boxed MAP label below.
				flag = !routeRenderer.DrawMap(gc, BarometerSetting + Deviation, Latitude, Longitude, ComputeRangeScale(), Labels, WaypointLatitudes, Deviation, Altitude, WaypointLongitudes, this);
				if (Efis.traffic || this.ShowTraffic)
				{
					if (Efis.mode != EfisModeEnum.APP)
					{
						// trafficText stays null unless traffic is shown outside APP mode, and it
						// is handed to DrawMapStatus later.
						trafficText = routeRenderer.GetTcasTexts(gc, Altitude);
					}
				}
				if (Efis.mode == EfisModeEnum.MAP)
				{
					DrawTurnArc(gc);
					if (Efis.verticalTrack)
					{
						// Two dashed lines are drawn at x = -num and x = +num. Each rotation is
						// undone before the next translate, so the translate is not turned as
						// well. The moves -num, +2num and -num bring the origin back to centre;
						// for example, with num = 10 it goes to -10, then +10, then 0.
						float num = ComputeRangeScale();
						gc.TranslateTransform(0f - num, 0f);
						float num2 = (float)(((LeftBearing + BarometerInHg) - BarometerSetting));
						float num3 = (float)(((RightBearing + BarometerInHg) - BarometerSetting));
						if (num2 != 0f)
						{
							gc.RotateTransform(num2);
						}
						gc.DrawLine(bluePenDashed, 0, 0, 0, -50.0f);
						if (num2 != 0f)
						{
							gc.RotateTransform((float)(0.0 - num2));
						}
						gc.TranslateTransform(2f * num, 0f);
						if (num3 != 0f)
						{
							gc.RotateTransform(num3);
						}
						gc.DrawLine(bluePenDashed, 0, 0, 0, -50.0f);
						if (num3 != 0f)
						{
							gc.RotateTransform(0f - num3);
						}
						gc.TranslateTransform(0f - num, 0f);
					}
				}
				gc.Restore(state2);
			}
			else
			{
				flag = true;
			}
			if (flag && Efis.mode == EfisModeEnum.MAP)
			{
				r = new RectangleF(-5f, -8.75f, 10f, 4f);
				stringFormat.Alignment = (stringFormat.LineAlignment = StringAlignment.Center);
				gc.DrawRectangle(labelBorderPen, r.X, r.Y, r.Width, r.Height);
				r.Y += 0.3f;
				gc.DrawString("MAP", LabelFont, Palette.orangeBrush, r, stringFormat);
			}
			gc.DrawPath(markerPen, Efis.mode == EfisModeEnum.MAP ? arcPathMap : arcPathNormal);
			if (this.IsCaptainSide)
			{
				// The outer ticks fall at 45° steps. The top tick is skipped when j is 0, because
				// the upper line is only drawn for j of 1 to 3.
				for (int j = 0; j < 4; j++)
				{
					if (j != 0)
					{
						gc.DrawLine(AxisPen, 0, -35, 0, -38);
					}
					gc.DrawLine(AxisPen, 0, 35, 0, 38);
					gc.RotateTransform(45f);
				}
			}
			this.DrawTraffic(gc);
			if (this.IsHeadingValid)
			{
				// Each of the 18 passes draws four ticks 90° apart. Together they cover every 5°,
				// with longer ticks (32 to 35) on multiples of 10. The 90° turned in the loop is
				// taken back by the next rotation.
				gc.RotateTransform(180f + (float)(0.0 - BarometerSetting));
				for (int j = 0; j < 90; j += 5)
				{
					float num2 = j % 10 == 0 ? 32f : 33.5f;
					gc.DrawLine(AxisPen, 0.0f, num2, 0.0f, 35f);
					gc.DrawLine(AxisPen, 0.0f, (0f - num2), 0.0f, -35f);
					gc.DrawLine(AxisPen, num2, 0.0f, 35f, 0.0f);
					gc.DrawLine(AxisPen, (0f - num2), 0.0f, -35f, 0.0f);
					gc.RotateTransform(5f);
				}
				gc.RotateTransform(-90f);
				// The 12 labels are drawn every 30° and show j/10, giving 0, 3, 6 up to 33. The
				// full 360° leaves the rotation unchanged.
				for (int j = 0; j < 360; j += 30)
				{
					r = new RectangleF(-4f, -32f, 8f, 6f);
					this.DrawText(gc, (j / 10).ToString(), smallFont, Brushes.White, r, numberFormat);
					gc.RotateTransform(30f);
				}
				gc.RotateTransform((float)(ManualOverrideValue));
				gc.DrawPath(PathPen, trackBugPath);
				// The course line is hidden only when blinking is enabled and the current time is
				// past a blinkUntil that has been set.
				if (!this.IsBlinkEnabled || blinkUntil == DateTime.MinValue ||
					  DateTime.Now.CompareTo(blinkUntil) < 0)
				{
					gc.DrawLine(TargetAltitudePen, 0.0f, 0.0f, 0.0f, -courseLineLength / 2f);
				}
				gc.RotateTransform((float)(0.0 - ManualOverrideValue));
			}
			if (this.IsHeadingValid)
			{
				DrawSelectorPointer(gc, 1, this.SelectorStates[0], false);
				DrawSelectorPointer(gc, 2, this.SelectorStates[1], false);
			}
			// This stays 0 when the heading is invalid, so the MAP range labels and turn arcs are
			// then drawn unrotated.
			float distanceToPassAfterArmingSpeed = 0.0f;
			if (Efis.mode != EfisModeEnum.MAP)
			{
				DrawHeadingIndicator(gc, (float)BarometerSetting);
			}
			if (this.IsHeadingValid)
			{
				distanceToPassAfterArmingSpeed = (float)(BarometerInHg - BarometerSetting);
			}
			bool showOptionDisplayText = false;
			if (Efis.mode == EfisModeEnum.APP || Efis.mode == EfisModeEnum.VOR)
			{
				// APP mode uses LocDeviation and VOR mode uses Elevation; NaN skips the deviation
				// bar.
				double magHeading = Efis.mode == EfisModeEnum.APP ? LocDeviation : Elevation;
				gc.RotateTransform((float)NeedleAngle);
				gc.DrawEllipse(markerPen, -13.5f, -0.75f, 1.5f, 1.5f);
				gc.DrawEllipse(markerPen, -7.5f, -0.75f, 1.5f, 1.5f);
				gc.DrawEllipse(markerPen, 6.0f, -0.75f, 1.5f, 1.5f);
				gc.DrawEllipse(markerPen, 12.0f, -0.75f, 1.5f, 1.5f);

				AxisPen.EndCap = LineCap.Square;
				gc.DrawPath(markerPen, glassPath);
				if (Efis.mode == EfisModeEnum.APP && this.IsLocActive)
				{
					showOptionDisplayText = true;
				}
				else if (!double.IsNaN(magHeading) && !this.EfisDisagree)
				{
					// The scale is six units per deviation unit; for example, 2.0 places the bar
					// 12 units off centre.
					float cdexRelative = (float)(magHeading * 6.0);
					// The bar is filled only in APP mode within ±2.49, and drawn as an outline
					// otherwise.
					if (Efis.mode == EfisModeEnum.APP && Math.Abs(magHeading) < 2.49f)
					{
						gc.FillRectangle(Palette.magentaBrush, cdexRelative - 0.75f, -12.3f, 1.5f, 24.4f);
					}
					else
					{
						gc.DrawRectangle(deviationPen, cdexRelative - 0.75f, -12.3f, 1.5f, 24.4f);
					}
				}
				if (IsToWaypoint && Efis.mode == EfisModeEnum.VOR)
				{
					gc.DrawPath(AxisPen, backgroundPath);
				}
				if (GsArmed && Efis.mode == EfisModeEnum.VOR)
				{
					gc.DrawPath(AxisPen, gsDeviationPath);
				}
			}
			gc.Restore(state);
			// A fresh save is needed so the MAP block can restore it after its own translate and
			// rotate.
			state = gc.Save();
			if (showOptionDisplayText)
			{
				r = new RectangleF(45f, 93.7f, 10f, 4f);
				stringFormat.Alignment = (stringFormat.LineAlignment = StringAlignment.Center);
				gc.DrawRectangle(labelBorderPen, r.X, r.Y, r.Width, r.Height);
				r.Y += 0.3f;
				gc.DrawString("LOC", LabelFont, Palette.orangeBrush, r, stringFormat);
			}
			if (Efis.mode == EfisModeEnum.MAP)
			{
				float offset = 19f;
				// The label x is -11 + sin(angle)·19, so an angle of 0 puts it at -11,
				// right-aligned to end at -1. The mirrored label takes y = 19 - 3 = 16. The text
				// is zoom/2, so a zoom of 40 shows "20".
				r = new RectangleF(-11f + (float)Math.Sin(distanceToPassAfterArmingSpeed * Math.PI / 180.0) * offset, -offset, 10f, 4f);
				stringFormat.LineAlignment = StringAlignment.Center;
				stringFormat.Alignment = StringAlignment.Far;
				gc.TranslateTransform(50f, 52.5f);
				this.DrawText(gc, (Efis.zoom / 2f).ToString(), LabelFont, Brushes.White, r, stringFormat);
				r.Y = 0f - r.Y - 3f;
				this.DrawText(gc, (Efis.zoom / 2f).ToString(), LabelFont, Brushes.White, r, stringFormat);
				gc.RotateTransform(distanceToPassAfterArmingSpeed);
				this.DrawTurnRadiusArcs(gc);
				gc.Restore(state);
				if (Efis.verticalTrack)
				{
					DrawVerticalSituation(gc);
				}
			}
			DrawMapStatus(gc, 0f, 60.7f, trafficText);
			DrawPerformanceText(gc, 15f, 97f);
			if (EfisDisagree)
			{
				gc.DrawString("EFIS MODE/NAV FREQ DISAGREE", alertFont, Palette.orangeBrush, 21.4f, 30f);
			}
			if (RnpUnavailable)
			{
				gc.DrawString("UNABLE REQD NAV PERF-RNP", alertFont, Palette.orangeBrush, 21.4f, 30f);
			}
		}
		/// <summary>
		/// Maps ScaleRange[1] to 4 and ScaleRange[0] to 24; for a range of [0, 100], a value of 25
		/// gives 4 + 20·75/100 = 19. Equal ends divide by zero in float arithmetic.
		/// </summary>
		private float ScaleToPosition(float value)
		{
			float num = this.ScaleRange[1] - this.ScaleRange[0];
			return 4f + 20f * (this.ScaleRange[1] - value) / num;
		}
		/// <summary>
		/// The radius is 23 at zero and grows by 51 at zoom·0.55; for example, zoom 40 with value
		/// 11 gives 23 + 51·11/22 = 48.5.
		/// </summary>
		private float ValueToRadius(float value)
		{
			return 23f + 51f * value / (Efis.zoom * 0.5f * 1.1f);
		}
		/// <summary>
		/// Draws an open three-segment chevron at (x, y), turned by angle. The saved state keeps
		/// the caller's transform unchanged.
		/// </summary>
		private void DrawPointer(Graphics gc, Pen courseArrowPen, float x, float y, float angle)
		{
			GraphicsState state = gc.Save();
			gc.TranslateTransform(x, y);
			if (angle != 0f)
			{
				gc.RotateTransform(angle);
			}
			gc.DrawLines(courseArrowPen, new PointF[]
			{
				new PointF(-2f, -2f),
				new PointF(0f, -0.5f),
				new PointF(0f, 0.5f),
				new PointF(-2f, 2f)
			});
			gc.Restore(state);
		}
	}
}
