using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using BeldaLor;
using ObdeTro;

namespace Gauges
{
    /// <summary>
    /// Base of every display control: double buffered, black, with the flag that asks for a repaint.
    /// </summary>
    internal class DisplayBase : UserControl
    {
        /// <summary>Set when the shown values changed; the frame tick repaints and clears it.</summary>
        internal bool needsRedraw = true;

        public DisplayBase()
        {
            DoubleBuffered = true;
            BackColor = Color.Black;
        }

        /// <summary>
        /// Drawn last by every display: the frame (when the settings ask for it), black for a
        /// panel without power, and the demo mark while the server runs as a demo.
        /// </summary>
        internal void DrawOverlay(Graphics g, int state)
        {
            GraphicsState saved = g.Save();
            g.ResetTransform();
            if (state == CockpitPanelBase.OverlayUnpowered)
                g.FillRectangle(Brushes.Black, ClientRectangle);
            if (DisplayForm.instance != null && DisplayForm.instance.settings.ShowFrame && this is CockpitPanelBase)
                g.DrawRectangle(Pens.DimGray, 0, 0, Width - 1, Height - 1);
            if (DisplayContainer.State == 1)
                using (var font = new Font(FontFamily.GenericSansSerif, Math.Max(6f, Height / 10f), GraphicsUnit.Pixel))
                    g.DrawString("DEMO", font, Brushes.DimGray, 2, 2);
            g.Restore(saved);
        }

        internal void DrawText(Graphics g, string text, Font font, Brush brush, RectangleF rect, StringFormat format = null)
        {
            g.DrawString(text, font, brush, rect, format ?? StringFormat.GenericDefault);
        }

        internal void DrawText(Graphics g, string text, Font font, Brush brush, float x, float y)
        {
            g.DrawString(text, font, brush, x, y);
        }

        /// <summary>Text on a black box the size of the text.</summary>
        internal void drawTextbox(Graphics g, string text, Font font, Brush brush, float x, float y)
        {
            SizeF size = g.MeasureString(text, font);
            g.FillRectangle(Brushes.Black, x, y, size.Width, size.Height);
            g.DrawString(text, font, brush, x, y);
        }

        internal void drawTextbox(Graphics g, string text, Font font, Brush brush, RectangleF rect, StringFormat format = null)
        {
            g.FillRectangle(Brushes.Black, rect);
            g.DrawString(text, font, brush, rect, format ?? StringFormat.GenericDefault);
        }

        /// <summary>Dims the area by the brightness (1 full, 0 black).</summary>
        internal void DrawBrightness(Graphics g, CockpitPanelBase panel, double brightness, Rectangle rect)
        {
            int alpha = (int)Math.Round(255 * (1 - Math.Max(0, Math.Min(1, brightness))));
            if (alpha > 0)
                using (var brush = new SolidBrush(Color.FromArgb(alpha, Color.Black)))
                    g.FillRectangle(brush, rect);
        }

        /// <summary>Lists the entities the panel holds in test, one a line.</summary>
        internal void paintTestHoldingList(Graphics g, string[] list)
        {
            if (list == null)
                return;
            for (int i = 0; i < list.Length; i++)
                g.DrawString(list[i], SystemFonts.DefaultFont, Brushes.White, 0, i * 10);
        }
    }

    /// <summary>
    /// Base of every panel that DisplayForm hosts: it is fed each data frame, pulls its smoothed
    /// values once a display frame, repaints when dirty, and passes mouse drags to its hit targets
    /// (or moves and resizes itself in edit mode).
    /// </summary>
    internal class CockpitPanelBase : DisplayBase
    {
        internal string PanelName;
        internal float AspectRatio = 1f;
        internal XElement Settings;
        internal object PanelArgument;
        internal ObdeTro.RemoteData remoteData;
        internal DisplayBase displayControl;
        internal List<Interpolator> interpolators = new List<Interpolator>();
        internal List<IHitTarget> HitTargets = new List<IHitTarget>();
        internal List<SceneElement> Elements = new List<SceneElement>();
        private readonly CommandSink sink = new CommandSink();
        private IHitTarget dragTarget;
        private PointerArgs drag;
        private Point dragOrigin;
        private bool resizing;

        public CockpitPanelBase()
        {
            SetStyle(ControlStyles.Selectable, true);
        }

        /// <summary>Takes one data frame; by default it stores it and feeds the interpolators.</summary>
        internal virtual void ApplyRemoteData(ObdeTro.RemoteData data, EFIS[] efis, RouteData route, TCASData tcasData)
        {
            remoteData = data;
            foreach (Interpolator interpolator in interpolators)
                interpolator.feed(data);
        }

        /// <summary>Copies the smoothed values into the drawn controls, once a display frame.</summary>
        internal virtual void PullInterpolatedValues() { }

        /// <summary>Lays the panel out again (setup changed); may run off the UI thread.</summary>
        internal virtual void RefreshLayout()
        {
            needsRedraw = true;
        }

        /// <summary>Which data the panel needs beyond the primary frame.</summary>
        internal virtual DisplayContainer.PanelFlags GetPanelKind()
        {
            return DisplayContainer.PanelFlags.None;
        }

        public virtual bool IsAvailable() { return true; }
        public virtual bool IsEnabled() { return true; }
        public virtual bool IsPowerOn() { return true; }
        public virtual bool IsActive() { return true; }

        internal bool ShouldShow()
        {
            return IsAvailable() && IsEnabled();
        }

        internal void ClearData() { }

        /// <summary>The frame tick: pull the smoothed values and the elements' settling.</summary>
        internal void ResetAll()
        {
            PullInterpolatedValues();
            foreach (SceneElement element in Elements)
                element.Attach(sink);
        }

        /// <summary>Repaints the panel and its displays that asked for it.</summary>
        internal void Redraw()
        {
            if (IsDisposed || !IsHandleCreated)
                return;
            BeginInvoke(new MethodInvoker(() =>
            {
                foreach (DisplayBase display in Controls.OfType<DisplayBase>().Where(d => d.needsRedraw))
                {
                    display.needsRedraw = false;
                    display.Invalidate();
                }
                if (needsRedraw || Elements.Count > 0)
                {
                    needsRedraw = false;
                    Invalidate();
                }
            }));
        }

        internal void PruneCache() { }

        internal const int OverlayNormal = 0, OverlayUnpowered = 1;
        private bool powered = true;

        internal void SetPowered(bool on)
        {
            if (powered == on) return;
            powered = on;
            needsRedraw = true;
        }

        /// <summary>What DrawOverlay puts over the displays of this panel.</summary>
        internal int GetOverlayState()
        {
            return IsPowerOn() ? OverlayNormal : OverlayUnpowered;
        }

        /// <summary>A failure flag: the text (one letter a line for vertical flags) in amber on black, boxed.</summary>
        internal void DrawFailureFlag(Graphics g, string text, double scale)
        {
            using (var font = new Font(DisplayForm.DisplayFont ?? FontFamily.GenericSansSerif, (float)(3 * scale), GraphicsUnit.Pixel))
            {
                SizeF size = g.MeasureString(text, font);
                DrawFailureFlag(g, text, new RectangleF(-size.Width / 2, 0, size.Width, size.Height), scale);
            }
        }

        internal void DrawFailureFlag(Graphics g, string text, RectangleF rect, double scale)
        {
            using (var font = new Font(DisplayForm.DisplayFont ?? FontFamily.GenericSansSerif, (float)(3 * scale), GraphicsUnit.Pixel))
            using (var pen = new Pen(Palette.orange, (float)(0.3 * scale)))
            using (var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
            {
                g.FillRectangle(Brushes.Black, rect);
                g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
                g.DrawString(text, font, Palette.orangeBrush, rect, format);
            }
        }

        /// <summary>Colour adjustment for the map pictures (weather, terrain); none by default.</summary>
        internal System.Drawing.Imaging.ImageAttributes GetImageAttributes()
        {
            return null;
        }

        /// <summary>Entities the panel holds in test; none by default.</summary>
        internal string[] getTestHoldingList()
        {
            return null;
        }

        /// <summary>Subscribes an entity whose value the panel reads.</summary>
        internal void AddInputEntity(GlobalEntityId id)
        {
            DisplayForm.instance.AddEntity(id);
        }

        /// <summary>Paints the elements, their coordinates taken in the given reference size, scaled to this panel.</summary>
        internal void DrawElements(Graphics g, Size reference)
        {
            GraphicsState saved = g.Save();
            g.ScaleTransform((float)Width / reference.Width, (float)Height / reference.Height);
            foreach (SceneElement element in Elements)
                element.Paint(g);
            g.Restore(saved);
        }

        internal void RefreshAllDisplays()
        {
            RefreshLayout();
            foreach (DisplayBase display in Controls.OfType<DisplayBase>())
                display.needsRedraw = true;
        }

        internal void HandleEntity(GlobalEntityId entityId)
        {
            needsRedraw = true;
        }

        /// <summary>Panel settings saved with the container in config.xml; none by default.</summary>
        internal virtual IEnumerable GetSettingsXml()
        {
            return new XElement[0];
        }

        internal void AddElement(SceneElement element)
        {
            Elements.Add(element);
            HitTargets.AddRange(element.EnumerateChildren());
            foreach (GlobalEntityId id in element.EnumerateEntityIds())
                DisplayForm.instance.AddEntity(id);
        }

        internal void AddElement(SceneElement element, Size size)
        {
            AddElement(element);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (displayControl != null)
                displayControl.Size = ClientSize;
            needsRedraw = true;
        }


        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            dragOrigin = e.Location;
            if (DisplayForm.EditMode)
            {
                // The bottom-right corner resizes, the rest moves.
                resizing = e.X > Width - 20 && e.Y > Height - 20;
                Parent?.Invalidate();
                return;
            }
            dragTarget = HitTargets.FirstOrDefault(t => t.GetScaledBounds(this).Contains(e.Location));
            drag = new PointerArgs { x = e.X, y = e.Y };
            if (dragTarget != null)
                dragTarget.HandleInput(drag);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (e.Button != MouseButtons.Left)
                return;
            if (DisplayForm.EditMode)
            {
                if (resizing)
                {
                    Size = new Size(Math.Max(20, e.X), Math.Max(20, e.Y));
                }
                else
                {
                    Location = new Point(Left + e.X - dragOrigin.X, Top + e.Y - dragOrigin.Y);
                }
                Parent?.Invalidate();
                return;
            }
            if (dragTarget == null)
                return;
            drag.x = e.X;
            drag.y = e.Y;
            drag.DeltaX = e.X - dragOrigin.X;
            drag.DeltaY = e.Y - dragOrigin.Y;
            dragTarget.HandleInput(drag);
            needsRedraw = true;
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            dragTarget = null;
        }

        /// <summary>A clickable, draggable part of a panel.</summary>
        internal interface IHitTarget
        {
            RectangleF GetScaledBounds(DisplayBase display);
            void HandleInput(PointerArgs args);
        }

        /// <summary>The drag that a hit target is given: the move since the press.</summary>
        internal sealed class PointerArgs
        {
            public int x, y;
            public int DeltaX;
            public int DeltaY;
            public int deltaY { get { return DeltaY; } }
            public int Delta { get { return DeltaY; } }
            public GlobalEntityId ActiveEntityId;
            public GlobalEntityId[] linkMovements;
        }

        /// <summary>Where elements report the entity they are settling, once a frame.</summary>
        internal sealed class CommandSink
        {
            public GlobalEntityId ActiveEntityId;
        }

        /// <summary>A spot of a panel picture that toggles its entity when pressed.</summary>
        internal sealed class ClickArea : IHitTarget
        {
            private readonly GlobalEntityId entityId;
            private readonly Rectangle area;
            private readonly Size reference;

            internal ClickArea(GlobalEntityId entityId, Rectangle area, Size reference)
            {
                this.entityId = entityId;
                this.area = area;
                this.reference = reference;
            }

            public RectangleF GetScaledBounds(DisplayBase display)
            {
                float sx = (float)display.Width / reference.Width, sy = (float)display.Height / reference.Height;
                return new RectangleF(area.X * sx, area.Y * sy, area.Width * sx, area.Height * sy);
            }

            public void HandleInput(PointerArgs args)
            {
                if (args.DeltaX != 0 || args.DeltaY != 0)
                    return;
                int? state = DisplayForm.instance.client.GetPanelState(entityId);
                DisplayForm.instance.client.UpdatePanelState(entityId, state.GetValueOrDefault() == 0 ? 1 : 0);
                args.ActiveEntityId = entityId;
            }
        }

        /// <summary>A lamp at a fixed place of a panel, lit by its entity.</summary>
        internal sealed class IndicatorLamp : IHitTarget
        {
            internal readonly GlobalEntityId EntityId;
            internal readonly Rectangle Area;

            internal IndicatorLamp(GlobalEntityId entityId, Rectangle area)
            {
                EntityId = entityId;
                Area = area;
            }

            public RectangleF GetScaledBounds(DisplayBase display)
            {
                return Area;
            }

            public void HandleInput(PointerArgs args) { }
        }
    }
}
