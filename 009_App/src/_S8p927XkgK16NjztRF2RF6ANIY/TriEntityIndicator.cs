/*
 * Defines an indicator bound to three entities. The second and third entities are also stored in
 * their own fields, while the first is held only in the base entity list. Painting goes to a
 * routine fetched with key 0x69. SetValue sets Level to 1 and Activate resets it to 0.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using ObdeTro;

namespace _S8p927XkgK16NjztRF2RF6ANIY {
    internal class TriEntityIndicator : PanelElement {
        private delegate void PaintHandler(TriEntityIndicator p0, Graphics p1);
        private GlobalEntityEnum secondEntity;
        private GlobalEntityEnum thirdEntity;
        public TriEntityIndicator(int x, int y, GlobalEntityEnum firstEntity, GlobalEntityEnum secondEntity, GlobalEntityEnum thirdEntity) : base(new GlobalEntityEnum[] { firstEntity, secondEntity, thirdEntity }, new Rectangle(x, y, 0x3a, 0x35)) {
            // The hit area is a new rectangle equal to the bounds, 0x3a by 0x35 at (x, y).
            hitAreas.Add(new Rectangle(x, y, 0x3a, 0x35));
            this.secondEntity = secondEntity;
            this.thirdEntity = thirdEntity;
        }
        internal override void Draw(Graphics graphics) {
            PaintHandler obj;
            try {
                obj = (PaintHandler)Module1.Invoke.Invoke(0x69);
            } catch (Exception ex) {
                throw;
            }
            obj(this, graphics);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void SetValue(int value) {
            Level = 1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void Activate() {
            Level = 0;
        }
    }
}
