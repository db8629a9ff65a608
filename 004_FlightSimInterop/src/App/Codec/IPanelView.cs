/*
 * Contract for a Windows Forms panel. It builds a TreeNode hierarchy and lists labels. It also
 * takes power, enable, color, blink, reset and refresh commands, plus a two-flag state for each
 * HardwareAddress.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using BeldaLor;
using CyvoTor;

namespace App.Codec
{
    internal interface IPanelView
    {
        TreeNode BuildTree();
        IEnumerable<string> GetLabels();
        bool IsActive();
        /// <summary>
        /// The colors map each IndicatorColor to an int array.
        /// </summary>
        void ApplyColors(Dictionary<IndicatorColor, int[]> colors);
        void SetPowered(bool powered);
        void SetAddressState(HardwareAddress address, bool first, bool second);
        void SetEnabled(bool enabled);
        void Blink();
        void Reset();
        void Refresh();
    }
}
