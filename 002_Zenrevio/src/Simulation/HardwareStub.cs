/*
 * Implements the panel view and hardware provider interfaces with empty bodies. Every
 * configuration, power, refresh and shutdown call does nothing. The queries report the object as
 * active, return no tree node and no hardware index, and give a fixed gate input name.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using CyvoTor;
using BeldaLor;

namespace Simulation
{
    internal partial class HardwareStub : IPanelView, IHardwareProvider
    {
        public TreeNode CreateTreeNode()
        {
            return null;
        }

        public bool IsActive()
        {
            return true;
        }

        internal static HardwareStub instance;

        public void SetColorMap(Dictionary<IndicatorColor, int[]> dictionary)
        {
        }

        public void SetPowered(bool on)
        {
        }

        public void ConfigureOutput(HardwareAddress address, bool isAnalog, bool ledsAnalog)
        {
        }

        public void SetBacklight(bool ledsAnalog)
        {
        }

        public void Refresh4()
        {
        }

        public void OnStop()
        {
        }

        public void Shutdown()
        {
        }

        public void SetHardwareMap(Dictionary<DeviceElement, HardwareAddress[]> dictionary)
        {
        }

        /// <summary>
        /// Every address gets null, so no address is ever matched to a hardware index.
        /// </summary>
        public int? FindHardwareIndex(HardwareAddress address)
        {
            return null;
        }

        public string GateInputName()
        {
            return "gateInput";
        }
    }
}
