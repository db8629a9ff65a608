/*
 * Sets up the MIP speed reference selector and rotary, and exposes the speed values the panel
 * holds.
 */
using System.Windows.Forms;
using System.Net.Sockets;
using System.IO.Ports;
using System.Security.Cryptography;
using System.Xml.Serialization;

using Phidget21;
using Phidget21.Event;

using ObdeTro;

namespace FlightSimBridge
{
    partial class SpeedRefPanel
    {
        private IFlightIdentity selector;

        private int[] values;
        private int? overrideValue;

        /// <summary>
        /// GetSpeedRefValues returns the stored array itself, which is null until this is true.
        /// </summary>
        public bool HasSpeedRefValues => values != null;

        public int[] GetSpeedRefValues() => values;

        public SpeedRefPanel()
        {
            // Seven positions, from AUTO through SET, reported to OnSelectorChanged.
            selector = new ButtonControl("SPD REF", EntityLookup.Get(GlobalEntityEnum.S_MIP_SPDREF), Availability.Mip, OnSelectorChanged, new string[] { "AUTO", "V1", "VR", "WT", "VREF", "BUG", "SET" });

            // Rotary turns go to OnRotaryTurned.
            new EncoderControl("SPD REF Rotary", EntityLookup.Get(GlobalEntityEnum.E_MIP_SPD_REF), Availability.Mip, EntityLookup.Get(GlobalEntityEnum.S_MIP_SPD_REF_VALUE), OnRotaryTurned, false);
        }
    }
}
