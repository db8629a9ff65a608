/*
 * Serial driver for a hardware panel. Received text is cut into 8-character frames in
 * ToggleEditor; bitfield frames and matching frame strings set entity positions in lockPosition,
 * which getGlobalInput reads back. Outgoing values leave as fixed 8-byte ASCII messages through
 * UnregisterToolbar: indicator states, two overwrite gauges and, in process, LCD numbers and
 * pressurization altitudes, the last two cached so that only changes are sent. Several interface
 * methods have empty bodies and do nothing.
 */
namespace ZenreVio {
	using ObdeTro;
	using System;
	using System.Collections.Generic;
        using System.IO.Ports;
        using System.Text;
        using CyvoTor;
        using System.Windows.Forms;

        internal sealed class PackageConverter : RS232, IGlobalHardwareImplementor, IHardwareImplementor {
		/// <summary>
		/// Node created by getInfoNode in the constructor and handed out by identification.
		/// </summary>
		private TreeNode timerPosition;
                /// <summary>
                /// Received text not yet consumed; a partial frame waits here for the rest of its 8
                /// characters.
                /// </summary>
                private string messageHandle;
                /// <summary>
                /// Per entity, the list of frame strings it can report; the index of a matching
                /// frame becomes the entity's position.
                /// </summary>
                private Dictionary<GlobalEntityEnum, string[]> colorList;
                /// <summary>
                /// Frame aliases: a frame found as a key is replaced by its value before colorList
                /// is searched.
                /// </summary>
                private Dictionary<string, string> nameSet;
                /// <summary>
                /// Current position of each input entity, written by received frames and read by
                /// getGlobalInput.
                /// </summary>
                private Dictionary<GlobalEntityEnum, int> lockPosition;
                /// <summary>
                /// Indicator entity to the number sent in its "ind;" message; unmapped indicators
                /// send nothing.
                /// </summary>
                private Dictionary<GlobalEntityEnum, int> parentCancel;
                /// <summary>
                /// Bitfield tables, one row per bit: row[0] and row[1] give the entity and position
                /// when the bit is clear, the optional row[2] and row[3] when it is set.
                /// </summary>
                private object[][] logMap;
                private object[][] childData;
                private object[][] wrapperInitialized;
                private object[][] lastFont;
                /// <summary>
                /// Last values sent; null until the first send, so the first value always goes out.
                /// </summary>
                private int? versionDisposed = null;
                private int? cancelCount = null;
                private int? propStoreCollection = null;
                private int? wrapperCount = null;
                private byte? propStoreSet = null;
                private byte? captionList = null;
                private ushort? parentOptions = null;
                private ushort? currentPath = null;
                private ushort? firstAddress = null;

                /// <summary>
                /// Opens the panel's serial port (38400 baud, 8 data bits, no parity, one stop bit, as
                /// the other serial drivers of this folder) and reads its frames as they come in. The
                /// tables of the panel's switch frames, bitfields and indicator numbers are in no file:
                /// they start empty, so no switch or indicator is mapped.
                /// </summary>
                internal PackageConverter(string port) : base(port, "Package Converter", 38400, StopBits.One) {
			colorList = new Dictionary<GlobalEntityEnum, string[]>();
			nameSet = new Dictionary<string, string>();
			lockPosition = new Dictionary<GlobalEntityEnum, int>();
			parentCancel = new Dictionary<GlobalEntityEnum, int>();
			// The four tables share one empty array.
			logMap = childData = wrapperInitialized = lastFont = new object[0][];
			timerPosition = getInfoNode();
			// Frames are parsed on each data-received event, in ToggleEditor.
			onDataReceived += ToggleEditor;
		}

                /******  sending  ******/

                private void UnregisterToolbar(string toggleRef) {
			// Every message is exactly 8 bytes: text over 8 characters is cut, shorter text is
			// padded with zero bytes, so "acc;5" becomes a, c, c, ;, 5 and three zeros.
			byte[] os = new byte[8];
			if (toggleRef.Length > 8) {
				toggleRef = toggleRef.Substring(0, 8);
			}
			// ASCII gives one byte per character, so the copied length equals the string length.
			Array.Copy(Encoding.ASCII.GetBytes(toggleRef), os, toggleRef.Length);
			write(os);
		}

                /******  receiving  ******/

                private void AddDockingPane(string viewPane, object[][] snapName) {
			int count = 0;
			// The 5 characters give 40 bits, read most significant bit first: character 0 bit 7
			// maps to row 0, its bit 6 to row 1, and character 1 bit 7 to row 8. Bits past the end
			// of the table are ignored.
			for(int i = 0; i < 5; i++) {
				byte a = (byte) viewPane[i];
				for(int j = 0; j < 8; j++) {
					if(snapName.Length > count) {
						// A null row still uses up its bit, so later rows keep their positions.
						if(snapName[count] != null) {
							if((a & (1<<(7-j))) == 0) {
								lockPosition[(GlobalEntityEnum) snapName[count][0]] = (int) snapName[count][1];
							}
							else if(snapName[count].Length > 2) {
								lockPosition[(GlobalEntityEnum) snapName[count][2]] = (int) snapName[count][3];
							}
						}
						count++;
					}
				}
			}
		}

                /******  receiving  ******/

                private void ToggleEditor() {
			// Only complete 8-character frames are consumed; of 19 characters received, two frames
			// are handled and 3 characters wait for the next read.
			messageHandle = messageHandle + ReadExisting();
			while (messageHandle.Length >= 8) {
				string generatorCount = messageHandle.Substring(0, 8);
				messageHandle = messageHandle.Substring(8);
				if(generatorCount.StartsWith("CDUparity")) {
					AddDockingPane(generatorCount.Substring(3), logMap);
				}
				else if(generatorCount.StartsWith("GCP1SIG")) {
					// The bitfield handlers get the 5 characters that follow the frame's first 3.
					AddDockingPane(generatorCount.Substring(3), childData);
				}
				else if(generatorCount.StartsWith("GCP2SIG")) {
					AddDockingPane(generatorCount.Substring(3), wrapperInitialized);
				}
				else if(generatorCount.StartsWith("fcfBIT12")) {
					AddDockingPane(generatorCount.Substring(3), lastFont);
				}
				else if(generatorCount.StartsWith("STAT_ALT")) {
					(generatorCount[3] == 'F'? PathTree.EditClient.pneumatic.pressurization.fltAltElement: PathTree.EditClient.pneumatic.pressurization.landAltElement).setEncoder(generatorCount[7] == '+' ? 1: -1);
				}
				else {
					// Aliases are applied first, then each entity whose list contains the frame
					// takes the frame's index as its position; a frame that matches nothing is
					// dropped.
					if (nameSet.ContainsKey(generatorCount)) {
						generatorCount = nameSet[generatorCount];
					}
					foreach(KeyValuePair<GlobalEntityEnum, string[]> kvp in colorList) {
						int index = Array.IndexOf(kvp.Value, generatorCount);
						if (index >= 0) {
							lock(lockPosition) {
								lockPosition[kvp.Key] = index;
							}
						}
					}
				}
			}
		}

                /******  receiving  ******/

                public int? getGlobalInput(BeldaLor.GlobalEntityId globalEntity) {
			GlobalEntityEnum entity = (GlobalEntityEnum) globalEntity.GetId();
			// null until a frame has set a position for the entity.
			return lockPosition.ContainsKey(entity)? (int?) lockPosition[entity]: null;
		}

                /******  sending  ******/

                public void setGlobalOutput(BeldaLor.GlobalEntityId globalEntity, IndicatorState state) {
			GlobalEntityEnum entity = (GlobalEntityEnum) globalEntity.GetId();
			if(parentCancel.ContainsKey(entity)) {
				// Any state other than OFF sends 1; with number 12 and ON the message is
				// "ind;121". It is sent on every call, without a cache.
				UnregisterToolbar("ind;" + parentCancel[entity] + (state != IndicatorState.OFF? "1": "0"));
			}
		}

                public void setGlobalGate(BeldaLor.GlobalEntityId entity, bool value) {
		}

		/******  sending  ******/

		public void setGlobalGauge(BeldaLor.GlobalEntityId globalEntity, double value) {
			GlobalEntityEnum entity = (GlobalEntityEnum) globalEntity.GetId();
			// Entities other than the two overwrite values are ignored.
			switch (entity) {
				case GlobalEntityEnum.OVERWRITE_SCREENS_SWITCH:
					// Math.Round rounds halves to even, so 2.5 sends "ov;2;" and 2.6 sends
					// "ov;3;". A value that rounds to the last sent number sends nothing.
					if (Math.Round(value) != versionDisposed) {
						versionDisposed = (int) Math.Round(value);
						UnregisterToolbar($"ov;{versionDisposed};");
					}
					break;
				case GlobalEntityEnum.OVERWRITE_SPEED_GAUGE:
					if (Math.Round(value) != cancelCount) {
						cancelCount = (int) Math.Round(value);
						UnregisterToolbar($"os;{cancelCount};");
					}
					break;
			}
		}

                /******  Interface methods  ******/

                public void setGlobalGaugePower(BeldaLor.GlobalEntityId entity, bool hasPower, bool backLight) {
		}

                /******  Interface methods  ******/

                public TreeNode identification() {
			return timerPosition;
		}

                public IEnumerable<string> buildHardwareList() {
			yield return "Package Converter " + port;
		}

                /******  Interface methods  ******/

                public bool hardwareReady() {
			return true;
		}

		public void setIndicatorIntensities(Dictionary<BeldaLor.IndicatorColor, int[]> indicatorIntensities) {
		}

                /******  Interface methods  ******/

                public void setDimMode(bool mode) {
		}

                /******  Interface methods  ******/

                public void setPowerEnable(HardwareAddress address, bool power, bool backLight) {
		}

                /******  Interface methods  ******/

                public void setLightTest(bool test) {
		}

                /******  Interface methods  ******/

                public void close() {
		}

                /******  Interface methods  ******/

                public void fastProcess() {
		}

                /******  Interface methods  ******/

                public void process() {
			// LCD fields 0, 3, 4, 5 and 2 are read and cast to byte or ushort; each is sent only
			// when it differs from its cached value, and the assignment inside the message updates
			// the cache.
			LCDContent content = PathTree.EditClient.electrical.electricPanel.lcd.content;
			byte acc = (byte) content.getNumerical(0, true);
			byte fed = (byte) content.getNumerical(3, true);
			ushort left = (ushort) content.getNumerical(4, true);
			ushort right = (ushort) content.getNumerical(5, true);
			ushort hw = (ushort) content.getNumerical(2, true);
			// Example: acc 7 sends "acc;7" on the first call and nothing on later calls while it
			// stays 7.
			if(acc != propStoreSet || !propStoreSet.HasValue) UnregisterToolbar("acc;" + (propStoreSet = acc));
			if(fed != captionList || !captionList.HasValue) UnregisterToolbar("fed;" + (captionList = fed));
			if(left != parentOptions || !parentOptions.HasValue) UnregisterToolbar("left;" + (parentOptions = left));
			if(right != currentPath || !currentPath.HasValue) UnregisterToolbar("right;" + (currentPath = right));
			if(hw != firstAddress || !firstAddress.HasValue) UnregisterToolbar("hw;" + (firstAddress = hw));
			var ld = PathTree.EditClient.pneumatic.pressurization.landAltElement.getValue();
			var fl = PathTree.EditClient.pneumatic.pressurization.fltAltElement.getValue();
			// Altitudes go out divided by 10 with integer division, 4567 as 456, but the cache
			// holds the undivided value, so a change to 4568 sends "ld;456" again.
			if (wrapperCount != ld || !wrapperCount.HasValue) UnregisterToolbar($"ld;{(wrapperCount = ld)/10}");
			if (propStoreCollection != fl || !propStoreCollection.HasValue) UnregisterToolbar($"fl;{(propStoreCollection = fl)/10}");
		}

                /******  Interface methods  ******/

                public string driver => EmulatorProvider.parentNames;

                public void setGlobalOutput(BeldaLor.GlobalEntityId entity, double value) {
		}
	}
}
