using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Linq;
using BeldaLor;

namespace CyvoTor
{
    /// <summary>What every hardware driver gives the hardware layer.</summary>
    public interface IHardwareImplementor
    {
        /// <summary>The driver's node in the hardware tree.</summary>
        TreeNode identification();
        IEnumerable<string> buildHardwareList();
        bool hardwareReady();
        void setIndicatorIntensities(Dictionary<IndicatorColor, int[]> indicatorIntensities);
        void setDimMode(bool mode);
        void setPowerEnable(HardwareAddress address, bool power, bool backLight);
        void setLightTest(bool test);
        void close();
        /// <summary>Called every cycle of the fast loop.</summary>
        void fastProcess();
        /// <summary>Called every cycle of the normal loop.</summary>
        void process();
    }

    /// <summary>
    /// A driver whose link to its device is in no source: it lists no hardware, and the output
    /// calls and the cycles do nothing.
    /// </summary>
    public abstract class IdleHardwareImplementor : IHardwareImplementor
    {
        public abstract TreeNode identification();

        public IEnumerable<string> buildHardwareList()
        {
            yield break;
        }

        public abstract bool hardwareReady();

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
        }

        public void fastProcess()
        {
        }

        public void process()
        {
        }
    }

    /// <summary>A driver whose inputs and outputs are mapped to elements by hardware address.</summary>
    public interface INormalHardwareImplementor : IHardwareImplementor
    {
        IEnumerable<HardwareEntry> getHardwareEntries();
        void setMapping(Dictionary<IOElement, HardwareAddress[]> mapping);
        bool? getInput(HardwareAddress address);
        int? getAnalogInput(HardwareAddress address, int min, int max);
        int? getAnalogInput(HardwareAddress address);
        int? getEncoder(HardwareAddress address);
        void setOutput(HardwareAddress address, LCDContent value);
        void setOutput(HardwareAddress address, IndicatorState state, IndicatorColor color);
        void setOutput(HardwareAddress address, bool value);
        void setOutput(HardwareAddress address, double value);
    }

    /// <summary>A driver of fixed panels that knows the entities it serves itself.</summary>
    public interface IGlobalHardwareImplementor : IHardwareImplementor
    {
        int? getGlobalInput(GlobalEntityId globalEntity);
        void setGlobalOutput(GlobalEntityId globalEntity, IndicatorState state);
        void setGlobalOutput(GlobalEntityId globalEntity, double value);
        void setGlobalGate(GlobalEntityId globalEntity, bool value);
        void setGlobalGauge(GlobalEntityId entity, double value);
        void setGlobalGaugePower(GlobalEntityId entity, bool hasPower, bool backLight);
    }

    /// <summary>A driver that can list every indicator address it has.</summary>
    public interface IIndicatorFinder
    {
        IEnumerable<HardwareAddress> getAllIndicator();
    }

    /// <summary>A driver that runs in the remote hardware connector and is configured from here.</summary>
    public interface IRemoteHardwareDriver
    {
        void updateConfig(XElement element);
        string[] getAdvancedConfigData();
        void setAdvancedConfigData(string[] data);
    }

    /// <summary>Where a driver reports hardware changes and inputs.</summary>
    public interface IHardwareReporter
    {
        void notifyHardwareChanged();
        void notifyInput(HardwareAddress address, int on);
        void notifyInputAnalog(HardwareAddress address, HardwareAddress addressReverse, double value);
    }

    /// <summary>
    /// What a display (LCD, segment display) shows: numbers for the numeric digits, decimal points
    /// for them, and text lines, each line a set of fields.
    /// </summary>
    public class LCDContent
    {
        public readonly int[] numbers;
        public readonly int[] decimals;
        public readonly string[][] lines;

        public LCDContent() : this(null, null, null)
        {
        }

        public LCDContent(int[] numbers, int[] decimals, string[][] lines)
        {
            this.numbers = numbers ?? new int[0];
            this.decimals = decimals ?? new int[0];
            this.lines = lines ?? new string[0][];
        }

        /// <summary>
        /// The number shown in the given numeric field; -1 (blank) when there is no such field.
        /// The flag's meaning is in no file: it does not change the value here.
        /// </summary>
        public int getNumerical(int index, bool flag)
        {
            return index >= 0 && index < numbers.Length ? numbers[index] : -1;
        }

        /// <summary>The text as rows of the given width: the fields of a line spread over its row.</summary>
        public IEnumerable<string> content(int width, int rows)
        {
            for (int row = 0; row < rows; row++)
            {
                string[] fields = row < lines.Length ? lines[row] : null;
                string text = fields == null ? "" : string.Join(" ", Array.FindAll(fields, f => !string.IsNullOrEmpty(f)));
                yield return text.Length > width ? text.Substring(0, width) : text.PadRight(width);
            }
        }
    }
}
