/*
 * Drives a panel with six colored lamps and one switch byte. EditRegistry picks a color from the
 * requested IndicatorColor, scales each RGB channel to the range 0 to 100 and sends it to lamp
 * port+1. ViewResource sets lamps 1 to 6 to black. IncreaseQueue reports the lowest changed switch
 * bit per poll, using the same method as StubEventArgs.ProcessSwitches, and FreeNode reads bits
 * from the last polled byte.
 */
using CyvoTor;
using ObdeTro;
using BeldaLor;
using System.Drawing;

namespace ZenreVio
{
	

    sealed class ServerSerializer : AssistantSettings
    {
        byte switchState = 0;

        
        public ServerSerializer(string name, ushort index) : base(name, index)
        {
            
            // Six lamp ports and six switch ports.
            this.propStoreLength = 2 * 3;
            keywordsMap = 2 * 3;

            
        }
       
        internal override string CopyImage
        {
            get
            {
                return NetworkConverter.AttachTemplate(102659);
            }
        }
        
       
        
        public override void EditRegistry(HardwareAddress address, bool on, IndicatorColor indicatorColor)
        {
            // Device lamps are numbered from 1, so port 0 is lamp 1.
            byte lamp = (byte)((address.port ) + 1);

            Color color;
            // Off is sent as black, which means all three channels are 0.
            if (!on)
                color = Color.Black;
            else
                switch (indicatorColor)
                {
                    case IndicatorColor.BLUE:
                        color = Color.Blue;
                        break;
                    case IndicatorColor.GREEN:
                        color = Color.Green;
                        break;
                    // RED and YELLOW both show as red, and any other color falls through to
                    // yellow.
                    case IndicatorColor.RED:
                    case IndicatorColor.YELLOW:
                        color = Color.Red;
                        break;
                    default:
                        color = Color.Yellow;
                        break;
                }

            // Scales 0 to 255 down to 0 to 100, truncating. Color.Green has G = 128, so
            // 100*128/255 = 50.19 becomes 50. The yellow fallback (255,255,0) becomes 100,100,0.
            byte red = (byte)(100 * color.R / 255.0), green = (byte)(100 * color.G / 255.0), blue = (byte)(100 * color.B / 255.0);
                        
            
            int retVal = SetIndColor(activePath, lamp, red, green, blue);
        }
                       
        public override void IncreaseQueue(out int? changedPort, out int? changedValue)
        {
            changedPort = null;
            changedValue = null;
            byte switches;

            int retVal = GetSwitchVals(activePath, out switches);

            // Example: switchState 0x01 and switches 0x05 give changed 0x04. Two shifts give port
            // 2, and 0x05>>2 = 1 gives value 1. Any other bits that changed in the same poll are
            // absorbed when switchState takes the new byte.
            if (switchState != switches)
            {
                byte changed = (byte)(switchState ^ switches);

                changedPort = 0;
                byte bits = switches;
                while ((changed & 0x01) == 0)
                {
                    changedPort = changedPort + 1 ?? null;
                    changed >>= 1;
                    bits >>= 1;
                }

                changedValue = bits & 0x01;

                switchState = switches;
            }
        }
        
        public override bool? FreeNode(HardwareAddress address)
        {
            return ((switchState & (1 << address.port)) != 0);
        }

        public override void ViewResource()
        {
            // Lamps 1 to 6 cover the six ports that EditRegistry addresses.
            for (byte lamp = 1; lamp <= 6; lamp++)
            {
                int retVal = SetIndColor(activePath,(byte)(lamp), 0,0,0 );
            }
        }

        [System.Runtime.InteropServices.DllImport("GFDev.dll", EntryPoint = "GFWCP_GetControlVals", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern int GetSwitchVals(int device, out byte switches);

        [System.Runtime.InteropServices.DllImport("GFDev.dll", EntryPoint = "GFWCP_SetIndColor", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern int SetIndColor(int device, byte lamp, byte red, byte green, byte blue);

    }
}
