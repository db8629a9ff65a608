/*
 * Draws a cockpit lamp as a text label whose color comes from a panel state read from the client,
 * with a lit overlay image drawn on top while that state is nonzero. The bitmaps, font and string
 * format are static, so every instance shares them; the first constructor call creates them. Paint
 * reads the state again on each redraw. Presses either write 0 or 1 to an alternate entity's panel
 * state or toggle a light test on the main entity. GetScaledBounds maps panel coordinates to
 * display pixels for hit-testing.
 */
using ObdeTro;
using BeldaLor;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Gauges
{
   internal sealed class LampLabel : SceneElement, CockpitPanelBase.IHitTarget
   {
      /// <summary>
      /// Each is a 187x78 crop of one sheet; Paint uses modeOnKnobMap for Red, modeKnobMap for
      /// Green and modeOn for Orange.
      /// </summary>
      private static Bitmap modeOn, modeOnKnobMap, modeKnobMap;
      private static Font modeFont;
      private static StringFormat stringFormat;

      private string label;
      private LampState ls;
      private Point point;
      /// <summary>
      /// Reference size of the whole panel that point is measured against, used only in
      /// GetScaledBounds, not the lamp's own size.
      /// </summary>
      private Size size;
      private GlobalEntityId entity, altEntity;
      private float scale;

      public enum LampState { Red, Green, Orange };

      /// <summary>
      /// These overloads pass a scale of 1.0 and the enum's zero value as altEntity, so presses
      /// fall back to the light test unless an alternate entity is given.
      /// </summary>
      internal LampLabel(string label, GlobalEntityEnum entity, int x, int y, Size size, LampState state) : this(label, entity, default(GlobalEntityEnum), x, y, 1.0f, size, state) { }
      internal LampLabel(string label, GlobalEntityEnum entity, int x, int y, float scale, Size size, LampState state) : this(label, entity, default(GlobalEntityEnum), x, y, scale, size, state) { }
      internal LampLabel(string label, GlobalEntityEnum entity, GlobalEntityEnum altEntity, int x, int y, Size size, LampState state) : this(label, entity, altEntity, x, y, 1.0f, size, state) { }
      internal LampLabel(string label, GlobalEntityEnum entity, GlobalEntityEnum altEntity, int x, int y, float scale, Size size, LampState state)
      {
         // Only the first instance built fills the shared statics; later ones reuse them.
         if (modeOn == null)
         {
            modeOn = Resources2.knobmap_supermip.Clone(new Rectangle(953, 462, 187, 78), Resources2.knobmap_supermip.PixelFormat);
            modeOnKnobMap = Resources2.knobmap_supermip.Clone(new Rectangle(1142, 462, 187, 78), Resources2.knobmap_supermip.PixelFormat);
            modeKnobMap = Resources2.knobmap_supermip.Clone(new Rectangle(1329, 462, 187, 78), Resources2.knobmap_supermip.PixelFormat);
            modeFont = new Font(DisplayForm.DisplayFont, 35, GraphicsUnit.Pixel);
            stringFormat = new StringFormat()
            {
               Alignment = StringAlignment.Center,
               LineAlignment = StringAlignment.Center
            };
         }

         this.entity = GlobalEntityId.fromId((int)entity);
         this.altEntity = GlobalEntityId.fromId((int)altEntity);
         this.point = new Point(x, y);
         this.label = label;
         this.ls = state;
         this.size = size;
         this.scale = scale;
      }

      internal override Rectangle Bounds
      {
         get
         {
            // Fixed 190x80 whatever the scale, unlike GetScaledBounds.
            return new Rectangle(point, new Size(190, 80));
         }
      }

      internal override IEnumerable<GlobalEntityId> EnumerateEntityIds()
      {
         // Only the shown entity is reported, not altEntity.
         yield return entity;
      }

      internal override void Paint(Graphics g)
      {
         // Any nonzero panel value counts as lit.
         bool on = DisplayForm.instance.client.GetPanelState(entity) != 0;
         if (DisplayForm.DebugOverlayEnabled)
            BeldaLor.Log.log("PanelInterface", "Redraw " + label + " state = " + on.ToString(), false);

         // An unlit lamp is always gray, whatever its color.
         Brush brush = Palette.grayBrush;
         if(on)
            switch(ls)
            {
               case LampState.Orange:
                  brush = Palette.orangeBrush;
                  break;
               case LampState.Green:
                  brush = Palette.greenBrush;
                  break;
               case LampState.Red:
                  brush = Palette.redBrush;
                  break;
            }
         if (scale == 1.0f)
         {
            // The text box sits 8 px below point, so the label is centered slightly lower than the
            // overlay.
            Rectangle newRect = new Rectangle(new Point(point.X, point.Y + 8), new Size(188, 78));
            g.DrawString(label, modeFont, brush, newRect, stringFormat);

            if (on)
            {
               g.DrawImage(ls == LampState.Red ? modeOnKnobMap : ls == LampState.Green ? modeKnobMap : modeOn, point);
            }
         }
         else
         {
            // Save and Restore keep the translate and scale from leaking into later painting. With
            // scale 0.5 at (100,40), the text box lands at (100,44) and is 94x39.
            GraphicsState state = g.Save();
            RectangleF newRect = new RectangleF(new PointF(0f, 8), new SizeF(188, 78));
            g.TranslateTransform(point.X, point.Y);
            g.ScaleTransform(scale, scale);
            g.DrawString(label, modeFont, brush, newRect, stringFormat);
            if (on)
            {
               g.DrawImage(ls == LampState.Red ? modeOnKnobMap : ls == LampState.Green ? modeKnobMap : modeOn, new Point(0,0));
            }

            g.Restore(state);
         }
      }

      internal override IEnumerable<CockpitPanelBase.IHitTarget> EnumerateChildren()
      {
         yield return this;
      }

      public void PressOn()
      {
         // A nonzero altEntity id sends 1 on press and 0 on release to that entity; otherwise the
         // main entity's light test is switched.
         if(altEntity.GetId() != 0)
         {
            DisplayForm.instance.client.UpdatePanelState(altEntity, 1, false);
         }
         else
         {
            DisplayForm.instance.client.SetLightTest(entity, true);
         }
      }

      public void PressOff()
      {
         if (altEntity.GetId() != 0)
         {
            DisplayForm.instance.client.UpdatePanelState(altEntity, 0, false);
         }
         else
         {
            DisplayForm.instance.client.SetLightTest(entity, false);
         }
      }

      public RectangleF GetScaledBounds(DisplayBase display)
      {
         // Example: a display 960 wide with a reference width of 1920 gives xtrans 0.5, so point.X
         // 200 maps to 100 and the width becomes 0.5*187*scale.
         float xtrans = (float)display.Width / (float)size.Width;
         float ytrans = (float)display.Height / (float)size.Height;
         return new RectangleF(point.X * xtrans, point.Y * ytrans, xtrans * modeOnKnobMap.Width * scale, ytrans * modeOnKnobMap.Height * scale );
      }

      /// <summary>
      /// Pointer input does nothing here; interaction goes through PressOn and PressOff.
      /// </summary>
      public void HandleInput(CockpitPanelBase.PointerArgs args)
      {
      }
   }
}
