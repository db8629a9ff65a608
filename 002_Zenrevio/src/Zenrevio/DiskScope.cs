/*
 * Decodes level changes on two encoder channels into a signed step count. CheckActivator registers
 * one DiskScope per serial string and low-16-bit port value. The static FindSelection finds the
 * instance through LoadMethod and passes bit 0 of the port as the channel number. The instance
 * FindSelection adds +1 or -1 per edge to dataAvailable, and AddMenu drains that count divided by
 * the speed factor.
 */
using System;
using System.Collections.Generic;

namespace ZenreVio
{
    public sealed class DiskScope
    {
        /// <summary>
        /// address matches the low-16-bit mask used for dictionary keys; speed2x and speed4x match
        /// the bits the config constructor tests to pick divisor 2 or 4.
        /// </summary>
        public enum encoderOptionEnum : int { speedNormal = 0x0, address = 0xffff, speed2x = 0x10000, speed4x = 0x20000 }

        public sealed class DriveToken
        {
            internal DriveToken(int encoderSpeed, int stepSize)
            {
                this.counter = 0;
                this.clicks = encoderSpeed;
                this.gain = stepSize;
            }

            public int counter
            {
                get
                {
                    return this.descriptors;
                }
                set
                {
                    this.descriptors = value;
                }
            }

            public int gain
            {
                get
                {
                    return this.buttonManager;
                }
                set
                {
                    this.buttonManager = value;
                }
            }

            public int clicks
            {
                get
                {
                    return this.lastIndex;
                }
                set
                {
                    this.lastIndex = value;
                }
            }

            private int descriptors;
            private int buttonManager;
            private int lastIndex;
        }

        /// <summary>
        /// Bit 0x10000 is tested first, so 0x30000 gives divisor 2. Bit 0 clear sends channel 0 to
        /// propStoreLength; bit 0 set swaps the two channels.
        /// </summary>
        internal DiskScope(int mConfigurator)
        {
            this.activePath = (mConfigurator & 0x10000) == 0 ? (((mConfigurator & 0x20000) != 0) ?
                4 :
                1) :
                2;
            this.parentVersion = (mConfigurator & 1) == 0;
        }

        internal DiskScope()
        {
            this.activePath = 1;
            this.parentVersion = false;
        }

        internal static void FindSelection(String serialSectorSize, int outerDimensions, bool mCutter)
        {
            DiskScope fallbackDatabase = LoadMethod(serialSectorSize, outerDimensions);

            if (fallbackDatabase != null)
            {
                // Only bit 0 of the port picks the channel, so ports 4 and 5 drive channels 0 and
                // 1 of the instance registered at 4.
                fallbackDatabase.FindSelection(outerDimensions & 0x00000001, mCutter);
            }
        }

        internal void FindSelection(int networkConfiguration, bool equalizerView)
        {
            lock (this)
            {
                // Number of the channel whose last level is kept in propStoreLength; the other
                // channel's level is kept in keywordsMap.
                int outerDimensions = (this.parentVersion) ? 0 : 1;

                // A repeated level on either channel is not an edge, so it leaves the count
                // unchanged.
                if (
                    (networkConfiguration == outerDimensions) &&
                    (equalizerView == this.propStoreLength))
                {
                    return;

                }

                if (
                    (networkConfiguration == ((this.parentVersion) ? 1 : 0)) &&
                    (equalizerView == this.keywordsMap))
                {
                    return;
                }

                int splitter;

                // Direction depends on the other channel's current level. With parentVersion true,
                // channel 0 rising gives -1 while keywordsMap is false and +1 while it is true;
                // falling edges negate these.
                if (networkConfiguration == ((this.parentVersion) ? 0 : 1))
                {
                    splitter = (this.keywordsMap) ? 1 : -1;
                }
                else
                {
                    splitter = (this.propStoreLength) ? (-1) : 1;
                }

                if (!equalizerView)
                {
                    splitter *= -1;
                }

                this.dataAvailable += splitter;

                // The level is stored after counting so the next edge on the other channel
                // compares against it.
                if (networkConfiguration == ((this.parentVersion) ? 0 : 1))
                {
                    this.propStoreLength = equalizerView;
                }
                else
                {
                    this.keywordsMap = equalizerView;
                }
            }
        }

            internal int AddMenu()
        {


            if (this.dataAvailable == 0)
            {
                return 0;
            }

            // Integer division truncates toward zero, and any remainder is dropped once a whole
            // unit is returned. With divisor 4, a count of 3 stays pending and returns 0, while 6
            // returns 1 and resets the count to 0.
            int singleUnit = this.dataAvailable / this.activePath;
            if (singleUnit != 0)
            {
                this.dataAvailable = 0;
            }

            return singleUnit;


        }
        /// <summary>
        /// The argument becomes the divisor in AddMenu, so it must be nonzero; the channel mapping
        /// is the one config 0 gives.
        /// </summary>
        public static DiskScope SearchConnection(int outerDimensions)
        {
            DiskScope nbrComboBox = new DiskScope(0);
            nbrComboBox.activePath = outerDimensions;
            return nbrComboBox;
        }

        private static Dictionary<string, Dictionary<int, DiskScope>> managerLength = new Dictionary<string, Dictionary<int, DiskScope>>();

        internal static DiskScope LoadMethod(String serialSectorSize, int outerDimensions)
        {
            if (!managerLength.ContainsKey(serialSectorSize))
            {
                return null;
            }

            Dictionary<int, DiskScope> codeEditor = managerLength[serialSectorSize];

            // Keys hold only the low 16 bits. If the exact port is absent, port minus one is
            // tried, so one instance serves a pair of adjacent ports.
            outerDimensions = (outerDimensions & 0xffff);

            if (!codeEditor.ContainsKey(outerDimensions))
            {
                outerDimensions--;

                if (!codeEditor.ContainsKey(outerDimensions))
                {
                    return null;
                }
            }

            return codeEditor[outerDimensions];
        }

        internal static void CheckActivator(CyvoTor.HardwareAddress outerDimensions)
        {
            if (!managerLength.ContainsKey(outerDimensions.serial))
            {
                managerLength[outerDimensions.serial] = new Dictionary<int, DiskScope>();
            }

            Dictionary<int, DiskScope> codeEditor = managerLength[outerDimensions.serial];

            int bar = (outerDimensions.port & 0xffff);
            // Registering the same serial and port again replaces the instance, which discards its
            // pending count and channel levels.
            codeEditor[bar] = new DiskScope(outerDimensions.port);
        }

        private bool parentVersion;
        private bool propStoreLength;
        private bool keywordsMap;

        /// <summary>
        /// Signed edge count since the last nonzero AddMenu result.
        /// </summary>
        private int dataAvailable;

        private int activePath;
    }
}
