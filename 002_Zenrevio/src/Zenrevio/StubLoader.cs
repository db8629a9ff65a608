/*
 * Runs a UDP hardware driver: one StubLoader owns a UdpClient aimed at a configured host and port,
 * and its process method, called repeatedly by the host, drains pending datagrams, dispatches each
 * by the text before its first colon, and sends periodic probe and keep-alive messages. A card
 * announces itself with a message that builds an ActionContext, which registers itself in a static
 * dictionary keyed by serial; that dictionary drives the hardware entry list, the status texts and
 * every output. Input messages update two per-driver dictionaries keyed by serial and port, which
 * getInput, getAnalogInput and the nested CloseView read back. Outputs and global entities become
 * formatted text commands sent through toErrorListener. The nested classes reach the driver
 * through the static deviceDriver, set in the constructor once the socket exists, so a StubLoader
 * must be built before any ActionContext sends commands or reads inputs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using CyvoTor;
using BeldaLor;
using ObdeTro;
using System.Collections;
using System.Windows.Forms;

using System.Text.RegularExpressions;

namespace ZenreVio {
    /// <summary>
    /// Handles Stub devices in ProSim.
    /// </summary>
    public sealed partial class StubLoader : INormalHardwareImplementor, IHardwareImplementor, IGlobalHardwareImplementor, IIndicatorFinder {

        /// <summary>
        /// Keeps track of timestamps
        /// </summary>
        private DateTime emergencyTimer = DateTime.Now;

        /// <summary>
        /// Time of the last received packet
        /// </summary>
        private DateTime lastConnectTimeFind = DateTime.MinValue;

        /// <summary>
        /// Stores the current category
        /// </summary>
        private string addCategory = "";

        /// <summary>
        /// UdpClient object
        /// </summary>
        private System.Net.Sockets.UdpClient eth = null;

        /// <summary>
        /// Remote IP address
        /// </summary>
        private string hostname_;

        /// <summary>
        /// Remote IP port
        /// </summary>
        private string port_;

        /// <summary>
        /// Stores list of Hardware entries
        /// </summary>
        private List<HardwareEntry> hardwareEntries = new List<HardwareEntry> ();

        /// <summary>
        /// Stores digital input states
        /// </summary>
        private Dictionary<string, bool> events = new Dictionary<string, bool> ();

        /// <summary>
        /// Stores analog input values
        /// </summary>
        private Dictionary<string, int> inputs = new Dictionary<string, int> ();

        /// <summary>
        /// Boolean flag
        /// </summary>
        private bool active;

        /// <summary>
        /// Queue of requests
        /// </summary>
        private Queue<int[]> deviceRequestQueue = new Queue<int[]>();

        /// <summary>
        /// Status tree node
        /// </summary>
        private TreeNode myYourTree = new TreeNode(NetworkConverter.AttachTemplate(51638));

        /// <summary>
        /// Stores light test value
        /// </summary>
        private bool lightTest = false;

        /// <summary>
        /// Shared driver identifier. It is the first argument of every HardwareAddress and
        /// HardwareEntry this driver creates, and the log source when a card is announced. It is
        /// static so the nested ActionContext can use it without an instance.
        /// </summary>
        public static string filterSet = NetworkConverter.AttachTemplate(50363);

        /// <summary>
        /// The address the settings fall back to when a box is left empty: this machine.
        /// </summary>
        public static string groupLength = "127.0.0.1";

        /// <summary>
        /// Stub loader constructor
        /// </summary>
        /// <param name="hostname">The remote IP address</param>
        /// <param name="port">The remote IP port</param>
        public StubLoader(string hostname, string port) {
            // driver is a property that returns a fixed template, so it can be logged before any
            // field is set here.
            BeldaLor.Log.log(driver, NetworkConverter.AttachTemplate(51669) + driver, false);
            // Host and port are stored as raw strings. The port is not checked here, so a
            // non-numeric port only fails later, at Int32.Parse in connect or toErrorListener.
            hostname_ = hostname;
            port_ = port;
            try {
                // Used only as a check. The parsed address is discarded and hostname_ stays a
                // string that is parsed again on every send and receive.
                IPAddress address = IPAddress.Parse(hostname_);// <--- if the string is invalid it throws a FormatException!
            } catch (FormatException) {
                hostname_ = NetworkConverter.AttachTemplate(51696);// <--- Default to something sensible.
            }
            try {
                // The client is created without a local port; the constructor does not bind it to
                // one.
                eth = new UdpClient();
                // Lets the socket send to a broadcast address when the configured host is one.
                eth.EnableBroadcast = true;
                // The static instance is set only after the socket is created. If creation throws,
                // deviceDriver keeps its previous value, which is null for the first driver.
                instance = this;
            } catch (System.Exception error) {
                BeldaLor.Log.log(driver, error);
                // With eth null, process logs an error and returns on every call, and
                // toErrorListener drops every message.
                eth = null;
            }
            // active is still false here, so the status node shows the host and port form of the
            // message.
            updateDisplay();
        }

        /// <summary>
        /// The last driver whose socket was created. The nested ActionContext methods read its
        /// events, inputs, lightTest and request queue through deviceDriver.
        /// </summary>
        private static StubLoader instance = null;

        internal static StubLoader deviceDriver {
            get { return instance; }
        }

        /// <summary>
        /// Remote hostname
        /// </summary>
        public string hostname
        {
            get
            {
                return hostname_;
            }
            // The setter does not validate. The next IPAddress.Parse in connect or toErrorListener
            // reads the new string, and toErrorListener has no catch around that parse.
            set
            {
                hostname_ = value;
            }
        }

        /// <summary>
        /// Remote port
        /// </summary>
        public string port
        {
            get
            {
                return port_;
            }
            set
            {
                port_ = value;
            }
        }

        /// <summary>
        /// Set or return enable flag
        /// </summary>
        private bool isEnabled {
            get {
                return active;
            }
            set {

                // Only a real change does anything, so processResponse can set true on every
                // datagram without repeating the work below.
                if (value != active) {
                    // When this setting is on, every enabled or disabled transition also sends a
                    // template message to the card.
                    if (ResourceSettings.variableCount) {
                        toErrorListener(NetworkConverter.AttachTemplate(50807));
                    }
                    // Each transition blocks the calling thread, normally the one running process,
                    // for one second before the flag changes.
                    Thread.Sleep(1000);
                    active = value;
                    // Rebuilds the status text so it shows the new state.
                    updateDisplay();
                }
            }

        }

        /// <summary>
        /// Returns the driver name
        /// </summary>
        public string driver {
            get {
                // Fixed template text used as the log source and as the class of the status entry.
                return NetworkConverter.AttachTemplate(50386);
            }
        }

        /// <summary>
        /// Continuously poll for packets
        /// </summary>
        private void connect() {

            // Reads only while bytes are already pending, so one call empties the socket without
            // blocking and then returns to process.
            while (eth.Available > 0) // there is some data to receive
            {
                try {

                    // The endpoint is rebuilt on each pass because Receive overwrites it with the
                    // sender's address.
                    var endp = new System.Net.IPEndPoint(System.Net.IPAddress.Parse(hostname), Int32.Parse(port));


                    byte[] receivedBytes = eth.Receive(ref endp); // byte array which as got the Bytes after the call (to .Receive)
                    // ASCII decoding turns any byte above 127 into '?', so the protocol is
                    // expected to be plain ASCII.
                    string response = System.Text.Encoding.ASCII.GetString(receivedBytes); // encode the received bytes to an ascii string

                    // Incoming text is logged only at the Full log level.
                    if (DiskSet.instance.configuration.namesAvailable == BeldaLor.Log.LogLevelEnum.Full) {
                        BeldaLor.Log.log(driver, NetworkConverter.AttachTemplate(50818) + response, false);
                    }

                    if(receivedBytes != null) processResponse(response);
                } catch (System.Exception) { }
            }
        }

        /// <summary>
        /// Handle individual packets
        /// </summary>
        /// <param name="message">The message content</param>
        private void processResponse(string message) {

            // Any datagram at all, even an unrecognised one, marks the driver enabled and resets
            // the silence clock that process compares against its one-second and three-second
            // limits.
            isEnabled = true;
            lastConnectTimeFind = DateTime.Now;

            // Messages with the same prefix that process sends as its probe are handled whole,
            // before the split on colons.
            if (message.StartsWith(NetworkConverter.AttachTemplate(50823))) {
                processHelo(message);
                return;
            }
            // The field before the first colon selects the handler. A message with no colon
            // produces a single field and is ignored.
            string[] vals = message.Split(':');
            if (vals != null && vals.Length > 1) {
                string act = vals[0];

                // This prefix matches the reply that processHelo sends, and it only ensures the
                // driver is enabled.
                if (act == NetworkConverter.AttachTemplate(50832)) {
                    if (isEnabled == false) isEnabled = true;
                } else if (act == NetworkConverter.AttachTemplate(50841)) {
                    // The argument is kept as addCategory and shown in the status texts built by
                    // updateDisplay and CopyActivator.
                    addCategory = vals[1];
                } else if (act == NetworkConverter.AttachTemplate(50858)) {
                    checkDevice(vals[1]);
                } else if (act == NetworkConverter.AttachTemplate(50873)) {
                    bool valid;
                    // The constructor registers the new card itself through FreeNode, so the
                    // reference is not kept here. valid is false when the prefix or the type id is
                    // not recognised.
                    new ActionContext(message, out valid);
                    if (valid) {
                        // The hardware list is rebuilt after any accepted announcement, including
                        // a repeat announcement of a serial that is already known.
                        updateHardwareEntries();
                    }
                } else if (act == NetworkConverter.AttachTemplate(50896)) {
                    // queryPower handles the digital input messages.
                    queryPower(message);
                } else if (act == NetworkConverter.AttachTemplate(50901)) {
                    // requestConnection handles single analog values.
                    requestConnection(message);
                } else if (act == NetworkConverter.AttachTemplate(50906)) {
                    // postHardwareEntries only queues key presses. Each refresh call dequeues at
                    // most one of them.
                    postHardwareEntries(message);
                }
            }
        }

        /// <summary>
        /// Handle health request messages
        /// </summary>
        /// <param name="message">The message content</param>
        private void processHelo(string message) {
            // DeployStub returns the serial found by its pattern, or 0, and refreshes the
            // last-heard time of the card with that serial.
            int serial = ActionContext.DeployStub(message);
            if (serial != 0) {
                // The reply joins a prefix, the serial and the same separator template that is
                // used to build the input keys.
                toErrorListener(NetworkConverter.AttachTemplate(50832) + serial + NetworkConverter.AttachTemplate(12210));
            }
        }

        /// <summary>
        /// Sends a message to the cards
        /// </summary>
        /// <param name="message">The message content</param>
        internal void toErrorListener(string message) {
            // Outgoing text is logged only at the Full log level, which matches the receive side.
            if (DiskSet.instance.configuration.namesAvailable == BeldaLor.Log.LogLevelEnum.Full) {
                BeldaLor.Log.log(driver, NetworkConverter.AttachTemplate(50911) + message, false);
            }
            byte[] data = System.Text.Encoding.ASCII.GetBytes(message);
            // The endpoint is parsed from the current host and port on every send, so a change to
            // either property takes effect on the next message. A parse failure throws to the
            // caller.
            var endp = new System.Net.IPEndPoint(System.Net.IPAddress.Parse(hostname), Int32.Parse(port));
            // Without a socket the message is silently dropped after logging.
            if (eth != null) {
                eth.Send(data, data.Length, endp);
            }
        }

        /// <summary>
        /// Builds the tree node shown in the status view
        /// </summary>
        /// <returns>The root node</returns>
        public TreeNode identification() {
            TreeNode root = new TreeNode(NetworkConverter.AttachTemplate(50916));
            // The status node's Tag points back to the root that holds it.
            myYourTree.Tag = root;
            root.Nodes.Add(myYourTree);
            return root;
        }

        /// <summary>
        /// Asks an unknown device to announce itself
        /// </summary>
        /// <param name="message">The message content</param>
        private void checkDevice(string message) {
            int serial;
            // QuoteImage returns three strings, and the third capture group is taken as the
            // serial. If the pattern does not match, the field is empty, TryParse fails and serial
            // is 0.
            bool success = int.TryParse(ActionContext.QuoteImage(message)[2], out serial);
            // The request is sent for any serial not yet registered, including 0 when the parse
            // failed.
            if (!ActionContext.ViewResource(serial)) {
                toErrorListener(NetworkConverter.AttachTemplate(50939) + serial);
            }
        }

        /// <summary>
        /// Returns the names of the known devices
        /// </summary>
        /// <returns>Returns a list of device names</returns>
        public IEnumerable<string> buildHardwareList() {
            if (ActionContext.EditPane.Count() > 0) {
                // AttachRegistry is lazy and keeps the devices lock held while the caller
                // enumerates.
                return ActionContext.AttachRegistry();
            }
            // When no card is registered, the result is an empty array rather than null.
            return new string[] { };
        }

        /// <summary>
        /// Handle the closing of events
        /// </summary>
        public void close() {
            foreach (ActionContext device in ActionContext.EditPane.Values) {
                // Blanks the displays and outputs of every registered card before the host is told
                // that the hardware changed.
                device.clearOutputs();
            }
            Hal.instance.notifyHardwareChanged();
        }

        /// <summary>
        /// Fast process to interact with emulator
        /// </summary>
        public void fastProcess() {
        }

        /// <summary>
        /// Check hardware processing entries
        /// </summary>
        /// <returns>Returns boolean flag expressing present state</returns>
        public bool hardwareReady() {
            // The driver reports itself ready at all times, whether or not any card is connected.
            return true;
        }

        /// <summary>
        /// Standard process to interact with emulator
        /// </summary>
        public void process() {
            if (eth == null) {
                // A driver whose socket could not be created only logs this error on its status
                // node each cycle.
                BeldaLor.Log.log(myYourTree, driver, NetworkConverter.AttachTemplate(50962), true);
                return;
            }
            
            // Pending datagrams are processed first, so lastConnectTimeFind already reflects them
            // before the time checks below.
            connect();
            DateTime now = DateTime.Now;
            // After more than one second of silence a probe is sent on every call until something
            // answers. lastConnectTimeFind starts at DateTime.MinValue, so the first call always
            // probes.
            if (now.CompareTo(lastConnectTimeFind.AddSeconds(1)) > 0)
            {
                toErrorListener(NetworkConverter.AttachTemplate(50823));
            }

            now = DateTime.Now;
            // After more than three seconds of silence an enabled driver is disabled, every card
            // is dropped by replacing the registry, and the now empty hardware list is published.
            if (now.CompareTo(lastConnectTimeFind.AddSeconds(3)) > 0)
            {
                if (isEnabled) {
                    isEnabled = false;
                    ActionContext.QuoteWindow();

                    updateHardwareEntries();
                }
            }

            // Keep-alives and device refresh run only while the driver is enabled.
            if (isEnabled == false)
                return;
            now = DateTime.Now;
            // emergencyTimer is reset five seconds ahead after each pass, so this block runs at
            // most once every five seconds.
            if (now.CompareTo(emergencyTimer) > 0) {
                // Cards whose last announcement or health reply is more than five seconds old are
                // removed, and the list is rebuilt only if ClearStore actually removed any.
                if ((ActionContext.EditPane.Count() > 0) && ActionContext.EditPane.Values.Any(device => !device.GenerateAssistant)) {
                    if (ActionContext.ClearStore()) {
                        updateHardwareEntries();
                    }
                }

                // Sent every five seconds while enabled. The cards' replies reach processHelo,
                // which refreshes their last-heard times.
                toErrorListener(NetworkConverter.AttachTemplate(50989));
                emergencyTimer = DateTime.Now.AddSeconds(5);
            }
            // Only cards of the integrated types are refreshed, which covers key queue handling
            // and the light test brightness cycle.
            foreach (ActionContext device in ActionContext.RegisterReference) {
                device.refresh();
            }

        }


        /// <summary>
        /// Rebuild the hardware entries
        /// </summary>
        private void updateHardwareEntries() {
            // The list is rebuilt from scratch on every call. getHardwareEntries returns this same
            // list object.
            hardwareEntries.Clear();
            foreach (ActionContext device in ActionContext.EditPane.Values)
            {
                // Keys count as inputs. For example, 16 digital inputs and 8 keys give 24 inputs.
                int inputCount = device.namesHandle.digitalInputs + device.namesHandle.keys;
                int outputCount = device.namesHandle.digitalOutputs;
                int hasAnalog = device.namesHandle.analogInputs;
                // The encoder limit is one below the digital input count, so 32 inputs give 31,
                // and a card with no inputs gives -1.
                int maxEnc = device.namesHandle.digitalInputs - 1;
                // Only stepper and servo card types are flagged as having gauges.
                bool hasServos = device.propStoreMap == ActionContext.deviceTypeEnum.USBStepper || device.propStoreMap == ActionContext.deviceTypeEnum.USBServos;
                
                // Power is always reported false. Backlight is reported only for cards with
                // display digits.
                bool power = false;
                bool backLight = device.namesHandle.digits > 0;

                // Cards of the integrated types are left out. They are driven through the global
                // entity mappings instead of plain addresses.
                if (!device.namesInitialized)
                {
                    
                    // The entry carries the type name and the serial as text, and the serial is
                    // what getAllIndicator later parses back.
                    hardwareEntries.Add(new HardwareEntry(device.generatorAvailable, filterSet, device.parentNames.ToString(), inputCount, outputCount, hasServos, power, backLight, hasAnalog, maxEnc));
                }
            }
            Hal.instance.notifyHardwareChanged();
            updateDisplay();
        }

        /// <summary>
        /// Display status updates
        /// </summary>
        private void updateDisplay() {
            TreeNode displayNode = myYourTree;
            string displayClass = driver;
            string displayMessage;

            if(active == true) {
                // While active, the text combines addCategory with either an empty-state template
                // or the number of registered cards.
                displayMessage = NetworkConverter.AttachTemplate(51012) + addCategory + NetworkConverter.AttachTemplate(1482)
               + (ActionContext.EditPane.Count() == 0 ? NetworkConverter.AttachTemplate(51078) : String.Format(NetworkConverter.AttachTemplate(51023), ActionContext.EditPane.Count()));
            } else {
                // While inactive, the text shows the host and port the driver is trying to reach.
                displayMessage = String.Format(NetworkConverter.AttachTemplate(51113), hostname, port);
            }

            // The last flag is !active, the same position in which process passes true when the
            // socket is missing.
            BeldaLor.Log.log(displayNode, displayClass, displayMessage, !active);
        }

        /// <summary>
        /// Event listener handling dim mode changes
        /// </summary>
        /// <param name="mode"></param>
        public void setDimMode(bool mode) {
        }

        /// <summary>
        /// Event listener handle light intensity changes
        /// </summary>
        /// <param name="indicatorIntensities"></param>
        public void setIndicatorIntensities(Dictionary<IndicatorColor, int[]> indicatorIntensities) {
        }

        /// <summary>
        /// Event listener handle light test notices
        /// </summary>
        /// <param name="test"></param>
        public void setLightTest (bool test) {
            // Only a change is acted on, so repeated notices with the same value send nothing.
            if (lightTest != test) {
                lightTest = test;
                foreach (ActionContext device in ActionContext.EditPane.Values) {
                    // Only cards of the integrated types receive the display test pattern.
                    if(device.namesInitialized == true) device.CloseSymbol(test);
                }
            }
        }

        /// <summary>
        /// Event listener handle power state requests
        /// </summary>
        /// <param name="address"></param>
        /// <param name="power"></param>
        /// <param name="backLight"></param>
        public void setPowerEnable(HardwareAddress address, bool power, bool backLight) {
        }

        /// <summary>
        /// Maintain switch positions of intercepted input events
        /// </summary>
        /// <param name="message"></param>
        private void queryPower(string message) {
            // The message must have exactly three colon fields: the command, the serial, and a
            // list of items separated by ';'. Anything else is ignored.
            string[] vals = message.Split(':');

            if (vals.Length != 3) return;//bounds checking

            int inputMain;
            // An unparsable serial becomes 0 and is still used.
            bool success1 = int.TryParse(vals[1], out inputMain);
            string[] vals2 = vals[2].Split(';');

            if (vals2 == null || vals2.Length == 0) return;

            foreach (string set in vals2) {
                // Only items containing this template are used. Each used item is read as port
                // then value, split on commas, so an item whose first two fields are 5 and 1 gives
                // port 5 and value 1.
                if (set.Contains(NetworkConverter.AttachTemplate(24807))) {
                    bool success2 = int.TryParse(set.Split(',')[0], out int old);
                    // An item without a comma throws here. The catch in connect absorbs it, and
                    // the rest of the message is lost.
                    bool success3 = int.TryParse(set.Split(',')[1], out int _old);
                    // The values are stored as digital states, where zero is off and any other
                    // number is on.
                    handleConnection(inputMain, old, _old, true);
                    // The same serial, port and on/off state are also forwarded to
                    // DiskScope.FindSelection.
                    DiskScope.FindSelection(inputMain.ToString(), old, _old != 0 ? true : false);
                }
            }
        }

        /// <summary>
        /// Process analog input values
        /// </summary>
        /// <param name="message"></param>
        private void requestConnection(string message) {
            // Everything after the first ';' is discarded before the fields are read.
            message = message.Split(';')[0];
            // The expected layout is command, serial, and then port and value joined by a comma.
            // For example, 'cmd:1234:3,200' gives serial 1234, port 3 and value 200.
            string[] vals = message.Split(':');
            int serial, port, value;
            bool success1 = int.TryParse(vals[1], out serial);
            bool success2 = int.TryParse(vals[2].Split(',')[0], out port);
            bool success3 = int.TryParse(vals[2].Split(',')[1], out value);
            // The values are stored as analog, with no zero or non-zero reduction.
            handleConnection(serial, port, value, false);
        }

        /// <summary>
        /// Stores an input value and notifies the core
        /// </summary>
        /// <param name="serial">Serial number of device</param>
        /// <param name="port">Port reference of device</param>
        /// <param name="value">The input value</param>
        /// <param name="digital">Digital input flag</param>
        private void handleConnection(int serial, int port, int value, bool digital) {
            // The key is the serial, the separator template and the port. getInput, getAnalogInput
            // and CloseView build their keys the same way.
            string key = serial + NetworkConverter.AttachTemplate(12210) + port;

            if (digital) {
                // The host is notified only the first time a key is seen or when its on/off state
                // flips. A change from 1 to 2 counts as no change because both are on.
                if (!events.ContainsKey(key) || (events[key] ? 1 : 0) != (value != 0 ? 1 : 0)) {
                    events[key] = value != 0;
                    // The raw value is passed on, not the stored boolean.
                    Hal.instance.notifyInput(new HardwareAddress(filterSet, serial.ToString(), port), value);
                    // Every reported digital change also passes the card's serial to
                    // CommandSerializer, when that instance exists.
                    if (CommandSerializer.instance != null) CommandSerializer.instance.DisableDisk(serial);
                }
            } else {
                // Analog values notify on any difference, including a change of one unit.
                if (!inputs.ContainsKey(key) || inputs[key] != value) {
                    inputs[key] = value;
                    Hal.instance.notifyInputAnalog(new HardwareAddress(filterSet, serial.ToString(), port), null, value);
                }
            }
        }


        /// <summary>
        /// Queue key presses
        /// </summary>
        /// <param name="message">The message content</param>
        private void postHardwareEntries(string message) {
            // Everything after the first ';' is dropped. The rest is command, serial and port, and
            // unparsable numbers become 0.
            message = message.Split(';')[0];
            string[] vals = message.Split(':');
            int serial, port;
            bool success1 = int.TryParse(vals[1], out serial);
            bool success2 = int.TryParse(vals[2], out port);
            Queue<int[]> hm = deviceRequestQueue;
            // The queue is locked because processKeyQueue dequeues from it under the same lock.
            lock (hm) { hm.Enqueue(new int[] { serial, port }); }
        }

        /// <summary>
        /// Builds a status text of the devices
        /// </summary>
        /// <returns>The status text</returns>
        public string CopyActivator() {
            // The header depends on isEnabled. When disabled, any registered cards are still
            // listed after it.
            string text = !isEnabled ? NetworkConverter.AttachTemplate(51193) : NetworkConverter.AttachTemplate(51164) + addCategory + NetworkConverter.AttachTemplate(9487);
            // An enabled driver with no cards returns early with an explanatory suffix.
            if (ActionContext.EditPane.Count() == 0 && isEnabled) {
                return text + NetworkConverter.AttachTemplate(51228);
            }
            foreach (ActionContext device in ActionContext.EditPane.Values) {
                text += NetworkConverter.AttachTemplate(51269);
                text += string.Format(NetworkConverter.AttachTemplate(51407), device.parentNames) + NetworkConverter.AttachTemplate(9487);
                // The type name is looked up in syncObject. A type with no entry would give a
                // default struct with a null name, which string.Format prints as empty.
                ActionContext.DomainList domain = ActionContext.syncObject.Where(entry => entry.type == device.propStoreMap).FirstOrDefault();
                text += string.Format(NetworkConverter.AttachTemplate(51444), domain.name) + NetworkConverter.AttachTemplate(9487);
                text += NetworkConverter.AttachTemplate(51477);
                // Reflection lists every public property of the card's SelectionSet with its
                // value, so a property added there also appears here.
                foreach (PropertyInfo property in device.namesHandle.GetType().GetProperties()) {
                    text += string.Format(NetworkConverter.AttachTemplate(51562), property.Name, property.GetValue(device.namesHandle, null)) + NetworkConverter.AttachTemplate(9487);
                }
            }
            return text;
        }

        /// <summary>
        /// Do main value
        /// </summary>
        /// <returns>Returns a set of values</returns>
        public IEnumerable<HardwareEntry> getHardwareEntries() {
            // The field list itself is returned, not a copy, and updateHardwareEntries clears and
            // refills that same list.
            return hardwareEntries;
        }

        /// <summary>
        /// Registers the encoders of the mapping
        /// </summary>
        /// <param name="mapping"></param>
        public void setMapping(Dictionary<IOElement, HardwareAddress[]> mapping) {
            // Only encoder elements matter. Each non-null address mapped to one is registered with
            // DiskScope.CheckActivator, and all other element types are ignored.
            if (mapping != null) {
                foreach (IOElement element in mapping.Keys) {
                    if (element.getType() == IOElementType.ENCODER) {
                        foreach (HardwareAddress address in mapping[element]) {
                            if (address != null) {
                                DiskScope.CheckActivator(address);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a digital input state
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public bool? getInput(HardwareAddress address) {
            string key = address.serial + NetworkConverter.AttachTemplate(12210) + address.port;
            // null means no digital message has arrived yet for this serial and port.
            if (!events.ContainsKey(key)) {
                return null;
            }
            return events[key];
        }

        /// <summary>
        /// Returns an analog input scaled to a range
        /// </summary>
        /// <param name="address"></param>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <returns></returns>
        public int? getAnalogInput(HardwareAddress address, int min, int max) {
            int? value = getAnalogInput(address);
            if (value.HasValue) {
                // The raw value is taken as running from 0 to 255. For example, with min 0, max
                // 100 and a raw value of 128, 128 / 255 * 100 is about 50.2, which rounds to 50.
                // Values above 255 are not clamped.
                return (int)Math.Round(min + value.Value / 255d * (max - min));
            }
            return null;
        }

        /// <summary>
        /// Returns an analog input value
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public int? getAnalogInput(HardwareAddress address) {
            string key = address.serial + NetworkConverter.AttachTemplate(12210) + address.port;
            // null means no analog message has arrived for this key.
            if (!inputs.ContainsKey(key)) {
                return null;
            }
            return inputs[key];
        }

        /// <summary>
        /// Returns the encoder steps
        /// </summary>
        /// <param name="address"></param>
        /// <returns></returns>
        public int? getEncoder(HardwareAddress address) {
            // Returns null when DiskScope has no encoder registered for this serial and port.
            DiskScope encoder = DiskScope.LoadMethod(address.serial, address.port);
            if (encoder == null) {
                return null;
            }
            // The step count from the encoder is returned with its sign flipped.
            return -encoder.AddMenu();
        }

        public void setOutput(HardwareAddress address, LCDContent value) {
        }

        /// <summary>
        /// Any state other than OFF, whatever its colour, is sent as 1.
        /// </summary>
        public void setOutput(HardwareAddress address, IndicatorState state, IndicatorColor color) {
            setOutput(address, state != IndicatorState.OFF);
        }

        public void setOutput(HardwareAddress address, bool value) {
            setOutput(address, value ? 1d : 0d);
        }

        public void setOutput(HardwareAddress address, double value) {
            // An address with no element type is treated as an indicator, and the passed address
            // object itself is changed.
            if (!address.ElementType.HasValue) {
                address.ElementType = IOElementType.INDICATOR;
            }
            writeOutput(address, value);
        }

        /// <summary>
        /// Sends an output value to a card
        /// </summary>
        /// <param name="address"></param>
        /// <param name="value"></param>
        private void writeOutput(HardwareAddress address, double value) {
            // Outputs for serials that are not registered are ignored. The serial must be numeric,
            // because int.Parse throws on anything else.
            if (ActionContext.EditPane.Count == 0 || !ActionContext.EditPane.ContainsKey(int.Parse(address.serial))) {
                return;
            }
            string prefix = null;
            // The value is truncated toward zero, so 2.9 is sent as 2.
            string text = ((int)value).ToString();
            ActionContext.deviceTypeEnum type = ActionContext.EditPane[int.Parse(address.serial)].propStoreMap;
            if (address.ElementType.HasValue) {
                switch (address.ElementType.Value) {
                    case IOElementType.GAUGE:
                        // Gauge outputs are sent only for servo or stepper cards. Other card types
                        // get a null prefix and nothing is sent.
                        prefix = type == ActionContext.deviceTypeEnum.USBServos ? NetworkConverter.AttachTemplate(51586) : type == ActionContext.deviceTypeEnum.USBStepper ? NetworkConverter.AttachTemplate(51579) : null;
                        break;
                    case IOElementType.INDICATOR:
                        prefix = NetworkConverter.AttachTemplate(51593);
                        break;
                    case IOElementType.NUMERICAL:
                        prefix = NetworkConverter.AttachTemplate(51598);
                        break;
                }
            }
            // Element types other than gauge, indicator and numerical leave the prefix null, and
            // no command is sent.
            if (prefix != null) {
                // This four-field template, filled with prefix, serial, port and value, is the
                // generic command format used throughout the file.
                toErrorListener(string.Format(NetworkConverter.AttachTemplate(51605), prefix, address.serial, address.port, text));
            }
        }

        /// <summary>
        /// Returns the addresses of all indicator outputs
        /// </summary>
        /// <returns></returns>
        public IEnumerable<HardwareAddress> getAllIndicator() {
            foreach (HardwareEntry entry in getHardwareEntries()) {
                // Entries flagged as gauge, which are the servo and stepper cards, contribute no
                // indicator addresses.
                if (entry.gauge) continue;
                int firstOutput = ActionContext.EditPane[int.Parse(entry.serialID)].namesHandle.initialDigitalOutput;
                // Ports count up from the card's first output. A card starting at 8 with 4 outputs
                // yields ports 8, 9, 10 and 11.
                for (int i = 0; i < entry.outputs; i++) {
                    yield return new HardwareAddress(filterSet, entry.serialID, firstOutput + i);
                }
            }
        }

        /// <summary>
        /// Returns the value of a global entity
        /// </summary>
        /// <param name="globalEntity"></param>
        /// <returns></returns>
        public int? getGlobalInput(GlobalEntityId globalEntity) {
            // The host's id is cast straight to the local enum, so both enums must share their
            // numeric values.
            return ActionContext.CloseView((ObdeTro.GlobalEntityEnum)globalEntity.GetId());
        }

        /// <summary>
        /// Handle generic interface parameters
        /// </summary>
        /// <param name="globalEntity"></param>
        /// <param name="state"></param>
        public void setGlobalOutput(GlobalEntityId globalEntity, IndicatorState state) {
            GlobalEntityEnum entity = (GlobalEntityEnum)globalEntity.GetId();
            // Each registered card receives the call, but the mapping looked up inside carries its
            // own serial, so the commands sent do not depend on which card the loop is on.
            foreach (ActionContext device in ActionContext.EditPane.Values) {
                device.IncreaseQueue(entity, state);
            }
        }

        /// <summary>
        /// Handle generic interface parameters
        /// </summary>
        /// <param name="globalEntity"></param>
        /// <param name="value"></param>
        public void setGlobalOutput(GlobalEntityId globalEntity, double value) {
            GlobalEntityEnum entity = (GlobalEntityEnum)globalEntity.GetId();
            foreach (ActionContext device in ActionContext.EditPane.Values) {
                device.IncreaseQueue(entity, value);
            }
        }

        /// <summary>
        /// Handle generic value associations
        /// </summary>
        /// <param name="globalEntity"></param>
        /// <param name="value"></param>
        public void setGlobalGate(GlobalEntityId globalEntity, bool value) {
            GlobalEntityEnum entity = (GlobalEntityEnum)globalEntity.GetId();
            // Only the speed warning entities have an effect, as the flags read by blinkLoop.
            foreach (ActionContext device in ActionContext.EditPane.Values) {
                device.ProcessDirectory(entity, value);
            }
        }

        public void setGlobalGauge(GlobalEntityId globalEntity, double value) {
        }

        public void setGlobalGaugePower(GlobalEntityId entity, bool hasPower, bool backLight) {
        }

        /// <summary>
        /// A connected interface card
        /// </summary>
        public sealed partial class ActionContext {
            /// <summary>
            /// ActionContext fields: parentNames holds the card's serial, which is its key in
            /// devices and the serial field of every command it sends. generatorAvailable is the
            /// type name and namesAvailable is the display name.
            /// </summary>
            public int parentNames;
            public string generatorAvailable;
            public string namesAvailable;
            /// <summary>
            /// True for the integrated types. It decides whether the card is refreshed, gets the
            /// light test pattern, and is left out of the hardware list.
            /// </summary>
            public bool namesInitialized;
            private int status;
            private bool primaryFlash;
            private bool secondaryFlash;
            /// <summary>
            /// Time the card was last heard from, used by GenerateAssistant for the five-second
            /// timeout.
            /// </summary>
            public DateTime keywordsCount;
            public SelectionSet namesHandle;
            public deviceTypeEnum propStoreMap;
            /// <summary>
            /// State of the light test brightness sweep that refresh runs, starting at 99 and
            /// rising.
            /// </summary>
            private bool dimmingDown;
            private int brightness = 99;
            /// <summary>
            /// Card types treated as integrated panels rather than generic I/O boards.
            /// </summary>
            private deviceTypeEnum[] integratedTypes = new deviceTypeEnum[] { deviceTypeEnum.MCPV1, deviceTypeEnum.MCPV2V3, deviceTypeEnum.EFIS737, deviceTypeEnum.USBKeys, deviceTypeEnum.FMC737, deviceTypeEnum.USBAudioPanel, deviceTypeEnum.ATC, deviceTypeEnum.COM, deviceTypeEnum.NAV, deviceTypeEnum.ADF, deviceTypeEnum.USBEngineFire, deviceTypeEnum.USBPedestal737 };

            public ActionContext(string message, out bool valid) {
                // A message without the announcement prefix is rejected before any field is
                // parsed.
                if (!message.StartsWith(NetworkConverter.AttachTemplate(222006))) {
                    valid = false;
                    return;
                }
                string[] parts = message.Split(':');
                // The third field must be a type id listed in syncObject. RMP320, CHRONO, USBDim
                // and USBStepper have no entry there, so announcements with those ids are
                // rejected. A non-numeric field throws.
                int typeId = int.Parse(parts[2]);
                if (typeId == 0 || !syncObject.Any(entry => entry.typeId == typeId)) {
                    valid = false;
                    return;
                }
                parentNames = int.Parse(parts[1]);
                propStoreMap = syncObject.Where(entry => entry.typeId == typeId).FirstOrDefault().type;
                generatorAvailable = syncObject.Where(entry => entry.typeId == typeId).FirstOrDefault().name;
                // The display name is formatted from the type name and the serial, and
                // buildHardwareList returns it.
                namesAvailable = string.Format(NetworkConverter.AttachTemplate(222031), generatorAvailable, parentNames);
                // SelectionSet reads fields 3 to 13, so a valid announcement needs at least 14
                // colon-separated fields.
                namesHandle = new SelectionSet(message);
                keywordsCount = DateTime.Now;
                valid = true;
                namesInitialized = integratedTypes.Contains(propStoreMap);
                // Sends the configured brightness to the card before it is registered.
                RemoveTreeNode();
                // FreeNode adds the card only if its serial is new. A repeat announcement builds
                // this object, but the card registered earlier stays in the dictionary.
                FreeNode(this);
                BeldaLor.Log.log(StubLoader.filterSet, NetworkConverter.AttachTemplate(222058) + namesAvailable, false);
            }

            /// <summary>
            /// Static wiring tables shared by all cards. getMapping searches the input, indicator
            /// and display tables in that order, auxiliary mappings are reached only through
            /// getAuxiliaryMapping, and key mappings only through processKeyQueue.
            /// </summary>
            private static Dictionary<GlobalEntityEnum, MethodConverter> inputMappings = new Dictionary<GlobalEntityEnum, MethodConverter>();
            private static Dictionary<GlobalEntityEnum, MethodConverter> displayMappings = new Dictionary<GlobalEntityEnum, MethodConverter>();
            private static Dictionary<GlobalEntityEnum, MethodConverter> indicatorMappings = new Dictionary<GlobalEntityEnum, MethodConverter>();
            private static Dictionary<GlobalEntityEnum, MethodConverter> auxiliaryMappings = new Dictionary<GlobalEntityEnum, MethodConverter>();
            private static Dictionary<GlobalEntityEnum, MethodConverter> keyMappings = new Dictionary<GlobalEntityEnum, MethodConverter>();
            /// <summary>
            /// Static registry of cards by serial. QuoteWindow swaps it for a new empty dictionary.
            /// </summary>
            private static Dictionary<int, ActionContext> devices = new Dictionary<int, ActionContext>();

            /// <summary>
            /// Catalogue of accepted card types and their display names. Each entry's typeId equals
            /// the enum value, which is what announcements carry.
            /// </summary>
            public static List<DomainList> syncObject = new List<DomainList>() {
                new DomainList(deviceTypeEnum.USBExpansion, NetworkConverter.AttachTemplate(222095)),
                new DomainList(deviceTypeEnum.USBOutputs, NetworkConverter.AttachTemplate(222122)),
                new DomainList(deviceTypeEnum.EFIS737, NetworkConverter.AttachTemplate(30462)),
                new DomainList(deviceTypeEnum.USBDCMotorplus, NetworkConverter.AttachTemplate(222145)),
                new DomainList(deviceTypeEnum.MCPV2V3, NetworkConverter.AttachTemplate(222180)),
                new DomainList(deviceTypeEnum.MCPV1, NetworkConverter.AttachTemplate(222205)),
                new DomainList(deviceTypeEnum.USBKeys, NetworkConverter.AttachTemplate(222218)),
                new DomainList(deviceTypeEnum.FMC737, NetworkConverter.AttachTemplate(222235)),
                new DomainList(deviceTypeEnum.USBServos, NetworkConverter.AttachTemplate(222250)),
                new DomainList(deviceTypeEnum.USBRelays, NetworkConverter.AttachTemplate(222271)),
                new DomainList(deviceTypeEnum.USBDCMotor, NetworkConverter.AttachTemplate(222292)),
                new DomainList(deviceTypeEnum.USBAudioPanel, NetworkConverter.AttachTemplate(222317)),
                new DomainList(deviceTypeEnum.ATC, NetworkConverter.AttachTemplate(222348)),
                new DomainList(deviceTypeEnum.COM, NetworkConverter.AttachTemplate(222375)),
                new DomainList(deviceTypeEnum.NAV, NetworkConverter.AttachTemplate(222402)),
                new DomainList(deviceTypeEnum.ADF, NetworkConverter.AttachTemplate(222429)),
                new DomainList(deviceTypeEnum.USBEngineFire, NetworkConverter.AttachTemplate(222456)),
                new DomainList(deviceTypeEnum.USBPedestal737, NetworkConverter.AttachTemplate(222485))
            };

            /// <summary>
            /// Devices with integrated displays
            /// </summary>
            public static ActionContext[] RegisterReference {
                get {
                    // Returns a snapshot array, so later changes to the registry do not affect a
                    // loop over it.
                    return devices.Values.Where(device => device.namesInitialized).ToArray();
                }
            }

            /// <summary>
            /// All known devices by serial
            /// </summary>
            public static Dictionary<int, ActionContext> EditPane {
                get {
                    // The live dictionary is returned without a lock, and callers enumerate it
                    // directly.
                    return devices;
                }
            }

            private static MethodConverter getMapping(GlobalEntityEnum entity) {
                // If an entity appears in several tables, the input table wins, then the indicator
                // table, then the display table.
                if (inputMappings.ContainsKey(entity)) {
                    return inputMappings[entity];
                }
                if (indicatorMappings.ContainsKey(entity)) {
                    return indicatorMappings[entity];
                }
                if (displayMappings.ContainsKey(entity)) {
                    return displayMappings[entity];
                }
                return null;
            }

            public void ProcessDirectory(GlobalEntityEnum entity, bool value) {
                // Underspeed sets primaryFlash and overspeed sets secondaryFlash. All other
                // entities are ignored.
                if (entity == GlobalEntityEnum.G_MCP_IAS_UNDERSPEED) {
                    primaryFlash = value;
                    return;
                }
                if (entity == GlobalEntityEnum.G_MCP_IAS_OVERSPEED) {
                    secondaryFlash = value;
                }
            }

            /// <summary>
            /// Returns the value of an input entity
            /// </summary>
            /// <param name="entity"></param>
            /// <returns></returns>
            public static int? CloseView(GlobalEntityEnum entity) {
                // The first populated field decides how the value is read, in this order: a
                // multi-part switch in dataAvailable, an analog port in messageHandle, an encoder
                // in namesAvailable, a single switch in activeMessage, a stepping selector in
                // nodeAvailable with addressCollection, and otherwise a position table.
                MethodConverter variable = getMapping(entity);
                if (variable == null) return null;

                string key = "";
                if (variable.dataAvailable != null) {
                    int?[] values = new int?[variable.dataAvailable.Length];
                    int index = 0;
                    foreach (MethodConverter part in variable.dataAvailable) {
                        key = part.parentNames + NetworkConverter.AttachTemplate(12210) + part.activeMessage;
                        if (deviceDriver.events.ContainsKey(key)) {
                            // A switch that is on reads 1 and off reads 0, and the two are swapped
                            // when managerLength is set.
                            values[index] = deviceDriver.events[key] ? variable.managerLength ? 0 : 1 : variable.managerLength ? 1 : 0;
                        } else {
                            // The whole result is null as soon as any part has not been reported
                            // yet.
                            return null;
                        }
                        index++;
                    }
                    // When all parts agree, that shared value is returned. Otherwise activePath is
                    // the fallback, so two parts reading 1 and 0 give activePath.
                    if (values.ToList().All(value => value == values[0])) {
                        return values[0];
                    }
                    return variable.activePath;
                }

                if (variable.messageHandle.HasValue) {
                    key = variable.parentNames + NetworkConverter.AttachTemplate(12210) + variable.messageHandle;
                    if (deviceDriver.inputs.ContainsKey(key)) {
                        // The raw analog value is returned unscaled.
                        return deviceDriver.inputs[key];
                    }
                    return null;
                }

                if (variable.namesAvailable.HasValue) {
                    // The barometric minimums return null while the minimums mode reads 1, and the
                    // radio minimums return null while it reads 0, so only the selected kind
                    // moves.
                    if (entity == GlobalEntityEnum.E_EFIS_CAPT_MINIMUMS_BARO || entity == GlobalEntityEnum.E_EFIS_FO_MINIMUMS_BARO) {
                        if (CloseView(GlobalEntityEnum.S_EFIS_MINIMUMS_MODE) == 1) return null;
                    }
                    if (entity == GlobalEntityEnum.E_EFIS_CAPT_MINIMUMS_RADIO || entity == GlobalEntityEnum.E_EFIS_FO_MINIMUMS_RADIO) {
                        if (CloseView(GlobalEntityEnum.S_EFIS_MINIMUMS_MODE) == 0) return null;
                    }
                    DiskScope encoder = DiskScope.LoadMethod(variable.parentNames.ToString(), variable.namesAvailable.Value);
                    if (encoder == null) return null;

                    bool accelerated = false;
                    int gain = 1;
                    // Integer division by parentMessage, which defaults to 1. A raw count of 7
                    // with a divisor of 4 gives 1 step.
                    int steps = encoder.AddMenu() / variable.parentMessage;
                    // Acceleration: each call with movement increments the counter, and once it
                    // exceeds clicks the steps are multiplied by gain. A call with no movement
                    // resets the counter. With clicks 3 and gain 10, the fourth moving call in a
                    // row returns ten times its steps.
                    if (variable.namesHandle != null) {
                        if (steps != 0) {
                            variable.namesHandle.counter++;
                            if (variable.namesHandle.counter > variable.namesHandle.clicks) {
                                accelerated = true;
                                gain = variable.namesHandle.gain;
                            }
                        } else {
                            variable.namesHandle.counter = 0;
                        }
                    }
                    steps = accelerated ? steps * gain : steps;
                    // The altitude direction entity maps movement to a code: 1 for negative steps,
                    // 2 for positive steps, 0 for none.
                    if (entity == GlobalEntityEnum.E_MCP_ALT_DIRECTION) {
                        if (steps < 0) return 1;
                        if (steps > 0) return 2;
                        return 0;
                    }
                    // Steps are returned with their sign kept when managerLength is set, and
                    // flipped otherwise.
                    return variable.managerLength ? steps : -steps;
                }

                if (variable.activeMessage.HasValue) {
                    key = variable.parentNames + NetworkConverter.AttachTemplate(12210) + variable.activeMessage;
                    if (deviceDriver.events.ContainsKey(key)) {
                        // Same on/off mapping and managerLength swap as the multi-part case.
                        return deviceDriver.events[key] ? variable.managerLength ? 0 : 1 : variable.managerLength ? 1 : 0;
                    }
                    return null;
                }

                if (variable.nodeAvailable.HasValue) {
                    if (variable.addressCollection.HasValue) {
                        // Both the direction entity and the enabling switch must have input
                        // mappings, otherwise the result is null.
                        if (!inputMappings.ContainsKey(variable.nodeAvailable.Value) || !inputMappings.ContainsKey(variable.addressCollection.Value)) {
                            return null;
                        }
                        key = variable.parentNames + NetworkConverter.AttachTemplate(12210) + inputMappings[variable.addressCollection.Value].activeMessage;
                        if (!deviceDriver.events.ContainsKey(key)) {
                            return null;
                        }
                        // The index moves only while the enabling switch is on. While it is off,
                        // the current table value is returned unchanged.
                        if (deviceDriver.events[key]) {

                            int? ret = CloseView(variable.nodeAvailable.Value);
                            if (!ret.HasValue) return null;
                            if (ret > 0) {// positive
                                // The index moves one position per call in the direction of the
                                // nested entity's value and is clamped to the table. With a table
                                // of {10, 20, 30} at index 2 and a positive value, the index stays
                                // at 2 and 30 is returned.
                                variable.propStoreMap += 1;
                            } else if (ret < 0) {// negative
                                variable.propStoreMap -= 1;
                            }
                            if (variable.propStoreMap < 0) {
                                variable.propStoreMap = 0;
                            } else if (variable.propStoreMap > variable.propStoreLength.Length - 1) {
                                variable.propStoreMap = variable.propStoreLength.Length - 1;
                            }
                        }
                        return variable.propStoreLength[variable.propStoreMap];
                    }
                }
                // The position table needs one value for each switch port. Tables of different
                // lengths give null.
                if (variable.parentVersion.Length != variable.propStoreLength.Length) {
                    return null;
                }
                int? retval = 0;
                bool setToOn = false;
                // Ports marked -1 are skipped. Among the ports that are on, the last one in table
                // order sets the value.
                for (int i = 0; i < variable.parentVersion.Length; ++i) {
                    if (variable.parentVersion[i] == -1) continue;
                    key = variable.parentNames + NetworkConverter.AttachTemplate(12210) + variable.parentVersion[i];
                    if (deviceDriver.events.ContainsKey(key)) {
                        if (deviceDriver.events[key]) {
                            setToOn = true;
                            retval = variable.propStoreLength[i];
                        }
                    }
                }
                // If no port is on, the value paired with the -1 entry is used, or 0 when there is
                // none. For switch ports {4, 5, -1} and values {1, 2, 0}, port 5 on gives 2 and no
                // port on gives 0.
                if (setToOn == false) {
                    if (variable.parentVersion.Contains(-1)) {// checking if has default values
                        retval = variable.propStoreLength[Array.IndexOf(variable.parentVersion, -1)];
                    }
                }
                return retval;
            }

            /// <summary>
            /// Shows a numeric value on the displays
            /// </summary>
            /// <param name="entity"></param>
            /// <param name="value"></param>
            public void IncreaseQueue(GlobalEntityEnum entity, double value) {
                MethodConverter variable = getMapping(entity);
                if (variable == null) return;
                // Display values are ignored during the light test, so the test pattern stays up.
                if (deviceDriver.lightTest) return;

                char[] digits;
                switch (entity) {
                    case GlobalEntityEnum.GAUGE_MCP_COURSE_CAPT:
                    case GlobalEntityEnum.GAUGE_MCP_HEADING:
                    case GlobalEntityEnum.GAUGE_MCP_ALTITUDE:
                    case GlobalEntityEnum.GAUGE_MCP_COURSE_FO:
                    case GlobalEntityEnum.GAUGE_MCP_VS:
                        // Vertical speed is shown as its absolute value. The number is padded with
                        // zeros to the digit count, so a heading of 90 on five digits becomes
                        // "00090".
                        digits = (entity == GlobalEntityEnum.GAUGE_MCP_VS ? Math.Abs(value) : value).ToString().PadLeft(variable.namesInitialized, '0').ToCharArray();
                        // Character i goes to position generatorAvailable + count - 1 - i, so the
                        // leftmost character lands on the highest position. A value of -1 blanks
                        // every digit instead, and characters beyond the digit count are not sent.
                        for (int i = 0; i < variable.namesInitialized; i++) {
                            deviceDriver.toErrorListener(string.Format(NetworkConverter.AttachTemplate(51605), NetworkConverter.AttachTemplate(221743), variable.parentNames, displayMappings[entity].generatorAvailable + variable.namesInitialized - 1 - i, value == -1 ? NetworkConverter.AttachTemplate(31215) : digits[i].ToString()));
                        }
                        if (entity != GlobalEntityEnum.GAUGE_MCP_VS) return;
                        // Position 18 shows the vertical speed sign. A negative value gets the
                        // minus template, while zero, positive values and -1 get the blank
                        // template.
                        deviceDriver.toErrorListener(string.Format(NetworkConverter.AttachTemplate(51605), NetworkConverter.AttachTemplate(221743), variable.parentNames, 18, value == -1 ? NetworkConverter.AttachTemplate(31215) : value < 0 ? NetworkConverter.AttachTemplate(221750) : NetworkConverter.AttachTemplate(31215)));
                        return;
                    case GlobalEntityEnum.GAUGE_MCP_IAS:
                        // Below 100, including the blank value -1, one digit fewer is used, the
                        // last position is blanked and indicator port 20 is switched on, or off
                        // for -1. With four digits, 85 is written as "085".
                        if (value < 100) {
                            int count = variable.namesInitialized - 1;
                            digits = value.ToString().PadLeft(count, '0').ToCharArray();
                            for (int i = 0; i < count; i++) {
                                deviceDriver.toErrorListener(string.Format(NetworkConverter.AttachTemplate(51605), NetworkConverter.AttachTemplate(221743), variable.parentNames, displayMappings[entity].generatorAvailable + count - 1 - i, value == -1 ? NetworkConverter.AttachTemplate(31215) : digits[i].ToString()));
                            }
                            deviceDriver.toErrorListener(string.Format(NetworkConverter.AttachTemplate(51605), NetworkConverter.AttachTemplate(221743), variable.parentNames, displayMappings[entity].generatorAvailable + count, NetworkConverter.AttachTemplate(31215)));
                            deviceDriver.toErrorListener(string.Format(NetworkConverter.AttachTemplate(51605), NetworkConverter.AttachTemplate(51593), variable.parentNames, 20, value == -1 ? 0 : 1));
                            return;
                        }
                        // From 100 upward, the whole value goes as a single numeric command at the
                        // first display position, and port 20 is switched off.
                        deviceDriver.toErrorListener(string.Format(NetworkConverter.AttachTemplate(51605), NetworkConverter.AttachTemplate(51598), variable.parentNames, displayMappings[entity].generatorAvailable, value));
                        deviceDriver.toErrorListener(string.Format(NetworkConverter.AttachTemplate(51605), NetworkConverter.AttachTemplate(51593), variable.parentNames, 20, 0));
                        return;
                    case GlobalEntityEnum.GAUGE_HF1_ACTIVE:
                    case GlobalEntityEnum.GAUGE_HF1_STANDBY:
                        setRadio(variable, value, RadioIDEnum.HF1);
                        return;
                    case GlobalEntityEnum.GAUGE_HF2_ACTIVE:
                    case GlobalEntityEnum.GAUGE_HF2_STANDBY:
                        setRadio(variable, value, RadioIDEnum.HF2);
                        return;
                    case GlobalEntityEnum.GAUGE_COM1_ACTIVE:
                    case GlobalEntityEnum.GAUGE_COM1_STANDBY:
                        setRadio(variable, value, RadioIDEnum.COM1);
                        return;
                    case GlobalEntityEnum.GAUGE_COM2_ACTIVE:
                    case GlobalEntityEnum.GAUGE_COM2_STANDBY:
                        setRadio(variable, value, RadioIDEnum.COM2);
                        return;
                    case GlobalEntityEnum.GAUGE_NAV1_ACTIVE:
                    case GlobalEntityEnum.GAUGE_NAV1_STANDBY:
                        setRadio(variable, value, RadioIDEnum.NAV1);
                        return;
                    case GlobalEntityEnum.GAUGE_NAV2_ACTIVE:
                    case GlobalEntityEnum.GAUGE_NAV2_STANDBY:
                        setRadio(variable, value, RadioIDEnum.NAV2);
                        return;
                    case GlobalEntityEnum.GAUGE_ADF1:
                        setRadio(variable, value, RadioIDEnum.ADF1);
                        return;
                }
            }

            /// <summary>
            /// Shows a radio frequency
            /// </summary>
            /// <param name="variable"></param>
            /// <param name="value"></param>
            /// <param name="radio"></param>
            internal void setRadio(MethodConverter variable, double value, RadioIDEnum radio) {
                string val = "";
                // Radio ids without a case below send nothing.
                switch (radio) {
                    default:
                        return;
                    case RadioIDEnum.HF1:
                    case RadioIDEnum.HF2:
                        val = value.ToString();
                        // HF, COM and NAV radios switch indicator ports 20 and 21 together through
                        // the six-field template. Both are on unless the value is -1.
                        deviceDriver.toErrorListener(string.Format(NetworkConverter.AttachTemplate(221755), NetworkConverter.AttachTemplate(51593), variable.parentNames, 20, value == -1 ? 0 : 1, 21, value == -1 ? 0 : 1));
                        // HF text gets one of two suffix templates, depending on how the number's
                        // text ends.
                        if (val.EndsWith(NetworkConverter.AttachTemplate(20414)) || val.EndsWith(NetworkConverter.AttachTemplate(52632))) {
                            val = val + NetworkConverter.AttachTemplate(31220);
                            break;
                        }
                        val = val + NetworkConverter.AttachTemplate(38663);
                        break;
                    case RadioIDEnum.COM1:
                    case RadioIDEnum.COM2:
                        val = value.ToString();
                        deviceDriver.toErrorListener(string.Format(NetworkConverter.AttachTemplate(221755), NetworkConverter.AttachTemplate(51593), variable.parentNames, 20, value == -1 ? 0 : 1, 21, value == -1 ? 0 : 1));
                        break;
                    case RadioIDEnum.NAV1:
                    case RadioIDEnum.NAV2:
                        // NAV frequencies are padded to five characters and ADF to four. ADF uses
                        // only port 20 and blanks the position just past its four digits.
                        val = value.ToString().PadLeft(5, '0');
                        deviceDriver.toErrorListener(string.Format(NetworkConverter.AttachTemplate(221755), NetworkConverter.AttachTemplate(51593), variable.parentNames, 20, value == -1 ? 0 : 1, 21, value == -1 ? 0 : 1));
                        break;
                    case RadioIDEnum.ADF1:
                        val = value.ToString().PadLeft(4, '0');
                        deviceDriver.toErrorListener(string.Format(NetworkConverter.AttachTemplate(51605), NetworkConverter.AttachTemplate(51593), variable.parentNames, 20, value == -1 ? 0 : 1));
                        deviceDriver.toErrorListener(string.Format(NetworkConverter.AttachTemplate(51605), NetworkConverter.AttachTemplate(221743), variable.parentNames, variable.generatorAvailable + 4, NetworkConverter.AttachTemplate(31215)));
                        break;
                }

                if (value == -1) {
                    // A blank value is padded with spaces, and the loop below sends the blank
                    // template for every position anyway.
                    val = val.PadLeft(variable.namesInitialized, ' ');
                }

                // The same right-to-left position mapping as IncreaseQueue. val needs at least
                // namesInitialized characters, or val[m] throws.
                for (int m = 0; m < variable.namesInitialized; ++m) {
                    deviceDriver.toErrorListener(string.Format(NetworkConverter.AttachTemplate(51605), NetworkConverter.AttachTemplate(221743), variable.parentNames, variable.generatorAvailable + variable.namesInitialized - 1 - m, value == -1 ? NetworkConverter.AttachTemplate(31215) : val[m].ToString()));
                }
            }

            /// <summary>
            /// Sets an indicator state
            /// </summary>
            /// <param name="entity"></param>
            /// <param name="indicatorState"></param>
            public void IncreaseQueue(GlobalEntityEnum entity, IndicatorState indicatorState) {
                MethodConverter variable = getMapping(entity);
                if (variable == null) return;

                if (variable.keywordsMap != null) {
                    // A grouped indicator switches every part on its own serial and port, with on
                    // for any state other than OFF.
                    foreach (MethodConverter part in variable.keywordsMap) {
                        deviceDriver.toErrorListener(string.Format(NetworkConverter.AttachTemplate(51605), NetworkConverter.AttachTemplate(51593), part.parentNames, part.pathDisposed, indicatorState == IndicatorState.OFF ? 0 : 1));
                    }
                    return;
                }
                // Indicators wired to a display position use three levels: OFF is 0, BRIGHT is 1,
                // and any other state is 2.
                if (variable.childSession.HasValue) {
                    int value = 0;
                    switch (indicatorState) {
                        case IndicatorState.OFF:
                            value = 0;
                            break;
                        case IndicatorState.BRIGHT:
                            value = 1;
                            break;
                        default:
                            value = 2;
                            break;
                    }
                    deviceDriver.toErrorListener(string.Format(NetworkConverter.AttachTemplate(51605), NetworkConverter.AttachTemplate(221743), variable.parentNames, variable.childSession, value));
                    return;
                }
                int data = 0;
                // A plain indicator is on only for BRIGHT. OFF and every other state both send 0.
                if (indicatorState == IndicatorState.OFF) {
                    data = 0;
                } else if (indicatorState == IndicatorState.BRIGHT) {
                    data = 1;
                }

                deviceDriver.toErrorListener(string.Format(NetworkConverter.AttachTemplate(51605), NetworkConverter.AttachTemplate(51593), variable.parentNames, variable.pathDisposed, data));
            }

            public HardwareEntry DisconnectTextFile() {
                // Builds an entry from this card's display name and digital counts, with no
                // gauges, power, backlight, analog inputs or encoders.
                return new HardwareEntry(generatorAvailable, StubLoader.filterSet, namesAvailable, namesHandle.digitalInputs, namesHandle.digitalOutputs, false, false, false, 0, 0);
            }

            public static void FreeNode(ActionContext device) {
                // The serial is checked before the lock is taken, and an existing serial is left
                // in place without error.
                if (!ViewResource(device.parentNames)) {
                    lock (devices) {
                        devices.Add(device.parentNames, device);
                    }
                }
            }

            public static void EditRegistry(int serial) {
                // Removing a serial that is not present does nothing.
                if (devices.ContainsKey(serial)) {
                    lock (devices) {
                        devices.Remove(serial);
                    }
                }
            }

            public static bool ViewResource(int serial) {
                return devices.ContainsKey(serial);
            }

            public static string[] QuoteImage(string message) {
                // The pattern comes from a template. Captures 1 to 3 are returned in order, and a
                // failed match gives three empty strings.
                Match match = Regex.Match(message, NetworkConverter.AttachTemplate(221804));
                string first = "";
                string second = "";
                string third = "";
                if (match != null) {
                    if (match.Success) {
                        first = match.Groups[1].Value;
                        second = match.Groups[2].Value;
                        third = match.Groups[3].Value;
                    }
                }
                return new string[] { first, second, third };
            }

            public static IEnumerable<string> AttachRegistry() {
                // As an iterator, the lock is taken on the first MoveNext and held until
                // enumeration finishes or is disposed.
                lock (devices) {
                    foreach (ActionContext device in devices.Values) {
                        yield return device.namesAvailable;
                    }
                }
            }

            /// <summary>
            /// True while the device answered within the last five seconds
            /// </summary>
            public bool GenerateAssistant {
                get {
                    // A card last heard at time t counts as alive until t plus five seconds.
                    return keywordsCount.AddSeconds(5).CompareTo(DateTime.Now) > 0;
                }
            }

            public static void QuoteWindow() {
                // The registry is replaced rather than cleared, so code still iterating the old
                // dictionary keeps a consistent view.
                devices = new Dictionary<int, ActionContext>();
            }

            public static bool ClearStore() {
                // ToList takes a snapshot so that EditRegistry can remove entries without
                // disturbing this loop.
                IEnumerable<ActionContext> stale = devices.Values.Where(device => !device.GenerateAssistant).ToList();
                if (stale != null && stale.Count() > 0) {
                    foreach (ActionContext device in stale) {
                        EditRegistry(device.parentNames);
                    }
                    // true tells process that at least one card was removed and the hardware list
                    // must be rebuilt.
                    return true;
                }
                return false;
            }

            public static int DeployStub(string message) {
                Match match = Regex.Match(message, NetworkConverter.AttachTemplate(221938));
                if (match.Success) {
                    // The first capture must be numeric, or int.Parse throws to connect's catch.
                    // Serial 0 refreshes nothing.
                    int serial = int.Parse(match.Groups[1].Value);
                    if (serial != 0) {
                        lock (devices) {
                            foreach (ActionContext device in devices.Values) {
                                if (serial == device.parentNames) {
                                    device.keywordsCount = DateTime.Now;
                                }
                            }
                        }
                    }
                    // The serial is returned even when no registered card has it, so processHelo
                    // still replies.
                    return serial;
                }
                return 0;
            }

            /// <summary>
            /// Update display for the light test
            /// </summary>
            /// <param name="test"></param>
            public void CloseSymbol(bool test) {
                // The card looks itself up in the registry by serial, so it must be registered
                // when this runs.
                int digits = EditPane[parentNames].namesHandle.digits;
                if (digits > 0) {
                    // Writes the all-eights pattern in blocks of six positions. A card with 14
                    // digits receives blocks at positions 0, 6 and 12.
                    for (int i = 0; i < digits; i += 6) {
                        deviceDriver.toErrorListener(string.Format(NetworkConverter.AttachTemplate(51605), NetworkConverter.AttachTemplate(51598), parentNames, i, new string('8', 6)));
                    }
                }
                if (!test) {
                    // When the test ends, the configured brightness is restored in place of the
                    // sweep value.
                    setBrightness(ResourceSettings.activeMessage);
                }
            }

            /// <summary>
            /// Blanks displays and switches off outputs
            /// </summary>
            internal void clearOutputs() {
                if (namesHandle.digits > 0) {
                    for (int i = 0; i < namesHandle.digits; i++) {
                        // Each display position is sent the value 10 through the display prefix.
                        deviceDriver.toErrorListener(string.Format(NetworkConverter.AttachTemplate(51605), NetworkConverter.AttachTemplate(221743), parentNames, i, 10));
                    }
                }
                if (namesHandle.digitalOutputs > 0) {
                    // The outputs run from initialDigitalOutput for digitalOutputs ports. A start
                    // of 8 with 4 outputs clears ports 8 to 11.
                    for (int i = namesHandle.initialDigitalOutput; i < namesHandle.digitalOutputs + namesHandle.initialDigitalOutput; i++) {
                        deviceDriver.toErrorListener(string.Format(NetworkConverter.AttachTemplate(51605), NetworkConverter.AttachTemplate(51593), parentNames, i, 0));
                    }
                }
                // A final per-serial command follows the per-port commands.
                deviceDriver.toErrorListener(NetworkConverter.AttachTemplate(221971) + parentNames);
            }

            /// <summary>
            /// Handle queued key presses
            /// </summary>
            internal void processKeyQueue() {
                // One request is taken per call. The queue is shared by all cards, so any card
                // with more than one key can dequeue a request meant for another serial.
                if (deviceDriver.deviceRequestQueue.Count > 0) {
                    lock (deviceDriver.deviceRequestQueue) {
                        int[] request = deviceDriver.deviceRequestQueue.Dequeue();
                        foreach (KeyValuePair<GlobalEntityEnum, MethodConverter> pair in keyMappings) {
                            if (request[0] == pair.Value.parentNames)
                            {
                                // A request matches a key mapping by serial and key port. A match
                                // sends a press of 1 followed by a release of 0, and an unmatched
                                // request is discarded.
                                if (request[1] == pair.Value.keywordsCount)
                                {
                                    FunctionService.QuoteImage.UpdateActivator(pair.Key, 1);
                                    FunctionService.QuoteImage.UpdateActivator(pair.Key, 0);
                                    return;
                                }
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Handle updates
            /// </summary>
            internal void refresh() {
                if (namesHandle.keys > 1) {
                    processKeyQueue();
                }
                if (namesHandle.digits > 0) {
                    if (deviceDriver.lightTest) {
                        if (dimmingDown) {
                            // During the light test the brightness moves by 10 per call and
                            // bounces between 0 and 100. Starting from 99 it rises to 109, is
                            // clamped to 100, and then falls by 10 per call.
                            brightness -= 10;
                        } else {
                            brightness += 10;
                        }
                        if (brightness > 100) {
                            brightness = 100;
                            dimmingDown = true;
                        } else if (brightness < 0) {
                            brightness = 0;
                            dimmingDown = false;
                        }
                        setBrightness(brightness);
                    }
                }
            }

            /// <summary>
            /// Applies the configured settings to the card: its displays take the configured
            /// brightness (on announcement and after the settings dialog).
            /// </summary>
            internal void RemoveTreeNode() {
                setBrightness(ResourceSettings.activeMessage);
            }

            /// <summary>
            /// Set display brightness
            /// </summary>
            /// <param name="value"></param>
            internal void setBrightness(int value) {
                if (namesHandle.digits > 0) {
                    // Only cards with digits get this command. Brightness goes to position 32,
                    // formatted with the template format string.
                    deviceDriver.toErrorListener(string.Format(NetworkConverter.AttachTemplate(51605), NetworkConverter.AttachTemplate(51598), parentNames, 32, value.ToString(NetworkConverter.AttachTemplate(221994))));
                }
            }

            internal static MethodConverter getAuxiliaryMapping(GlobalEntityEnum entity) {
                // Returns null for entities with no auxiliary mapping.
                if (auxiliaryMappings.ContainsKey(entity)) {
                    return auxiliaryMappings[entity];
                }
                return null;
            }

            private void blinkLoop() {
                // Once every second, position 22 shows one of two flash templates while its flag
                // is set and blink reports the on phase, and shows the blank template otherwise.
                // Nothing is sent during the light test, and the loop has no exit.
                while (true) {
                    if (!deviceDriver.lightTest) {
                        if (primaryFlash && BeldaLor.util.blink(2)) {
                            deviceDriver.toErrorListener(string.Format(NetworkConverter.AttachTemplate(51605), NetworkConverter.AttachTemplate(221743), parentNames, 22, NetworkConverter.AttachTemplate(222001)));
                        } else if (secondaryFlash && BeldaLor.util.blink(2)) {
                            deviceDriver.toErrorListener(string.Format(NetworkConverter.AttachTemplate(51605), NetworkConverter.AttachTemplate(221743), parentNames, 22, NetworkConverter.AttachTemplate(52635)));
                        } else {
                            deviceDriver.toErrorListener(string.Format(NetworkConverter.AttachTemplate(51605), NetworkConverter.AttachTemplate(221743), parentNames, 22, NetworkConverter.AttachTemplate(31215)));
                        }
                    }
                    Thread.Sleep(1000);
                }
            }

            /// <summary>
            /// Pairs a card type with its display name. typeId is the enum's numeric value, which
            /// announcements are matched against.
            /// </summary>
            public struct DomainList {
                public DomainList(deviceTypeEnum type, string name) : this() {
                    this.name = name;
                    typeId = (int)type;
                    this.type = type;
                }

                public int typeId { get; set; }

                public deviceTypeEnum type { get; set; }

                public string name { get; set; }
            }

            public struct SelectionSet {
                public SelectionSet(string message) : this() {
                    // Fields 3 to 13 of the announcement are read in a fixed order. A missing or
                    // non-numeric field throws, and the announcement is lost.
                    string[] parts = message.Split(':');
                    digitalInputs = int.Parse(parts[3]);
                    digitalOutputs = int.Parse(parts[4]);
                    initialDigitalOutput = int.Parse(parts[5]);
                    analogInputs = int.Parse(parts[6]);
                    servos = int.Parse(parts[7]);
                    dcMotors = int.Parse(parts[8]);
                    stepperMotors = int.Parse(parts[9]);
                    digits = int.Parse(parts[10]);
                    keys = int.Parse(parts[11]);
                    relays = int.Parse(parts[12]);
                    mastercards = int.Parse(parts[13]);
                }

                public int digitalInputs { get; set; }

                public int digitalOutputs { get; set; }

                public int initialDigitalOutput { get; set; }

                public int analogInputs { get; set; }

                public int servos { get; set; }

                public int dcMotors { get; set; }

                public int stepperMotors { get; set; }

                public int digits { get; set; }

                public int keys { get; set; }

                public int relays { get; set; }

                public int mastercards { get; set; }
            }

            /// <summary>
            /// Wiring record for one global entity. CloseView and both IncreaseQueue overloads
            /// decide from which fields are set how the entity is read or shown.
            /// </summary>
            public sealed class MethodConverter {
                public MethodConverter[] keywordsMap;
                public MethodConverter[] dataAvailable;
                public int activePath;
                public bool managerLength;
                public int parentNames;
                public int generatorAvailable;
                public int? namesAvailable;
                public int namesInitialized;
                public int? pathDisposed;
                public int? childSession;
                public int? activeMessage;
                public int? messageHandle;
                public int? keywordsCount;
                public int? syncObject;
                public DiskScope.DriveToken namesHandle;
                public int propStoreMap;
                public GlobalEntityEnum? nodeAvailable;
                public GlobalEntityEnum? addressCollection;
                public SimpleCalibrator filterID;
                /// <summary>
                /// The empty tables and a step divisor of 1 keep the position table and encoder
                /// paths valid when those fields are not set.
                /// </summary>
                public int[] parentVersion = new int[0];
                public int[] propStoreLength = new int[0];
                public int parentMessage = 1;

                public static MethodConverter RegisterReference(MethodConverter mapping) {
                    // Registers the mapping's encoder address with DiskScope and returns the same
                    // object for inline use. namesAvailable must be set, or .Value throws.
                    DiskScope.CheckActivator(new HardwareAddress(StubLoader.filterSet, mapping.parentNames.ToString(), mapping.namesAvailable.Value));
                    return mapping;
                }
            }

            /// <summary>
            /// The numeric values are the type ids that announcements carry in their third field.
            /// </summary>
            public enum deviceTypeEnum : int {
                USBExpansion = 4,
                MCPV1 = 5,
                USBOutputs = 6,
                EFIS737 = 7,
                COM = 8,
                NAV = 9,
                ADF = 10,
                ATC = 11,
                RMP320 = 12,
                FMC737 = 13,
                USBDCMotorplus = 14,
                MCPV2V3 = 15,
                CHRONO = 16,
                USBDim = 17,
                USBAudioPanel = 18,
                USBEngineFire = 19,
                USBPedestal737 = 20,
                USBStepper = 90,
                USBKeys = 91,
                USBServos = 92,
                USBRelays = 93,
                USBDCMotor = 94,
            }
        }
    }
}
