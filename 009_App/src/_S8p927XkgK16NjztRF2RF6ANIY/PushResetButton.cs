/*
 * Defines a square push-and-reset button bound to a switch entity, a light entity and, when
 * supplied, a third entity. It prepares a two-line caption, a 15-pixel Arial font and a centered
 * StringFormat for its painter, which is fetched with key 0x6f. SetValue sets Level to 1 and
 * Activate sets it to 0.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using ObdeTro;

namespace _S8p927XkgK16NjztRF2RF6ANIY {
    internal class PushResetButton : PanelElement {
        private delegate void PaintHandler(PushResetButton p0, Graphics p1);
        private Font font;
        private GlobalEntityEnum? optionalEntity;
        private string label;
        private Rectangle textArea;
        private StringFormat stringFormat;
        public PushResetButton(string caption, int x, int y, GlobalEntityEnum switchEntity, GlobalEntityEnum lightEntity, GlobalEntityEnum? optionalEntity) : base(new GlobalEntityEnum[] { switchEntity, lightEntity }, new Rectangle(x, y, 0x34, 0x34)) {
            // The base call always registers two entities. The third is only added by replacing
            // the entities array here. A null optionalEntity leaves the two-entity array.
            if (optionalEntity.HasValue) {
                entities = new GlobalEntityEnum[] { switchEntity, lightEntity, optionalEntity.Value };
            }
            font = new Font("Arial", 15f, FontStyle.Bold, GraphicsUnit.Pixel);
            hitAreas.Add(bounds);
            this.optionalEntity = optionalEntity;
            // The newline splits the label into two lines. A caption "ENG" becomes "ENG" above
            // "P/RST".
            label = caption + "\nP/RST";
            // The text area has the same 0x34 square size as the bounds but sits at the origin, so
            // it is relative to the element.
            textArea = new Rectangle(0, 0, 0x34, 0x34);
            stringFormat = new StringFormat();
            // Centering on both axes keeps the two lines in the middle of the square.
            stringFormat.Alignment = StringAlignment.Center;
            stringFormat.LineAlignment = StringAlignment.Center;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void SetValue(int value) {
            Level = 1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void Activate() {
            Level = 0;
        }
        internal override void Draw(Graphics graphics) {
            PaintHandler obj;
            try {
                obj = (PaintHandler)Module1.Invoke.Invoke(0x6f);
            } catch (Exception ex) {
                throw;
            }
            obj(this, graphics);
        }
    }
}
