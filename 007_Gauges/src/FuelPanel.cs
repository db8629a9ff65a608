/*
 * Renders the three-gauge fuel panel from one background bitmap, in a 1097x1097 design space
 * scaled to the control size. Above the gauges it shows three annunciator texts lit from panel
 * entity states. The constructor cuts the shared resource into the full background and two gauge
 * overlays, and registers the three entity ids that OnPaint later queries. ApplyRemoteData rounds
 * each tank's fuel to 10 kg into properties that request a redraw only on change. OnPaint draws
 * the background, then the left, right and centre gauges, then the annunciators.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ObdeTro;
using BeldaLor;

namespace Gauges
{
    sealed class FuelPanel : CockpitPanelBase
    {
        readonly Bitmap _bg, _bg_left, _bg_right;
        readonly Font _font1, _font2, _font3, _font4, _font5;
        int _leftKG, _rightKG, _centerKG;
        readonly StringFormat _sfFar = new StringFormat();

        public FuelPanel()
        {
            DoubleBuffered = true;
            var pxFault = Resources2.fuel_gauges_classic.PixelFormat;
            // The top-left 1097 square is the background. The two overlays are cut from areas of
            // the same resource to the right of it.
            _bg = (Bitmap)Resources2.fuel_gauges_classic.Clone(new Rectangle(0, 0, 1097, 1097), pxFault);

            _bg_left = (Bitmap)Resources2.fuel_gauges_classic.Clone(new Rectangle(1174, 193, 279, 198), pxFault);
            _bg_right = (Bitmap)Resources2.fuel_gauges_classic.Clone(new Rectangle(1158, 477, 311, 229), pxFault);

            _font1 = new Font(DisplayForm.DigitalFont, 55, GraphicsUnit.Pixel);
            _font2 = new Font(DisplayForm.DigitalFont, 40, GraphicsUnit.Pixel);

            _font3 = new Font(DisplayForm.DigitalFont, 110, GraphicsUnit.Pixel);
            _font4 = new Font(DisplayForm.DigitalFont, 75, GraphicsUnit.Pixel);

            _font5 = new Font("Tahoma", 30, FontStyle.Regular, GraphicsUnit.Pixel);
            _sfFar.Alignment = StringAlignment.Far;

            // These are the same ids that OnPaint passes to GetPanelState to colour the
            // annunciators.
            AddInputEntity(GlobalEntityId.fromId(406));
            AddInputEntity(GlobalEntityId.fromId(7));
            AddInputEntity(GlobalEntityId.fromId(405));
        }

        public int LeftFuel
        {
            get => _leftKG;
            set
            {
                if (value == _leftKG) return;
                _leftKG = value;
                needsRedraw = true;
            }
        }

        public int RightFuel
        {
            get => _rightKG;
            set
            {
                if (value == _rightKG) return;
                _rightKG = value;
                needsRedraw = true;
            }
        }

        public int CenterFuel
        {
            get => _centerKG;
            set
            {
                if (value == _centerKG) return;
                _centerKG = value;
                needsRedraw = true;
            }
        }

        internal override DisplayContainer.PanelFlags GetPanelKind()
        {
            return DisplayContainer.PanelFlags.Highlighted;
        }

        void drawGauge(Graphics g, float x, float y, Weight weight, Weight cap, bool kg)
        {
            // The fill is quantised to 26 steps of 9°, so a full tank sweeps 234°. For example,
            // 1960 of 3915 kg gives round(13.02) = 13 steps, or 117°.
            int val = (int)Math.Round(26 * weight.kg / cap.kg);

            // The pie rectangle is centred on the given point before x and y are shifted for the
            // overlays.
            Rectangle r = new Rectangle((int)x - 190, (int)y - 190, 380, 380);
            y -= 19;
            x += 1f;

            using (System.Drawing.Drawing2D.GraphicsPath _gp = new System.Drawing.Drawing2D.GraphicsPath())
            {
                // The clip limits the right overlay to the pie from -207°, so only the filled
                // angle of that image shows.
                _gp.AddPie(r, -207, val * 9);
                g.SetClip(_gp);
                g.DrawImage(_bg_right, x - _bg_right.Width / 2f, y - _bg_right.Height / 2f - 23);
                g.ResetClip();
            }

            // The left overlay is drawn after the clip is reset, so it always appears in full.
            g.DrawImage(_bg_left, x - _bg_left.Width / 2f, y - _bg_left.Height / 2f);

            g.DrawString("FUEL", _font1, Brushes.White, x - 63, y - 65);

            int _kg = (int)Math.Round(kg ? weight.kg : weight.lbs);
            // The reading is split into thousands and remainder, e.g. 2345 shows "2" in the large
            // font and "345" smaller. 2005 shows "005" because of the padding.
            g.DrawString((_kg % 1000).ToString().PadLeft(3, '0'), _font4, Brushes.White, x - 20, y);

            RectangleF r1 = new RectangleF(x - 140, y - 18, 150, 70);
            // Right-aligned in r1, so the thousands digits end at x+10 just before the three
            // smaller digits.
            g.DrawString((_kg / 1000).ToString(), _font3, Brushes.White, r1, _sfFar);
            g.DrawString(kg ? "KG" : "LBS", _font2, Brushes.White, x - 20, y + 80);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            DisplayForm.instance.ApplyTextQuality(g);

            bool kg = (DisplayForm.instance.GetSetupItemValue(CockpitSetupItemsEnum.WeightUnit) == 0);

            // From here on, all coordinates are in the 1097-unit background space.
            g.ScaleTransform(Width / 1097f, Height / 1097f);
            g.DrawImage(_bg, 0, 0);

            // The left gauge shows fuel[0], the right fuel[2] and the centre fuel[1], matching the
            // mapping in ApplyRemoteData.
            drawGauge(g, 276, 802, Weight.fromKg(_leftKG), Weight.fromKg(3915), kg);
            drawGauge(g, 858, 802, Weight.fromKg(_rightKG), Weight.fromKg(3915), kg);
            drawGauge(g, 566, 370, Weight.fromKg(_centerKG), Weight.fromKg(13000), kg);

            Rectangle rr = new Rectangle(115, 21, 209, 80);
            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            // Green when entity 7 is nonzero, otherwise grey.
            g.DrawString("SPEEDBRAKE ARMED", _font5, DisplayForm.instance.client.GetPanelState(GlobalEntityId.fromId(7)) != 0 ? Brushes.Green : Brushes.Gray, rr, stringFormat);

            // Reuses the same rectangle shifted down for the second speedbrake line.
            rr.Y = 110;
            g.DrawString("SPEEDBRAKE DO NOT ARM", _font5, DisplayForm.instance.client.GetPanelState(GlobalEntityId.fromId(405)) != 0 ? Brushes.Yellow : Brushes.Gray, rr, stringFormat);

            rr = new Rectangle(820, 41, 137, 154);
            // Lights yellow when entity 406 is nonzero.
            g.DrawString("STAB OUT OF TRIM", _font5, DisplayForm.instance.client.GetPanelState(GlobalEntityId.fromId(406)) != 0 ? Brushes.Yellow : Brushes.Gray, rr, stringFormat);
        }

        internal override void PullInterpolatedValues()
        {
            
        }

        internal override void ApplyRemoteData(ObdeTro.RemoteData powerData, EFIS[] efis, RouteData route, TCASData tcasData)
        {
            if (powerData != null)
            {
                double[] fuel = ((BeldaLor.RemoteData)powerData).getDoubleArray("fuel");
                // Each value is rounded to the nearest 10 kg; halves round to even, so 1225
                // becomes 1220.
                LeftFuel = (int)(10 * Math.Round(fuel[0] / 10f));
                RightFuel = (int)(10 * Math.Round(fuel[2] / 10f));
                CenterFuel = (int)(10 * Math.Round(fuel[1] / 10f));
            }
        }
    }
}
