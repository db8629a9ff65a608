/*
 * Contract for a panel element. It exposes a tree node and labels and reports whether it is
 * active. It accepts indicator colors, power, switch states and visibility, and it can be
 * refreshed, reset or initialized.
 */
namespace FlightSimInterop
{
    using CyvoTor;
    using BeldaLor;
    using System.Collections.Generic;
    using System.Windows.Forms;

    internal interface IPanelControl
    {
        TreeNode GetTreeNode();
        IEnumerable<string> GetLabels();
        bool IsActive();
        void SetIndicatorColors(Dictionary<IndicatorColor, int[]> colors);
        void SetPowered(bool powered);
        void SetSwitchState(HardwareAddress address, bool state, bool force);
        void SetVisible(bool visible);
        void Refresh();
        void Reset();
        void Initialize();
    }
}
