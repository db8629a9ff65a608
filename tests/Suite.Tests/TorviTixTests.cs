using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TorviTix;
using Xunit;

namespace Suite.Tests
{
    public class TorviTixTests
    {
        /// <summary>A control that paints lines, a path, text and an image through IWinFormsGraphics.</summary>
        private class PaintedControl : UserControl, IRemotePaint
        {
            private readonly RemoteBitmap _image;

            public PaintedControl()
            {
                Size = new Size(120, 100);
                BackColor = Color.White;
                var bmp = new Bitmap(16, 12);
                using (var g = Graphics.FromImage(bmp)) g.Clear(Color.SeaGreen);
                bmp.SetPixel(3, 3, Color.Red);
                _image = new RemoteBitmap(bmp);
            }

            public void RemotePaint(IWinFormsGraphics g)
            {
                var pen = new RemotePen(Color.Navy, 2f);
                g.DrawLine(pen, 5, 5, 110, 30);
                g.DrawLines(pen, new[] { new RemotePoint(5, 90), new RemotePoint(30, 70), new RemotePoint(55, 90) });
                var path = new RemoteGraphicsPath();
                path.AddEllipse(60, 40, 40, 30);
                var inner = new RemoteGraphicsPath();
                inner.AddLines(new[] { new RemotePoint(62, 55), new RemotePoint(98, 55) });
                path.AddPath(inner, false);
                g.FillPath(new RemoteSolidBrush(Color.Orange), path);
                g.DrawPath(pen, path);
                var state = g.Save();
                g.SetClip(new Rectangle(0, 0, 60, 60));
                g.DrawString("Tix", new RemoteFont(FontFamily.GenericSansSerif.Name, 12f), new RemoteSolidBrush(Color.Black), 8, 35);
                g.Restore(state);
                g.DrawImage(_image, new Point(90, 75));
            }
        }

        private static RemoteRenderingPackageSource Record(Control control)
        {
            // WalkTree also writes test.json and test.bin into the working folder.
            var cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Programs.Scratch();
            try
            {
                return RemoteRenderingCore.WalkTree((ContainerControl)control);
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
            }
        }

        [Fact]
        public void RecordedPackage_ReplaysToTheSamePixelsAsADirectPaint()
        {
            using (var control = new PaintedControl())
            using (var direct = new Bitmap(120, 100))
            using (var replayed = new Bitmap(120, 100))
            {
                using (var g = Graphics.FromImage(direct))
                    RemoteRenderingCore.Render(control, new WinFormsGraphics(g));

                var package = BinaryDeserializer.Deserialize(BinarySerializer.Serialize(Record(control)));
                using (var g = Graphics.FromImage(replayed))
                    RemoteRenderingPlayer.Play(package, new WinFormsGraphics(g));

                int differing = 0, painted = 0;
                for (int y = 0; y < 100; y++)
                for (int x = 0; x < 120; x++)
                {
                    if (direct.GetPixel(x, y) != replayed.GetPixel(x, y)) differing++;
                    if (replayed.GetPixel(x, y).ToArgb() != Color.White.ToArgb()) painted++;
                }
                Assert.Equal(0, differing);
                Assert.True(painted > 500);
                Assert.Equal(Color.Red.ToArgb(), replayed.GetPixel(93, 78).ToArgb());
            }
        }

        [Fact]
        public void OutlinedText_DrawnAgainInTheSameBoxWithALargerFont_IsDrawnInThatFont()
        {
            int Painted(float size)
            {
                using (var bmp = new Bitmap(200, 80))
                {
                    using (var g = Graphics.FromImage(bmp))
                    {
                        g.Clear(Color.White);
                        new WinFormsGraphics(g).DrawString("Outlined", new RemoteFont(FontFamily.GenericSansSerif.Name, size), new RemoteSolidBrush(Color.Black), new RectangleF(4, 4, 190, 70), true);
                    }
                    int n = 0;
                    for (int y = 0; y < 80; y++)
                    for (int x = 0; x < 200; x++)
                        if (bmp.GetPixel(x, y).ToArgb() != Color.White.ToArgb()) n++;
                    return n;
                }
            }

            int small = Painted(10f), large = Painted(24f);
            Assert.True(large > 2 * small, $"10pt: {small} pixels, 24pt: {large} pixels");
        }

        [Fact]
        public void MeasureString_WithAVerticalFormat_MeasuresTheTextDownwards()
        {
            using (var bmp = new Bitmap(1, 1))
            using (var g = Graphics.FromImage(bmp))
            {
                var size = new WinFormsGraphics(g).MeasureString("Measured", new RemoteFont(FontFamily.GenericSansSerif.Name, 12f),
                    new RemoteStringFormat { FormatFlags = StringFormatFlags.DirectionVertical });
                Assert.True(size.Height > size.Width, $"{size.Width} x {size.Height}");
            }
        }

        [Fact]
        public void Deserialize_RejectsAWrongMagic_AndGivesNullForTruncatedData()
        {
            var bytes = BinarySerializer.Serialize(new RemoteRenderingPackageSource());
            Assert.NotNull(BinaryDeserializer.Deserialize(bytes));
            Assert.Null(BinaryDeserializer.Deserialize(new byte[11]));
            Assert.Null(BinaryDeserializer.Deserialize(bytes.Take(bytes.Length - 1).ToArray()));
            bytes[0] ^= 1;
            Assert.Throws<ArgumentException>(() => BinaryDeserializer.Deserialize(bytes));
        }
    }
}
