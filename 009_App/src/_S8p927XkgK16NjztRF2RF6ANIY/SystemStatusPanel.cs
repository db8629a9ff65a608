/*
 * Defines a recall panel bound to one recall switch and six indicator entities. The isLeftAnim
 * flag picks the _CP set or the _FO set. The same flag picks six text labels listed in the same
 * order as those indicators. Painting goes to a routine fetched with key 0x6a; SetValue sets Level
 * to 1 and Activate sets it to 0.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using ObdeTro;

namespace _S8p927XkgK16NjztRF2RF6ANIY {
    internal class SystemStatusPanel : PanelElement {
        private delegate void PaintHandler(SystemStatusPanel p0, Graphics p1);
        private string[] labels;
        private Font font;
        private StringFormat stringFormat;
        public SystemStatusPanel(bool isLeftAnim, int x, int y) : base(isLeftAnim ? new GlobalEntityEnum[] { GlobalEntityEnum.S_RECALL_CP, GlobalEntityEnum.I_MC_FLT_CONT, GlobalEntityEnum.I_MC_IRS, GlobalEntityEnum.I_MC_FUEL, GlobalEntityEnum.I_MC_ELEC, GlobalEntityEnum.I_MC_APU, GlobalEntityEnum.I_MC_OVHT } : new GlobalEntityEnum[] { GlobalEntityEnum.S_RECALL_FO, GlobalEntityEnum.I_MC_ANTIICE, GlobalEntityEnum.I_MC_HYDRAULICS, GlobalEntityEnum.I_MC_DOORS, GlobalEntityEnum.I_MC_ENG, GlobalEntityEnum.I_MC_OVERHEAD, GlobalEntityEnum.I_MC_AIRCOND }, new Rectangle(x, y, 0x8a, 0x4f)) {
            // The whole 0x8a by 0x4f bounds is clickable.
            hitAreas.Add(bounds);
            // Each list has six labels, matching the six indicator entities after the switch
            // entity and sharing their order. For example, "FLT CONT" pairs with I_MC_FLT_CONT,
            // and "AIR COND" pairs with I_MC_AIRCOND.
            labels = isLeftAnim ? new string[] { "FLT CONT", "IRS", "FUEL", "ELEC", "APU", "OVHT/DET" } : new string[] { "ANTI-ICE", "HYD", "DOORS", "ENG", "OVERHEAD", "AIR COND" };
            font = new Font("Arial", 11f, FontStyle.Bold, GraphicsUnit.Pixel);
            stringFormat = new StringFormat();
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
                obj = (PaintHandler)Module1.Invoke.Invoke(0x6a);
            } catch (Exception ex) {
                throw;
            }
            obj(this, graphics);
        }
    }
}
