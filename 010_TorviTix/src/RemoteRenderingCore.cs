/*
 * Turns a WinForms control tree into a sequence of drawing calls on an IWinFormsGraphics. Render
 * wraps one walk in BeginDraw and EndDraw. WalkTree walks into a fresh RemoteGraphics and returns
 * the package it filled. RenderInternal recurses depth-first: it opens a control scope, clears or
 * fills the background, lets IRemotePaint implementers draw, and visits children before closing
 * the scope. The background step reads the control's private style flags through reflection.
 */
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace TorviTix {
    public static class RemoteRenderingCore {
        /// <summary>
        /// Resolved once by the static constructor and read for every control that AddClear visits.
        /// </summary>
        private static FieldInfo _styleField;

        static RemoteRenderingCore() {
            // Reads the private style flags that Control keeps, since GetStyle is protected and
            // cannot be called from outside the control. Mono names the field control_style.
            _styleField = typeof(Control).GetField("controlStyle", BindingFlags.NonPublic | BindingFlags.Instance)
                          ?? typeof(Control).GetField("control_style", BindingFlags.NonPublic | BindingFlags.Instance);
        }

        /// <summary>
        /// Collects the tree into a RemoteGraphics without calling BeginDraw or EndDraw, and
        /// returns the package that graphics object built up.
        /// </summary>
        public static RemoteRenderingPackageSource WalkTree(ContainerControl root) {
            var gfx = new RemoteGraphics();
            RenderInternal(root, gfx, false);

            var sw = Stopwatch.StartNew();
            var json = JsonConvert.SerializeObject(gfx.Package);
            var jsonSerialize = sw.Elapsed.TotalMilliseconds;
            File.WriteAllText("test.json", json);
            sw.Restart();
            var bin = BinarySerializer.Serialize(gfx.Package);
            var binSerialize = sw.Elapsed.TotalMilliseconds;
            File.WriteAllBytes("test.bin", bin);
            sw.Restart();
            var box = BinaryDeserializer.Deserialize(bin);
            var binDeserialize = sw.Elapsed.TotalMilliseconds; 
            
            return gfx.Package;
        }

        public static void Render(object control, IWinFormsGraphics graphics) {
            graphics.BeginDraw();
            RenderInternal(control, graphics, false);
            graphics.EndDraw();
        }

        private static Rectangle ProcessBounds(Rectangle rect, bool capturePos) {
            if (capturePos) {
                return rect;
            }

            return new Rectangle(0, 0, rect.Width, rect.Height);
        }

        private static void RenderInternal(object control, IWinFormsGraphics graphics, bool capturePos) {
            var ctrl = control as Control;
            // A hidden control is skipped together with all its children. A non-Control object
            // passes this check because the null-conditional yields null, not false.
            if (ctrl?.Visible == false) {
                return;
            }

            graphics.ClipRectangle = ctrl?.ClientRectangle ?? Rectangle.Empty;
            // Only the root is placed at the origin. Children keep their Bounds, which WinForms
            // measures relative to the parent, so a button at (10,20) inside a panel stays at
            // (10,20).
            graphics.BeginControl(ProcessBounds(ctrl?.Bounds ?? Rectangle.Empty, capturePos));
            if (ctrl != null) {
                AddClear(graphics, ctrl);
            }

            if (control is IRemotePaint rmcontrol) {
                rmcontrol.RemotePaint(graphics);
            }

            if (ctrl != null) {
                // WinForms keeps the topmost control at index 0, so walking from the last index
                // draws back to front and leaves the topmost control painted last.
                for (var i = ctrl.Controls.Count - 1; i >= 0; i--) {
                    RenderInternal(ctrl.Controls[i], graphics, true);
                }
            }

            graphics.EndControl();
        }

        private static void AddClear(IWinFormsGraphics graphics, Control ctrl) {
            // With transparent back color support, a fully transparent control draws no
            // background. Every other case ends in Clear with the back color.
            if (GetStyleHack(ctrl, ControlStyles.SupportsTransparentBackColor)) {
                if (ctrl.BackColor == Color.Transparent) {
                    return;
                }

                graphics.FillRectangle(new RemoteSolidBrush(ctrl.BackColor), ctrl.ClientRectangle);
            }

            graphics.Clear((RemoteColor) ctrl.BackColor);
        }

        private static bool GetStyleHack(Control c, ControlStyles style) {
            // All requested bits must be set, so a combined ControlStyles value is true only when
            // every flag in it is on.
            return ((ControlStyles) _styleField.GetValue(c) & style) == style;
        }
    }
}
