/*
 * Draws a rounded, cyan-bordered tile with a title cut into its top edge and three text columns.
 * The first column holds a caption and a detail line; the other two each show a caption, a value
 * and an optional extra number. The four numeric properties queue a repaint on the control's
 * thread when they change. The caption strings are plain fields that appear only on the next
 * paint. Everything is drawn in a logical 200 by 80 space, with the shared overlay drawn last.
 */
namespace Gauges
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    sealed class StatusTile : DisplayBase
    {
        private CockpitPanelBase cockpitDataObject;
        private string label;

        private int secondaryValue;
        private int tertiaryValue;
        private int secondaryExtra;
        private int tertiaryExtra;

        private Brush textBrush = Brushes.Cyan;
        private Pen borderPen = new Pen(Color.Cyan, 1.0f);
        private Font captionFont = new Font(DisplayForm.DisplayFont, 11, GraphicsUnit.Pixel);
        private Font valueFont = new Font(DisplayForm.DisplayFont, 16, GraphicsUnit.Pixel);
        private GraphicsPath background;

        internal string PrimaryCaption;
        internal string PrimaryDetail;
        internal string SecondaryCaption;
        internal string TertiaryCaption;

        internal StatusTile(string label, CockpitPanelBase cockpitDataObject)
        {
            this.cockpitDataObject = cockpitDataObject;
            this.label = label;
            DoubleBuffered = true;

            // The outline is a rectangle from x 2 to 198 and y 5 to 68 whose corners are quarter
            // arcs of diameter 8. The 70 used here is less than the 80-unit paint height, which
            // leaves a margin below.
            const float height = 70;
            background = new GraphicsPath();
            background.AddLine(6, 5, 190, 5);
            background.AddArc(190, 5, 8, 8, -90, 90);
            background.AddLine(190 + 8, 5 + 8, 190 + 8, height - 6);
            background.AddArc(190, height - 10, 8, 8, 0, 90);
            background.AddLine(190, height - 2, 6, height - 2);
            background.AddArc(2, height - 10, 8, 8, 90, 90);
            background.AddLine(2, height - 6, 2, 9);
            background.AddArc(2, 5, 8, 8, 180, 90);
        }

        internal int SecondaryValue
        {
            get
            {
                return secondaryValue;
            }
            set
            {
                // Unchanged values return early so no repaint is queued. BeginInvoke lets other
                // threads set the value, but it needs the window handle to exist.
                if (secondaryValue == value) return;
                secondaryValue = value;
                BeginInvoke(new MethodInvoker(Invalidate));
            }
        }

        internal int TertiaryValue
        {
            get
            {
                return tertiaryValue;
            }
            set
            {
                if (tertiaryValue == value) return;
                tertiaryValue = value;
                BeginInvoke(new MethodInvoker(Invalidate));
            }
        }

        internal int SecondaryExtra
        {
            get
            {
                return secondaryExtra;
            }
            set
            {
                if (secondaryExtra == value) return;
                secondaryExtra = value;
                BeginInvoke(new MethodInvoker(Invalidate));
            }
        }

        internal int TertiaryExtra
        {
            get
            {
                return tertiaryExtra;
            }
            set
            {
                if (tertiaryExtra == value) return;
                tertiaryExtra = value;
                BeginInvoke(new MethodInvoker(Invalidate));
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            DisplayForm.instance.ApplyTextQuality(g);

            g.ScaleTransform(Width / 200f, Height / 80f);

            g.Clear(Palette.tftBackground);
            g.DrawPath(borderPen, background);

            // The title background is the measured label width plus 10 units of padding, centered
            // on x 100. A 40-wide label gives a 50-wide box at x 75. Filling it from y 0 to 10
            // erases the border's top line behind the title.
            float textWidth = g.MeasureString(label, captionFont).Width;
            textWidth += 10;
            float xOffset = 200 / 2 - textWidth / 2;

            RectangleF textBgRect = new RectangleF(xOffset, 0, textWidth, 10);
            g.FillRectangle(Palette.tftBackgroundBrush, textBgRect);

            StringFormat stringFormat = new StringFormat();
            stringFormat.LineAlignment = stringFormat.Alignment = StringAlignment.Center;
            g.DrawString(label, captionFont, textBrush, textBgRect, stringFormat);

            // Each column is 195/4 = 48.75 units wide. The shared StringFormat is reassigned
            // before every draw, so each alignment line must stay next to the draw it serves.
            float width = 195;

            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Far;

            RectangleF assignedCodeTextRect = new RectangleF(5, 10, width / 4, 25);
            g.DrawString(PrimaryCaption, captionFont, textBrush, assignedCodeTextRect, stringFormat);
            // The detail line reuses the bottom-aligned box moved down 20, which gives y 30 to 55
            // under the caption.
            assignedCodeTextRect.Y += 20;
            g.DrawString(PrimaryDetail, captionFont, textBrush, assignedCodeTextRect, stringFormat);

            RectangleF lastAttemptedTextRect = new RectangleF(60, 10, width / 4, 25);
            // The caption is top-aligned at y 10. The value box is then shifted down 2 and
            // bottom-aligned, and the extra box is shifted 20 further, so three lines stack in the
            // column.
            stringFormat.LineAlignment = StringAlignment.Near;
            g.DrawString(SecondaryCaption, captionFont, textBrush, lastAttemptedTextRect, stringFormat);
            stringFormat.LineAlignment = StringAlignment.Far;
            lastAttemptedTextRect.Y += 2;
            g.DrawString(SecondaryValue.ToString(), valueFont, Brushes.White, lastAttemptedTextRect, stringFormat);
            lastAttemptedTextRect.Y += 20;
            // A negative extra counts as absent and is passed as null instead of digits.
            g.DrawString(SecondaryExtra < 0 ? null : SecondaryExtra.ToString(), valueFont, Brushes.White, lastAttemptedTextRect, stringFormat);

            // Same layout as the secondary column, starting at x 120.
            RectangleF actualCodeTextRect = new RectangleF(120, 10, width / 4, 25);
            stringFormat.LineAlignment = StringAlignment.Near;
            g.DrawString(TertiaryCaption, captionFont, textBrush, actualCodeTextRect, stringFormat);
            stringFormat.LineAlignment = StringAlignment.Far;
            actualCodeTextRect.Y += 2;
            g.DrawString(TertiaryValue.ToString(), valueFont, Brushes.White, actualCodeTextRect, stringFormat);
            actualCodeTextRect.Y += 20;
            g.DrawString(TertiaryExtra < 0 ? null : TertiaryExtra.ToString(), valueFont, Brushes.White, actualCodeTextRect, stringFormat);

            DrawOverlay(g, cockpitDataObject.GetOverlayState());
        }
    }
}
