/*
 * Four device classes for switch and lamp panels, each wrapping its own native GetSwitchVals and
 * SetIndicators entry points and exposing switches and lamps by port number. SwitchBankPanel reads
 * seven switch bytes and writes four lamp bytes, addressing port p as bit p%8 of byte p/8.
 * StubEventArgs handles one switch byte, one lamp byte and four encoders; its ProcessSwitches
 * turns the difference between two polls into a single changed port and value. DomainEventArgs and
 * ResourceType inherit that switch and lamp logic, override IncreaseQueue and WriteIndicators to
 * reach their own entry points, and set dataAvailable to 0.
 */
using CyvoTor;
using BeldaLor;
using ObdeTro;


namespace ZenreVio
{
    sealed class SwitchBankPanel : AssistantSettings
    {
        /// <summary>
        /// Last switch snapshot, one byte per bank of eight ports. FreeNode reads bits from it, and
        /// IncreaseQueue replaces it after each successful poll.
        /// </summary>
        byte[] switchStates = PluginOptions.DisableDisk(7);

        /// <summary>
        /// Lamp cache in four banks. Each lamp change rewrites all four bytes to the device.
        /// </summary>
        byte[] indicatorStates = PluginOptions.DisableDisk(4);
        
        public SwitchBankPanel(string name, ushort index) : base(name, index)
        {
            
            // These counts equal the bit totals of the seven switch bytes (56) and the four lamp
            // bytes (32).
            this.propStoreLength = 8 * 7;
            keywordsMap = 4 * 8;
        }

        internal override string CopyImage
        {
            get
            {
                return NetworkConverter.AttachTemplate(102621);
            }
        }
        
        public override void IncreaseQueue(out int? changedPort, out int? changedValue)
        {
            changedPort = null;
            changedValue = null;
            // Any exception is caught and ignored. The outputs keep whatever values were set
            // before it was thrown.
            try
            {
                byte b0;
                byte b1;
                byte b2;
                byte b3;
                byte b4;
                byte b5;
                byte b6;

                // A nonzero return skips the whole update, so switchStates keeps the previous
                // snapshot.
                if (GetSwitchVals(activePath, out b0, out b1, out b2, out b3, out b4, out b5, out b6) == 0)
                {
                    byte[] current = new byte[] { b0, b1, b2, b3, b4, b5, b6 };
                    for (int index = 0; index < current.Length; index++)
                    {
                        // Every differing bank is scanned, but each one overwrites changedPort and
                        // changedValue, so the call returns the result for the last differing bank
                        // only.
                        if (switchStates[index] != current[index])
                        {
                            byte changed = (byte)(switchStates[index] ^ current[index]);
                            
                            // Port number is the bank index times 8 plus the bit position found
                            // below.
                            changedPort = index * 8;
                            
                            byte bits = current[index];

                            

                            // Shifts until the lowest changed bit reaches bit 0; this ends because
                            // the two bytes differ. Example: in bank 2, old 0x05 and new 0x01 give
                            // changed 0x04. Two shifts make the port 18, and bits becomes 0x01>>2
                            // = 0, so the value is 0.
                            while ((changed & 0x01) == 0)
                            {

                                changedPort = changedPort + 1 ?? null;
                                changed >>= 1;
                                bits >>= 1;
                            }

                            changedValue = bits & 0x01;
                        }
                    }
                    // Replaced only after the scan, so the next poll is compared against this
                    // snapshot.
                    switchStates = current;
                }
            }
            catch { }
        }
                
        public override bool? FreeNode(HardwareAddress address)
        {
            // Example: port 19 maps to byte 2, bit 3.
            int byteIndex = address.port / 8;
            int bit = address.port % 8;
            return (switchStates[byteIndex] & (1 << bit)) != 0;
        }
        
        public override void EditRegistry(HardwareAddress address, bool on, IndicatorColor color)
        {
            int byteIndex = address.port / 8;
            int bit = address.port % 8;
            
            // Only the addressed bit changes. This panel ignores the color argument.
            if (on)
                indicatorStates[byteIndex] |= (byte)(1 << bit);
            else
                indicatorStates[byteIndex] &= (byte)~(1 << bit);

            int retVal = SetIndicators(activePath, indicatorStates[0], indicatorStates[1], indicatorStates[2], indicatorStates[3]);
        }
        
        public override void ViewResource()
        {
            // Clears the cache and turns every lamp off with a single write.
            indicatorStates[0] = indicatorStates[1] = indicatorStates[2] = indicatorStates[3] = 0;
            int retVal = SetIndicators(activePath, indicatorStates[0], indicatorStates[1], indicatorStates[2], indicatorStates[3]);
        }
                                        
        [System.Runtime.InteropServices.DllImport("GFDev.dll", EntryPoint = "GFDIO_GetSwitchVals", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern int GetSwitchVals(int device, out byte bank0, out byte bank1, out byte bank2, out byte bank3,
                                        out byte bank4, out byte bank5, out byte bank6);

        [System.Runtime.InteropServices.DllImport("GFDev.dll", EntryPoint = "GFDIO_SetIndicators", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern int SetIndicators(int device, byte bank0, byte bank1, byte bank2, byte bank3);


    }

     class StubEventArgs : AssistantSettings
    {
        /// <summary>
        /// Encoder deltas, written directly by the native call in IncreaseQueue and cleared on read
        /// by AttachRegistry.
        /// </summary>
        short[] encoderValues = StreamType.DisableDisk(4);

        /// <summary>
        /// Switch byte from the previous poll; ProcessSwitches compares against it.
        /// </summary>
        byte switchState = 0;
        
        byte indicatorState = 0;

        public StubEventArgs(string name, ushort index) : base(name, index)
        {
            
            this.propStoreLength = 8;
            keywordsMap = 8;
            // Nonzero dataAvailable lets AttachRegistry return encoder values. Both subclasses set
            // it to 0.
            dataAvailable = 4;
            
        }
        internal override string CopyImage
        {
            get
            {
                return NetworkConverter.AttachTemplate(102628);
            }
        }

        /// <summary>
        /// Reports only the lowest-numbered changed bit. Example: switchState 0x03 and switches
        /// 0x0B give changed 0x08; three shifts give port 3, and 0x0B&gt;&gt;3 = 1 gives value 1.
        /// switchState then takes the whole new byte, so other bits that changed in the same poll
        /// are not reported later.
        /// </summary>
        internal void ProcessSwitches(byte switches, out int? changedPort, out int? changedValue)
        {
            changedPort = changedValue = null;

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

        public override void IncreaseQueue(out int? changedPort, out int? changedValue)
        {
            byte switches;
                                
            // The encoder outputs are written straight into encoderValues, replacing any value
            // AttachRegistry has not yet read.
            int retVal = GetSwitchVals(activePath, out encoderValues[0], out encoderValues[1], out encoderValues[2], out encoderValues[3], out switches);
                        
            ProcessSwitches(switches, out changedPort, out changedValue);
        }

        public override bool? FreeNode(HardwareAddress address)
        {
            // Reads bit port of the last polled byte, so only ports 0 to 7 map to switches.
            return (switchState & (1 << address.port)) != 0;
        }
        
        
        /// <summary>
        /// Virtual so each subclass can send the same lamp byte through its own native entry point.
        /// </summary>
        virtual internal void WriteIndicators(byte indicators)
        {
            int retVal = SetIndicators(activePath, indicators);
        }
        
        /// <summary>
        /// Sets or clears the bit for the port in the cached byte, then writes the whole byte. The
        /// color argument is ignored.
        /// </summary>
        public override void EditRegistry(HardwareAddress address, bool on, IndicatorColor color)
        {
            
            if (on)
                indicatorState |= (byte)(1 << address.port);
            else
                indicatorState &= (byte)~(1 << address.port);

            WriteIndicators(indicatorState);
        }

        public override void ViewResource()
        {
            indicatorState = 0;
            WriteIndicators(0);
        }
        /// <summary>
        /// Returns the encoder delta and zeroes it, so each movement is read once unless the next
        /// poll overwrites it. Ports 4 and above, or any instance with dataAvailable 0, give null.
        /// </summary>
        public override int? AttachRegistry(HardwareAddress address)
        {
            if (dataAvailable == 0)
                return null;

            if (address.port >= 4)
                return null;

            short value = encoderValues[address.port];

            encoderValues[address.port] = 0;

            return value;
        }
                
        [System.Runtime.InteropServices.DllImport("GFDev.dll", EntryPoint = "GFRP48_GetControlVals", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern int GetSwitchVals(int device, out short encoder0, out short encoder1, out short encoder2, out short encoder3, out byte switches);
        [System.Runtime.InteropServices.DllImport("GFDev.dll", EntryPoint = "GFRP48_SetIndicators", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern int SetIndicators(int device, byte indicators);

       
    }
sealed class DomainEventArgs : StubEventArgs
    {

        public DomainEventArgs(string name, ushort index) : base(name, index)        
        {
            
            dataAvailable =  0;
                        
        }

        internal override string CopyImage
        {
            get
            {
                return NetworkConverter.AttachTemplate(102641);
            }
        }

        /// <summary>
        /// The unqualified SetIndicators binds to this class's own static extern, not to the one in
        /// StubEventArgs.
        /// </summary>
        internal override void WriteIndicators(byte indicators)
        {
            int retVal = SetIndicators(activePath, indicators);
        }
                
        public override void IncreaseQueue(out int? changedPort, out int? changedValue)
        {
                       
            byte switches;
            
            // This device has no encoders, so encoderValues is never filled here.
            int retVal = GetSwitchVals(activePath, out switches);
            
            ProcessSwitches(switches, out changedPort, out changedValue);
        }
        
        [System.Runtime.InteropServices.DllImport("GFDev.dll", EntryPoint = "GFP8_GetSwitchVals", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern int GetSwitchVals(int device, out byte switches);
        [System.Runtime.InteropServices.DllImport("GFDev.dll", EntryPoint = "GFP8_SetIndicators", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern int SetIndicators(int device, byte indicators);

       
    }
    /// <summary>
    /// Same structure as DomainEventArgs but bound to the GFT8 entry points.
    /// </summary>
    sealed class ResourceType : StubEventArgs
    {

        public ResourceType(string name, ushort index) : base(name, index)        
        {
            
            dataAvailable = 0;
                        
        }

        internal override string CopyImage
        {
            get
            {
                return NetworkConverter.AttachTemplate(102650);
            }
        }

        /// <summary>
        /// Binds to this class's GFT8 SetIndicators, not to the base class's extern.
        /// </summary>
        internal override void WriteIndicators(byte indicators)
        {
            int retVal = SetIndicators(activePath, indicators);
        }
                
        public override void IncreaseQueue(out int? changedPort, out int? changedValue)
        {
                       
            byte switches;
            
            int retVal = GetSwitchVals(activePath, out switches);
            
            ProcessSwitches(switches, out changedPort, out changedValue);
        }
        
        [System.Runtime.InteropServices.DllImport("GFDev.dll", EntryPoint = "GFT8_GetSwitchVals", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern int GetSwitchVals(int device, out byte switches);
        [System.Runtime.InteropServices.DllImport("GFDev.dll", EntryPoint = "GFT8_SetIndicators", CallingConvention = System.Runtime.InteropServices.CallingConvention.Cdecl)]
        static extern int SetIndicators(int device, byte indicators);

       
    }
}
