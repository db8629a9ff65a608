/*
 * Drives a serial board that reports register values as short ASCII hex lines and takes
 * single-byte register writes. Received bytes are split into lines, each line updates a
 * per-register cache, and changes in selected bits of registers 1 and 3 are passed to two
 * DiskScope objects. Entity reads look up that cache through three maps: a whole register, one bit
 * out of a list of bits, or a DiskScope value. Entity writes set or clear one bit in a shadow copy
 * of the register and send the whole byte. On close, every register used by an output is written
 * to zero.
 */
using CyvoTor;
using BeldaLor;
using ObdeTro;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace ZenreVio
{
    internal sealed class FormSerializer : ProcessTable, IGlobalHardwareImplementor, IHardwareImplementor, INormalHardwareImplementor
    {
        /// <summary>
        /// One mapping entry: parentVersion is the register number and propStoreLength is a bit
        /// index within that register, where 255 marks a fallback entry.
        /// </summary>
        internal struct PartitionInvoker
        {
            public byte parentVersion;
            public byte propStoreLength;

            /// <summary>
            /// Builds one entry per bit index, all on the same register, so getGlobalInput can read
            /// array[0] for the register. A -1 becomes 255; any other value is cast to byte
            /// unchecked, so 256 would become 0.
            /// </summary>
            public static PartitionInvoker[] FormatContext(byte parentVersion, params int[] propStoreLength)
            {
                var partitionInvokerArray = new PartitionInvoker[propStoreLength.Length];
                for (int index = 0; index < partitionInvokerArray.Length; ++index)
                {
                    partitionInvokerArray[index] = new PartitionInvoker
                    { parentVersion = parentVersion, propStoreLength = propStoreLength[index] == -1 ? byte.MaxValue : (byte)propStoreLength[index] };
                }
                return partitionInvokerArray;
            }
        }
        /// <summary>
        /// Output entities mapped to one register bit, written by setGlobalOutput and zeroed by
        /// close.
        /// </summary>
        private Dictionary<GlobalEntityEnum, FormSerializer.PartitionInvoker> previousCancel;
        /// <summary>
        /// Input entities whose value is the whole cached register byte.
        /// </summary>
        private Dictionary<GlobalEntityEnum, FormSerializer.PartitionInvoker> variableSet;
        /// <summary>
        /// Input entities whose value is the index of the first set bit in a list of bits from one
        /// register.
        /// </summary>
        private Dictionary<GlobalEntityEnum, FormSerializer.PartitionInvoker[]> activeMessage;
        /// <summary>
        /// Last byte written to each register. It is kept because writes replace the whole byte, so
        /// the other bits must be carried over.
        /// </summary>
        private Dictionary<byte, byte> urlPosition;
        /// <summary>
        /// Last byte received for each register, filled by OpenStub.
        /// </summary>
        private Dictionary<byte, byte> versionCollection;
        private DiskScope valuesHeader;
        private DiskScope parentContainer;

        /// <summary>
        /// Opens the board on the given port at 19200 baud, as its sibling FTDI board PcitureScope.
        /// The tables of its registers are in no source, so no entity is mapped to a register.
        /// </summary>
        internal FormSerializer(string comport) : base(comport, SelectionConverter.parentNames, 19200)
        {
            previousCancel = new Dictionary<GlobalEntityEnum, FormSerializer.PartitionInvoker>();
            variableSet = new Dictionary<GlobalEntityEnum, FormSerializer.PartitionInvoker>();
            activeMessage = new Dictionary<GlobalEntityEnum, FormSerializer.PartitionInvoker[]>();
            urlPosition = new Dictionary<byte, byte>();
            versionCollection = new Dictionary<byte, byte>();
            valuesHeader = new DiskScope();
            parentContainer = new DiskScope();
        }

        /// <summary>
        /// The list is consumed in place. Each complete line, including its LF byte, is decoded and
        /// removed, and a trailing partial line stays for the next call. For example, ":01
        /// 20..\n:0" passes the first line and leaves ":0".
        /// </summary>
        protected override void ingest(List<byte> parentVersion)
        {
            while (true)
            {
                int num = parentVersion.IndexOf((byte)10);
                if (num != -1)
                {
                    int count = num + 1;
                    byte[] array = parentVersion.Take(count).ToArray();
                    string parentVersion1 = Encoding.ASCII.GetString(array);
                    this.OpenStub(parentVersion1);
                    parentVersion.RemoveRange(0, count);
                }
                else
                    break;
            }
        }

        private void OpenStub(string parentVersion)
        {
            // Only 10-character lines starting with ':' are used, with the LF counted. The
            // register is at characters 1-2 and the value at 4-5. Non-hex characters there make
            // Convert.ToByte throw.
            if (parentVersion.Length != 10 || parentVersion[0] != ':')
                return;
            byte num1 = Convert.ToByte(parentVersion.Substring(1, 2), 16);
            byte num2 = Convert.ToByte(parentVersion.Substring(4, 2), 16);
            // The previous value defaults to 0, so the first report of a register treats any set
            // bit as a change.
            byte num3 = this.versionCollection.ContainsKey(num1) ? this.versionCollection[num1] : (byte)0;
            lock (this.versionCollection)
                this.versionCollection[num1] = num2;
            switch (num1)
            {
                case 1:
                    // XOR of old and new marks the changed bits, and only changed bits are
                    // forwarded. Example: old 0x00, new 0x20 gives 0x20, so FindSelection(0, true)
                    // is called and bit 4 is left alone.
                    byte num4 = (byte)((uint)num3 ^ (uint)num2);
                    if ((((int)num3 ^ (int)num2) >> 5 & 1) != 0)
                        this.valuesHeader.FindSelection(0, ((int)num2 >> 5 & 1) != 0);
                    if ((num4 >> 4 & 1) == 0)
                        break;
                    this.valuesHeader.FindSelection(1, ((int)num2 >> 4 & 1) != 0);
                    break;
                case 3:
                    // Register 3 uses bit 1 for slot 0 and bit 0 for slot 1, on parentContainer.
                    byte num5 = (byte)((uint)num3 ^ (uint)num2);
                    if ((((int)num3 ^ (int)num2) >> 1 & 1) != 0)
                        this.parentContainer.FindSelection(0, ((int)num2 >> 1 & 1) != 0);
                    if (((int)num5 & 1) == 0)
                        break;
                    this.parentContainer.FindSelection(1, ((int)num2 & 1) != 0);
                    break;
            }
        }

        public int? getGlobalInput(GlobalEntityId globalEntity)
        {
            GlobalEntityEnum key = (GlobalEntityEnum)globalEntity.GetId();
            // When SelectionConverter.idHeader is set, the rudder and aileron trim entities read
            // each other's mapping.
            if ((key == GlobalEntityEnum.IsisRudderTrim || key == GlobalEntityEnum.IsisAileronTrim) && SelectionConverter.idHeader)
                key = key == GlobalEntityEnum.IsisRudderTrim ? GlobalEntityEnum.IsisAileronTrim : GlobalEntityEnum.IsisRudderTrim;
            switch (key)
            {
                case GlobalEntityEnum.GpsrToWptAngle:
                    return new int?(this.parentContainer.AddMenu());
                case GlobalEntityEnum.GpsmToWptAngle:
                    return new int?(this.valuesHeader.AddMenu());
            }
            // Returns null until the register has been reported at least once.
            if (this.variableSet.ContainsKey(key))
                return this.versionCollection.ContainsKey(this.variableSet[key].parentVersion) ? new int?((int)this.versionCollection[this.variableSet[key].parentVersion]) : new int?();
            if (!this.activeMessage.ContainsKey(key))
                return new int?();
            FormSerializer.PartitionInvoker[] array = this.activeMessage[key];
            if (!this.versionCollection.ContainsKey(array[0].parentVersion))
                return new int?();
            byte num = this.versionCollection[array[0].parentVersion];
            int? nullable1 = new int?();
            // The first entry whose bit is set wins and stops the loop. Otherwise the last 255
            // entry is the answer, and with neither the result is null. Example: entries {255, 0,
            // 1} on a value of 0x02 give 2, and on 0x00 give 0.
            for (int index = 0; index < array.Length; ++index)
            {
                if ((int)array[index].propStoreLength == (int)byte.MaxValue)
                    nullable1 = new int?(index);
                else if (((int)num & 1 << (int)array[index].propStoreLength) != 0)
                {
                    nullable1 = new int?(index);
                    break;
                }
            }
            if (key == GlobalEntityEnum.SDC_Pack && SelectionConverter.generatorHeader)
            {
                int? nullable2 = nullable1;
                int num1 = 1;
                // With SelectionConverter.generatorHeader set, results 1 and 2 are swapped and any
                // other value passes through unchanged.
                nullable1 = !(nullable2.GetValueOrDefault() == num1 & nullable2.HasValue) ? ((nullable1.GetValueOrDefault() != 2 ? 0 : (nullable1.HasValue ? 1 : 0)) == 0 ? nullable1 : new int?(1)) : new int?(2);
            }
            return nullable1;
        }

        public void setGlobalOutput(GlobalEntityId globalEntity, IndicatorState state)
        {
            GlobalEntityEnum key = (GlobalEntityEnum)globalEntity.GetId();
            if (!this.previousCancel.ContainsKey(key))
                return;
            FormSerializer.PartitionInvoker partitionInvoker = this.previousCancel[key];
            byte num = 0;
            // Starts from 0 if the register has not been written yet.
            if (this.urlPosition.ContainsKey(partitionInvoker.parentVersion))
                num = this.urlPosition[partitionInvoker.parentVersion];
            byte data;
            // Any state other than OFF sets the bit. Example: shadow 0x05 with bit 1 on gives
            // 0x07, and with bit 0 off gives 0x04.
            if (state != IndicatorState.OFF)
            {
                data = (byte)((uint)num | (uint)((byte)(1 << (int)partitionInvoker.propStoreLength & (int)byte.MaxValue)));
            }
            else
            {
                int num1 = (int)~(1 << (int)partitionInvoker.propStoreLength & (int)byte.MaxValue);
                data = (byte)((uint)num & (uint)num1);
            }
            // The shadow is updated before sending, so the next call builds on this byte.
            this.urlPosition[partitionInvoker.parentVersion] = data;
            this.Connect(partitionInvoker.parentVersion, data);
        }

        public void setGlobalGate(GlobalEntityId globalEntity, bool value)
        {
            GlobalEntityEnum key = (GlobalEntityEnum)globalEntity.GetId();
            // Only these two entities are forwarded, and other keys are ignored.
            switch (key)
            {
                case GlobalEntityEnum.DisplayToModelScale:
                    this.setGlobalOutput(globalEntity, value ? IndicatorState.OFF : IndicatorState.OFF);
                    break;
                case GlobalEntityEnum.CpccInterruptS:
                    this.setGlobalOutput(globalEntity, value ? IndicatorState.OFF : IndicatorState.OFF);
                    break;
            }
        }

        /// <summary>
        /// Gauge and other analogue outputs by entity have no effect on this board.
        /// </summary>
        public void setGlobalGauge(GlobalEntityId entity, double value)
        {
        }

        public void setGlobalOutput(GlobalEntityId entity, double value)
        {
        }

        public void setGlobalGaugePower(GlobalEntityId entity, bool hasPower, bool backLight)
        {
        }

        public TreeNode identification()
        {
            return new TreeNode(NetworkConverter.AttachTemplate(173567));
        }

        /// <summary>
        /// The same SelectionConverter.parentNames value that the constructor passes to the base
        /// class.
        /// </summary>
        public string driver
        {
            get
            {
                return SelectionConverter.parentNames;
            }
        }

        public void setIndicatorIntensities(Dictionary<IndicatorColor, int[]> indicatorIntensities)
        {
        }

        public void setDimMode(bool mode)
        {
        }

        public void setPowerEnable(HardwareAddress address, bool power, bool backLight)
        {
        }

        public void setLightTest(bool test)
        {
        }

        public void close()
        {
            // Each register used by an output is sent 0 once, in ascending order. The urlPosition
            // shadow is not cleared.
            foreach (int num in this.previousCancel.Values.Select<FormSerializer.PartitionInvoker, byte>((Func<FormSerializer.PartitionInvoker, byte>)(parentVersion => parentVersion.parentVersion)).OrderBy<byte, byte>((Func<byte, byte>)(keywordsMap => keywordsMap)).Distinct<byte>())
                this.Connect((byte)num, (byte)0);
        }

        public void process()
        {
        }

        public void fastProcess()
        {
        }

        public void setMapping(Dictionary<IOElement, HardwareAddress[]> mapping)
        {
        }

        /// <summary>
        /// The address-based inputs return null for every address, so input reaches callers only
        /// through getGlobalInput.
        /// </summary>
        public bool? getInput(HardwareAddress address)
        {
            return new bool?();
        }

        public int? getAnalogInput(HardwareAddress address, int min, int max)
        {
            return new int?();
        }

        public int? getAnalogInput(HardwareAddress address)
        {
            return new int?();
        }

        public int? getEncoder(HardwareAddress address)
        {
            return new int?();
        }

        public void setOutput(HardwareAddress address, LCDContent value)
        {
        }

        public void setOutput(HardwareAddress address, IndicatorState state, IndicatorColor color)
        {
        }

        public void setOutput(HardwareAddress address, bool value)
        {
        }

        public void setOutput(HardwareAddress address, double value)
        {
            // Scales 0-1024 to 0-255 and writes it to the register given by address.port. For
            // example, 512 gives 127.5, which Math.Round's default to-even rounding turns into
            // 128.
            this.Connect((byte)address.port, (byte)Math.Round(byte.MaxValue * (value / 1024.0)));
        }
    }
}
