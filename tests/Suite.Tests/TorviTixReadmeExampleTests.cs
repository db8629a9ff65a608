using System;
using System.Drawing;
using System.Windows.Forms;
using TorviTix;
using Xunit;

namespace Suite.Tests
{
    public class TorviTixReadmeExampleTests
    {
        /// <summary>A control that paints a filled rectangle through IWinFormsGraphics.</summary>
        private class BoxControl : Control, IRemotePaint
        {
            public void RemotePaint(IWinFormsGraphics g)
            {
                g.FillRectangle(new RemoteSolidBrush(Color.Red), new Rectangle(10, 10, 40, 30));
            }
        }

        [Fact]
        public void ReadmeExample_RecordsTheFormsControl_OnceTheFormIsShown()
        {
            var cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = Programs.Scratch();
            try
            {
                using (var form = new Form { ClientSize = new Size(200, 150), BackColor = Color.White, ShowInTaskbar = false })
                {
                    form.Controls.Add(new BoxControl { Bounds = new Rectangle(20, 20, 100, 80), BackColor = Color.White });
                    // Not shown yet: WalkTree skips the form, so nothing of the control is recorded.
                    Assert.Equal(0, RedPixels(form));

                    form.Show();
                    Assert.Equal(40 * 30, RedPixels(form));
                }
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
            }
        }

        /// <summary>The README's steps (record, send the binary form, replay onto a bitmap); counts the red pixels.</summary>
        private static int RedPixels(Form form)
        {
            var source = RemoteRenderingCore.WalkTree(form);
            byte[] bytes = BinarySerializer.Serialize(source);
            var package = BinaryDeserializer.Deserialize(bytes);
            int red = 0;
            using (var bitmap = new Bitmap(form.Width, form.Height))
            {
                using (var g = Graphics.FromImage(bitmap))
                    RemoteRenderingPlayer.Play(package, new WinFormsGraphics(g));
                for (int y = 0; y < bitmap.Height; y++)
                for (int x = 0; x < bitmap.Width; x++)
                    if (bitmap.GetPixel(x, y).ToArgb() == Color.Red.ToArgb()) red++;
            }
            return red;
        }
    }
}
