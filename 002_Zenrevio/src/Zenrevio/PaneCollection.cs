/*
 * Drives a serial panel with optional hardware modules, reporting two switch inputs and sending
 * display and gauge updates. write only queues outgoing messages, and SendQueued releases them
 * while send credits remain, one credit per message; replies from the device give credits back.
 * The device first answers with a module bitmask, and HasModule checks that mask before every
 * later update. process runs each cycle: it detects changes in power and test states, pushes mode
 * and display data, and then flushes the queue.
 */
using CyvoTor;
using BeldaLor;
using ObdeTro;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace ZenreVio
{
    class PaneCollection : RS232, IGlobalHardwareImplementor
    {
        
        /// <summary>
        /// Bit flags tested against the mask reported by the device; a mask of 9, for example,
        /// means IRS and OutflowValve are present.
        /// </summary>
        private enum ModuleEnum
        {
            IRS = 1,
            Pressurisation = 2,
            OutflowValve = 8,
            Elec = 4
        }

        private TreeNode treeNode;

        /// <summary>
        /// Last outflow value sent, in tenths; a new value is queued only when it differs from this
        /// one.
        /// </summary>
        private int lastOutflowValue = 0;
        private int? extractionSwitch = null;
        private int? isolationSwitch = null;
        private int? modules = null;
        private string receiveBuffer = "";
        private Queue<string> sendQueue = new Queue<string>();
        /// <summary>
        /// Starts at 1 so the first queued message can go out before any reply has returned a
        /// credit.
        /// </summary>
        private int sendCredits = 1;
        /// <summary>
        /// These start true, so a first reading of false counts as a change in process and triggers
        /// a refresh.
        /// </summary>
        private bool lastPower = true;
        private bool lastControllerFail = true;
        private bool lastIrsLightTest = false;
        private bool elecDisplayTest = false;
        private string irsLeftDisplay = null;
        private string irsRightDisplay = null;
        /// <summary>
        /// Index 1 has no prefix, so that LCD position is never sent.
        /// </summary>
        private static string[] lcdPrefixes = { "00AA0000", null, "00000AAA", "00000AAA", "00000AAA", "00000AAA" };
        private int[] lcdValues = new int[6];
        
        internal PaneCollection(string port) : base(port, "PopOut", 38400, StopBits.One)
        {
            // Replies are parsed as they arrive. The "127" written next is only queued and goes
            // out at the first SendQueued.
            onDataReceived += ReadResponses;

            write("127");
            treeNode = new TreeNode("Pedestal");
            treeNode.Nodes.Add(getInfoNode());
        }

        public bool hardwareReady()
        {
            return true;
        }
        public TreeNode identification()
        {
            return treeNode;
        }
        public IEnumerable<string> buildHardwareList()
        {
            yield return port + ",-1,1";
        }
        public string driver => "PaneCollection";
        public void setDimMode(bool mode)
        {
        }
        public void setIndicatorIntensities(Dictionary<IndicatorColor, int[]> indicatorIntensities)
        {
        }
        public void setPowerEnable(HardwareAddress address, bool power, bool backLight)
        {
        }
        /// <summary>
        /// Until the device reports its modules, every module counts as absent, so no module
        /// updates are sent.
        /// </summary>
        private bool HasModule(ModuleEnum module)
        {
            if (modules.HasValue)
            {
                return (modules.Value & (int)module) != 0;
            }
            return false;
        }
        private void ReadResponses()
        {
            // Appends new input, removes every "A" character and splits on newlines; all pieces
            // except the last are complete replies. For a buffer of "5\n1", the reply "5" is
            // handled and "1" stays buffered for the next read.
            receiveBuffer += ReadExisting();
            string input = receiveBuffer.Replace("A", "");
            string[] responses = input.Split(new[] { '\n' });
            int goodResponses = responses.Length - 1;
            for (int i = 0; i < goodResponses; i++)
            {
                HandleResponse(responses[i]);
            }
            receiveBuffer = responses[goodResponses];
        }
        /// <summary>
        /// Queues instead of sending; SendQueued does the actual write when credits allow. close
        /// calls base.write directly and so bypasses the queue.
        /// </summary>
        public override void write(string message)
        {
            lock (sendQueue)
            {
                sendQueue.Enqueue(message);
            }
        }
        /// <summary>
        /// Builds "I" followed by one letter per present module, checked in the order Elec, IRS,
        /// OutflowValve, Pressurisation; a mask of 9 gives "IFB". Returns null until the mask is
        /// known.
        /// </summary>
        private string ModuleDescription
        {
            get
            {
                if(!modules.HasValue)
                {
                    return null;
                }
                string output = string.Format("I");
                if (HasModule(ModuleEnum.Elec))
                {
                    output += "A"; //elec is controlled
                }
                if (HasModule(ModuleEnum.IRS))
                {
                    output += "F";
                }
                if (HasModule(ModuleEnum.OutflowValve))
                {
                    output += "B";
                }
                if (HasModule(ModuleEnum.Pressurisation))
                {
                    output += "D";
                }
                return output;
            }
        }
        private void OnModulesIdentified()
        {
            // Adds the module letters as a node under the tree root. When the Pressurisation
            // module is present, two start-up messages are also queued.
            DiskSet.instance.Invoke(new MethodInvoker(AddModuleNode));
            if (HasModule(ModuleEnum.Pressurisation))
            {
                write("0121");
                write("127");
            }
        }
        private void HandleResponse(string response)
        {
            // Until the mask is known, every reply returns a credit, and the first reply that
            // parses as an integer becomes the mask.
            if (!modules.HasValue)
            {
                Interlocked.Increment(ref sendCredits);
                if (int.TryParse(response, out int input))
                {
                    modules = input;
                    OnModulesIdentified();
                }
            }
            else if (response.StartsWith("A"))
            {
                if (int.TryParse(response.Substring(2), out int input))
                {
                    if (!extractionSwitch.HasValue)
                    {
                        Interlocked.Increment(ref sendCredits);
                    }
                    extractionSwitch = input;
                }
            }
            else if (response.StartsWith("B"))
            {
                // The value after the first two characters is the switch state. Only its first
                // report returns a credit; later reports just overwrite it.
                if (int.TryParse(response.Substring(2), out int input))
                {
                    if (!isolationSwitch.HasValue)
                    {
                        Interlocked.Increment(ref sendCredits);
                    }
                    isolationSwitch = input;
                }
            }
            else if (response.StartsWith("C"))
            {
                // A "C" reply returns one credit and at once flushes whatever the queue can now
                // send.
                Interlocked.Increment(ref sendCredits);
                SendQueued();
            }
        }
        /// <summary>
        /// Returns null for other entities, and for these two until the device has reported them.
        /// </summary>
        public int? getGlobalInput(GlobalEntityId globalEntity)
        {
            switch((GlobalEntityEnum)globalEntity.GetId())
            {
                case GlobalEntityEnum.Pynx_ExtractionSwitch:
                    return extractionSwitch;
                case GlobalEntityEnum.Pynx_IsolationValveSwitch:
                    return isolationSwitch;
            }
            return null;
        }
        public void setGlobalOutput(GlobalEntityId entity, IndicatorState state)
        {
        }
        public void setGlobalGate(GlobalEntityId entity, bool value)
        {
        }
        public void setGlobalGauge(GlobalEntityId globalEntity, double value)
        {
            switch (globalEntity.GetId())
            {
                case 395:
                    if (HasModule(ModuleEnum.OutflowValve))
                    {
                        // Scales to tenths and rounds, so 42.37 becomes 424 and is queued as
                        // "E424A". With no credit left the cached value stays unchanged, so the
                        // same value is tried again on the next call.
                        int input = (int)Math.Round((value * 10));
                        if (input != lastOutflowValue && sendCredits > 0)
                        {
                            lastOutflowValue = input;
                            write("E" + input + "A");
                        }
                    }
                    break;
            }
        }
        public void setGlobalGaugePower(GlobalEntityId entity, bool hasPower, bool backLight)
        {
        }
        /// <summary>
        /// Ignores the flag and refreshes the mode of every present module; each module reads its
        /// own test flag.
        /// </summary>
        public void setLightTest(bool test)
        {
            PowerChanged();
        }
        public void close()
        {
            base.write("32");
            base.write("127");
        }
        private void PowerChanged()
        {
            if (HasModule(ModuleEnum.Pressurisation))
            {
                UpdatePressurisationMode();
            }
            if (HasModule(ModuleEnum.IRS))
            {
                UpdateIrsMode();
            }
            if (HasModule(ModuleEnum.Elec))
            {
                UpdateElecMode();
            }
        }
        /// <summary>
        /// Checks in priority order: no master power, then light test, then dashed display, else
        /// normal mode. The first match sends one message.
        /// </summary>
        private void UpdatePressurisationMode()
        {
            if (!PathTree.EditClient.electrical.masterPower)
            {
                write("127");
                return;
            }
            if (IOElement.lightTest)
            {
                write("7D1");
                return;
            }
            if (PathTree.EditClient.pneumatic.pressurization.displayDashed)
            {
                write("7D21");
                return;
            }
            write("1D1");
        }
        private void UpdateIrsMode()
        {
            // Clearing the cached IRS strings makes SendIrsData resend any non-empty text after a
            // mode change.
            irsLeftDisplay = irsRightDisplay = "";
            if (!PathTree.EditClient.electrical.masterPower)
            {
                write("32");
                return;
            }
            if (PathTree.EditClient.navigation.adirs.IRSLightTest)
            {
                write("D71");
                return;
            }
            write("D011");
        }
        private void UpdateElecMode()
        {
            if (PathTree.EditClient.electrical.electricPanel.inDisplayTest)
            {
                write("7A1");
                return;
            }
            write("1A1");
        }
        private void SendIrsData()
        {
            // Pads the result to two strings so both display sides always have a value, and cuts a
            // seven-character left string to six before comparing.
            string[] data = PathTree.EditClient.navigation.adirs.DeployStub(true);
            if (data.Length == 0)
            {
                data = new string[] { "",""};
            }
            else if (data.Length == 1)
            {
                data = new string[] { data[0], "" };
            }
            if (data[0].Length == 7)
            {
                data[0] = data[0].Substring(0, 6);
            }
            if (irsLeftDisplay != data[0])
            {
                write("F" + data[0] + "A");
                irsLeftDisplay = data[0];
            }
            if (irsRightDisplay != data[1])
            {
                write("H" + data[1] + "A");
                irsRightDisplay = data[1];
            }
        }
        private void SendLcdData()
        {
            LCDContent displayContent = PathTree.EditClient.electrical.electricPanel.lcd.content;
            for (int i = 0; i < 6; i++)
            {
                // During a display test every position gets -1, which is sent as the prefix plus
                // "E". Otherwise the numeric content is appended to the prefix, for example the
                // prefix followed by "57".
                int display = elecDisplayTest ? -1 : displayContent.getNumerical(i, false);
                if (lcdPrefixes[i] != null && display != lcdValues[i])
                {
                    lcdValues[i] = display;
                    string sendStr = display == -1 ? lcdPrefixes[i] + "E" : string.Format("{0}{1}", lcdPrefixes[i], display);
                    write(sendStr);
                }
            }
        }
        public void process()
        {
            bool currentPower;
            currentPower = PathTree.EditClient.electrical.masterPower;
            // A change in power refreshes every module's mode before the per-module checks below.
            if(currentPower != lastPower)
            {
                PowerChanged();
                lastPower = currentPower;
            }
            if (HasModule(ModuleEnum.Pressurisation))
            {
                bool display = PathTree.EditClient.pneumatic.pressurization.activeControllerFail;
                if (lastControllerFail != display)
                {
                    UpdatePressurisationMode();
                    lastControllerFail = display;
                }
            }
            if (HasModule(ModuleEnum.IRS))
            {
                bool display = PathTree.EditClient.navigation.adirs.IRSLightTest;
                if (display != lastIrsLightTest)
                {
                    lastIrsLightTest = display;
                    UpdateIrsMode();
                }
                // IRS text is streamed only while power is on and no IRS light test is running.
                if (!display && currentPower)
                {
                    SendIrsData();
                }
            }
            if (HasModule(ModuleEnum.Elec))
            {
                bool display = PathTree.EditClient.electrical.electricPanel.inDisplayTest;
                if (display != elecDisplayTest)
                {
                    elecDisplayTest = display;
                    UpdateElecMode();
                }
                // LCD values are not streamed while the display test is active.
                if (!display)
                {
                    SendLcdData();
                }
            }
            // Flushes everything queued in this pass, as far as credits allow.
            SendQueued();
        }

        public void fastProcess()
        {
        }
        private void SendQueued()
        {
            lock (sendQueue)
            {
                // Each message sent uses one credit; the rest waits until replies return credits.
                while (sendQueue.Count > 0 && sendCredits > 0)
                {
                    base.write(sendQueue.Dequeue());
                    Interlocked.Decrement(ref sendCredits);
                }
            }
        }
        public void setGlobalOutput(GlobalEntityId entity, double value)
        {

        }

        private void AddModuleNode()
        {
            treeNode.Nodes.Add(ModuleDescription);
        }
    }
}
