/*
 * Connects the rest of the program to simulator values. One shared FormAttribute instance,
 * obtained through OpenTreeNode, holds dozens of XDataRef fields. Its getters read and rescale
 * those values, and its setters write values back or send commands through XPlaneConnect. HidePath
 * is the periodic step: at most once every four seconds it turns the 20 nested BitmapSerializer
 * readers into TCASAircraft objects for AssistantContext, and on every call it copies APU and
 * bleed state into other fields. Several members share one field, such as SearchComponent storing
 * radio values that FormatActivity, CleanOutline, BatchBuildAssembly and OpenProject read back,
 * and many members return fixed values or have empty bodies.
 */
using System;
using BeldaLor;
using ObdeTro;
using GalveVio;

namespace ZenreVio {
	/// <summary>
	/// The constructor has no access modifier, so it is private, and code outside this class gets
	/// the instance only from OpenTreeNode. In most members parentVersion is an index into an array
	/// field or into an array value. It must be in that array's range, which is 0 or 1 for the
	/// two-element arrays. An out-of-range index throws IndexOutOfRangeException, except in the
	/// members that catch exceptions.
	/// </summary>
	sealed class FormAttribute : ImageType {
		static FormAttribute categoryMap;
		private readonly BitmapSerializer[] nodePosition = new BitmapSerializer[20]; // 20 traffic aircraft
		/// <summary>
		/// Each field is built with a name from NetworkConverter.AttachTemplate and its number, and
		/// the members below read or assign Value. Fields that are arrays of XDataRef hold one
		/// reference per index. XDataRef&lt;Single[]&gt; and XDataRef&lt;Int32[]&gt; fields carry a
		/// whole array in one reference, so the setters that change one element read the array,
		/// change it and assign it back.
		/// </summary>
		private XDataRef<Double> nextPath = new(NetworkConverter.AttachTemplate(183766));
		private XDataRef<Double> lockAvailable = new(NetworkConverter.AttachTemplate(183833));
		private XDataRef<Single> propStoreDisposed = new(NetworkConverter.AttachTemplate(183902));
		private XDataRef<Single> lastLock = new(NetworkConverter.AttachTemplate(183959));
		private XDataRef<Single> previousCaption = new(NetworkConverter.AttachTemplate(184022));
		private XDataRef<Single> userDataMap = new(NetworkConverter.AttachTemplate(184095));
		private XDataRef<Single> lockCount = new(NetworkConverter.AttachTemplate(184182));
		private XDataRef<Single> childOutput = new(NetworkConverter.AttachTemplate(184259));
		private XDataRef<Single> nextSyncObject = new(NetworkConverter.AttachTemplate(184320));
		private XDataRef<Single> containerCache = new(NetworkConverter.AttachTemplate(184377));
		private XDataRef<Single> valuesID = new(NetworkConverter.AttachTemplate(184456));
		private XDataRef<Single> childAddress = new(NetworkConverter.AttachTemplate(184509));
		private XDataRef<Single> timerAvailable = new(NetworkConverter.AttachTemplate(184562));
		private XDataRef<Double> childUserData = new(NetworkConverter.AttachTemplate(184615));
		private XDataRef<Single> lockMap = new(NetworkConverter.AttachTemplate(184684));
		private XDataRef<Single> activeContainer = new(NetworkConverter.AttachTemplate(184809));
		private XDataRef<Single> previousAddress = new(NetworkConverter.AttachTemplate(184870));
		private XDataRef<Single> nodeInstance = new(NetworkConverter.AttachTemplate(184931));
		private XDataRef<Single> managerInitialized = new(NetworkConverter.AttachTemplate(184992));
		private XDataRef<Single> filterCollection = new(NetworkConverter.AttachTemplate(185079));
		private XDataRef<Single> activeTimer = new(NetworkConverter.AttachTemplate(185138));
		private XDataRef<Single> parentWindow = new(NetworkConverter.AttachTemplate(185209));
		private XDataRef<Single> colorID = new(NetworkConverter.AttachTemplate(185278));
		private XDataRef<Single> messageAvailable = new(NetworkConverter.AttachTemplate(185349));
		private XDataRef<Single> reasonSet = new(NetworkConverter.AttachTemplate(185418));
		private XDataRef<Single> sessionCollection = new(NetworkConverter.AttachTemplate(185485));
		private XDataRef<Single> userDataSet = new(NetworkConverter.AttachTemplate(185542));
		private XDataRef<Boolean> currentManager = new(NetworkConverter.AttachTemplate(185676));
		private XDataRef<Single> queryHeader = new(NetworkConverter.AttachTemplate(185707));
		private XDataRef<Single> propStoreHandle = new(NetworkConverter.AttachTemplate(185744));
		private XDataRef<Single> firstOptions = new(NetworkConverter.AttachTemplate(185789));
		private XDataRef<Single> lockEnabled = new(NetworkConverter.AttachTemplate(185844));
		private XDataRef<Single> currentOptions = new(NetworkConverter.AttachTemplate(185907));
		private XDataRef<Single> firstName = new(NetworkConverter.AttachTemplate(185958));
		private XDataRef<Single> handlerCount = new(NetworkConverter.AttachTemplate(186039));
		private XDataRef<Single> nameInitialized = new(NetworkConverter.AttachTemplate(186116));
		private XDataRef<Single>[] namesCache = {new(NetworkConverter.AttachTemplate(186185)), new(NetworkConverter.AttachTemplate(186262))};
		private XDataRef<Int32> session = new(NetworkConverter.AttachTemplate(186341));
		private XDataRef<Single>[] versionToken = {new(NetworkConverter.AttachTemplate(186418)), new(NetworkConverter.AttachTemplate(186485))};
		private XDataRef<Single>[] pathCollection = {new(NetworkConverter.AttachTemplate(186552)), new(NetworkConverter.AttachTemplate(186631))};
		private XDataRef<Single> nextKeywords = new(NetworkConverter.AttachTemplate(186710));
		private XDataRef<Single> valuesToken = new(NetworkConverter.AttachTemplate(186789));
		private XDataRef<Boolean> handlerID = new(NetworkConverter.AttachTemplate(186856));
		private XDataRef<Boolean> nameLength = new(NetworkConverter.AttachTemplate(186939));
		private XDataRef<Boolean> rootOutput = new(NetworkConverter.AttachTemplate(187020));
		private XDataRef<Single[]> versionSet = new(NetworkConverter.AttachTemplate(187071));
		private XDataRef<Single> colorList = new(NetworkConverter.AttachTemplate(187138));
		private XDataRef<Single> nameSet = new(NetworkConverter.AttachTemplate(187197));
		private XDataRef<Single> lockPosition = new(NetworkConverter.AttachTemplate(187254));
		private XDataRef<Single> parentCancel = new(NetworkConverter.AttachTemplate(187254));
		private XDataRef<Int32>[] logMap = {new(NetworkConverter.AttachTemplate(187317)), new(NetworkConverter.AttachTemplate(187400)), new(NetworkConverter.AttachTemplate(187487))};
		private XDataRef<Int32>[] childData = {new(NetworkConverter.AttachTemplate(187574)), new(NetworkConverter.AttachTemplate(187655)), new(NetworkConverter.AttachTemplate(187740))};
		private XDataRef<Int32> wrapperInitialized = new(NetworkConverter.AttachTemplate(187825));
		private XDataRef<Int32>[] activeValues = {new(NetworkConverter.AttachTemplate(187874)), new(NetworkConverter.AttachTemplate(187937))};
		private XDataRef<Int32>[] lastFont = {new(NetworkConverter.AttachTemplate(188000)), new(NetworkConverter.AttachTemplate(188063))};
		private XDataRef<Int32>[] versionDisposed = {new(NetworkConverter.AttachTemplate(188126)), new(NetworkConverter.AttachTemplate(188189))};
		private XDataRef<Single>[] colorMap = {new(NetworkConverter.AttachTemplate(188252)), new(NetworkConverter.AttachTemplate(188321))};
		private XDataRef<Single>[] uriInitialized = {new(NetworkConverter.AttachTemplate(188390)), new(NetworkConverter.AttachTemplate(188493)), new(NetworkConverter.AttachTemplate(188596)), new(NetworkConverter.AttachTemplate(188699))};
		private XDataRef<Int32> cancelCount = new(NetworkConverter.AttachTemplate(188802));
		private XDataRef<Single>[] idPosition = {new(NetworkConverter.AttachTemplate(188873)), new(NetworkConverter.AttachTemplate(188976))};
		private XDataRef<Single>[] wrapperCount = {new(NetworkConverter.AttachTemplate(189083)), new(NetworkConverter.AttachTemplate(189186))};
		private XDataRef<Boolean>[] propStoreSet = {new(NetworkConverter.AttachTemplate(189293)), new(NetworkConverter.AttachTemplate(189380))};
		private XDataRef<Boolean>[] captionList = {new(NetworkConverter.AttachTemplate(189467)), new(NetworkConverter.AttachTemplate(189572))};
		private XDataRef<Boolean>[] parentOptions = {new(NetworkConverter.AttachTemplate(189677)), new(NetworkConverter.AttachTemplate(189786))};
		private XDataRef<Boolean>[] currentPath = {new(NetworkConverter.AttachTemplate(189895)), new(NetworkConverter.AttachTemplate(189998))};
		private XDataRef<Single>[] firstAddress = {new(NetworkConverter.AttachTemplate(190101)), new(NetworkConverter.AttachTemplate(190172))};
		private XDataRef<Single> activePropStore = new(NetworkConverter.AttachTemplate(190245));
		private XDataRef<Single[]> colorSet = new(NetworkConverter.AttachTemplate(190306));
		private XDataRef<Single[]> cancelCache = new(NetworkConverter.AttachTemplate(190365));
		private XDataRef<Int32> activeLog = new(NetworkConverter.AttachTemplate(190428));
		private XDataRef<Int32> nodeMap = new(NetworkConverter.AttachTemplate(190511));
		private XDataRef<Single> idDisposed = new(NetworkConverter.AttachTemplate(190596));
		private XDataRef<Single[]> wrapperLength = new(NetworkConverter.AttachTemplate(190657));
		private XDataRef<Single[]> handlerHeader = new(NetworkConverter.AttachTemplate(190734));
		private XDataRef<Single[]> rootQuery = new(NetworkConverter.AttachTemplate(190803));
		private XDataRef<Single[]> rootFont = new(NetworkConverter.AttachTemplate(190866));
		private XDataRef<Single[]> previousManager = new(NetworkConverter.AttachTemplate(190939));
		private XDataRef<Single[]> sessionDisposed = new(NetworkConverter.AttachTemplate(191006));
		private XDataRef<Single[]> filter = new(NetworkConverter.AttachTemplate(191069));
		private XDataRef<Single[]> fontLength = new(NetworkConverter.AttachTemplate(190365));
		private XDataRef<Single> nodeEnabled = new(NetworkConverter.AttachTemplate(191132));
		private XDataRef<Int32> versionHeader = new(NetworkConverter.AttachTemplate(191183));
		private XDataRef<Int32> lastLog = new(NetworkConverter.AttachTemplate(191244));
		private XDataRef<Int32> captionInstance = new(NetworkConverter.AttachTemplate(191303));
		private XDataRef<Int32> activeCategory = new(NetworkConverter.AttachTemplate(191384));
		private XDataRef<Int32[]> currentColor = new(NetworkConverter.AttachTemplate(191455));
		private XDataRef<Int32[]> namesToken = new(NetworkConverter.AttachTemplate(191538));
		private XDataRef<Single[]> logLength = new(NetworkConverter.AttachTemplate(191619));
		private XDataRef<Single[]> nameToken = new(NetworkConverter.AttachTemplate(191702));
		private XDataRef<Single[]> optionsInstance = new(NetworkConverter.AttachTemplate(191779));
		private XDataRef<Single[]> addressInstance = new(NetworkConverter.AttachTemplate(191852));
		private XDataRef<Int32[]> windowCount = new(NetworkConverter.AttachTemplate(191917));
		private XDataRef<Single>[] parentUserData = {new(NetworkConverter.AttachTemplate(192002)), new(NetworkConverter.AttachTemplate(192067))};
		private XDataRef<Single> outputEnabled = new(NetworkConverter.AttachTemplate(192134));
		private XDataRef<Int32[]> nodeCache = new(NetworkConverter.AttachTemplate(192201));
		private XDataRef<String>[] sessionMap = {new(NetworkConverter.AttachTemplate(192272)), new(NetworkConverter.AttachTemplate(192357)), new(NetworkConverter.AttachTemplate(192442)), new(NetworkConverter.AttachTemplate(192527))};
		private XDataRef<Boolean>[] pathHandle = {new(NetworkConverter.AttachTemplate(192612)), new(NetworkConverter.AttachTemplate(192709)), new(NetworkConverter.AttachTemplate(192808))};
		private XDataRef<String> timerEnabled = new(NetworkConverter.AttachTemplate(192905));
		private XDataRef<Int32>[] outputSet = {new(NetworkConverter.AttachTemplate(192958)), new(NetworkConverter.AttachTemplate(193019))};
		private XDataRef<Single>[] queryInitialized = {new(NetworkConverter.AttachTemplate(193082)), new(NetworkConverter.AttachTemplate(193119))};
		private XDataRef<Single>[] previousVersion = {new(NetworkConverter.AttachTemplate(193156)), new(NetworkConverter.AttachTemplate(193193))};
		private XDataRef<Single> rootUrl = new(NetworkConverter.AttachTemplate(193230));
		private XDataRef<Single> parentColor = new(NetworkConverter.AttachTemplate(193297));
		private XDataRef<Single> firstLog = new(NetworkConverter.AttachTemplate(193364));
		private XDataRef<Single[]> timerID = new(NetworkConverter.AttachTemplate(193431));
		private XDataRef<Single>[] generatorHandle = {new(NetworkConverter.AttachTemplate(193484)), new(NetworkConverter.AttachTemplate(193551)), new(NetworkConverter.AttachTemplate(193618))};
		/// <summary>
		/// Time of the last traffic refresh in HidePath. It is set at construction, so the first
		/// refresh happens only once more than four seconds have passed since OpenTreeNode first
		/// created the instance.
		/// </summary>
		private DateTime windowHandle = DateTime.Now;
		/// <summary>
		/// Plain flags behind fuelFreeze, disableControls, disableThrottle, cmdDisconnectPitch and
		/// cmdDisconnectRoll; nothing in this class reads them except those properties.
		/// </summary>
		bool generatorAvailable;
		private bool cancelPosition;
		private bool variableSet;
		private bool urlPosition;
		private bool versionCollection;

		/// <summary>
		/// Fills every slot of nodePosition, so HidePath can walk the array without null checks.
		/// The loop number is formatted 1-based into the template, so slot 0 gets 1 and slot 19
		/// gets 20.
		/// </summary>
		FormAttribute() {
			for (var i = 0; i < 20; i++) {
				var s = string.Format(NetworkConverter.AttachTemplate(193685), i + 1);
				nodePosition[i] = new BitmapSerializer(s);
			}
		}

		/// <summary>
		/// Creates the instance on the first call and returns the same one afterwards, so all
		/// XDataRef fields and the 20 traffic readers are built during that first call.
		/// </summary>
		public static FormAttribute OpenTreeNode() {
			if (categoryMap == null) categoryMap = new FormAttribute();
			return categoryMap;
		}

		/// <summary>
		/// Meant to be called repeatedly, and it returns false on every path. The traffic part runs
		/// only when more than 4 seconds have passed since windowHandle: calls at 0, 2 and 5
		/// seconds after the last refresh do that work only at 5. The APU and bleed values below
		/// are written on every call.
		/// </summary>
		public bool HidePath() {
			if (DateTime.Now.Subtract(windowHandle).TotalSeconds > 4.0) {
				var components = new System.Collections.Generic.List<BeldaLor.TCASAircraft>();
				// Reset before the scan, so the next refresh is timed from the start of this one.
				windowHandle = DateTime.Now;

				// Only entries whose AddMenu is true become TCASAircraft, with our own values from
				// TestPciture and SelectAction passed in for the distance. The list may be empty
				// and is still handed to CleanDeployment.
				foreach (var s in nodePosition)
					if (s.AddMenu)
						components.Add(s.SearchConnection(TestPciture(), SelectAction()));
				AssistantContext.instance.CleanDeployment(components);
			}

			// Ready and starting both count as running, and lastLog and versionHeader both receive
			// the same 1 or 0.
			var running = PathTree.EditClient.electrical.apu.ready || PathTree.EditClient.electrical.apu.starting;
			lastLog.Value = running ? 1 : 0;
			versionHeader.Value = running ? 1 : 0;
			nodeEnabled.Value = (float) PathTree.EditClient.electrical.apu.TestPane();
			captionInstance.Value = PathTree.EditClient.electrical.apu.isActive() ? 1 : 0;
			// APU air
			if (PathTree.EditClient.pneumatic.bleedAPUOn) {
				// The checks go in order, so APU bleed wins over both engine flags. APU on gives 4
				// whatever the others are; otherwise left and right gives 2, left only gives 1,
				// right only gives 3 and none gives 0.
				activeCategory.Value = 4;
			} else if (PathTree.EditClient.pneumatic.bleedLeftOn) {
				if (PathTree.EditClient.pneumatic.bleedrightOn) {
					activeCategory.Value = 2;
				} else {
					activeCategory.Value = 1;
					// left only
				}
			} else if (PathTree.EditClient.pneumatic.bleedrightOn) {
				activeCategory.Value = 3;
				// only right side
			}
			else {
				activeCategory.Value = 0;
			}

			return false;
		}

		/// <summary>
		/// Same as OpenOptions; both report XPlaneConnect.connected.
		/// </summary>
		public bool CopyPciture => XPlaneConnect.connected;
		
		/// <summary>
		/// Example: 100 gives 100 / 1.944 ≈ 51.44. CleanLine returns the same value.
		/// </summary>
		public double RegisterTreeNode() => userDataSet.Value / 1.944; // get knots ias -> mps

		public double CleanLine() => RegisterTreeNode();

		/// <summary>
		/// sessionMap has four entries. parentVersion 0 checks entry 2 and parentVersion 1 checks
		/// entry 3, while UncheckImage reads entries 0 and 1. The result is true only for a
		/// non-null, non-empty string.
		/// </summary>
		public bool AllocatePage(int parentVersion) => sessionMap[2 + parentVersion].Value != null && sessionMap[2 + parentVersion].Value.Length > 0;

		public string UpdateSolution() => timerEnabled.Value;

		public string RemoveSolution() => "";

		/// <summary>
		/// Example: a stored 29.92 gives 29.92 / 0.000295333727 ≈ 101,309.
		/// </summary>
		public double ReduceProject() => parentWindow.Value / 0.000295333727;

		public double ResolveImage() => userDataMap.Value;

		/// <summary>
		/// Example: 15 becomes 288.15.
		/// </summary>
		public double QuoteDirectory() => reasonSet.Value + 273.15; // get oat temperature K

		/// <summary>
		/// Example: 1000 becomes 3280.84.
		/// </summary>
		public double AllocateClient() => childUserData.Value * 3.2808399;

		public double CheckFunction() => activeContainer.Value;

		public double FormatPane() => nextSyncObject.Value;

		/// <summary>
		/// True only when the array is Ready and the element at parentVersion is nonzero. An index
		/// outside the array throws here rather than returning false, unlike DisconnectBitmap.
		/// </summary>
		public bool BuildBuilder(int parentVersion) => nodeCache.status == XDataRef.DataRefStatusEnum.Ready && nodeCache.Value[parentVersion] != 0;

		/// <summary>
		/// Subtracts the weight's kg from one element of colorSet, so 500 minus a 120 kg weight
		/// leaves 380. The whole array is read, one element is changed and the array is assigned
		/// back, so the other elements are written with the values just read. UncheckFunction sets
		/// the same element outright.
		/// </summary>
		public void CleanPane(int parentVersion, Weight propStoreLength) {
			var w = colorSet.Value;
			w[parentVersion] -= (float) propStoreLength.kg;
			colorSet.Value = w;
		}

		/// <summary>
		/// Falls back to 0 when the array is not Ready. FreeDevice, ChangeBitmap, DisconnectStub,
		/// BuildMemory, HideSolution and ConnectMenu follow the same pattern.
		/// </summary>
		public double ClearForm(int parentVersion) => previousManager.status == XDataRef.DataRefStatusEnum.Ready ? previousManager.Value[parentVersion] : 0;

		/// <summary>
		/// Example: parentColor 0.5 gives 5 + 5 = 10, and 0 gives 5.
		/// </summary>
		public double AddGroup() => 5 + UnregisterToolbar() * 10;

		/// <summary>
		/// Together with OrderAddin, splits parentUserData[0] into three bands. Below 0.075 only
		/// this is true, above 0.45 only OrderAddin is true, and values from 0.075 to 0.45 make
		/// both false.
		/// </summary>
		public bool RegisterDatabase() => parentUserData[0].Value < 0.075f;

		public bool OrderAddin() => parentUserData[0].Value > 0.45f;

		public double FreeDevice(int parentVersion) => rootQuery.status == XDataRef.DataRefStatusEnum.Ready ? rootQuery.Value[parentVersion] : 0;

		/// <summary>
		/// Example: 10 gives 36. ViewToolbox compares this result with 0.1, so a raw value above
		/// about 0.0278 counts there.
		/// </summary>
		public double RegisterDeployment(int parentVersion) => fontLength.status != XDataRef.DataRefStatusEnum.Ready ? 0 : fontLength.Value[parentVersion] * 3.6;

		/// <summary>
		/// True only when the first three elements all equal exactly 1. Any exception, such as from
		/// a shorter array or a null Value, is caught and becomes false.
		/// </summary>
		public bool DisconnectBitmap() {
			try {
				return handlerHeader.status == XDataRef.DataRefStatusEnum.Ready &&
						(handlerHeader.Value[0] == 1 && handlerHeader.Value[1] == 1 && handlerHeader.Value[2] == 1);
			}
			catch (Exception) {}

			return false;
		}

		/// <summary>
		/// Per-index form of the check above; an out-of-range index also ends as false through the
		/// catch.
		/// </summary>
		public bool DisconnectBitmap(int parentVersion) {
			try {
				return handlerHeader.status == XDataRef.DataRefStatusEnum.Ready && handlerHeader.Value[parentVersion] == 1;
			}
			catch (Exception) {}

			return false;
		}

		/// <summary>
		/// True only for values strictly between 0 and 1, so 0 and 1 themselves give false.
		/// Elements equal to 1 are the ones DisconnectBitmap tests for.
		/// </summary>
		public bool RegisterDirectory(int parentVersion) {
			try {
				return handlerHeader.status == XDataRef.DataRefStatusEnum.Ready && (handlerHeader.Value[parentVersion] > 0 && handlerHeader.Value[parentVersion] < 1);
			}
			catch (Exception) {}

			return false;
		}

		/// <summary>
		/// Formats the ADF value that SearchComponent stores in activeValues.
		/// </summary>
		public string BatchBuildAssembly(int parentVersion) => string.Format(NetworkConverter.AttachTemplate(72695), activeValues[parentVersion].Value);

		/// <summary>
		/// Divides the value SearchComponent stored in lastFont by 100 before formatting, so 11090
		/// becomes 110.9. With the flag false it returns null, whereas CleanOutline returns an
		/// empty string in that case.
		/// </summary>
		public string FormatActivity(int parentVersion, bool propStoreLength) => propStoreLength? string.Format(NetworkConverter.AttachTemplate(65204), lastFont[parentVersion].Value/100.0): null;

		public double ClearConnection(int parentVersion) => colorMap[parentVersion].Value;

		/// <summary>
		/// Example: 29.92 gives about 1013.1. ListAssistant divides by the same 33.86 to store the
		/// value back.
		/// </summary>
		public double FindBuilder() => messageAvailable.Value * 33.86;

		/// <summary>
		/// True when captionList is set and currentPath is not; FreePane uses this for its 0x80
		/// bit.
		/// </summary>
		public bool ListAspect(int parentVersion) => captionList[parentVersion].Value && !currentPath[parentVersion].Value;

		public double OpenComponent(int parentVersion) => idPosition[parentVersion].Value;

		public double ConnectClient(int parentVersion) => wrapperCount[parentVersion].Value;

		/// <summary>
		/// Returns the number of the first set flag, so an earlier entry wins. If pathHandle[0] and
		/// pathHandle[2] are both true the result is 1, and none set gives 0.
		/// </summary>
		public int OpenEditor() {
			if (pathHandle[0].Value) return 1;
			if (pathHandle[1].Value) return 2;
			if (pathHandle[2].Value) return 3;
			return 0;
		}

		/// <summary>
		/// COM counterpart of FormatActivity, reading versionDisposed, so 12150 becomes 121.5.
		/// Because &amp;&amp; stops early, a parentVersion of 2 or more, or a false flag, returns
		/// an empty string without indexing the two-element array.
		/// </summary>
		public string CleanOutline(int parentVersion, bool propStoreLength) => parentVersion < 2 && propStoreLength ? string.Format(NetworkConverter.AttachTemplate(65204), versionDisposed[parentVersion].Value/100.0) : "";

		public float NavigateDatabase(int parentVersion) => firstAddress[parentVersion].Value;

		/// <summary>
		/// Null becomes an empty string, so callers get a string either way.
		/// </summary>
		public string UncheckImage(int parentVersion) => sessionMap[parentVersion].Value ?? "";

		/// <summary>
		/// The four values interleave the two arrays: queryInitialized[0], previousVersion[0],
		/// queryInitialized[1], previousVersion[1].
		/// </summary>
		public double[] DetachConnection() => new double[] {queryInitialized[0].Value, previousVersion[0].Value, queryInitialized[1].Value, previousVersion[1].Value};

		/// <summary>
		/// For index 0 and 1 the value is turned by 180 and wrapped, so 90 gives 270 and 270 gives
		/// 90. C# % keeps the sign of the left side, so a value below -180 stays negative: -200
		/// gives -20. For index 2 and 3, DisposeDialog is subtracted instead, with no wrapping.
		/// </summary>
		public float ListOutline(int parentVersion) {
			var angle = uriInitialized[parentVersion].Value;
			if (parentVersion > 1) angle -= (float)DisposeDialog();
			else angle = (180 + angle) % 360;
			return angle;
		}

		public bool InsertNetwork(int parentVersion) => parentOptions[parentVersion].Value;

		/// <summary>
		/// Builds a bit set: 0x1 when propStoreSet is true, 0x80 when ListAspect is true and 0x8
		/// when parentOptions is false. Example: propStoreSet true, captionList true, currentPath
		/// false and parentOptions true give 0x81.
		/// </summary>
		public byte FreePane(int parentVersion) {
			byte r = 0;
			if (propStoreSet[parentVersion].Value) r |= 0x1;
			if (ListAspect(parentVersion)) r |= 0x80;
			if (!parentOptions[parentVersion].Value) r |= 0x8;
			return r;
		}

		/// <summary>
		/// The cast keeps only the low 8 bits, so 300 becomes 44.
		/// </summary>
		public byte ExitStream(int parentVersion) => (byte)outputSet[parentVersion].Value;

		public int OpenCondition() => 3;

		/// <summary>
		/// Same factor as FindBuilder; 29.92 gives about 1013.1.
		/// </summary>
		public double AddDomain() => colorID.Value * 33.86;

		/// <summary>
		/// Example: 10000 gives about 6.21.
		/// </summary>
		public double ViewServer() => firstName.Value * 0.000621371192;

		/// <summary>
		/// Formats the TRANS code that SearchComponent stores in cancelCount.
		/// </summary>
		public string OpenProject() => string.Format(NetworkConverter.AttachTemplate(46547), cancelCount.Value);

		public double BuildBitmap() => previousCaption.Value;

		public double ClearToolbox() => propStoreDisposed.Value;

		public bool AddOutline() => false;

		public bool fuelFreeze {
			get => generatorAvailable;
			set => generatorAvailable = value;
		}

		public bool BatchBuildXmlFile() => currentManager.Value;

		public double TestPciture() => nextPath.Value;

		public bool OpenOptions => XPlaneConnect.connected;
		public void DisconnectReference(TimeSpan parentVersion) {}

		public double SelectAction() => lockAvailable.Value;

		public double RegisterActivator() => firstOptions.Value;

		public double DisposeDialog() => lastLock.Value;

		public double TestNetwork() => managerInitialized.Value;

		public bool FormatBitmap => true;

		public bool ViewMethod => currentManager.Value;

		public double ChangeBitmap(int parentVersion) => sessionDisposed.status != XDataRef.DataRefStatusEnum.Ready ? 0 : sessionDisposed.Value[parentVersion];

		public double DisconnectStub(int parentVersion) => filter.status != XDataRef.DataRefStatusEnum.Ready ? 0 : filter.Value[parentVersion];

		public double CloseWindow() => reasonSet.Value;

		public double BuildMemory(int parentVersion) => logLength.status != XDataRef.DataRefStatusEnum.Ready ? 0 : logLength.Value[parentVersion];

		public double HideSolution(int parentVersion) => optionsInstance.status != XDataRef.DataRefStatusEnum.Ready ? 0 : optionsInstance.Value[parentVersion];

		public double ConnectMenu(int parentVersion) => nameToken.status != XDataRef.DataRefStatusEnum.Ready ? 0 : nameToken.Value[parentVersion];

		/// <summary>
		/// A reference that is not Ready also gives true, and ResolveVector then takes
		/// DisposeDialog.
		/// </summary>
		public bool RegisterSelection() => wrapperLength.status != XDataRef.DataRefStatusEnum.Ready || wrapperLength.Value[0] != 0;

		public bool ExtractTemplate() => nameInitialized.Value > 0;

		public double RemoveSymbol() => childOutput.Value;

		public double TestSymbol() => valuesID.Value;

		public double CopyPane() => timerAvailable.Value;

		public double AllocateRegistry() => childAddress.Value;

		public double CleanFile() => lockMap.Value;

		/// <summary>
		/// Moves the aircraft with XPlaneConnect.reposition, then writes orientation and velocity.
		/// Heading, pitch and bank are converted from degrees to radians, and their half-angle
		/// sines and cosines build a unit quaternion in timerID, from k[0] to k[3]. Example: all
		/// angles 0 give [1, 0, 0, 0], and heading 90 with pitch and bank 0 gives about [0.7071, 0,
		/// 0, 0.7071].
		/// </summary>
		public void OrderVector(CyvoTor.Position parentVersion, bool propStoreLength) {
			XPlaneConnect.reposition(parentVersion.lat, parentVersion.lon, parentVersion.altitude, propStoreLength);
			var k = new float[4];
			var h = parentVersion.heading * 2 * Math.PI / 360;
			var p = parentVersion.pitch * 2 * Math.PI / 360;
			var b = parentVersion.bank * 2 * Math.PI / 360;

			var cr = Math.Cos(b / 2);
			var cp = Math.Cos(p / 2);
			var ch = Math.Cos(h / 2);

			var sr = Math.Sin(b / 2);
			var sp = Math.Sin(p / 2);
			var sh = Math.Sin(h / 2);

			k[0] = (float) (cr * cp * ch + sr * sp * sh);
			k[1] = (float) (sr * cp * ch - cr * sp * sh);
			k[2] = (float) (cr * sp * ch + sr * cp * sh);
			k[3] = (float) (cr * cp * sh - sr * sp * ch);

			timerID.Value = k;

			//Set velocity in m/s in each direction
			var kt = parentVersion.speed / 1.94384449;

			// The velocity follows heading only: element 1 is set to 0 and pitch plays no part.
			// Example: speed 194.38 at heading 90 gives kt ≈ 100, so element 0 ≈ 100 and element 2
			// ≈ 0. Heading 0 gives element 0 = 0 and element 2 = -100.
			generatorHandle[1].Value = 0;
			generatorHandle[0].Value = (float) (kt * Math.Sin(parentVersion.heading * Math.PI / 180));
			generatorHandle[2].Value = (float) (kt * -Math.Cos(parentVersion.heading * Math.PI / 180));
		}

		/// <summary>
		/// The value comes first and the index second. ExitSelection(250, 1) stores 2.5 in
		/// namesCache[1], and Find(1) reads it back as 250.
		/// </summary>
		public void ExitSelection(int parentVersion, int propStoreLength) => namesCache[propStoreLength].Value = parentVersion / 100.0f;

		public void PublishActivity(PackageDesigner parentVersion) {}

		public void FormatPage(int parentVersion, bool propStoreLength) {}

		public void UnregisterComponent(bool parentVersion, bool propStoreLength) {}

		public void ListSelection(bool parentVersion, bool propStoreLength) {}

		public void TogglePlugin(int parentVersion) {}

		/// <summary>
		/// Stores the count as eighths; ExitDialog multiplies by 8 and truncates. InsertToolbox(3)
		/// stores 0.375 and ExitDialog returns 3, while a stored 0.49 would read back as 3 rather
		/// than 4.
		/// </summary>
		public void InsertToolbox(int parentVersion) => outputEnabled.Value = parentVersion / (float) 8;

		public int ExitDialog() => (int) (outputEnabled.Value * 8);

		/// <summary>The flap detent, the same for both sides (as the other adapters give it).</summary>
		public double Enable(int index) => ExitDialog();

		public void OpenEmulator(bool parentVersion) {}

		/// <summary>
		/// Overwrites one element of colorSet with the given number, using the same read, change
		/// and write-back as CleanPane.
		/// </summary>
		public void UncheckFunction(int parentVersion, double propStoreLength) {
			var w = colorSet.Value;
			w[parentVersion] = (float) propStoreLength;
			colorSet.Value = w;
		}

		/// <summary>
		/// Sets the same index in two arrays to 1 or 0. DisconnectComponent reads addressInstance
		/// back and is true only where 1 was written.
		/// </summary>
		public void CloseDatabase(int parentVersion, bool propStoreLength, bool keywordsMap) {
			var o = windowCount.Value;
			var ot = addressInstance.Value;
			ot[parentVersion] = propStoreLength ? 1 : 0;
			o[parentVersion] = propStoreLength ? 1 : 0;
			windowCount.Value = o;
			addressInstance.Value = ot;
		}

		/// <summary>
		/// Chooses activeLog and nodeMap from the DeploymentProvider's answers, or from
		/// RegisterDeployment when neither JoinEditor() nor EditClient() is true. JoinEditor() true
		/// with JoinEditor(0) true, JoinEditor(1) false and EditClient() false gives 2 and 3. In
		/// the last branches, RegisterDeployment above 0.1 on both indexes gives 4 and 4, and index
		/// 0 alone gives 1 and 1. Every other case, including index 1 alone, gives 3 and 3.
		/// </summary>
		public void ViewToolbox(DeploymentProvider parentVersion) {
			if (parentVersion.JoinEditor()) {
				activeLog.Value = parentVersion.JoinEditor(0) || parentVersion.EditClient() ? 2 : 1;
				nodeMap.Value = parentVersion.JoinEditor(1) || parentVersion.EditClient() ? 2 : 3;
			}
			else if (parentVersion.EditClient()) {
				// Within the EditClient branch: EnableEditor and EditFunction both true give 4 to
				// both fields, EnableEditor alone gives 3 and 1, and EnableEditor false gives 1
				// and 3.
				if (parentVersion.EnableEditor() && parentVersion.EditFunction()) {
					activeLog.Value = nodeMap.Value = 4;
				}
				else {
					activeLog.Value = parentVersion.EnableEditor() ? 3 : 1;
					nodeMap.Value = parentVersion.EnableEditor() ? 1 : 3;
				}
			}
			else if (RegisterDeployment(0) > 0.1 && RegisterDeployment(1) > 0.1) {
				activeLog.Value = nodeMap.Value = 4;
			}
			else {
				if (RegisterDeployment(0) > 0.1) {
					activeLog.Value = nodeMap.Value = 1;
				}
				else {
					activeLog.Value = nodeMap.Value = 3;
				}
			}
		}

		/// <summary>
		/// The value is inverted: true stores 0 and false stores 1.
		/// </summary>
		public void CopyActivator(bool parentVersion) => session.Value = parentVersion ? 0 : 1;

		public void ProcessPage(PartitionHelper parentVersion) {}

		public void OrderCommand(bool parentVersion) => nameInitialized.Value = parentVersion ? 1 : 0;

		/// <summary>
		/// Sends the pause key only when currentManager differs from the requested state, so
		/// calling with the state already reported sends nothing.
		/// </summary>
		public void ListPane(bool parentVersion) {
			if (currentManager.Value != parentVersion) XPlaneConnect.sendCommand(XPlaneConstants.XPLMKey.Pause);
		}

		public void ExitControl(int parentVersion) {}

		/// <summary>
		/// Parses typed radio text and stores it, returning true on success. With keywordsMap false
		/// it returns true at once and stores nothing. Text that fails parsing or a range check
		/// returns false and leaves the fields unchanged.
		/// </summary>
		public bool SearchComponent(RadioIDEnum parentVersion, string propStoreLength, bool keywordsMap) {
			if (!keywordsMap) return true;
			if (parentVersion == RadioIDEnum.COM1 || parentVersion == RadioIDEnum.COM2 || parentVersion == RadioIDEnum.NAV1 || parentVersion == RadioIDEnum.NAV2) {
				// COM and NAV text must start with the AttachTemplate(20408) prefix and have at
				// most one dot. The part before the dot is the whole number, and the part after it
				// is read as hundredths.
				if (!propStoreLength.StartsWith(NetworkConverter.AttachTemplate(20408))) return false;
				var parts = propStoreLength.Split('.');
				if (parts.Length > 2) return false;
				int c;
				var k = 0;
				if (!int.TryParse(parts[0], out c)) {
					return false;
				}

				if (parts.Length == 2) {
					// PadRight makes a single digit count as tens, so "121.5" gives "50". Longer
					// fractions such as "025" stay as they are and parse as 25.
					parts[1] = parts[1].PadRight(2,'0');
					if (!int.TryParse(parts[1], out k)) {
						return false;
					}
				}
				// Rounds the hundredths to the nearest multiple of 5 and joins the parts. "121.5"
				// gives 12150 and "118.025" gives 11825, while a fraction of 12 rounds to 10 and
				// 13 rounds to 15.
				k = 5 * (int) Math.Round(k / 5.0);
				c = 100 * c + k;
				if (parentVersion == RadioIDEnum.COM1 || parentVersion == RadioIDEnum.COM2) {
					// Accepted combined range for COM1/COM2 is 11800..13695 inclusive.
					if (c < 11800 || (c > 13695)) {
						return false;
					}
					// COM1 writes index 0 and COM2 writes index 1; CleanOutline later divides
					// these values by 100.
					versionDisposed[parentVersion == RadioIDEnum.COM1 ? 0 : 1].Value = c;
				}
				else {
					// Accepted combined range for NAV1/NAV2 is 10800..11795 inclusive.
					if (c < 10800 || (c > 11795)) {
						return false;
					}
					// NAV1 writes index 0 and NAV2 writes index 1; FormatActivity later divides
					// these values by 100.
					lastFont[parentVersion == RadioIDEnum.NAV1 ? 0 : 1].Value = c;
				}
			}
			else if (parentVersion == RadioIDEnum.TRANS) {
				// The whole text must parse as an int from 0 to 9999, so "7000" stores 7000 and
				// "12345" returns false.
				int t;
				if (!int.TryParse(propStoreLength, out t)) {
					return false;
				}

				if (t < 0 || t > 9999) {
					return false;
				}
				cancelCount.Value = t;
			}
			else {
				// Every other radio id takes this branch, and float.TryParse uses the current
				// culture's number format. The number is rounded and must be 0 to 999, so "345.6"
				// stores 346. ADF1 writes activeValues[0], and any other id writes
				// activeValues[1].
				float f;
				if (!float.TryParse(propStoreLength, out f)) {
					return false;
				}
				var fi = (int) Math.Round(f);
				if (fi < 0 || fi >= 1000) {
					return false;
				}
				activeValues[parentVersion == RadioIDEnum.ADF1 ? 0 : 1].Value = fi;
			}

			return true;
		}

		public void ClearRegistry(bool parentVersion) {}

		public void CleanVector(float parentVersion, bool propStoreLength) {}

		public void LoadProject() {}

		public void SortAssembly(bool parentVersion) {}

		/// <summary>
		/// Sets one element of each array from whether the value is zero, writes both arrays back,
		/// then sends a button command. Index 0 uses beaconCommands[2] and any other index
		/// beaconCommands[3]; zero selects beaconStateCommands[2] and nonzero
		/// beaconStateCommands[1]. Example: (1, 5) stores 3 and 1 at index 1 and sends
		/// beaconCommands[3] with beaconStateCommands[1].
		/// </summary>
		public void PrintProcess(int parentVersion, ushort propStoreLength) {
			var z = currentColor.Value;
			var o = namesToken.Value;

			z[parentVersion] = propStoreLength == 0 ? 0 : 3;
			o[parentVersion] = propStoreLength == 0 ? 0 : 1;

			currentColor.Value = z;
			namesToken.Value = o;

			XPlaneConnect.sendButton(parentVersion == 0 ? XPlaneConnect.beaconCommands[2] : XPlaneConnect.beaconCommands[3], propStoreLength == 0 ? XPlaneConnect.beaconStateCommands[2] : XPlaneConnect.beaconStateCommands[1]);
		}

		public void ConnectForm(double parentVersion) {}

		public double QuoteStream() => containerCache.Value;

		/// <summary>
		/// Exact float comparison, so only a stored value of exactly -0.5 counts; IncreaseSymbol
		/// then returns 0 instead of -50.
		/// </summary>
		public bool ProcessAction() => handlerCount.Value == -0.5;

		public bool ResolvePath() => handlerCount.Value > 0;

		/// <summary>
		/// Otherwise returns the value times 100, so 0.25 gives 25.
		/// </summary>
		public double IncreaseSymbol() => ProcessAction() ? 0f : handlerCount.Value * 100;

		/// <summary>
		/// Uses the factor OrderVector divides by to get m/s, applied the other way: 10 gives about
		/// 19.44.
		/// </summary>
		public double ExitCommand() => lockCount.Value * 1.94384449;

		public double GenerateDockingPane() => sessionCollection.Value;

		/// <summary>
		/// Example: 0.4 gives 40, and a reference that is not Ready gives 0.
		/// </summary>
		public double EnableResource(int parentVersion) => rootFont.status != XDataRef.DataRefStatusEnum.Ready ? 0 : rootFont.Value[parentVersion] * 100;

		public double InsertReference(int parentVersion) => EnableResource(parentVersion);

		/// <summary>
		/// Inverse of EnableResource: 40 is stored as 0.4. When rootFont is not Ready nothing is
		/// written, handlerID included; otherwise handlerID is set true after the array is written.
		/// </summary>
		public void UnregisterEditor(int parentVersion, double propStoreLength) {
			if (rootFont.status != XDataRef.DataRefStatusEnum.Ready) return;
			var k = rootFont.Value;
			k[parentVersion] =  (float) (propStoreLength / 100);
			rootFont.Value = k;
			handlerID.Value = true;
		}

		/// <summary>
		/// When RegisterSelection is true, including when its reference is not Ready, returns
		/// DisposeDialog; otherwise returns previousAddress plus TestNetwork.
		/// </summary>
		public double ResolveVector() => (RegisterSelection() ? DisposeDialog() : (previousAddress.Value + TestNetwork()));

		public double EditMenu() => activeTimer.Value;

		public double ConnectDrive(int parentVersion) => 0;

		public double QuoteLine() => lockEnabled.Value;

		public double UnregisterXmlFile() => currentOptions.Value;

		/// <summary>
		/// TimeSpan's (hours, minutes, seconds) constructor carries over, so 25, 0, 0 becomes one
		/// day and one hour.
		/// </summary>
		public TimeSpan ProcessSymbol() => new(childData[0].Value, childData[1].Value, childData[2].Value);

		public TimeSpan DisconnectReference() => new(logMap[0].Value, logMap[1].Value, logMap[2].Value);

		/// <summary>
		/// Counts only hours, minutes and seconds, dropping the Days part, so 1.02:00:00 gives 7200
		/// and 01:30:15 gives 5415.
		/// </summary>
		public void ProcessSymbol(TimeSpan parentVersion) {
			var t = (parentVersion.Hours * 3600) + (parentVersion.Minutes * 60) + (parentVersion.Seconds);
			propStoreHandle.Value = t;
		}

		public void TestStream() {}

		/// <summary>
		/// Scales six values by 30, 20 or 40 and pads to eight entries with two zeros, with
		/// nextKeywords negated. Example: versionToken[0] of 15 gives 0.5.
		/// </summary>
		public double[] DisableActivity() => new double[] {
				versionToken[0].Value / 30,
				versionToken[1].Value / 30,
				-nextKeywords.Value / 20,
				valuesToken.Value / 20,
				pathCollection[0].Value / 40,
				pathCollection[1].Value / 40,
				0,
				0
		};

		/// <summary>
		/// Without a connection it returns local DateTime.Now. Otherwise it builds 1 January of the
		/// local current year as UTC at the time from childData, then adds wrapperInitialized days.
		/// Day 45 at 12:30:00 gives 15 February 12:30:00 UTC.
		/// </summary>
		public DateTime PrintResource() {
			if (!OpenOptions) return DateTime.Now;
			DateTime d;
			try {
				d = DateTime.Now;
				d = new DateTime(d.Year, 1, 1, childData[0].Value, childData[1].Value, childData[2].Value,DateTimeKind.Utc);
				d = d.AddDays(wrapperInitialized.Value ); // zulu day of year
			}
			catch {
				// Out-of-range parts such as hour 24 make the DateTime constructor throw, and the
				// result falls back to local DateTime.Now rather than a UTC value.
				d = DateTime.Now;
			}

			return d;
		}

		public void ReduceAspect(string parentVersion) {}

		public void SavePage(System.Collections.Generic.List<GlobalEntityEnum> parentVersion) {}

		public void BuildEmulator(bool parentVersion) {}

		internal class BitmapSerializer {
			private XDataRef<Double> parentVersion;
			private XDataRef<Double> propStoreLength;
			private XDataRef<Single> keywordsMap;
			private XDataRef<Single> dataAvailable;
			private XDataRef<Single> activePath;
			private XDataRef<Single> managerLength;
			private XDataRef<Double> parentNames;

			internal BitmapSerializer(string parentVersion) {
				// Every reference name is built from the same AttachTemplate(231336) format with
				// the name passed in and a different suffix template, giving seven values per
				// entry.
				this.parentVersion = new XDataRef<double>(string.Format(NetworkConverter.AttachTemplate(231336), parentVersion, NetworkConverter.AttachTemplate(231387)));
				propStoreLength = new XDataRef<double>(string.Format(NetworkConverter.AttachTemplate(231336), parentVersion, NetworkConverter.AttachTemplate(231396)));
				keywordsMap = new XDataRef<float>(string.Format(NetworkConverter.AttachTemplate(231336), parentVersion, NetworkConverter.AttachTemplate(231405)));
				dataAvailable = new XDataRef<float>(string.Format(NetworkConverter.AttachTemplate(231336), parentVersion, NetworkConverter.AttachTemplate(231414)));
				activePath = new XDataRef<float>(string.Format(NetworkConverter.AttachTemplate(231336), parentVersion, NetworkConverter.AttachTemplate(231423)));
				managerLength = new XDataRef<float>(string.Format(NetworkConverter.AttachTemplate(231336), parentVersion, NetworkConverter.AttachTemplate(231432)));
				parentNames = new XDataRef<double>(string.Format(NetworkConverter.AttachTemplate(231336), parentVersion, NetworkConverter.AttachTemplate(231441)));
			}

			/// <summary>
			/// An entry counts only when its first value is Ready and nonzero; HidePath skips the
			/// rest.
			/// </summary>
			internal bool AddMenu => this.parentVersion.status==XDataRef.DataRefStatusEnum.Ready && this.parentVersion.Value != 0;

			/// <summary>
			/// The arguments are own position, used only for the distance. Height and the rate
			/// value are converted from metres to feet. The rate is also multiplied by 60.
			/// </summary>
			internal BeldaLor.TCASAircraft SearchConnection(double parentVersion, double propStoreLength) => new(
				(float) this.parentVersion.Value,
				(float) this.propStoreLength.Value,
				(float) (parentNames.Value * 3.28084),
				(float) ((activePath.Value * 3.28084) * 60),
				keywordsMap.Value,
				(short) Math.Round(LoadMethod()),
				(float) BeldaLor.util.distance(parentVersion, propStoreLength, this.parentVersion.Value, this.propStoreLength.Value),
				false, 
				MenuItemDesigner.parentVersion
			);

			/// <summary>
			/// Takes the length of the three-component vector and multiplies it by 1.94384449.
			/// Components 3, 4 and 0 give 5 × 1.944 ≈ 9.72, which SearchConnection rounds to 10.
			/// </summary>
			internal double LoadMethod() => Math.Sqrt(dataAvailable.Value * dataAvailable.Value + activePath.Value * activePath.Value + managerLength.Value * managerLength.Value) * 1.94384449;
		}

		public bool disableControls {
			get => cancelPosition;
			set => cancelPosition = value;
		}

		public bool disableThrottle {
			get => variableSet;
			set => variableSet = value;
		}

		public bool cmdDisconnectPitch {
			get => urlPosition;
			set => urlPosition = value;
		}

		public bool cmdDisconnectRoll {
			get => versionCollection;
			set => versionCollection = value;
		}

		public bool ProcessNetwork(GlobalEntityEnum parentVersion) => false;

		public CloudReport CheckBitmap() => null;

		/// <summary>
		/// Reads namesCache back scaled by 100, the reverse of ExitSelection.
		/// </summary>
		public double Find(int parentVersion) => namesCache[parentVersion].Value * 100;

		/// <summary>
		/// Inverse of FindBuilder: 1013.1 stores about 29.92.
		/// </summary>
		public void ListAssistant(double parentVersion) => messageAvailable.Value = (float)(parentVersion / 33.86);

		/// <summary>
		/// Returns two raw values through out parameters, nodeInstance first and previousAddress
		/// second.
		/// </summary>
		public void ToggleComponent(out double parentVersion, out double propStoreLength) {
			parentVersion = nodeInstance.Value;
			propStoreLength = previousAddress.Value;
		}

		public bool DisconnectComponent(int parentVersion) => addressInstance.status == XDataRef.DataRefStatusEnum.Ready && addressInstance.Value[parentVersion] == 1;

		public double ReduceForm() => firstLog.Value;

		public double UnregisterToolbar() => parentColor.Value;

		public double RemoveMenu() => rootUrl.Value;

		public double DetachClient(int parentVersion) => ClearConnection(parentVersion);

		/// <summary>
		/// Returns {0, 3} for any index.
		/// </summary>
		public double[] OrderResource(int parentVersion) => new double[] {0, 3};

		public bool ExtractStream() => false;

		public double BatchBuildActivity() => filterCollection.Value;

		public Weight AllocateProject() => Weight.fromKg(idDisposed.Value);

		/// <summary>
		/// Together with RemoveToolbar, splits activePropStore into 13 and 87 percent. 1000 gives
		/// 130 kg and 870 kg, which add back to 1000.
		/// </summary>
		public Weight ClearSolution(int? parentVersion) => Weight.fromKg(activePropStore.Value * 0.13);

		public Weight RemoveToolbar() => Weight.fromKg(activePropStore.Value * 0.87);

		public float JoinTemplate() => 1;

		public double HideDeployment() => 24;

		public void ChangeAction(int parentVersion, Weight propStoreLength) {}

		public bool FreeTreeNode(BeldaLor.TCASAircraft parentVersion) => false;

		public void SelectDatabase(SolutionContext parentVersion) {}

		public void FindAssistant(SolutionContext parentVersion) {}

		public double FreePackage() => 0;

		public GalveVio.Weather.Observation PrintAction(string parentVersion) => null;

		public void BuildDockingPane(GalveVio.Weather.Observation parentVersion) {}

		public void ClonePane(LineTree parentVersion) {}

		public string ViewIcon => NetworkConverter.AttachTemplate(183753);

		/// <summary>
		/// Setter that pairs with FormatPane(), as RemoveSymbol below pairs with RemoveSymbol();
		/// both narrow the double to float on write.
		/// </summary>
		public void FormatPane(double parentVersion) => nextSyncObject.Value = (float) parentVersion;

		public void RemoveSymbol(double parentVersion) => childOutput.Value = (float) parentVersion;

		public double PublishComponent() => 100;

		/// <summary>
		/// Maps each EnableResource percentage onto the range from 29.7 up. 50 gives 29.7 + 35.65 =
		/// 65.35, 100 gives 101, and a reference that is not Ready gives 29.7.
		/// </summary>
		public double[] ToggleOptions() => new[] {
				29.7 + 71.3 * EnableResource(0) / 100,
				29.7 + 71.3 * EnableResource(1) / 100
		};

		public void OpenPackage(double parentVersion) => lockPosition.Value = (float) parentVersion;

		public void ProcessPciture(double parentVersion) {}

		public void JoinTemplate(int parentVersion) {}

		public bool UpdateContext() => false;

		public void ShowPath(bool parentVersion) {}

		public void ShowPath(double parentVersion, double propStoreLength) {}

		public void SplitAssembly(double parentVersion) {}

		public void CleanFunction(double parentVersion) {}

		public void AllocateClient(double parentVersion) {}

		public bool ShowTemplate() => false;

		public void GenerateEditor(System.Collections.Generic.Dictionary<GlobalEntityEnum, bool> parentVersion) {}

		public void ChangeActivator(CameraPOV parentVersion) {}

		public double DisableVector() => 0;

		public double EnableMenu() => 0;

		public double CloseOptions() => 0;
	}
}
