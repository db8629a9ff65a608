using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using ObdeTro;

namespace Dispatch
{
    // Layout, painting and input of the CDU keypad control. keyAreas hold each key in units of
    // one hundredth of the keypad picture's width and height.
    partial class CduKeypadControl
    {
        private RectangleF pictureArea;
        private CDUKey pressedKey;
        private RectangleF pressedArea;
        private int frameCount;
        private int fps;

        private void SetRenderFlags(bool userPaint, bool captainSide)
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, userPaint);
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        private void Initialize()
        {
            BackColor = Color.Black;
            MouseDown += OnKeypadMouseDown;
            MouseUp += OnKeypadMouseUp;
            Resize += delegate { UpdateLayout(); };
        }

        /// <summary>Any change on the CDU repaints the control, from whatever thread it comes.</summary>
        private void HandleDeviceUpdate()
        {
            lastKeyTime = DateTime.Now;
            if (IsHandleCreated)
            {
                BeginInvoke((Action)Invalidate);
            }
        }

        /// <summary>Fits the keypad picture into the control, keeping its proportions.</summary>
        private void UpdateLayout()
        {
            SizeF picture = keyboardImage != null ? (SizeF)keyboardImage.Size : new SizeF(480, 780);
            float scale = Math.Min(Width / picture.Width, Height / picture.Height);
            if (scale <= 0)
            {
                scale = 1;
            }
            pictureArea = new RectangleF((Width - picture.Width * scale) / 2, (Height - picture.Height * scale) / 2, picture.Width * scale, picture.Height * scale);
            if (IsHandleCreated)
            {
                BeginInvoke((Action)Invalidate);
            }
        }

        /// <summary>Called by the form's 100 ms timer and the one-second timer.</summary>
        internal void RefreshView()
        {
            DateTime now = DateTime.Now;
            if ((now - lastRefresh).TotalSeconds >= 1)
            {
                fps = frameCount;
                frameCount = 0;
                lastRefresh = now;
            }
            if (ShowFps || lightCounter > 0)
            {
                Invalidate();
            }
        }

        /// <summary>Ends the key highlight the keypad shows after a click.</summary>
        private void OnKeyScanTick(object sender, EventArgs e)
        {
            keyScanTimer.Stop();
            pressedKey = null;
            Invalidate();
        }

        private RectangleF ToScreen(RectangleF area)
        {
            return new RectangleF(pictureArea.X + area.X * pictureArea.Width / 100, pictureArea.Y + area.Y * pictureArea.Height / 100, area.Width * pictureArea.Width / 100, area.Height * pictureArea.Height / 100);
        }

        private void OnKeypadMouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            foreach (KeyValuePair<RectangleF, CDUKey> pair in keyAreas)
            {
                if (ToScreen(pair.Key).Contains(e.Location))
                {
                    pressedKey = pair.Value;
                    pressedArea = pair.Key;
                    if (clickSoundEnabled)
                    {
                        clickSounds[ClickSound.clickIn].Play();
                    }
                    menuPanel.HandleKey(pair.Value);
                    keyScanTimer.Start();
                    Invalidate();
                    return;
                }
            }
        }

        private void OnKeypadMouseUp(object sender, MouseEventArgs e)
        {
            if (pressedKey != null && clickSoundEnabled)
            {
                clickSounds[ClickSound.clickOut].Play();
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            frameCount++;
            Graphics g = e.Graphics;
            if (keyboardImage != null)
            {
                g.DrawImage(keyboardImage, pictureArea);
            }
            using (Font font = new Font(FontFamily.GenericMonospace, Math.Max(1f, pictureArea.Height / 60)))
            {
                CduPage page = menuPanel.CurrentMenu;
                if (page != null && page.Title != null)
                {
                    g.DrawString(StripTags(page.Title), font, largeTextBrush, pictureArea.X + pictureArea.Width * 0.3f, pictureArea.Y + pictureArea.Height * 0.05f);
                }
                foreach (KeyValuePair<RectangleF, CDUKey> pair in keyAreas)
                {
                    string label = pair.Value.keyType == CDUKey.CDUKeyEnum.NormalKey ? pair.Value.value.ToString() : pair.Value.keyType.ToString();
                    g.DrawString(label, font, smallTextBrush, ToScreen(pair.Key));
                }
                if (pressedKey != null)
                {
                    RectangleF r = ToScreen(pressedArea);
                    g.DrawRectangle(highlightPen, r.X, r.Y, r.Width, r.Height);
                }
                if (ShowFps)
                {
                    g.DrawString(fps + " FPS", font, smallTextBrush, 2, 2);
                }
            }
        }
    }
}

namespace Dispatch
{
    partial class Resources2
    {
        private static byte[] ReadFile(string name)
        {
            return System.IO.File.ReadAllBytes(System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(Resources2).Assembly.Location), "Resources", name));
        }

        internal static byte[] DataBytes => ReadFile("CduFont.ttf");

        internal static byte[] SecondaryFontBytes => ReadFile("CduFont.ttf");

        internal static Image KeyImage => Image.FromStream(new System.IO.MemoryStream(ReadFile("KeyImage.png")));

        internal static Image AltKeyImage => Image.FromStream(new System.IO.MemoryStream(ReadFile("AltKeyImage.png")));
    }
}
