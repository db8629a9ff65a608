/*
 * Declares an internal contract through which callers reach many numeric values and commands
 * without knowing the implementing class. Many parameterless members return a double, many others
 * take an int argument named parentVersion, and several bool properties carry both get and set.
 * Some names appear twice as overloads, often one returning a value and one taking a value of the
 * same type, but the interface does not tie such pairs together. Every non-abstract implementing
 * class must define every member, because no member has a default body.
 */
using System;
using System.Collections.Generic;
using CyvoTor;
using GalveVio.Weather;
using ObdeTro;
using BeldaLor;

namespace ZenreVio
{
    internal interface ImageType
    {
        double DisableVector();
        double EnableMenu();
        double CloseOptions();
        double RegisterTreeNode();
        double CleanLine();
        /// <summary>
        /// Many members take an int named parentVersion; the interface fixes no range for it, so
        /// valid values and out-of-range handling belong to each implementer.
        /// </summary>
        bool AllocatePage(int parentVersion);
        string UpdateSolution();
        string RemoveSolution();
        double ReduceProject();
        double ResolveImage();
        double QuoteDirectory();
        double AllocateClient();
        double CheckFunction();
        double FormatPane();
        bool BuildBuilder(int parentVersion);
        /// <summary>
        /// Takes a Weight together with the int; ChangeAction has the same shape, and
        /// AllocateProject, ClearSolution and RemoveToolbar return a Weight.
        /// </summary>
        void CleanPane(int parentVersion, Weight propStoreLength);
        void TestStream();
        double ClearForm(int parentVersion);
        double AddGroup();
        bool RegisterDatabase();
        bool OrderAddin();
        double Enable(int parentVersion);
        /// <summary>
        /// Returns an array, as DetachConnection, ToggleOptions and OrderResource also do; the
        /// contract sets neither its length nor whether null may come back.
        /// </summary>
        double[] DisableActivity();
        double FreeDevice(int parentVersion);
        double RegisterDeployment(int parentVersion);
        DateTime PrintResource();
        /// <summary>
        /// Two overloads share this name, one without arguments and one taking an int; the compiler
        /// picks between them by argument count.
        /// </summary>
        bool DisconnectBitmap();
        bool DisconnectBitmap(int parentVersion);
        bool RegisterDirectory(int parentVersion);
        string BatchBuildAssembly(int parentVersion);
        string FormatActivity(int parentVersion, bool propStoreLength);
        double ClearConnection(int parentVersion);
        double FindBuilder();
        void ListAssistant(double parentVersion);
        double ReduceForm();
        double RemoveMenu();
        double UnregisterToolbar();
        bool ListAspect(int parentVersion);
        double OpenComponent(int parentVersion);
        double ConnectClient(int parentVersion);
        int OpenEditor();
        string CleanOutline(int parentVersion, bool propStoreLength);
        float NavigateDatabase(int parentVersion);
        string UncheckImage(int parentVersion);
        double[] DetachConnection();
        float ListOutline(int parentVersion);
        byte FreePane(int parentVersion);
        byte ExitStream(int parentVersion);
        int OpenCondition();
        double AddDomain();
        double ViewServer();
        string OpenProject();
        double BatchBuildActivity();
        double BuildBitmap();
        double ClearToolbox();
        bool AddOutline();
        bool BatchBuildXmlFile();
        double TestPciture();
        /// <summary>
        /// Has a getter only, so callers can read it through the interface but cannot assign it;
        /// FormatBitmap, CopyPciture, ViewMethod and ViewIcon are also get-only.
        /// </summary>
        bool OpenOptions { get; }
        /// <summary>
        /// Split into a TimeSpan-returning overload and a TimeSpan-taking one, as ProcessSymbol is;
        /// nothing here requires the second to change what the first returns.
        /// </summary>
        TimeSpan DisconnectReference();
        void DisconnectReference(TimeSpan parentVersion);
        double SelectAction();
        double RegisterActivator();
        double HideDeployment();
        double DisposeDialog();
        double TestNetwork();
        bool InsertNetwork(int parentVersion);
        double ChangeBitmap(int parentVersion);
        double DisconnectStub(int parentVersion);
        double CloseWindow();
        double BuildMemory(int parentVersion);
        double HideSolution(int parentVersion);
        double ConnectMenu(int parentVersion);
        bool RegisterSelection();
        bool ExtractTemplate();
        bool FormatBitmap { get; }
        bool CopyPciture { get; }
        bool ViewMethod { get; }
        double RemoveSymbol();
        double TestSymbol();
        double AllocateRegistry();
        double CopyPane();
        bool HidePath();
        void ReduceAspect(string parentVersion);
        double CleanFile();
        void OrderVector(Position parentVersion, bool propStoreLength);
        void SavePage(List<GlobalEntityEnum> parentVersion);
        double Find(int parentVersion);
        void ExitSelection(int parentVersion, int propStoreLength);
        bool ExtractStream();
        void PublishActivity(PackageDesigner parentVersion);
        void FormatPage(int parentVersion, bool propStoreLength);
        void UnregisterComponent(bool parentVersion, bool propStoreLength);
        void ListSelection(bool parentVersion, bool propStoreLength);
        void TogglePlugin(int parentVersion);
        void InsertToolbox(int parentVersion);
        void OpenEmulator(bool parentVersion);
        void UncheckFunction(int parentVersion, double propStoreLength);
        void CloseDatabase(int parentVersion, bool propStoreLength, bool keywordsMap);
        bool DisconnectComponent(int parentVersion);
        void ViewToolbox(DeploymentProvider parentVersion);
        void CopyActivator(bool parentVersion);
        void ProcessPage(PartitionHelper parentVersion);
        void BuildEmulator(bool parentVersion);
        /// <summary>
        /// Readable and writable, so implementations must supply both accessors; disableThrottle,
        /// cmdDisconnectPitch, cmdDisconnectRoll and fuelFreeze have the same requirement.
        /// </summary>
        bool disableControls { get; set; }
        void OrderCommand(bool parentVersion);
        void ListPane(bool parentVersion);
        void ExitControl(int parentVersion);
        bool SearchComponent(RadioIDEnum parentVersion, string propStoreLength, bool keywordsMap);
        bool disableThrottle { get; set; }
        void ClearRegistry(bool parentVersion);
        void CleanVector(float parentVersion, bool propStoreLength);
        void LoadProject();
        void SortAssembly(bool parentVersion);
        void PrintProcess(int parentVersion, ushort propStoreLength);
        void ConnectForm(double parentVersion);
        double QuoteStream();
        bool ResolvePath();
        double IncreaseSymbol();
        double ExitCommand();
        double GenerateDockingPane();
        double EnableResource(int parentVersion);
        double[] ToggleOptions();
        double PublishComponent();
        void UnregisterEditor(int parentVersion, double propStoreLength);
        double ResolveVector();
        double EditMenu();
        double ConnectDrive(int parentVersion);
        double QuoteLine();
        double UnregisterXmlFile();
        TimeSpan ProcessSymbol();
        void ProcessSymbol(TimeSpan parentVersion);
        Weight AllocateProject();
        /// <summary>
        /// Takes a nullable int, so callers may pass null; the implementer decides what null means.
        /// </summary>
        Weight ClearSolution(int? parentVersion);
        void ChangeAction(int parentVersion, Weight propStoreLength);
        Weight RemoveToolbar();
        bool ProcessNetwork(GlobalEntityEnum parentVersion);
        CloudReport CheckBitmap();
        /// <summary>
        /// C# requires each implementation to assign both out parameters before returning, so one
        /// call always hands the caller two doubles.
        /// </summary>
        void ToggleComponent(out double parentVersion, out double propStoreLength);
        double DetachClient(int parentVersion);
        double[] OrderResource(int parentVersion);
        bool FreeTreeNode(TCASAircraft parentVersion);
        int ExitDialog();
        bool cmdDisconnectPitch { get; set; }
        bool cmdDisconnectRoll { get; set; }
        /// <summary>
        /// The parameterless overload returns a float, while the other takes an int and returns
        /// nothing, so the two are not mirror images.
        /// </summary>
        float JoinTemplate();
        void JoinTemplate(int parentVersion);
        void SelectDatabase(SolutionContext parentVersion);
        void FindAssistant(SolutionContext parentVersion);
        double FreePackage();
        Observation PrintAction(string parentVersion);
        void BuildDockingPane(Observation parentVersion);
        void ClonePane(LineTree parentVersion);
        string ViewIcon { get; }
        /// <summary>
        /// Pairs with the parameterless FormatPane that returns a double; RemoveSymbol and
        /// AllocateClient have the same returning and taking overload shape.
        /// </summary>
        void FormatPane(double parentVersion);
        void GenerateEditor(Dictionary<GlobalEntityEnum, bool> parentVersion);
        void RemoveSymbol(double parentVersion);
        void ProcessPciture(double parentVersion);
        bool UpdateContext();
        /// <summary>
        /// ShowPath is overloaded on one bool or on two doubles, and the compiler picks the
        /// overload from the argument types.
        /// </summary>
        void ShowPath(bool parentVersion);
        void ShowPath(double parentVersion, double propStoreLength);
        void SplitAssembly(double parentVersion);
        void CleanFunction(double parentVersion);
        bool fuelFreeze { get; set; }
        void AllocateClient(double parentVersion);
        bool ShowTemplate();
        double InsertReference(int parentVersion);
        void OpenPackage(double parentVersion);
        void ChangeActivator(CameraPOV parentVersion);
    }
}
