/*
 * Declares hardware-facing contracts. One links two HardwareAddress values with a scale factor and
 * sets values; another supplies addresses. A module lifecycle covers initialization, shutdown,
 * refresh, tree display, indicator colors, binding and visibility or availability switches.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CyvoTor;

namespace AircraftSystems
{
    public interface IP2CManipulator
    {
        void ConnectAddresses(HardwareAddress localVariable, HardwareAddress fixedVariable, double multiply);
        void Reset();
        void SetAddressValue(HardwareAddress var, int value);
    }

    public interface IHardwareAddressProvider
    {
        IEnumerable<HardwareAddress> GetHardwareAddresses();
    }

    public interface IHardwareModule
    {
        TreeNode CreateTreeNode();
        IEnumerable<string> GetItemNames();
        bool IsEnabled();
        /// <summary>
        /// Each BeldaLor.IndicatorColor key maps to an int array.
        /// </summary>
        void SetIndicatorColors(Dictionary<BeldaLor.IndicatorColor, int[]> colors);
        void SetVisible(bool visible);
        /// <summary>
        /// Each bound address carries its own enabled and inverted flags.
        /// </summary>
        void BindHardware(HardwareAddress address, bool enabled, bool inverted);
        void SetAvailability(bool available);
        void Refresh();
        void Initialize();
        void Shutdown();
    }
}
