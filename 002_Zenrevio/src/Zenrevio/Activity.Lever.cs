using System.Windows.Forms;
using CyvoTor;

namespace ZenreVio
{
    public sealed partial class Activity
    {
        /// <summary>
        /// A lever's row: the board and port of its analog input, kept under the lever's name. Its
        /// calibration points are not offered here.
        /// </summary>
        void FormatContext(Lever lever, Control panel, ref int y)
        {
            if (lever == null)
                return;
            portBuilderHelper(lever.input, lever.Name, panel, IOElementType.ANALOG, () => { }, false, ref y);
        }
    }
}
