/*
 * Sets up one WCF service object that dispatches string commands to handler methods and watches a
 * set of changing values; the ServiceBehavior attribute tells WCF to use a single instance for
 * every call and to accept messages sent to any address. The constructor does all setup. It
 * creates the status Indicators, subscribes to ArmedFailure and DiskSet events, lists the keys to
 * watch, and fills the childSession table that maps keys to handlers taking four strings and
 * returning a string. Handlers read and change the shared keywordsMap context; the validating ones
 * return null when the input is accepted and a fixed error text when it is not. GenerateAssistant
 * polls the watched keys and the current phase, and calls SelectControl or ConnectMemory only when
 * something has changed.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ServiceModel;
using BeldaLor;
using CyvoTor;
using ObdeTro;

namespace ZenreVio
{
	[ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, AddressFilterMode = AddressFilterMode.Any)]
	internal sealed partial class FunctionService : ICDUGlobal, PaneEditor
	{
		/// <summary>
		/// Builds every lookup table and subscription in one pass, so the object is fully wired
		/// once this returns. It is normally reached through QuoteImage, which runs this code only
		/// on first access.
		/// </summary>
		public FunctionService()
		{
			// Stores a fixed template string in messageHandle; no other use of it appears here.
			this.messageHandle = NetworkConverter.AttachTemplate(70253);
			// Ten Indicators are created and none is assigned to a field here. Each pairs a
			// template key and an entity resolved through StubDesigner.DisableDisk with
			// Domain.Misc and one of this class's methods as its state callback.
			new Indicator(NetworkConverter.AttachTemplate(78826), StubDesigner.DisableDisk(GlobalEntityEnum.EIS_DMC_ZENTENOR_OPERATION_STATUS_LEFT), Domain.Misc, new Indicator.calculateState(ExtractFile));
			new Indicator(NetworkConverter.AttachTemplate(78855), StubDesigner.DisableDisk(GlobalEntityEnum.EIS_CDU_ZENTENOR_OPERATION_STATUS_LEFT), Domain.Misc, new Indicator.calculateState(EditStream));
			new Indicator(NetworkConverter.AttachTemplate(78882), StubDesigner.DisableDisk(GlobalEntityEnum.EIS_DMC_ZENTENOR_OPERATION_STATUS_RIGHT), Domain.Misc, new Indicator.calculateState(SplitPlugin));
			new Indicator(NetworkConverter.AttachTemplate(78911), StubDesigner.DisableDisk(GlobalEntityEnum.EIS_CDU_ZENTENOR_OPERATION_STATUS_RIGHT), Domain.Misc, new Indicator.calculateState(FindDeployment));
			new Indicator(NetworkConverter.AttachTemplate(78940), StubDesigner.DisableDisk(GlobalEntityEnum.EIS_DMC_ZENTENOR_OPERATION_STATUS_CENTER), Domain.Misc, new Indicator.calculateState(ViewAssistant));
			new Indicator(NetworkConverter.AttachTemplate(78973), StubDesigner.DisableDisk(GlobalEntityEnum.PRO_MCDU_SELCAL_FLIGHT_NO1), Domain.Misc, new Indicator.calculateState(AddOptions));
			new Indicator(NetworkConverter.AttachTemplate(79004), StubDesigner.DisableDisk(GlobalEntityEnum.PRO_MCDU_SELCAL_FLIGHT_NO2), Domain.Misc, new Indicator.calculateState(RegisterReference));
			new Indicator(NetworkConverter.AttachTemplate(79033), StubDesigner.DisableDisk(GlobalEntityEnum.PRO_MCDU_SELCAL_FLIGHT_NO3), Domain.Misc, new Indicator.calculateState(CopyToolbox));
			new Indicator(NetworkConverter.AttachTemplate(79064), StubDesigner.DisableDisk(GlobalEntityEnum.PRO_MCDU_SELCAL_FLIGHT_NO4), Domain.Misc, new Indicator.calculateState(RemoveToolbox));
			new Indicator(NetworkConverter.AttachTemplate(79095), StubDesigner.DisableDisk(GlobalEntityEnum.PRO_MCDU_SELCAL_FLIGHT_NO5), Domain.Misc, new Indicator.calculateState(EnableClient));
			// One handler is attached to add, change and remove, so any ArmedFailure event ends in
			// the same single SelectControl call.
			ArmedFailure.onAdd += this.CloseSymbol;
			ArmedFailure.onChange += this.CloseSymbol;
			ArmedFailure.onRemove += this.CloseSymbol;
			// Keys that SearchBuilder re-reads on every poll; it compares each new value with the
			// last one stored in namesInitialized.
			this.namesAvailable.Add(NetworkConverter.AttachTemplate(21497));
			this.namesAvailable.Add(NetworkConverter.AttachTemplate(74510));
			this.namesAvailable.Add(NetworkConverter.AttachTemplate(74567));
			this.namesAvailable.Add(NetworkConverter.AttachTemplate(73367));
			this.namesAvailable.Add(NetworkConverter.AttachTemplate(74683));
			this.namesAvailable.Add(NetworkConverter.AttachTemplate(74767));
			this.namesAvailable.Add(NetworkConverter.AttachTemplate(74696));
			this.namesAvailable.Add(NetworkConverter.AttachTemplate(75164));
			this.namesAvailable.Add(NetworkConverter.AttachTemplate(73746));
			this.namesAvailable.Add(NetworkConverter.AttachTemplate(73757));
			this.namesAvailable.Add(NetworkConverter.AttachTemplate(73768));
			this.namesAvailable.Add(NetworkConverter.AttachTemplate(73779));
			this.namesAvailable.Add(NetworkConverter.AttachTemplate(73790));
			this.namesAvailable.Add(NetworkConverter.AttachTemplate(75996));
			this.namesAvailable.Add(NetworkConverter.AttachTemplate(76037));
			// Dispatch table from command key to handler. Assigning a key again replaces the
			// earlier delegate rather than adding a second one.
			this.childSession[NetworkConverter.AttachTemplate(71037)] = ExitClient;
			this.childSession[NetworkConverter.AttachTemplate(70952)] = ListPartition;
			this.childSession[NetworkConverter.AttachTemplate(18503)] = SearchPlugin;
			// A C# assignment yields the value assigned, so the inner assignment's result is
			// stored under the outer key too; both keys get the same OrderReference delegate. The
			// longer chains below map six, seven or eight keys to one handler in the same way.
			this.childSession[NetworkConverter.AttachTemplate(71014)] = (this.childSession[NetworkConverter.AttachTemplate(70999)] = OrderReference);
			this.childSession[NetworkConverter.AttachTemplate(69625)] = SaveBookmark;
			this.childSession[NetworkConverter.AttachTemplate(69650)] = SaveBookmark;
			this.childSession[NetworkConverter.AttachTemplate(73046)] = SelectReference;
			this.childSession[NetworkConverter.AttachTemplate(79130)] = ResolveMethod;
			this.childSession[NetworkConverter.AttachTemplate(79147)] = PrintRegistry;
			this.childSession[NetworkConverter.AttachTemplate(74812)] = RegisterLine;
			this.childSession[NetworkConverter.AttachTemplate(74801)] = GeneratePartition;
			this.childSession[NetworkConverter.AttachTemplate(66593)] = SortView;
			this.childSession[NetworkConverter.AttachTemplate(79166)] = CheckDisk;
			this.childSession[NetworkConverter.AttachTemplate(79185)] = CheckDisk;
			this.childSession[NetworkConverter.AttachTemplate(73250)] = AllocateImage;
			this.childSession[NetworkConverter.AttachTemplate(70984)] = (this.childSession[NetworkConverter.AttachTemplate(70969)] = InsertDisk);
			this.childSession[NetworkConverter.AttachTemplate(66711)] = (this.childSession[NetworkConverter.AttachTemplate(74163)] = BuildToolbar);
			this.childSession[NetworkConverter.AttachTemplate(69671)] = (this.childSession[NetworkConverter.AttachTemplate(69688)] = LoadResource);
			this.childSession[NetworkConverter.AttachTemplate(68946)] = (this.childSession[NetworkConverter.AttachTemplate(79204)] = BuildStub);
			this.childSession[NetworkConverter.AttachTemplate(79231)] = RebuildContext;
			this.childSession[NetworkConverter.AttachTemplate(79250)] = DetachDatabase;
			this.childSession[NetworkConverter.AttachTemplate(79269)] = CleanDockingPane;
			this.childSession[NetworkConverter.AttachTemplate(79288)] = ConnectAddin;
			this.childSession[NetworkConverter.AttachTemplate(79317)] = ChangeLine;
			this.childSession[NetworkConverter.AttachTemplate(66576)] = (this.childSession[NetworkConverter.AttachTemplate(66935)] = (this.childSession[NetworkConverter.AttachTemplate(22892)] = OpenDirectory));
			this.childSession[NetworkConverter.AttachTemplate(22969)] = (this.childSession[NetworkConverter.AttachTemplate(71202)] = (this.childSession[NetworkConverter.AttachTemplate(71189)] = (this.childSession[NetworkConverter.AttachTemplate(71176)] = ToggleProcess)));
			this.childSession[NetworkConverter.AttachTemplate(79328)] = ClearActivator;
			this.childSession[NetworkConverter.AttachTemplate(79337)] = SortStub;
			this.childSession[NetworkConverter.AttachTemplate(79356)] = SortMethod;
			this.childSession[NetworkConverter.AttachTemplate(79373)] = CloseClient;
			this.childSession[NetworkConverter.AttachTemplate(69006)] = (this.childSession[NetworkConverter.AttachTemplate(69035)] = (this.childSession[NetworkConverter.AttachTemplate(69056)] = (this.childSession[NetworkConverter.AttachTemplate(69094)] = (this.childSession[NetworkConverter.AttachTemplate(69117)] = (this.childSession[NetworkConverter.AttachTemplate(69079)] = LoadDatabase)))));
			this.childSession[NetworkConverter.AttachTemplate(79388)] = FormatAction;
			this.childSession[NetworkConverter.AttachTemplate(79407)] = FormatProject;
			this.childSession[NetworkConverter.AttachTemplate(79428)] = LoadDrive;
			this.childSession[NetworkConverter.AttachTemplate(69742)] = UpdateSymbol;
			this.childSession[NetworkConverter.AttachTemplate(79435)] = ConnectCommand;
			this.childSession[NetworkConverter.AttachTemplate(69801)] = PublishConfig;
			this.childSession[NetworkConverter.AttachTemplate(73975)] = (this.childSession[NetworkConverter.AttachTemplate(69839)] = ChangeStore);
			this.childSession[NetworkConverter.AttachTemplate(69814)] = (this.childSession[NetworkConverter.AttachTemplate(73992)] = PublishMenuItem);
			this.childSession[NetworkConverter.AttachTemplate(74079)] = Print;
			this.childSession[NetworkConverter.AttachTemplate(74102)] = ShowTreeNode;
			this.childSession[NetworkConverter.AttachTemplate(74125)] = EnablePath;
			this.childSession[NetworkConverter.AttachTemplate(79442)] = EnableBuilder;
			this.childSession[NetworkConverter.AttachTemplate(79465)] = SplitAddin;
			this.childSession[NetworkConverter.AttachTemplate(79500)] = InsertFile;
			this.childSession[NetworkConverter.AttachTemplate(79519)] = EnableSymbol;
			this.childSession[NetworkConverter.AttachTemplate(79538)] = GenerateNetwork;
			this.childSession[NetworkConverter.AttachTemplate(74229)] = SearchDomain;
			this.childSession[NetworkConverter.AttachTemplate(74399)] = ExitStub;
			this.childSession[NetworkConverter.AttachTemplate(74406)] = InsertEditor;
			this.childSession[NetworkConverter.AttachTemplate(74463)] = RemoveAssistant;
			this.childSession[NetworkConverter.AttachTemplate(70145)] = GenerateFile;
			this.childSession[NetworkConverter.AttachTemplate(49081)] = (this.childSession[NetworkConverter.AttachTemplate(49045)] = (this.childSession[NetworkConverter.AttachTemplate(49063)] = (this.childSession[NetworkConverter.AttachTemplate(49014)] = (this.childSession[NetworkConverter.AttachTemplate(48983)] = (this.childSession[NetworkConverter.AttachTemplate(48952)] = (this.childSession[NetworkConverter.AttachTemplate(72382)] = OrderServer))))));
			this.childSession[NetworkConverter.AttachTemplate(74535)] = HideAssistant;
			this.childSession[NetworkConverter.AttachTemplate(74550)] = DetachProject;
			this.childSession[NetworkConverter.AttachTemplate(74567)] = RegisterOptions;
			this.childSession[NetworkConverter.AttachTemplate(74594)] = (this.childSession[NetworkConverter.AttachTemplate(70180)] = DisposeMenuItem);
			this.childSession[NetworkConverter.AttachTemplate(74619)] = GenerateTextFile;
			this.childSession[NetworkConverter.AttachTemplate(74634)] = TestPane;
			this.childSession[NetworkConverter.AttachTemplate(74665)] = JoinTreeNode;
			this.childSession[NetworkConverter.AttachTemplate(70228)] = (this.childSession[NetworkConverter.AttachTemplate(70211)] = ConnectRegistry);
			this.childSession[NetworkConverter.AttachTemplate(74725)] = EnableStream;
			this.childSession[NetworkConverter.AttachTemplate(74748)] = DisposeResource;
			this.childSession[NetworkConverter.AttachTemplate(75849)] = ChangePage;
			this.childSession[NetworkConverter.AttachTemplate(70318)] = (this.childSession[NetworkConverter.AttachTemplate(70331)] = (this.childSession[NetworkConverter.AttachTemplate(70344)] = (this.childSession[NetworkConverter.AttachTemplate(70357)] = (this.childSession[NetworkConverter.AttachTemplate(70280)] = SplitPath))));
			this.childSession[NetworkConverter.AttachTemplate(70378)] = (this.childSession[NetworkConverter.AttachTemplate(70405)] = DeploySolution);
			this.childSession[NetworkConverter.AttachTemplate(70434)] = (this.childSession[NetworkConverter.AttachTemplate(70455)] = (this.childSession[NetworkConverter.AttachTemplate(70497)] = (this.childSession[NetworkConverter.AttachTemplate(70476)] = TestBookmark)));
			this.childSession[NetworkConverter.AttachTemplate(74825)] = (this.childSession[NetworkConverter.AttachTemplate(70518)] = SortCondition);
			this.childSession[NetworkConverter.AttachTemplate(79557)] = ProcessAssistant;
			this.childSession[NetworkConverter.AttachTemplate(75536)] = (this.childSession[NetworkConverter.AttachTemplate(75619)] = (this.childSession[NetworkConverter.AttachTemplate(75565)] = (this.childSession[NetworkConverter.AttachTemplate(75691)] = (this.childSession[NetworkConverter.AttachTemplate(75656)] = (this.childSession[NetworkConverter.AttachTemplate(75769)] = UnregisterProcess)))));
			this.childSession[NetworkConverter.AttachTemplate(69560)] = SearchEditor;
			this.childSession[NetworkConverter.AttachTemplate(74961)] = (this.childSession[NetworkConverter.AttachTemplate(74990)] = (this.childSession[NetworkConverter.AttachTemplate(75019)] = (this.childSession[NetworkConverter.AttachTemplate(75048)] = (this.childSession[NetworkConverter.AttachTemplate(75077)] = (this.childSession[NetworkConverter.AttachTemplate(75106)] = (this.childSession[NetworkConverter.AttachTemplate(70618)] = (this.childSession[NetworkConverter.AttachTemplate(75135)] = ExitDisk)))))));
			this.childSession[NetworkConverter.AttachTemplate(70734)] = (this.childSession[NetworkConverter.AttachTemplate(70745)] = (this.childSession[NetworkConverter.AttachTemplate(70756)] = (this.childSession[NetworkConverter.AttachTemplate(70767)] = (this.childSession[NetworkConverter.AttachTemplate(70778)] = (this.childSession[NetworkConverter.AttachTemplate(70797)] = (this.childSession[NetworkConverter.AttachTemplate(70816)] = (this.childSession[NetworkConverter.AttachTemplate(70842)] = (this.childSession[NetworkConverter.AttachTemplate(70829)] = CheckEditor))))))));
			this.childSession[NetworkConverter.AttachTemplate(29674)] = RebuildDockingPane;
			this.childSession[NetworkConverter.AttachTemplate(79584)] = SelectClient;
			this.childSession[NetworkConverter.AttachTemplate(77593)] = UnregisterAddin;
			this.childSession[NetworkConverter.AttachTemplate(66726)] = RemoveTreeNode;
			this.childSession[NetworkConverter.AttachTemplate(21063)] = PrintDirectory;
			this.childSession[NetworkConverter.AttachTemplate(75320)] = (this.childSession[NetworkConverter.AttachTemplate(75211)] = (this.childSession[NetworkConverter.AttachTemplate(75250)] = (this.childSession[NetworkConverter.AttachTemplate(79613)] = CloneAssistant)));
			this.childSession[NetworkConverter.AttachTemplate(69896)] = (this.childSession[NetworkConverter.AttachTemplate(69930)] = (this.childSession[NetworkConverter.AttachTemplate(69911)] = DetachMethod));
			this.childSession[NetworkConverter.AttachTemplate(75376)] = CopyImage;
			this.childSession[NetworkConverter.AttachTemplate(79652)] = SaveAssistant;
			this.childSession[NetworkConverter.AttachTemplate(75431)] = (this.childSession[NetworkConverter.AttachTemplate(75454)] = DetachWindow);
			this.childSession[NetworkConverter.AttachTemplate(79661)] = CloseMenuItem;
			this.childSession[NetworkConverter.AttachTemplate(79682)] = (this.childSession[NetworkConverter.AttachTemplate(79719)] = CleanComponent);
			this.childSession[NetworkConverter.AttachTemplate(79758)] = ClearContext;
			this.childSession[NetworkConverter.AttachTemplate(79783)] = EnableEditor;
			// These entries do not point at a handler directly. DeployStub wraps the
			// ProjectDictionary delegate and the boolean in a DiskSite, and the table stores that
			// object's DetachPciture. The flag is false for some wrapped entries and true for
			// others.
			this.childSession[NetworkConverter.AttachTemplate(73277)] = this.DeployStub(new FunctionService.ProjectDictionary(this.ReducePartition), false);
			this.childSession[NetworkConverter.AttachTemplate(73672)] = this.DeployStub(new FunctionService.ProjectDictionary(this.TestDatabase), false);
			this.childSession[NetworkConverter.AttachTemplate(73296)] = this.DeployStub(new FunctionService.ProjectDictionary(this.ProcessPlugin), true);
			this.childSession[NetworkConverter.AttachTemplate(66743)] = this.DeployStub(new FunctionService.ProjectDictionary(this.ExitPackage), false);
			this.childSession[NetworkConverter.AttachTemplate(79812)] = EditFunction;
			this.childSession[NetworkConverter.AttachTemplate(79827)] = JoinEditor;
			this.childSession[NetworkConverter.AttachTemplate(74782)] = SavePackage;
			this.childSession[NetworkConverter.AttachTemplate(73332)] = this.DeployStub(new FunctionService.ProjectDictionary(this.HideView), true);
			this.childSession[NetworkConverter.AttachTemplate(73339)] = this.DeployStub(new FunctionService.ProjectDictionary(this.SaveNetwork), true);
			this.childSession[NetworkConverter.AttachTemplate(74148)] = this.DeployStub(new FunctionService.ProjectDictionary(this.ProcessClient), true);
			this.childSession[NetworkConverter.AttachTemplate(77662)] = this.DeployStub(new FunctionService.ProjectDictionary(this.ProcessDirectory), true);
			this.childSession[NetworkConverter.AttachTemplate(77679)] = this.DeployStub(new FunctionService.ProjectDictionary(this.CloseView), true);
			// Fills pathDisposed from DataBase.instance once the command tables are in place.
			this.ClearStore();
			// The DiskSet subscription is the last step of construction, after every table and
			// list above has been filled.
			DiskSet.instance.FindSelection += this.OrderAssistant;
		}

		/// <summary>
		/// Read-only view of managerLength; nothing shown here assigns that field, so it keeps the
		/// default false unless other code sets it.
		/// </summary>
		public bool QuoteWindow
		{
			get
			{
				return this.managerLength;
			}
		}

		/// <summary>
		/// Lazily created shared instance: the first read runs the constructor and every later read
		/// returns the same object.
		/// </summary>
		public static FunctionService QuoteImage
		{
			get
			{
				if (FunctionService.propStoreLength == null)
				{
					FunctionService.propStoreLength = new FunctionService();
				}
				return FunctionService.propStoreLength;
			}
		}

		/// <summary>
		/// Clears the dictionary before refilling it, so only the three keys set here remain
		/// afterwards. Calling it again picks up the current cycle, activeDate2 and standByDate2
		/// values from DataBase.instance.
		/// </summary>
		internal void ClearStore()
		{
			this.pathDisposed.Clear();
			this.pathDisposed[NetworkConverter.AttachTemplate(69507)] = DataBase.instance.cycle;
			this.pathDisposed[NetworkConverter.AttachTemplate(69522)] = DataBase.instance.activeDate2;
			this.pathDisposed[NetworkConverter.AttachTemplate(69537)] = DataBase.instance.standByDate2;
		}

		/// <summary>
		/// Turns a ProjectDictionary into a ResourceLayout so it can sit in childSession next to
		/// ordinary handlers. The DiskSite carries this service, the wrapped delegate and the flag,
		/// and its DetachPciture method is the delegate that gets stored.
		/// </summary>
		private ResourceLayout DeployStub(FunctionService.ProjectDictionary parentVersion, bool propStoreLength)
		{
			return new ResourceLayout(new FunctionService.DiskSite
			{
				keywordsMap = this,
				parentVersion = parentVersion,
				propStoreLength = propStoreLength
			}.DetachPciture);
		}

		/// <summary>
		/// The ArmedFailure argument is ignored. Every failure event selects one fixed key, the
		/// same key that childSession maps to SearchEditor.
		/// </summary>
		private void CloseSymbol(ArmedFailure parentVersion)
		{
			this.SelectControl(NetworkConverter.AttachTemplate(69560));
		}

		/// <summary>
		/// Validates the third argument as a whole number from 1000 to 20000 inclusive. For
		/// example, "1500" passes and is handed to the context's SearchFile, while "999", "20001"
		/// or text that ProcessDatabase cannot convert return the fixed error string. The parameter
		/// named keywordsMap hides the field, so the field is reached through this.
		/// </summary>
		private string RemoveTreeNode(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
		{
			int num;
			if (!this.ProcessDatabase(keywordsMap, out num) || num < 1000 || num > 20000)
			{
				return NetworkConverter.AttachTemplate(18950);
			}
			this.keywordsMap.SearchFile(num);
			return null;
		}

		/// <summary>
		/// Does work only when the second argument matches the fixed template in
		/// ActionConverter.DisableDisk. Otherwise text keeps the MenuItemDesigner.parentVersion
		/// value, and a BookmarkToken is still built from it whenever that value is not null. The
		/// method returns null on both paths.
		/// </summary>
		private string ClearContext(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
		{
			string text = MenuItemDesigner.parentVersion;
			if (ActionConverter.DisableDisk(propStoreLength, NetworkConverter.AttachTemplate(17973)))
			{
				text = NetworkConverter.AttachTemplate(69577);
				string text2 = PathTree.EditClient.acars.HideNetwork;
				// Slices HideNetwork into fixed widths: characters 0–3, 4–7 and 8–9. For
				// "ABCDEFGH12" that gives "ABCD", "EFGH" and "12". Substring throws if the string
				// is shorter than ten characters.
				string text3 = text2.Substring(0, 4);
				string text4 = text2.Substring(4, 4);
				string text5 = text2.Substring(8, 2);
				// OpenDirectory runs before the slices are applied, and SearchFile runs before
				// routes[0] is written. The first slice is used both as the SearchFile argument
				// and as routes[0].BatchBuildMethod.
				this.keywordsMap.OpenDirectory();
				this.keywordsMap.SearchFile(text3);
				this.keywordsMap.routes[0].BatchBuildMethod = text3;
				this.keywordsMap.routes[0].NavigateConnection = text4;
				this.keywordsMap.flightNumber = text5;
				// After the values are copied, the two flags are cleared and HideNetwork is reset,
				// so a second call cannot reuse the same string.
				PathTree.EditClient.navigation.adirs.inhibitVerifyPosition = false;
				PathTree.EditClient.acars.IncreaseQueue = false;
				PathTree.EditClient.acars.HideNetwork = MenuItemDesigner.parentVersion;
			}
			if (text != null)
			{
				new BookmarkToken(text, true).BatchBuildMethod();
			}
			return null;
		}

		/// <summary>
		/// Sets acars.CloseView to true only when the second argument matches the same fixed
		/// template that ClearContext tests. It never sets it back to false and always returns
		/// null.
		/// </summary>
		private string EnableEditor(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
		{
			if (ActionConverter.DisableDisk(propStoreLength, NetworkConverter.AttachTemplate(17973)))
			{
				PathTree.EditClient.acars.CloseView = true;
			}
			return null;
		}

		/// <summary>
		/// Takes no action for any arguments and always returns null.
		/// </summary>
		private string JoinEditor(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
		{
			return null;
		}

		/// <summary>
		/// Checks only that the third argument is either one number or two numbers separated by
		/// '/'; the parsed values are not kept. "12.5" and "3/4" pass, while "" and "1/x" return
		/// the error string. Three or more parts, such as "1/2/3", skip both checks and return
		/// null. double.TryParse here uses the current culture's number format.
		/// </summary>
		private string EditFunction(string parentVersion, string propStoreLength, string keywordsMap, string dataAvailable)
		{
			string[] array = keywordsMap.Split(new char[] { '/' });
			double num;
			if (array.Length == 1)
			{
				if (!double.TryParse(keywordsMap, out num))
				{
					return NetworkConverter.AttachTemplate(18950);
				}
			}
			else if (array.Length == 2)
			{
				double num2;
				if (!double.TryParse(array[0], out num) || !double.TryParse(array[1], out num2))
				{
					return NetworkConverter.AttachTemplate(18950);
				}
			}
			return null;
		}

		/// <summary>
		/// One poll step, in a fixed order: refresh the watched keys, detect a phase change, then
		/// call ActiveSubSystems.processSlow.
		/// </summary>
		private void GenerateAssistant()
		{
			this.SearchBuilder();
			this.EditClient();
			ActiveSubSystems.processSlow();
		}

		/// <summary>
		/// Edge detection on the phase. ConnectMemory receives the old and new values only when
		/// they differ, and the stored phase is updated afterwards either way. Before the first
		/// poll keywordsCount holds the enum's default value, so a first reading other than that
		/// default triggers ConnectMemory once.
		/// </summary>
		private void EditClient()
		{
			FlightPhaseEnum flightPhaseEnum = this.ViewToolbar();
			if (flightPhaseEnum != this.keywordsCount)
			{
				this.ConnectMemory(this.keywordsCount, flightPhaseEnum);
			}
			this.keywordsCount = flightPhaseEnum;
		}

		/// <summary>
		/// The first time a key is seen, its value is stored and SelectControl fires, so the first
		/// poll selects every listed key. After that it fires only when ResourceSet.DisableDisk
		/// returns true for the old and new values.
		/// </summary>
		private void SearchBuilder()
		{
			foreach (string text in this.namesAvailable)
			{
				string text2 = this.DisableBuilder(text);
				if (!this.namesInitialized.ContainsKey(text) || ResourceSet.DisableDisk(this.namesInitialized[text], text2))
				{
					this.namesInitialized[text] = text2;
					this.SelectControl(text);
				}
			}
		}

		/// <summary>
		/// Always selects the fixed key. Only when that route's SearchConnection is set does it
		/// also pass HideDevice for the same index to CheckComponent. The index must be within
		/// keywordsMap.routes.
		/// </summary>
		private void SaveSymbol(int parentVersion)
		{
			this.SelectControl(NetworkConverter.AttachTemplate(66621));
			if (this.keywordsMap.routes[parentVersion].SearchConnection)
			{
				this.CheckComponent(NetworkConverter.AttachTemplate(66621), this.HideDevice(parentVersion));
			}
		}

		/// <summary>
		/// Shared context that handlers read and change, such as routes, flightNumber, SearchFile
		/// and OpenDirectory.
		/// </summary>
		public DomainContext keywordsMap;

		/// <summary>
		/// Backing field for the QuoteImage singleton; it stays null until the first read.
		/// </summary>
		private static FunctionService propStoreLength;

		private bool dataAvailable;

		private bool activePath;

		private bool managerLength;

		private DateTime parentNames = DateTime.MinValue;

		private Dictionary<string, Action> generatorAvailable = new Dictionary<string, Action>();

		/// <summary>
		/// Filled once in the constructor and never changed, since the list is readonly and nothing
		/// here adds to it later.
		/// </summary>
		private readonly List<string> namesAvailable = new List<string>();

		/// <summary>
		/// Last value DisableBuilder returned for each watched key, used by SearchBuilder to spot
		/// changes.
		/// </summary>
		private readonly Dictionary<string, string> namesInitialized = new Dictionary<string, string>();

		/// <summary>
		/// Holds exactly the three entries that ClearStore writes after clearing.
		/// </summary>
		private readonly Dictionary<string, string> pathDisposed = new Dictionary<string, string>();

		/// <summary>
		/// Command key to handler. Several keys can share one delegate, and the wrapped entries go
		/// through DiskSite.DetachPciture.
		/// </summary>
		private readonly Dictionary<string, ResourceLayout> childSession = new Dictionary<string, ResourceLayout>();

		internal ObservableCollection<FunctionService.ViewScope> parentVersion = new ObservableCollection<FunctionService.ViewScope>();

		internal List<ICDUClient> activeMessage = new List<ICDUClient>();

		private string messageHandle;

		/// <summary>
		/// Phase seen on the previous EditClient call, used to detect when the phase changes.
		/// </summary>
		private FlightPhaseEnum keywordsCount;

		private PrivateWaypoint syncObject;

		private string parentMessage;
	}
}
