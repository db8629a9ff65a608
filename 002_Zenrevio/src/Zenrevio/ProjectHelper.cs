using System.Windows.Forms;
using System.Drawing;
using ObdeTro;

namespace ZenreVio
{
    /// <summary>
    /// Borderless splash window sized to its background image and centred on screen.
    /// </summary>
    internal sealed class ProjectHelper : Form
    {
        #region public methods

        public ProjectHelper()
        {
            FormBorderStyle = FormBorderStyle.None;
            // The path is relative ("/" serves Windows and mono alike), so it resolves against the
            // process working directory. A missing file makes the constructor throw.
            BackgroundImage = Image.FromFile("BuildingBlocks/Photos/splash-screen.png");
            Width = BackgroundImage.Width;
            Height = BackgroundImage.Height;
            StartPosition = FormStartPosition.CenterScreen;

        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The version text is drawn over the image after the base paint, so the background
            // cannot cover it.
            base.OnPaint(e);

            Font font = new Font(FontFamily.GenericSansSerif, 12.0F);
            // The text is placed at a fixed offset (x 20, y 393) from the top-left of the image.
            e.Graphics.DrawString("version " + ObdeTro.ProtocolData.release, font, Brushes.White,
                20,
                394 - 1);

        }

        #endregion
    }
}
