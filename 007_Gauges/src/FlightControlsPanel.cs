/*
 * Hosts the flight-control surface gauges, the hydraulic tile and the brake temperature gauge as
 * child controls, and sizes them in proportion to the panel. Data arrives in two steps.
 * ApplyRemoteData stores the latest remote data and feeds it to every interpolator.
 * PullInterpolatedValues then copies interpolated values into the gauges, reads brake temperatures
 * and raw hydraulic pressures straight from the stored data, and applies the two setup toggles for
 * visibility, using BeginInvoke when the gauges require it. The panel's own painting only clears
 * the background and draws the overlay.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using BeldaLor;
using ObdeTro;

namespace Gauges
{
  internal sealed class FlightControlsPanel : CockpitPanelBase
  {
    private LimitGauge leftAileron;
    private LimitGauge rightAileron;
    private LimitGauge leftSpoiler;
    private LimitGauge rightSpoiler;
    private LimitGauge elevator;
    private LimitGauge rudder;
    private BrakeTempGauge brakeTempGauge;
    private StatusTile hydraulicTile;
    private ObdeTro.RemoteData remoteData;
    /// <summary>
    /// Last applied visibility states. They start true, so the first pull changes visibility only
    /// if a setup item reads as off.
    /// </summary>
    private bool brakeTempVisible = true;
    private bool controlsVisible = true;
    /// <summary>
    /// Combined list fed in ApplyRemoteData. The typed arrays below are kept so that
    /// PullInterpolatedValues can read specific entries by index.
    /// </summary>
    private List<Interpolator> interpolators = new List<Interpolator>();

    /// <summary>
    /// Read in PullInterpolatedValues as 0 left aileron, 1 right aileron, 2 elevator, 3 rudder, 4
    /// left spoiler and 5 right spoiler.
    /// </summary>
    private Interpolator[] controlInterpolators = new Interpolator[6]
    {
      new Interpolator("controls", 0, 1.0, false),
      new Interpolator("controls", 1, 1.0, false),
      new Interpolator("controls", 2, 1.0, false),
      new Interpolator("controls", 3, 1.0, false),
      new Interpolator("controls", 4, 1.0, false),
      new Interpolator("controls", 5, 1.0, false)
    };

    /// <summary>
    /// Entries 0 and 1 feed the A and B quantity values, and entries 2 and 3 feed the A and B
    /// pressure extras. Their first two arguments match the "hyd" array and indexes that
    /// PullInterpolatedValues reads directly.
    /// </summary>
    private Interpolator[] hydraulicInterpolators = new Interpolator[4]
    {
      new Interpolator("hyd", 0, 40.0, false),
      new Interpolator("hyd", 1, 40.0, false),
      new Interpolator("hyd", 2, 700.0, false),
      new Interpolator("hyd", 3, 700.0, false)
    };

    public FlightControlsPanel()
    {
      this.leftAileron = new LimitGauge("AIL", true, false, (CockpitPanelBase) this);
      this.rightAileron = new LimitGauge("AIL", true, false, (CockpitPanelBase) this);
      this.leftSpoiler = new LimitGauge("FLT SPLR", true, true, (CockpitPanelBase) this);
      this.rightSpoiler = new LimitGauge("FLT SPLR", true, true, (CockpitPanelBase) this);
      this.elevator = new LimitGauge("ELEV", true, false, (CockpitPanelBase) this);
      this.rudder = new LimitGauge("RUDDER", false, false, (CockpitPanelBase) this);
      this.brakeTempGauge = new BrakeTempGauge((CockpitPanelBase) this);
      this.hydraulicTile = new StatusTile("HYDRAULIC", (CockpitPanelBase) this);
      this.hydraulicTile.PrimaryCaption = "QTY %";
      this.hydraulicTile.PrimaryDetail = "PRESS";
      this.hydraulicTile.SecondaryCaption = "A";
      this.hydraulicTile.TertiaryCaption = "B";
      // Layout runs here, once every gauge exists, because the null guard turns earlier resize
      // calls into no-ops.
      this.LayoutGauges();
      this.Controls.Add((Control) this.hydraulicTile);
      this.Controls.Add((Control) this.leftAileron);
      this.Controls.Add((Control) this.rightAileron);
      this.Controls.Add((Control) this.leftSpoiler);
      this.Controls.Add((Control) this.rightSpoiler);
      this.Controls.Add((Control) this.elevator);
      this.Controls.Add((Control) this.rudder);
      this.Controls.Add((Control) this.brakeTempGauge);
      this.hydraulicInterpolators[2].inhibitJump = this.hydraulicInterpolators[3].inhibitJump = true;
      // Control interpolators are added before the hydraulic ones, which sets the order in which
      // ApplyRemoteData feeds them.
      this.interpolators.AddRange((IEnumerable<Interpolator>) this.controlInterpolators);
      this.interpolators.AddRange((IEnumerable<Interpolator>) this.hydraulicInterpolators);
    }

    private void LayoutGauges()
    {
      // Returns early while the gauges are unassigned, as when a resize arrives before the
      // constructor has built them.
      if (this.leftAileron == null)
        return;
      // Sizes are fractions of the panel. Example for 400x300: the surface gauges are 40x90 at y
      // 180, with left aileron at x 40, left spoiler at 80, right spoiler at 280, right aileron at
      // 320 and elevator at 180. The rudder is 90x40 at (155, 270), the hydraulic tile 240x72 at
      // (80, 15) and the brake gauge 320x72 at (40, 93).
      float gaugeWidth = this.Width * 0.1f;
      float gaugeHeight = this.Height * 0.3f;
      int gaugeTop = (int) (this.Height * 0.6f);
      float x = this.Width * 0.1f;
      int width = (int) gaugeWidth;
      this.rightSpoiler.Width = this.elevator.Width = width;
      this.leftSpoiler.Width = width;
      this.rightAileron.Width = width;
      this.leftAileron.Width = width;
      int height = (int) gaugeHeight;
      this.rightSpoiler.Height = this.elevator.Height = height;
      this.leftSpoiler.Height = height;
      this.rightAileron.Height = height;
      this.leftAileron.Height = height;
      // The rudder takes the aileron gauge's size with width and height swapped, so it is wide and
      // short.
      this.rudder.Width = this.leftAileron.Height;
      this.rudder.Height = this.leftAileron.Width;
      this.leftAileron.Location = new Point((int) x, gaugeTop);
      x += gaugeWidth;
      this.leftSpoiler.Location = new Point((int) x, gaugeTop);
      x = this.Width * 0.7f;
      this.rightSpoiler.Location = new Point((int) x, gaugeTop);
      x += gaugeWidth;
      this.rightAileron.Location = new Point((int) x, gaugeTop);
      this.elevator.Location = new Point((int) (this.Width * 0.5f - this.elevator.Width * 0.5f), gaugeTop);
      this.rudder.Location = new Point((int) (this.Width * 0.5f - this.rudder.Width * 0.5f), (int) (this.Height * 0.9f));
      this.rightAileron.Location = new Point((int) x, gaugeTop);
      this.hydraulicTile.Location = new Point((int) (this.Width * 0.2f), (int) (this.Height * 0.05f));
      this.hydraulicTile.Height = (int) (this.Height * 0.24f);
      this.hydraulicTile.Width = (int) (this.Width * 0.6f);
      this.brakeTempGauge.Location = new Point((int) (this.Width * 0.1f), (int) (this.Height * 0.31f));
      this.brakeTempGauge.Height = (int) (this.Height * 0.24f);
      this.brakeTempGauge.Width = (int) (this.Width * 0.8f);
    }

    protected override void OnResize(EventArgs e)
    {
      base.OnResize(e);
      this.LayoutGauges();
    }

    internal override void ApplyRemoteData(ObdeTro.RemoteData remoteData, EFIS[] efis, RouteData route, TCASData tcas)
    {
      // The data is kept for PullInterpolatedValues, which reads the brakeTemp and raw hyd entries
      // from it, and every interpolator is fed this same object.
      this.remoteData = remoteData;
      foreach (Interpolator interpolator in this.interpolators)
        interpolator.feed((BeldaLor.RemoteData) this.remoteData);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      DisplayForm.instance.ApplyTextQuality(e.Graphics);
      Graphics graphics = e.Graphics;
      Color tftBackground = Palette.tftBackground;
      graphics.Clear(tftBackground);
      this.DrawOverlay(e.Graphics, this.GetOverlayState());
    }

    internal override void PullInterpolatedValues()
    {
      // Each surface sets only the limit shown here. The elevator sets both limits to one value,
      // and the rudder value is negated, so 0.2 becomes -0.2.
      this.leftAileron.LowerLimit = new double?(this.controlInterpolators[0].value);
      this.rightAileron.UpperLimit = new double?(this.controlInterpolators[1].value);
      double? elevatorValue = new double?(this.controlInterpolators[2].value);
      this.elevator.UpperLimit = elevatorValue;
      this.elevator.LowerLimit = elevatorValue;
      this.rudder.UpperLimit = new double?(-this.controlInterpolators[3].value);
      this.leftSpoiler.LowerLimit = new double?(this.controlInterpolators[4].value);
      this.rightSpoiler.UpperLimit = new double?(this.controlInterpolators[5].value);
      // Quantities are truncated by the int cast, so 87.9 shows as 87.
      this.hydraulicTile.SecondaryValue = (int) this.hydraulicInterpolators[0].value;
      this.hydraulicTile.TertiaryValue = (int) this.hydraulicInterpolators[1].value;
      if (this.remoteData != null)
      {
        // A NaN in the raw stored pressure shows as -1 in place of the interpolated value; the
        // check reads the remote data, not the interpolator.
        this.hydraulicTile.SecondaryExtra = double.IsNaN(((BeldaLor.RemoteData) this.remoteData).getDoubleArray("hyd")[2]) ? -1 : (int) this.hydraulicInterpolators[2].value;
        this.hydraulicTile.TertiaryExtra = double.IsNaN(((BeldaLor.RemoteData) this.remoteData).getDoubleArray("hyd")[3]) ? -1 : (int) this.hydraulicInterpolators[3].value;
      }
      if (this.remoteData != null)
      {
        double[] doubleArray = ((BeldaLor.RemoteData) this.remoteData).getDoubleArray("brakeTemp");
        // When there is no brakeTemp array, the gauge keeps showing its last readings.
        if (doubleArray != null)
          this.brakeTempGauge.BrakeTemps = doubleArray;
      }
      // Only a setup value of 1 shows the item; any other value hides it.
      bool showControls = DisplayForm.instance.GetSetupItemValue(CockpitSetupItemsEnum.FLIGHT_CONTROLS_INDICATION) == 1;
      bool showBrakeTemp = DisplayForm.instance.GetSetupItemValue(CockpitSetupItemsEnum.BrakeTemp) == 1;
      // Visibility is touched only when the setting differs from the last applied state. The field
      // is updated first, because the deferred update reads it.
      if (this.brakeTempVisible != showBrakeTemp)
      {
        this.brakeTempVisible = showBrakeTemp;
        if (this.brakeTempGauge.InvokeRequired)
          this.brakeTempGauge.BeginInvoke((Delegate) new MethodInvoker(this.UpdateBrakeTempVisibility));
        else
          this.brakeTempGauge.Visible = this.brakeTempVisible;
      }
      if (this.controlsVisible == showControls)
        return;
      this.controlsVisible = showControls;
      // The thread check on leftAileron decides the path for all six surface gauges.
      if (this.leftAileron.InvokeRequired)
      {
        this.leftAileron.BeginInvoke((Delegate) new MethodInvoker(this.UpdateControlsVisibility));
      }
      else
      {
        this.rightAileron.Visible = this.rudder.Visible = this.controlsVisible;
        this.leftAileron.Visible = this.controlsVisible;
        this.rightSpoiler.Visible = this.controlsVisible;
        this.leftSpoiler.Visible = this.controlsVisible;
        this.elevator.Visible = this.controlsVisible;
      }
    }

    internal override DisplayContainer.PanelFlags GetPanelKind()
    {
      return DisplayContainer.PanelFlags.Highlighted;
    }

    private void UpdateBrakeTempVisibility()
    {
      this.brakeTempGauge.Visible = this.brakeTempVisible;
    }

    /// <summary>
    /// Repeats the inline branch of PullInterpolatedValues so it can run through BeginInvoke.
    /// </summary>
    private void UpdateControlsVisibility()
    {
      this.rightAileron.Visible = this.rudder.Visible = this.controlsVisible;
      this.leftAileron.Visible = this.controlsVisible;
      this.rightSpoiler.Visible = this.controlsVisible;
      this.leftSpoiler.Visible = this.controlsVisible;
      this.elevator.Visible = this.controlsVisible;
    }
  }
}
