/*
 * Draws a small round fuel-quantity dial for one tank, laid out in a 40x40 design space that
 * OnPaint scales to the control size. ApplyRemoteData reads the "fuel" array and rounds this
 * tank's entry to 10 kg. It stores the result through WeightValue, which flags a redraw only when
 * the value changes. OnPaint then picks the capacity and label from the tank index, takes the unit
 * from the weight-unit setup item, and calls drawGauge. The three sealed subclasses only fix the
 * tank index.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ObdeTro;
using BeldaLor;

namespace Gauges
{
    //center tank capacity = 13000kg = 28660.7lb, per tank = 3915kg = 8631lb
    class WeightGauge : CockpitPanelBase
    {
        /// <summary>
        /// Last applied reading, always in kg and rounded to a multiple of 10 by ApplyRemoteData.
        /// </summary>
        int _readingKG;
        readonly int _tankNumber;
        Font font1, font2;
        Pen _pen1;

        public WeightGauge(int tankNumber)
        {
            _tankNumber = tankNumber;
            DoubleBuffered = true;
            font1 = new Font(DisplayForm.DisplayFont, 6, GraphicsUnit.Pixel);
            font2 = new Font(DisplayForm.DisplayFont, 8.33f, GraphicsUnit.Pixel);
            _pen1 = new Pen(Brushes.White, 22f/33f);
        }

        public int WeightValue
        {
            get => _readingKG;
            set
            {
                if (value == _readingKG) return;
                _readingKG = value;
                needsRedraw = true;
            }
        }

        void drawGauge(Graphics g, float x, float y, Weight weight, Weight cap, string name, bool kg)
        {
            GraphicsState _gs = g.Save();
            g.TranslateTransform(x, y);
            g.RotateTransform(35);
            // Eleven ticks at 35°, 10°, … down to -215° (the same as 145°) mark the 250° span that
            // the fill arc below sweeps from 145°.
            for (int i = 0; i < 11; i++)
            {
                g.DrawLine(_pen1, 12.5f, 0, 15, 0);
                g.RotateTransform(-25);
            }

            StringFormat _sf = new StringFormat();
            _sf.Alignment = StringAlignment.Center;
            _sf.LineAlignment = StringAlignment.Center;

            // The transform is restored before drawing text, so the readout and label are not
            // rotated.
            g.Restore(_gs);
            RectangleF r1 = new RectangleF(x - 10, y - 4, 20, 10);
            RectangleF r2 = new RectangleF(x - 6, y - 11, 10, 7);

            // Zero-padded to four digits, e.g. 850 kg shows "0850"; in pounds the converted value
            // is shown instead.
            string txt = $"{(int)Math.Round(kg ? weight.kg : weight.lbs):0000}";
            g.DrawString(txt, font2, Brushes.White, r1, _sf);
            _sf.Alignment = StringAlignment.Center;
            g.DrawString(name, font1, Palette.blueBrush, r2, _sf);

            // A full tank maps to 250°. For example, 1960 kg of a 3915 kg tank gives 250*1960/3915
            // ≈ 125°. Sweeps of 1° or less, including an empty tank, draw no arc.
            float w = (float)(250 * weight.kg / cap.kg);
            if (w > 1) g.DrawArc(new Pen(Brushes.White, 2.08f), x - 15, y - 15, 30, 30, 145, w);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            DisplayForm.instance.ApplyTextQuality(g);
            g.ScaleTransform(Width / 40f, Height / 40f);

            // A setup value of 0 selects kilograms; any other value selects pounds.
            bool kg = (DisplayForm.instance.GetSetupItemValue(CockpitSetupItemsEnum.WeightUnit) == 0);

            // Index 1 is the centre tank, with a 13000 kg capacity and the label "CTR". Index 0 is
            // labelled "1", and any other index is labelled "2"; both use 3915 kg.
            drawGauge(g, 20, 20, Weight.fromKg(_readingKG), Weight.fromKg(_tankNumber == 1 ? 13000 : 3915), _tankNumber == 1 ? "CTR" : _tankNumber == 0 ? "1" : "2", kg);
        }

        internal override void ApplyRemoteData(ObdeTro.RemoteData powerData, EFIS[] efis, RouteData route, TCASData tcasData)
        {
            if (powerData != null)
            {
                double[] fuel = ((BeldaLor.RemoteData)powerData).getDoubleArray("fuel");
                // Rounds to the nearest 10 kg, e.g. 1234.6 becomes 1230. Math.Round rounds halves
                // to even, so 1225 becomes 1220 and 1235 becomes 1240.
                WeightValue = (int)(10 * Math.Round(fuel[_tankNumber] / 10f));
            }
        }

        internal override void PullInterpolatedValues()
        {
        }

        internal override DisplayContainer.PanelFlags GetPanelKind()
        {
            return DisplayContainer.PanelFlags.Highlighted;
        }
    }

    /// <summary>
    /// Index 0 of the fuel array.
    /// </summary>
    sealed class StationOneWeightGauge : WeightGauge
    {
        public StationOneWeightGauge() : base(0)
        {
        }
    }

    /// <summary>
    /// Index 2 of the fuel array.
    /// </summary>
    sealed class StationTwoWeightGauge : WeightGauge
    {
        public StationTwoWeightGauge() : base(2)
        {
        }
    }

    /// <summary>
    /// Index 1 of the fuel array, which drawGauge treats as the centre tank.
    /// </summary>
    sealed class CenterTankWeightGauge : WeightGauge
    {
        public CenterTankWeightGauge() : base(1)
        {
        }
    }
}
