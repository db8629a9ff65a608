/*
 * Exposes attached DirectInput game controllers to the hardware layer as button and analog inputs;
 * the output methods do nothing. The constructor enumerates devices into masterList and joysticks.
 * It then starts a background thread that rechecks the attached count every five seconds and
 * rebuilds everything through reAcquire when the count differs. process is called repeatedly: it
 * acquires devices, diffs button snapshots, and reports changes. Analog ports encode the axis
 * index in their low 8 bits and a reverse flag as 256. setMapping and reAcquire lock masterList
 * while they rebuild the device lists.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using System.Linq;
using CyvoTor;
using BeldaLor;
using SlimDX.DirectInput;


namespace ValvaFen{
	/// <summary>
	/// One axis of a device, holding the usage id that getAxis switches on. sliderIndex is the
	/// position in the state's slider array and only matters for slider usages.
	/// </summary>
	public struct JoystickAxis{
		public string name;
		public int usageId;
		public int sliderIndex;
		public JoystickAxis(string name, int usageId, int sliderIndex){
			this.name = name;
			this.usageId = usageId;
			this.sliderIndex = sliderIndex;
		}
	}
	public class DirectInputLayer :INormalHardwareImplementor{
		public const string Family = "directinput";
		static bool error=false;
		/// <summary>
		/// Keyed by instance GUID string, with axes in the same order as the analog ports built in
		/// fillPortOptions. So port n of a device reads joystickAxes[key][n].
		/// </summary>
		public static Dictionary<string, List<JoystickAxis>> joystickAxes = new Dictionary<string, List<JoystickAxis>>();
		IHardwareReporter reporter;
		Dictionary<IOElement, HardwareAddress[]> mappings;
		DirectInput directInput;
		Dictionary<string, Joystick> masterList = new Dictionary<string, Joystick>();
		List<HardwareEntry> joysticks = new List<HardwareEntry>();
		List<SlimDX.DirectInput.Device> acquiredDevices = new List<SlimDX.DirectInput.Device>();
		TreeNode infoNode = new TreeNode("Enumerating");
		/// <summary>
		/// Last button snapshot per device key: process diffs against it and getInput answers from
		/// it.
		/// </summary>
		Dictionary<string, bool[]> buttonMap=new Dictionary<string, bool[]>();
		/// <summary>
		/// Private; callers go through create. Enumeration runs before notifyHardwareChanged so the
		/// entries already exist when the reporter asks for them.
		/// </summary>
		DirectInputLayer(IHardwareReporter reporter){
			this.reporter = reporter;
			directInput = new DirectInput();
			enumerate();
			new Thread (enumerator) {IsBackground = true}.Start ();
			reporter.notifyHardwareChanged ();
		}
		/// <summary>
		/// Background watcher loop. Only a change in the attached count triggers reAcquire, and the
		/// outer catch logs errors so the thread keeps running.
		/// </summary>
		void enumerator(){
			while (true) {
				try {
					Thread.Sleep (5000);
					int dCnt;
					try{
						dCnt = directInput.GetDevices (DeviceClass.GameController, DeviceEnumerationFlags.AttachedOnly).Count;
					}catch (Exception e){
						Log.setInfoNode (infoNode, "Manager.GetDevices:" + e.Message);
						continue;
					}
					if (masterList.Count != dCnt) {
						reAcquire ();
					}
				} catch (Exception e) {
					Log.log (infoNode, "Directinput", e.Message, true);
				}
			}
		}
		/// <summary>
		/// Rebuilds masterList and joysticks from scratch. Slider indices are assigned before the
		/// counter increments. For example, axes X, Y, slider, slider get sliderIndex 0, 0, 0, 1.
		/// </summary>
		void enumerate(){
			masterList.Clear ();
			joysticks.Clear ();
			foreach (var deviceInstance in directInput.GetDevices(DeviceClass.GameController, DeviceEnumerationFlags.AttachedOnly)){
				Joystick j = new Joystick (directInput, deviceInstance.InstanceGuid);
				String key = deviceInstance.InstanceGuid.ToString ();
				masterList [key] = j;
				int buttons = j.Capabilities.ButtonCount;
				int axes = j.Capabilities.AxesCount;
				List<JoystickAxis> axisList = new List<JoystickAxis> ();
				int analogCounter = 0;
				foreach (var deviceObject in j.GetObjects(ObjectDeviceType.Axis)) {
					axisList.Add (new JoystickAxis(deviceObject.Name, deviceObject.Usage, analogCounter));
					if (deviceObject.Usage >= 54) //slider
						analogCounter++;
				}
				joystickAxes [key] = axisList;

				HardwareEntry he = new HardwareEntry (deviceInstance.InstanceName, Family, key, buttons, 0, false, false, false,axes,0);
				fillPortOptions (he, axisList);
				joysticks.Add (he);
			}
			Log.setInfoNode (infoNode, "Available with " + masterList.Count + " devices");
		}
		/// <summary>
		/// Button ports run from 0 to inputs-1 and are labelled from 1. Each axis yields two
		/// options: port n and port n|256 (" reverse"), with consecutive ids. For example, the
		/// second axis gives ports 1 and 257 with ids 2 and 3.
		/// </summary>
		void fillPortOptions(HardwareEntry entry, List<JoystickAxis> axes){
			entry.portOptions = new Dictionary<IOElementType, PortOption[]> ();
			entry.portOptions[IOElementType.SWITCH] = Enumerable.Range(0, entry.inputs).Select(c => new PortOption("Button " + (c + 1), c, c)).ToArray();

			List<PortOption> analogOptions = new List<PortOption> ();
			int idCounter = 0;
			int port = 0;
			foreach (JoystickAxis axis in axes) {
				analogOptions.Add (new PortOption(axis.name, port, idCounter++));
				analogOptions.Add (new PortOption(axis.name + " reverse", port | 256, idCounter++));
				port++;
			}
			entry.portOptions [IOElementType.ANALOG] = analogOptions.ToArray();
		}
		/// <summary>
		/// After one failed initialisation the static error flag makes every later call return null
		/// without retrying.
		/// </summary>
		public static DirectInputLayer create(IHardwareReporter reporter){
			if (error)
				return null;
			try{
				return new DirectInputLayer(reporter);
			}catch (Exception e){
				Log.log (Family, "Error while initialising: " + e.Message, true);
				error = true;
				return null;
			}
		}
		public TreeNode identification(){
			TreeNode ret = new TreeNode("DirectInput layer");
			// The Tag links the info node back to its parent node.
			infoNode.Tag = ret;
			ret.Nodes.Add (infoNode);
			return ret;
		}

		public IEnumerable<HardwareEntry> getHardwareEntries(){
			return joysticks;
		}
		public IEnumerable<string> buildHardwareList(){
			List<string> deviceList=new List<string>();
			foreach (var hw in joysticks){
				deviceList.Add(hw.type);
			}
			return deviceList;
		}
		public bool hardwareReady () {
			return true;
		}
		//no indicator intensities, cant use DirectInput as output anyway
		public void setIndicatorIntensities (Dictionary<IndicatorColor,int[]> indicatorIntensities) {

		}
		public void setDimMode (bool mode) {

		}
		public void setLightTest (bool test) {

		}
		/// <summary>
		/// Any device not yet acquired is acquired here. The first pass for a device only stores a
		/// snapshot, so no notifications are sent for it. The diff runs over the old array's length
		/// and skips indices missing from the new one. Any exception triggers a full reAcquire.
		/// </summary>
		public void process() {
			try {
				foreach (String serial in masterList.Keys) {
					Joystick joystick = masterList [serial];
					if (!acquiredDevices.Contains (joystick)) {
						joystick.Acquire ();
						acquiredDevices.Add (joystick);
					}
					bool[] states = joystick.GetCurrentState ().GetButtons ();
					if (buttonMap.ContainsKey (serial)) {
						bool[] oldStates = buttonMap [serial];
						for (int i = 0; i < oldStates.Length; i++) {
							if (states.Length > i && oldStates [i] != states [i])
								reporter.notifyInput (new HardwareAddress (Family, serial, i), states [i] ? 1 : 0);
						}
					}
					buttonMap [serial] = states;
				}
				if (IOElement.inConfig)
					reportAllAxes ();

			} catch {
				reAcquire ();
			}
		}
		public void fastProcess(){}
		/// <summary>
		/// Releases every device, then acquires only the devices named by some address in the
		/// mapping. Addresses whose serial is unknown or null are ignored. The mapping is kept so
		/// that reAcquire can reapply it.
		/// </summary>
		public void setMapping(Dictionary<IOElement, HardwareAddress[]> mapping){
			lock(masterList){
				mappings = mapping;

				foreach (SlimDX.DirectInput.Device d in acquiredDevices){
					d.Unacquire ();
				}
				acquiredDevices.Clear ();

				if (mapping != null) {
					foreach (HardwareAddress[] addresses in mapping.Values) {
						foreach (HardwareAddress address in addresses) {
							if (address != null && masterList.ContainsKey (address.serial)) {
								SlimDX.DirectInput.Device device = masterList [address.serial];
								if (!acquiredDevices.Contains (device)) {
									device.Acquire ();
									acquiredDevices.Add (device);
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Devices are released before enumerate replaces the Joystick objects. After the list is
		/// cleared, reapplying the stored mapping acquires the new objects.
		/// </summary>
		void reAcquire(){
			lock (masterList) {
				foreach (SlimDX.DirectInput.Device d in acquiredDevices) {
					d.Unacquire ();
				}
				enumerate ();
				acquiredDevices.Clear ();
				if (mappings != null) {
					setMapping(mappings);
				}
				reporter.notifyHardwareChanged ();
			}
		}
		/// <summary>
		/// Answers from the cached snapshot only. Returns null if process has not yet seen the
		/// device or the port exceeds its button count.
		/// </summary>
		public bool? getInput(HardwareAddress address){
			if (buttonMap.ContainsKey(address.serial)){
				bool[] states = buttonMap [address.serial];
				if(states.Length > address.port)
					return states[address.port];
			}
			return null;
		}
		/// <summary>
		/// Slider usages are read from the slider array by sliderIndex, and the other usages map to
		/// the fixed state fields. An unknown usage, or a slider index past the array, yields null.
		/// </summary>
		int? getAxis(Joystick joystick, JoystickAxis axis){
			JoystickState joystickState = joystick.GetCurrentState ();
			if (axis.usageId >= 54) {
				int[] sliders = joystickState.GetSliders();
				if(sliders.Length > axis.sliderIndex)
					return sliders [axis.sliderIndex];
				else{
					return null;
				}
			}

			switch (axis.usageId) {

			case 48: //X
				return joystickState.X;

			case 49: //Y
				return joystickState.Y;

			case 50: //Z
				return joystickState.Z;

			case 51: //Rx
				return joystickState.RotationX;

			case 52: //Ry
				return joystickState.RotationY;

			case 53: //Rz
				return joystickState.RotationZ;

			}
			return null;
		}
		/// <summary>
		/// The port counter advances even when an axis yields null, so ports stay aligned with
		/// fillPortOptions. The two address objects are reused and their ports are rewritten for
		/// each axis. Each value is sent divided by 65535.
		/// </summary>
		void reportAllAxes () {
			foreach (KeyValuePair<string,Joystick> d in masterList){
				string key = d.Key;
				Joystick joystick = d.Value;
				HardwareAddress adr = new HardwareAddress(Family, key, 0);
				HardwareAddress adrReverse = new HardwareAddress(Family, key, 0);
				joystick.Poll ();
				int port = 0;
				foreach (JoystickAxis axis in joystickAxes[key]) {
					
					int? valueN = getAxis (joystick, axis);
					if (valueN != null) {
						int value = valueN.Value;

						adr.port = port;
						adrReverse.port = port | 256;

						reporter.notifyInputAnalog (adr, adrReverse, value / 65535d);
					}
					port++;
				}
			}			
		}
		public int? getAnalogInput(HardwareAddress address){
			return getAnalogInput (address, 0, 255);
		}
		/// <summary>
		/// The axis index comes from the low 8 bits, and the device must currently be acquired.
		/// Example: raw 32768 &gt;&gt; 8 = 128, and the reverse flag makes it 127. With min 0 and
		/// max 100, 100*127/255 = 49.8 rounds to 50. Errors trigger reAcquire and return null.
		/// </summary>
		public int? getAnalogInput(HardwareAddress address, int min, int max){
			try{
				if (masterList.ContainsKey (address.serial) && joystickAxes.ContainsKey(address.serial)) {
					Joystick joystick = masterList [address.serial];
					List<JoystickAxis> axes = joystickAxes [address.serial];
					int axisNum = address.port & 255;
					if (axes.Count > axisNum && acquiredDevices.Contains(joystick)) {
						JoystickAxis axis = axes [axisNum];
						joystick.Poll ();
						int? rawN = getAxis (joystick, axis);
						if (rawN == null)
							return null;

						int raw = rawN.Value >> 8; //16 bit to 8 bit
						if ((address.port & 256) != 0){
							raw = 255 - raw;
						}
						int ret = (int)Math.Round(min + (max - min) * raw / 255d);
						return ret;
					}
				}
			}catch (Exception){
				reAcquire ();
			}
			return null;
		}
		public int? getEncoder(HardwareAddress address){
			return null;
		}
		public void setOutput(HardwareAddress address, LCDContent value){}
		public void setOutput(HardwareAddress address, IndicatorState state, IndicatorColor color){}
		public void setOutput(HardwareAddress address, bool value){}
		public void setOutput(HardwareAddress address, double value){}
		/// <summary>
		/// Releases every device still in acquiredDevices.
		/// </summary>
		public void close(){
			foreach (SlimDX.DirectInput.Device d in acquiredDevices){
				d.Unacquire ();
			}
		}

		public void setPowerEnable(HardwareAddress address, bool power, bool backLight){}

		public string driver{
			get{ 
				return "DirectInput"; 
			}
		}
	}
}
