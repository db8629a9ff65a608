/*
 * Wraps a set of FSUIPC offsets so the rest of the program reads and drives simulator state
 * through one shared instance, obtained from OpenTreeNode. The private constructor builds every
 * offset: some go in named groups (names come from NetworkConverter.AttachTemplate) that are
 * exchanged only when that group is processed, and the rest go in the default group. HidePath is
 * the periodic cycle. It detects a new connection, pushes pending settings and calls
 * FSUIPCConnection.Process, then processes named groups on timers, on a change, or from the queue
 * that ReduceAspect fills. The many small accessors convert between raw offset values and scaled
 * units, and most setters only reach the simulator at the next Process of their group.
 * RemoveRegistry parses a tagged binary file into tables for BeldaLor.N1Prediction and runs on the
 * thread pool, started from JoinVector.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using FSUIPC;
using ObdeTro;

using CyvoTor;

using BeldaLor;

namespace ZenreVio
{
    // WARNING: This class implements the Singleton design pattern - the OpenTreeNode method must be called
    // to create and initialise the class, or to retrieve a reference to the previously-created instance.
    // It must NOT be instantiated with new
    sealed class DriveManager : ImageType
    {
        // Singleton - begin
        static DriveManager categoryMap = null;

        /// <summary>
        /// Tank quantities captured by the fuelFreeze setter, three entries indexed like
        /// FreeDevice. While the array is non-null, every connected HidePath cycle writes these
        /// amounts back through UncheckFunction.
        /// </summary>
        private double[] logDisposed;
        /// <summary>
        /// Per-tank amounts accumulated by CleanPane, created on the first call. After Process,
        /// HidePath subtracts each nonzero entry from the freshly read tank quantity and then sets
        /// the whole array back to null, so each amount is applied once.
        /// </summary>
        private double[] generatorHeader;
        /// <summary>
        /// Set by OrderVector when its flag is false. The next connected HidePath cycle writes
        /// lastCategory, processes that offset's own group at once, and clears the flag again.
        /// </summary>
        private bool idHeader;
        private bool queryCount;
        /// <summary>
        /// Created in the constructor. HidePath calls SplitIcon on it every connected cycle,
        /// BuildDockingPane and ClonePane call CleanProcess, and CheckBitmap falls back to it for a
        /// report.
        /// </summary>
        private ImageLayout categoryCollection;
        /// <summary>
        /// Most offset arrays below have two entries that the public accessors index with 0 or 1
        /// for the two sides. Arrays with three or four entries are described where they appear.
        /// </summary>
        private FSUIPC.Offset<byte>[] nextLock;
        private FSUIPC.Offset<byte>[] windowInitialized;
        private FSUIPC.Offset<byte>[] syncObjectID;
        private FSUIPC.Offset<short> filterSet;
        /// <summary>
        /// Four entries read by ListOutline, which turns the stored 16-bit value into degrees.
        /// </summary>
        private FSUIPC.Offset<ushort>[] uriInitialized;
        private FSUIPC.Offset<float>[] idPosition;
        private FSUIPC.Offset<float>[] generatorInstance;
        private FSUIPC.Offset<ushort>[] colorMap;
        private FSUIPC.Offset<ushort>[] dataHandle;
        /// <summary>
        /// Four six-character string offsets returned by UncheckImage. Entries 0 and 1 are only
        /// returned when InsertNetwork holds for that index, while entries 2 and 3 are returned
        /// unchecked.
        /// </summary>
        private FSUIPC.Offset<string>[] addressHandle;
        /// <summary>
        /// Four entries. SearchComponent and CleanOutline use index 0 or 1 for the first or second
        /// radio when their flag is true, and add 2 to that index when the flag is false.
        /// </summary>
        private FSUIPC.Offset<ushort>[] queryInstance;
        /// <summary>
        /// Same four-slot layout as queryInstance, used by SearchComponent and FormatActivity for
        /// the other radio pair.
        /// </summary>
        private FSUIPC.Offset<ushort>[] containerSet;
        /// <summary>
        /// Used as two pairs, entries 0-1 and 2-3. The first entry of a pair holds the
        /// three-hex-digit integer part. The second packs the leading digit in its high byte and
        /// the fractional byte in its low byte. See SearchComponent and BatchBuildAssembly.
        /// </summary>
        private FSUIPC.Offset<ushort>[] activeValues;
        private FSUIPC.Offset<ushort> idLength;
        private FSUIPC.Offset<byte> lockCache;
        private FSUIPC.Offset<byte> optionsHandle;
        private FSUIPC.Offset<byte> activeLine;
        private FSUIPC.Offset<byte> messageMap;
        private FSUIPC.Offset<short> handlerSet;
        private FSUIPC.Offset<short> parentTimer;
        private FSUIPC.Offset<byte> lineCollection;
        private FSUIPC.Offset<int> categoryInstance;
        private FSUIPC.Offset<uint> reasonCache;
        private FSUIPC.Offset<double> colorID;
        private FSUIPC.Offset<ushort> firstVariable;
        private FSUIPC.Offset<int> lockMap;
        private FSUIPC.Offset<double> containerCache;
        private FSUIPC.Offset<double> parentLine;
        private FSUIPC.Offset<int>[] queryInitialized;
        private FSUIPC.Offset<int>[] previousVersion;
        private FSUIPC.Offset<int>[] valuesAvailable;
        private FSUIPC.Offset<int>[] childVariable;
        private FSUIPC.Offset<int>[] windowEnabled;
        private FSUIPC.Offset<short>[] queryToken;
        private FSUIPC.Offset<ushort> categoryCache;
        private FSUIPC.Offset<ushort> currentManager;
        private FSUIPC.Offset<byte> nextCancel;
        private FSUIPC.Offset<byte> outputLength;
        /// <summary>
        /// Three per-tank entries. FreeDevice multiplies firstUrl by rootQuery, and rootQuery is a
        /// fraction in units of 1/0x800000. UncheckFunction writes rootQuery back.
        /// </summary>
        private FSUIPC.Offset<uint>[] rootQuery;
        /// <summary>
        /// These sit in the named group that HidePath processes every half second, so a change here
        /// reaches FreeDevice with up to that delay.
        /// </summary>
        private FSUIPC.Offset<uint>[] firstUrl;
        private FSUIPC.Offset<short>[] sessionDisposed;
        private FSUIPC.Offset<short>[] filter;
        private FSUIPC.Offset<short>[] previousManager;
        private FSUIPC.Offset<short>[] rootFont;
        private FSUIPC.Offset<short>[] lineHandle;
        private FSUIPC.Offset<short>[] logLength;
        private FSUIPC.Offset<short>[] nameToken;
        private FSUIPC.Offset<uint>[] lastKeywords;
        private FSUIPC.Offset<double>[] cancelCache;
        private FSUIPC.Offset<uint>[] currentTimer;
        private FSUIPC.Offset<short> parentCaption;
        private FSUIPC.Offset<uint> filterDisposed;
        private FSUIPC.Offset<int> dataList;
        private FSUIPC.Offset<int> currentCategory;
        private FSUIPC.Offset<double> parentColor;
        private FSUIPC.Offset<short> windowInstance;
        private FSUIPC.Offset<uint>[] activeGenerator;
        private FSUIPC.Offset<int> lastCategory;
        private FSUIPC.Offset<ushort> parentOutput;
        private FSUIPC.Offset<ushort>[] nextManager;
        private FSUIPC.Offset<short> syncObjectToken;
        private FSUIPC.Offset<int> childOutput;
        private FSUIPC.Offset<int> nextSyncObject;
        private FSUIPC.Offset<double> valuesID;
        private FSUIPC.Offset<double> childAddress;
        private FSUIPC.Offset<double> timerAvailable;
        private FSUIPC.Offset<double> childPath;
        private FSUIPC.Offset<int> outputInitialized;
        private FSUIPC.Offset<ushort>[] namesCache;
        private FSUIPC.Offset<short>[] addressLength;
        private FSUIPC.Offset<ushort> nameInitialized;
        private FSUIPC.Offset<int> activeTimer;
        private FSUIPC.Offset<uint> generatorEnabled;
        private FSUIPC.Offset<byte> versionID;
        private FSUIPC.Offset<int> namesCount;
        /// <summary>
        /// Three entries that DisconnectBitmap() checks together against 0x3fff, and that the
        /// indexed overloads check one at a time.
        /// </summary>
        private FSUIPC.Offset<int>[] handlerHeader;
        private FSUIPC.Offset<long> nextPath;
        private FSUIPC.Offset<long> lockAvailable;
        private FSUIPC.Offset<uint> versionInitialized;
        private FSUIPC.Offset<short> managerInitialized;
        private FSUIPC.Offset<double> optionsLength;
        private FSUIPC.Offset<double> reasonSet;
        private FSUIPC.Offset<ushort> firstOutput;
        private FSUIPC.Offset<uint> previousCaption;
        private FSUIPC.Offset<uint> lockCount;
        private FSUIPC.Offset<int> containerPosition;
        private FSUIPC.Offset<ushort> firstOptions;
        private FSUIPC.Offset<ushort> lastCancel;
        private FSUIPC.Offset<double> containerEnabled;
        private FSUIPC.Offset<byte> activeWrapper;
        private FSUIPC.Offset<byte> cancelEnabled;
        private FSUIPC.Offset<byte> childHandler;
        private FSUIPC.Offset<short> dataCount;
        private FSUIPC.Offset<ushort> firstName;
        private FSUIPC.Offset<double> userDataSet;
        private FSUIPC.Offset<byte> timerToken;
        private FSUIPC.Offset<string> childLock;
        private FSUIPC.Offset<string> previousPath;
        private FSUIPC.Offset<double>[] activeCaption;
        private FSUIPC.Offset<int>[] rootContainer;
        private FSUIPC.Offset<double> syncObjectHeader;
        private FSUIPC.Offset<double> messageSet;
        private FSUIPC.Offset<short> propStoreInstance;
        private FSUIPC.Offset<double> timerCount;
        private FSUIPC.Offset<int> messageInitialized;
        /// <summary>
        /// A 2400-byte block read as up to 50 records of 48 bytes each. Each record has a double at
        /// its start and a 16-byte ASCII label at byte 32. ClearSolution, RemoveToolbar and
        /// ChangeAction work on this layout.
        /// </summary>
        private FSUIPC.Offset<byte[]> nextHandler;
        private FSUIPC.Offset<byte> parentName;
        private FSUIPC.Offset<ushort> wrapperList;
        private FSUIPC.Offset<byte> propStoreHeader;
        private FSUIPC.Offset<short> versionAvailable;
        private FSUIPC.Offset<short> timerCache;
        private FSUIPC.Offset<ushort> lastCaption;
        private FSUIPC.Offset<byte> fontID;
        private FSUIPC.Offset<int> fontInstance;
        private FSUIPC.Offset<int> windowMap;
        private FSUIPC.Offset<int> versionPosition;
        private FSUIPC.Offset<int> userDataInstance;
        private FSUIPC.Offset<double> versionToken;
        private FSUIPC.Offset<double> nextKeywords;
        private FSUIPC.Offset<short> valuesToken;
        private FSUIPC.Offset<short> currentCaption;
        private FSUIPC.Offset<short> namesHeader;
        private FSUIPC.Offset<short> userDataToken;
        private FSUIPC.Offset<short> namesList;
        private FSUIPC.Offset<ushort> lockSet;
        private FSUIPC.Offset<ushort> userDataCollection;
        private FSUIPC.Offset<short>[] pathHandle;
        private FSUIPC.Offset<ushort>[] sessionList;
        private FSUIPC.Offset<ushort>[] keywordsInitialized;
        private FSUIPC.Offset<uint> optionsCount;
        private FSUIPC.Offset<ushort> activeUrl;
        private FSUIPC.Offset<ushort> windowLength;
        private FSUIPC.Offset<byte> categoryHeader;
        /// <summary>
        /// A 0xFFF-byte block in its own group. Whenever HidePath processes that group, it hands
        /// the block to AssistantContext.instance.ViewControl.
        /// </summary>
        private FSUIPC.Offset<byte[]> optionsPosition;
        private FSUIPC.Offset<byte> propStoreCollection;
        private FSUIPC.Offset<byte> timerPosition;
        /// <summary>
        /// JoinVector reads this block and namesPosition below as ASCII text. This one supplies the
        /// prefix and the other the file name passed to RemoveRegistry.
        /// </summary>
        private FSUIPC.Offset<byte[]> firstId;
        private FSUIPC.Offset<byte[]> namesPosition;
        private FSUIPC.Offset<ushort> previousQuery;
        private FSUIPC.Offset<short> valuesList;
        private FSUIPC.Offset<ushort>[] sessionCount;
        private FSUIPC.Offset<short> reasonInitialized;
        private FSUIPC.Offset<byte> previousUri;
        private FSUIPC.Offset<byte> wrapperCache;
        private FSUIPC.Offset<ushort> captionToken;
        private FSUIPC.Offset<byte> handlerMap;
        /// <summary>
        /// A 44-byte write-only block filled by EnableReference. Its length must match the nine
        /// fields packed there: 4+4+8+8+4+4+4+4+4 bytes.
        /// </summary>
        private FSUIPC.Offset<byte[]> categoryCount;
        private FSUIPC.Offset<double> idInitialized;
        private FSUIPC.Offset<double> dataMap;
        private FSUIPC.Offset<double> firstLock;
        /// <summary>
        /// Names of offset groups waiting to be processed. ReduceAspect adds a name only once and
        /// HidePath drains the queue, and both do so while holding a lock on the queue itself.
        /// </summary>
        private Queue<string> activeNode;
        /// <summary>
        /// Previous ResolveImage sample. It is null until the first connected cycle, so no rate is
        /// computed on that cycle.
        /// </summary>
        private double? messageHandle;
        /// <summary>
        /// Time the previous sample was taken, used to measure the elapsed time in the rate
        /// calculation.
        /// </summary>
        private DateTime keywordsCount;
        /// <summary>
        /// Exponentially smoothed rate of change of ResolveImage per second. Each cycle gives
        /// weight 0.9 to the old value, and CleanLine reads the result.
        /// </summary>
        private double syncObject;
        private bool cancelPosition;
        private bool variableSet;
        private bool urlPosition;
        private bool versionCollection;
        /// <summary>
        /// Per-side states requested through CloseDatabase. Null means no request. Once
        /// parentContainer is set, HidePath re-asserts only the sides that hold a value.
        /// </summary>
        private bool?[] valuesHeader;
        /// <summary>
        /// Per-side values set by PrintProcess. Every connected HidePath cycle copies them to
        /// sessionList, and both start at 2.
        /// </summary>
        private ushort[] nextFont;
        /// <summary>
        /// Next time HidePath may process the group behind optionsPosition. It starts at
        /// construction time, so the first connected cycle after that processes the group.
        /// </summary>
        private DateTime fontHandle;
        /// <summary>
        /// Next time HidePath processes the main named group. Each time it does, this moves half a
        /// second further on.
        /// </summary>
        private DateTime firstQuery;
        /// <summary>
        /// Last previousQuery value seen. When the live value differs, the path blocks are read and
        /// the table load through JoinVector is started.
        /// </summary>
        private ushort nextWrapper;
        /// <summary>
        /// Position last passed to OrderVector. HidePath clears it when BatchBuildXmlFile turns
        /// false.
        /// </summary>
        private Position parentId;
        private bool nodeInitialized;
        private bool parentUri;

        /*
         *  PRIVATE CONSTRUCTOR
         */
        private DriveManager()
        {
            // Starts the extrapolation state of ReduceProject at zero. ReduceProject returns early
            // on a raw value of 0, so its first real sample always differs from lastPath and is
            // treated as new.
            this.lastPath = 0;
			this.wrapperHeader = 0;
			this.firstWindow = DateTime.MinValue;
			this.categoryCollection = new ImageLayout();
            // An offset built with a group name from NetworkConverter.AttachTemplate is exchanged
            // only when FSUIPCConnection.Process is called with that name. Offsets built without
            // one belong to the default group, which the plain Process call in HidePath handles on
            // every cycle.
            this.nextLock = new FSUIPC.Offset<byte>[2];
            this.nextLock[0] = new FSUIPC.Offset<byte>(NetworkConverter.AttachTemplate(100399),0xc4b);
            this.nextLock[1] = new FSUIPC.Offset<byte>(NetworkConverter.AttachTemplate(100399),0xc5b);

            this.windowInitialized = new FSUIPC.Offset<byte>[2];
            this.windowInitialized[0] = new FSUIPC.Offset<byte>(NetworkConverter.AttachTemplate(100399), 3148);
            this.windowInitialized[1] = new FSUIPC.Offset<byte>(NetworkConverter.AttachTemplate(100399), 3183);


            this.syncObjectID = new FSUIPC.Offset<byte>[2];
            this.syncObjectID[0] = new FSUIPC.Offset<byte>(NetworkConverter.AttachTemplate(100399), 3149);
            this.syncObjectID[1] = new FSUIPC.Offset<byte>(NetworkConverter.AttachTemplate(100399), 3184);
            
            this.filterSet = new FSUIPC.Offset<short>(NetworkConverter.AttachTemplate(100399), 13056);
            
            this.uriInitialized = new FSUIPC.Offset<ushort>[4];
            this.uriInitialized[0] = new FSUIPC.Offset<ushort>(NetworkConverter.AttachTemplate(100399), 3152);
            this.uriInitialized[1] = new FSUIPC.Offset<ushort>(NetworkConverter.AttachTemplate(100399), 3168);
            this.uriInitialized[2] = new FSUIPC.Offset<ushort>(NetworkConverter.AttachTemplate(100399), 3178);
			this.uriInitialized[3] = new FSUIPC.Offset<ushort>(NetworkConverter.AttachTemplate(100399), 728);

            this.idPosition = new FSUIPC.Offset<float>[2];
            // These float offsets have no group name, so every connected HidePath cycle refreshes
            // them.
            this.idPosition[0] = new FSUIPC.Offset<float>(0x2AAC);
            this.idPosition[1] = new FSUIPC.Offset<float>(0x2ab4);
            this.generatorInstance = new FSUIPC.Offset<float>[2];
            this.generatorInstance[0] = new FSUIPC.Offset<float>(0x2AB0);
            this.generatorInstance[1] = new FSUIPC.Offset<float>(0x2ab8);
            this.colorMap = new FSUIPC.Offset<ushort>[2];
            this.colorMap[0] = new FSUIPC.Offset<ushort>(NetworkConverter.AttachTemplate(100399), 0x300);
            this.colorMap[1] = new FSUIPC.Offset<ushort>(NetworkConverter.AttachTemplate(100399), 0x306);
            this.dataHandle = new FSUIPC.Offset<ushort>[2];
            this.dataHandle[0] = new FSUIPC.Offset<ushort>(NetworkConverter.AttachTemplate(100399), 0x870);
            this.dataHandle[1] = new FSUIPC.Offset<ushort>(NetworkConverter.AttachTemplate(100399), 0x844);
            this.addressHandle = new FSUIPC.Offset<string>[4];
            this.addressHandle[0] = new FSUIPC.Offset<string>(NetworkConverter.AttachTemplate(100399), 0x3000, 6);
            this.addressHandle[1] = new FSUIPC.Offset<string>(NetworkConverter.AttachTemplate(100399), 0x301f, 6);
            this.addressHandle[2] = new FSUIPC.Offset<string>(NetworkConverter.AttachTemplate(100399), 0x303e, 6);
			this.addressHandle[3] = new FSUIPC.Offset<string>(NetworkConverter.AttachTemplate(100399),732,6);

            this.queryInstance = new FSUIPC.Offset<ushort>[4];
            this.queryInstance[0] = new FSUIPC.Offset<ushort>(0x350);
            this.queryInstance[1] = new FSUIPC.Offset<ushort>(0x352);
            this.queryInstance[2] = new FSUIPC.Offset<ushort>(0x311e);
            this.queryInstance[3] = new FSUIPC.Offset<ushort>(0x3120);
            this.containerSet = new FSUIPC.Offset<ushort>[4];
            this.containerSet[0] = new FSUIPC.Offset<ushort>(0x34E);
            this.containerSet[1] = new FSUIPC.Offset<ushort>(0x3118);
            this.containerSet[2] = new FSUIPC.Offset<ushort>(0x311a);
            this.containerSet[3] = new FSUIPC.Offset<ushort>(0x311c);
            this.activeValues = new FSUIPC.Offset<ushort>[4];
            this.activeValues[0] = new FSUIPC.Offset<ushort>(0x34c);
            this.activeValues[1] = new FSUIPC.Offset<ushort>(0x356);
            this.activeValues[2] = new FSUIPC.Offset<ushort>(0x2d4);
            this.activeValues[3] = new FSUIPC.Offset<ushort>(0x2d6);


            this.idLength = new FSUIPC.Offset<ushort>(0x354);


            this.lockCache = new FSUIPC.Offset<byte>(NetworkConverter.AttachTemplate(100399), 0x238);
            this.optionsHandle = new FSUIPC.Offset<byte>(NetworkConverter.AttachTemplate(100399), 0x239);
            this.activeLine = new FSUIPC.Offset<byte>(NetworkConverter.AttachTemplate(100399), 0x23a);
            this.messageMap = new FSUIPC.Offset<byte>(NetworkConverter.AttachTemplate(100399), 0x23c);
            this.handlerSet = new FSUIPC.Offset<short>(NetworkConverter.AttachTemplate(100399), 0x240);
            this.parentTimer = new FSUIPC.Offset<short>(NetworkConverter.AttachTemplate(100399), 0x23e);
            this.lineCollection = new FSUIPC.Offset<byte>(NetworkConverter.AttachTemplate(100399), 0x23b);

            this.categoryInstance = new FSUIPC.Offset<int>(0x574);
            this.reasonCache = new FSUIPC.Offset<uint>(0x570);
            this.colorID = new FSUIPC.Offset<double>(0x34a0);
            this.firstVariable = new FSUIPC.Offset<ushort>(0x330);
            this.lockMap = new FSUIPC.Offset<int>(0x31e4);
            this.containerCache = new FSUIPC.Offset<double>(0x2ed8);
            this.parentLine = new FSUIPC.Offset<double>(NetworkConverter.AttachTemplate(100399), 0x2EF8);

            this.queryInitialized = new FSUIPC.Offset<int>[2];
            this.queryInitialized[0] = new FSUIPC.Offset<int>(NetworkConverter.AttachTemplate(100399), 0x874);
            this.queryInitialized[1] = new FSUIPC.Offset<int>(NetworkConverter.AttachTemplate(100399), 0x84c);
            this.previousVersion = new FSUIPC.Offset<int>[2];
            this.previousVersion[0] = new FSUIPC.Offset<int>(NetworkConverter.AttachTemplate(100399), 0x878);
            this.previousVersion[1] = new FSUIPC.Offset<int>(NetworkConverter.AttachTemplate(100399), 0x850);
            this.valuesAvailable = new FSUIPC.Offset<int>[2];
            this.valuesAvailable[0] = new FSUIPC.Offset<int>(NetworkConverter.AttachTemplate(100399), 0x85c);
            this.valuesAvailable[1] = new FSUIPC.Offset<int>(NetworkConverter.AttachTemplate(100399), 0x858);
            this.childVariable = new FSUIPC.Offset<int>[2];
            this.childVariable[0] = new FSUIPC.Offset<int>(NetworkConverter.AttachTemplate(100399), 0x864);
            this.childVariable[1] = new FSUIPC.Offset<int>(NetworkConverter.AttachTemplate(100399), 0x860);
            this.windowEnabled = new FSUIPC.Offset<int>[2];
            this.windowEnabled[0] = new FSUIPC.Offset<int>(NetworkConverter.AttachTemplate(100399), 0x86c);
            this.windowEnabled[1] = new FSUIPC.Offset<int>(NetworkConverter.AttachTemplate(100399), 0x868);
            this.queryToken = new FSUIPC.Offset<short>[2];
            this.queryToken[0] = new FSUIPC.Offset<short>(NetworkConverter.AttachTemplate(100399), 0x872);
            this.queryToken[1] = new FSUIPC.Offset<short>(NetworkConverter.AttachTemplate(100399), 0x846);


            // The true argument makes the offset write-only in the FSUIPC client. Its Value is
            // sent when changed but never refreshed from the simulator, so reading it returns the
            // last value assigned here.
            this.categoryCache = new FSUIPC.Offset<ushort>(0x262, true);

            this.currentManager = new FSUIPC.Offset<ushort>(0x264);
            this.nextCancel = new FSUIPC.Offset<byte>(NetworkConverter.AttachTemplate(100399), 0x3541, false);
            this.outputLength = new FSUIPC.Offset<byte>(0x3365);
            this.rootQuery = new FSUIPC.Offset<uint>[3];
            this.rootQuery[0] = new FSUIPC.Offset<uint>(0xb7c);
            this.rootQuery[1] = new FSUIPC.Offset<uint>(0xb74);
            this.rootQuery[2] = new FSUIPC.Offset<uint>(0xb94);
            this.firstUrl = new FSUIPC.Offset<uint>[3];
            this.firstUrl[0] = new FSUIPC.Offset<uint>(NetworkConverter.AttachTemplate(100399), 0xb80);
            this.firstUrl[1] = new FSUIPC.Offset<uint>(NetworkConverter.AttachTemplate(100399), 0xb78);
            this.firstUrl[2] = new FSUIPC.Offset<uint>(NetworkConverter.AttachTemplate(100399), 0xb98);
            this.sessionDisposed = new FSUIPC.Offset<short>[2];
            this.sessionDisposed[0] = new FSUIPC.Offset<short>(0x898);
            this.sessionDisposed[1] = new FSUIPC.Offset<short>(0x930);
            this.filter = new FSUIPC.Offset<short>[2];
            this.filter[0] = new FSUIPC.Offset<short>(0x896);
            this.filter[1] = new FSUIPC.Offset<short>(0x92e);
            this.previousManager = new FSUIPC.Offset<short>[2];
            this.previousManager[0] = new FSUIPC.Offset<short>(0x8be);
            this.previousManager[1] = new FSUIPC.Offset<short>(0x956);
            this.rootFont = new FSUIPC.Offset<short>[2];
            this.rootFont[0] = new FSUIPC.Offset<short>(0x88c);
            this.rootFont[1] = new FSUIPC.Offset<short>(0x924);


            this.lineHandle = new FSUIPC.Offset<short>[2];
            this.lineHandle[0] = new FSUIPC.Offset<short>(0x3330);
            this.lineHandle[1] = new FSUIPC.Offset<short>(0x3332);
            this.logLength = new FSUIPC.Offset<short>[2];
            this.logLength[0] = new FSUIPC.Offset<short>(NetworkConverter.AttachTemplate(100399), 0x8ba);
            this.logLength[1] = new FSUIPC.Offset<short>(NetworkConverter.AttachTemplate(100399), 0x952);
            this.nameToken = new FSUIPC.Offset<short>[2];
            this.nameToken[0] = new FSUIPC.Offset<short>(NetworkConverter.AttachTemplate(100399), 2232);
            this.nameToken[1] = new FSUIPC.Offset<short>(NetworkConverter.AttachTemplate(100399), 0x950);
            this.lastKeywords = new FSUIPC.Offset<uint>[2];
            this.lastKeywords[0] = new FSUIPC.Offset<uint>(NetworkConverter.AttachTemplate(100399), 0x8d0);
            this.lastKeywords[1] = new FSUIPC.Offset<uint>(NetworkConverter.AttachTemplate(100399), 0x968);
            this.cancelCache = new FSUIPC.Offset<double>[2];
            this.cancelCache[0] = new FSUIPC.Offset<double>(0x918);
            this.cancelCache[1] = new FSUIPC.Offset<double>(0x9b0);
            this.currentTimer = new FSUIPC.Offset<uint>[2];
            this.currentTimer[0] = new FSUIPC.Offset<uint>(NetworkConverter.AttachTemplate(100399), 0x8d4);
            this.currentTimer[1] = new FSUIPC.Offset<uint>(NetworkConverter.AttachTemplate(100399), 0x96c);
            this.parentCaption = new FSUIPC.Offset<short>(0x11d0);
            this.filterDisposed = new FSUIPC.Offset<uint>(0xbdc);
            this.dataList = new FSUIPC.Offset<int>(0xbd0);
            this.currentCategory = new FSUIPC.Offset<int>(0xbcc);
            this.parentColor = new FSUIPC.Offset<double>(0x2EA0);
            this.windowInstance = new FSUIPC.Offset<short>(0xbc0);
            this.activeGenerator = new FSUIPC.Offset<uint>[2];
            this.activeGenerator[0] = new FSUIPC.Offset<uint>(0xbe0);
            this.activeGenerator[1] = new FSUIPC.Offset<uint>(0xbe4);
            // This offset has its own group. HidePath processes that group immediately after
            // setting the value, instead of waiting for a timer or the queue.
            this.lastCategory = new FSUIPC.Offset<int>(NetworkConverter.AttachTemplate(100363), 0x3110);
            this.parentOutput = new FSUIPC.Offset<ushort>(0x366);
            this.nextManager = new FSUIPC.Offset<ushort>[2];
            this.nextManager[0] = new FSUIPC.Offset<ushort>(0x894);
            this.nextManager[1] = new FSUIPC.Offset<ushort>(0x92c);
            this.syncObjectToken = new FSUIPC.Offset<short>(0xe8c);
            this.childOutput = new FSUIPC.Offset<int>(0x578);
            this.nextSyncObject = new FSUIPC.Offset<int>(0x57c);
            this.valuesID = new FSUIPC.Offset<double>(0x3088);
            this.childAddress = new FSUIPC.Offset<double>(0x3078);
            this.timerAvailable = new FSUIPC.Offset<double>(0x3080);
            this.childPath = new FSUIPC.Offset<double>(0x2ed0);
            this.outputInitialized = new FSUIPC.Offset<int>(0x808);
            this.namesCache = new FSUIPC.Offset<ushort>[2];
            this.namesCache[0] = new FSUIPC.Offset<ushort>(0xbc4);
            this.namesCache[1] = new FSUIPC.Offset<ushort>(0xbc6);
            this.addressLength = new FSUIPC.Offset<short>[2];
            this.addressLength[0] = new FSUIPC.Offset<short>(0x3416);
            this.addressLength[1] = new FSUIPC.Offset<short>(0x3418);

            this.nameInitialized = new FSUIPC.Offset<ushort>(0xbc8);
            this.activeTimer = new FSUIPC.Offset<int>(0x2c8);
            this.generatorEnabled = new FSUIPC.Offset<uint>(0x2e80, true);
            this.versionID = new FSUIPC.Offset<byte>(NetworkConverter.AttachTemplate(100399), 0x29c, true);
            this.namesCount = new FSUIPC.Offset<int>(0xbe8, true);
            this.handlerHeader = new FSUIPC.Offset<int>[3];
            this.handlerHeader[0] = new FSUIPC.Offset<int>(0xbec);
            this.handlerHeader[1] = new FSUIPC.Offset<int>(0xbf0);
            this.handlerHeader[2] = new FSUIPC.Offset<int>(0xbf4);
            this.nextPath = new FSUIPC.Offset<long>(0x560);
            this.lockAvailable = new FSUIPC.Offset<long>(0x568);
            this.versionInitialized = new FSUIPC.Offset<uint>(0x580);
            this.managerInitialized = new FSUIPC.Offset<short>(NetworkConverter.AttachTemplate(100399), 0x2a0);
            this.optionsLength = new FSUIPC.Offset<double>(0x28c8);
            this.reasonSet = new FSUIPC.Offset<double>(0x28d0);
            this.firstOutput = new FSUIPC.Offset<ushort>(NetworkConverter.AttachTemplate(100399), 0xef4);
            this.previousCaption = new FSUIPC.Offset<uint>(0x2b4);
            this.lockCount = new FSUIPC.Offset<uint>(0x2b8);
            this.containerPosition = new FSUIPC.Offset<int>(700);
            this.firstOptions = new FSUIPC.Offset<ushort>(0x11c6);
            this.lastCancel = new FSUIPC.Offset<ushort>(0xe90);
            this.containerEnabled = new FSUIPC.Offset<double>(0x3490);
            this.activeWrapper = new FSUIPC.Offset<byte>(0x310a);
            this.cancelEnabled = new FSUIPC.Offset<byte>(0x341a);
            this.childHandler = new FSUIPC.Offset<byte>(0x3366, false);
            this.dataCount = new FSUIPC.Offset<short>(0x506, false);
            this.firstName = new FSUIPC.Offset<ushort>(0xF8C);
            this.userDataSet = new FSUIPC.Offset<double>(0x3070);
            this.timerToken = new FSUIPC.Offset<byte>(NetworkConverter.AttachTemplate(100399), 0x3122);
            this.childLock = new FSUIPC.Offset<string>(NetworkConverter.AttachTemplate(100399), 0x3148, 24);
            this.previousPath = new FSUIPC.Offset<string>(NetworkConverter.AttachTemplate(100399), 0x3500, 24);
            this.activeCaption = new FSUIPC.Offset<double>[3];
            this.activeCaption[0] = new FSUIPC.Offset<double>(0x3190);
            this.activeCaption[1] = new FSUIPC.Offset<double>(0x3198);
            this.activeCaption[2] = new FSUIPC.Offset<double>(0x31a0);
            this.rootContainer = new FSUIPC.Offset<int>[2];
            this.rootContainer[0] = new FSUIPC.Offset<int>(0x3590);
            this.rootContainer[1] = new FSUIPC.Offset<int>(0x3594);
            this.syncObjectHeader = new FSUIPC.Offset<double>(0x2eb0);
            this.messageSet = new FSUIPC.Offset<double>(0x2ec0);
            this.propStoreInstance = new FSUIPC.Offset<short>(0x11ba);
            this.timerCount = new FSUIPC.Offset<double>(NetworkConverter.AttachTemplate(100399), 0x30c0);
            this.messageInitialized = new FSUIPC.Offset<int>(NetworkConverter.AttachTemplate(100399), 0x13fc);
            this.nextHandler = new FSUIPC.Offset<byte[]>(NetworkConverter.AttachTemplate(100399), 0x1400, 2400);
            this.parentName = new FSUIPC.Offset<byte>(0x3364);
            this.wrapperList = new FSUIPC.Offset<ushort>(0xc1a);
            this.propStoreHeader = new FSUIPC.Offset<byte>(0x3367);
            this.versionAvailable = new FSUIPC.Offset<short>(0xbb2);
            this.timerCache = new FSUIPC.Offset<short>(0xbb6);
            this.lastCaption = new FSUIPC.Offset<ushort>(0xD0C, true);
            this.fontID = new FSUIPC.Offset<byte>(0x341f, true);
            this.fontInstance = new FSUIPC.Offset<int>(0x2054, true);
            this.windowMap = new FSUIPC.Offset<int>(0x2154, true);
            this.versionPosition = new FSUIPC.Offset<int>(NetworkConverter.AttachTemplate(100399), 0x31f4, true);
            this.userDataInstance = new FSUIPC.Offset<int>(NetworkConverter.AttachTemplate(100399), 0x31f0);
            this.versionToken = new FSUIPC.Offset<double>(0x2ea8);
            this.nextKeywords = new FSUIPC.Offset<double>(0x2e98);
            this.valuesToken = new FSUIPC.Offset<short>(0xbba);
            this.currentCaption = new FSUIPC.Offset<short>(0xc0a);
            this.namesHeader = new FSUIPC.Offset<short>(0xc08);
            this.userDataToken = new FSUIPC.Offset<short>(0x3bc4);
            // Shares its address with valuesToken but sits in a separate group, which OpenPackage
            // processes straight after writing.
            this.namesList = new FSUIPC.Offset<short>(NetworkConverter.AttachTemplate(100870), 0xbba);
            this.lockSet = new FSUIPC.Offset<ushort>(0xbd4);
            this.userDataCollection = new FSUIPC.Offset<ushort>(0xbd8);
            this.pathHandle = new FSUIPC.Offset<short>[3];
            this.pathHandle[0] = new FSUIPC.Offset<short>(NetworkConverter.AttachTemplate(100399), 0xbb0);
            this.pathHandle[1] = new FSUIPC.Offset<short>(NetworkConverter.AttachTemplate(100399), 0xbae);
            this.pathHandle[2] = new FSUIPC.Offset<short>(NetworkConverter.AttachTemplate(100399), 0xbac);
            this.sessionList = new FSUIPC.Offset<ushort>[2];
            this.sessionList[0] = new FSUIPC.Offset<ushort>(0x892, true);
            this.sessionList[1] = new FSUIPC.Offset<ushort>(0x92a, true);
            this.keywordsInitialized = new FSUIPC.Offset<ushort>[2];
            this.keywordsInitialized[0] = new FSUIPC.Offset<ushort>(0x890, true);
            this.keywordsInitialized[1] = new FSUIPC.Offset<ushort>(0x928, true);
            this.optionsCount = new FSUIPC.Offset<uint>(NetworkConverter.AttachTemplate(1204), 0x3304);
            this.activeUrl = new FSUIPC.Offset<ushort>(NetworkConverter.AttachTemplate(1204), 0x3308);
            // The group of this write-only offset is queued by ClearRegistry and BuildEmulator
            // after each write, so the value goes out on the next HidePath drain.
            this.windowLength = new FSUIPC.Offset<ushort>(NetworkConverter.AttachTemplate(100760), 0x4F4, true);
            this.categoryHeader = new FSUIPC.Offset<byte>(NetworkConverter.AttachTemplate(100771), 0xB6B, true);
            this.optionsPosition = new FSUIPC.Offset<byte[]>(NetworkConverter.AttachTemplate(100390), 0xF000, 0xFFF);
            this.propStoreCollection = new FSUIPC.Offset<byte>(0x7B91, true);
            this.timerPosition = new FSUIPC.Offset<byte>(0x7B93, true);
            this.firstId = new FSUIPC.Offset<byte[]>(NetworkConverter.AttachTemplate(100408), 0x3E00, 0x100);
            this.namesPosition = new FSUIPC.Offset<byte[]>(NetworkConverter.AttachTemplate(100408), 0x3C00, 0x100);
            this.previousQuery = new FSUIPC.Offset<ushort>(0x32FC);
            this.valuesList = new FSUIPC.Offset<short>(0x5DC);
            this.sessionCount = new FSUIPC.Offset<ushort>[3];
            this.sessionCount[0] = new FSUIPC.Offset<ushort>(0x5E4);
            this.sessionCount[1] = new FSUIPC.Offset<ushort>(0x5E6);
            this.sessionCount[2] = new FSUIPC.Offset<ushort>(0x5EE);
            this.reasonInitialized = new FSUIPC.Offset<short>(0x5DE, true);
            this.previousUri = new FSUIPC.Offset<byte>(0x310b, true);
            this.wrapperCache = new FSUIPC.Offset<byte>(0x5EB);
            this.captionToken = new FSUIPC.Offset<ushort>(0x5E8);
            this.handlerMap = new FSUIPC.Offset<byte>(0x5ED);
            // The fourth argument marks the block write-only. EnableReference queues its group, so
            // the packed position goes out when HidePath next drains the queue.
            this.categoryCount = new FSUIPC.Offset<byte[]>(NetworkConverter.AttachTemplate(32616), 0x558, 0x2C, true);
            this.idInitialized = new FSUIPC.Offset<double>(0x3498);
            this.dataMap = new FSUIPC.Offset<double>(0x30d8);
            this.firstLock = new FSUIPC.Offset<double>(0x28c0);
            
            this.activeNode = new Queue<string>();

            // Both sides start with no requested state, so HidePath re-asserts nothing until
            // CloseDatabase records one.
            this.valuesHeader = new bool?[2];
            this.nextFont = new ushort[2];
            // Default values copied to sessionList until PrintProcess changes them.
            this.nextFont[0] = 2;
            this.nextFont[1] = 2;
            // Both schedules start now, so the first connected HidePath cycle processes both timed
            // groups.
            this.fontHandle = DateTime.Now;
            this.firstQuery = DateTime.Now;
            this.nodeInitialized= true;
        }
        /// <summary>
        /// Raised when HidePath first sees the connection established. That same HidePath call
        /// returns it and clears it, even if an exception cut the cycle short.
        /// </summary>
        private bool parentFilter;
        private DateTime firstWindow;
        System.Threading.Thread filterHandle;
        /// <summary>
        /// Folded into SearchDockingPane, which HidePath writes to activeWrapper on every connected
        /// cycle. When true it sets both bit 1 and bit 2.
        /// </summary>
        public bool disableControls
        {
            get
            {
                return this.cancelPosition;
            }
            set
            {
                this.cancelPosition = value;
            }
        }

        /// <summary>
        /// Contributes bit value 8 to SearchDockingPane.
        /// </summary>
        public bool disableThrottle
        {
            get
            {
                return this.variableSet;
            }
            set
            {
                this.variableSet = value;
            }
        }

        /// <summary>
        /// Contributes bit value 1 to SearchDockingPane. disableControls sets the same bit.
        /// </summary>
        public bool cmdDisconnectPitch
        {
            get
            {
                return this.urlPosition;
            }
            set
            {
                this.urlPosition = value;
            }
        }

        /// <summary>
        /// Contributes bit value 2 to SearchDockingPane. disableControls sets the same bit.
        /// </summary>
        public bool cmdDisconnectRoll
        {
            get
            {
                return this.versionCollection;
            }
            set
            {
                this.versionCollection = value;
            }
        }

        /// <summary>
        /// Packs the control flags into one byte: 1 from cmdDisconnectPitch, 2 from
        /// cmdDisconnectRoll and 8 from disableThrottle, with disableControls setting both 1 and 2.
        /// For example, disableControls alone gives 3, and disableControls with disableThrottle
        /// gives 11.
        /// </summary>
        private byte SearchDockingPane
        {
            get
            {
                byte dockingFlags = 0;
                if (this.disableControls || this.cmdDisconnectPitch)
                {
                    dockingFlags |= 1;
                }
                if (this.disableControls || this.cmdDisconnectRoll)
                {
                    dockingFlags |= 2;
                }
                if (this.disableThrottle)
                {
                    dockingFlags |= 8;
                }
                return dockingFlags;
            }
        }

        /// <summary>
        /// Creates the instance on the first call and returns that same instance on every later
        /// call.
        /// </summary>
        public static DriveManager OpenTreeNode()
        {
            if (categoryMap == null)
            {
                categoryMap = new DriveManager();
            }
            return categoryMap;
        }

        /// <summary>
        /// Returns the flag that ShowPath(bool) sets. HidePath acts on this flag each connected
        /// cycle.
        /// </summary>
        public bool UpdateContext()
        {
            return this.activeVersion;
        }

        /// <summary>
        /// While this flag is true, each connected HidePath cycle forces the settings in its
        /// activeVersion block. The cycle after it turns false undoes valuesList.
        /// </summary>
        public void ShowPath(bool parentVersion)
        {
            this.activeVersion = parentVersion;
        }

        /// <summary>
        /// True while the simulator reports a nonzero byte in propStoreHeader, which the default
        /// group refreshes every cycle.
        /// </summary>
        public bool ShowTemplate()
        {
            return this.propStoreHeader.Value != 0;
        }

        /// <summary>
        /// Scales each input by 127 and stores it as a signed byte in an unsigned offset. The sbyte
        /// cast keeps negatives in two's complement: -0.5 gives Math.Round(-63.5) = -64, which is
        /// stored as 192. Inputs from -1 to 1 map to -127 to 127.
        /// </summary>
        public void ShowPath(double parentVersion, double propStoreLength)
        {
            this.wrapperCache.Value = (byte)(sbyte)Math.Round(127d * parentVersion);
            this.handlerMap.Value = (byte)(sbyte)Math.Round(127d * propStoreLength);
        }

        /// <summary>
        /// Inverts and scales the input, so 0 writes 16384, 0.25 writes 12288 and 1 writes 0.
        /// </summary>
        public void CleanFunction(double parentVersion)
        {
            this.captionToken.Value = (ushort)Math.Round(16384d - 16384d * parentVersion);
        }

        /// <summary>
        /// Tracks whether BatchBuildXmlFile was true on the previous cycle, so HidePath acts once
        /// when it changes.
        /// </summary>
        bool parentWrapper;
        /// <summary>
        /// Remembers that nextCancel was forced to 0xff, so that the release writes 0 only once.
        /// </summary>
        bool childCancel;

        /// <summary>
        /// Set through OpenEmulator and read back by AddOutline. While it is true, HidePath keeps
        /// nextCancel at 0xff.
        /// </summary>
        bool logCache;
        public bool activeVersion;
        /// <summary>
        /// Connection state seen on the previous HidePath call. Comparing it with the current state
        /// detects the moment the connection becomes established.
        /// </summary>
        private bool logHandle;
        /// <summary>
        /// True while the activeVersion block is in force. It lets HidePath run its one-time entry
        /// step and its one-time exit step.
        /// </summary>
        public bool cancelInitialized;
		/// <summary>
		/// Runs one exchange cycle and returns true only on the call in which the connection is
		/// first seen as established. Everything after BitmapSite.PublishActivity is skipped while
		/// BitmapSite.sessionDisposed is false, and an exception ends the cycle early without
		/// losing that return value.
		/// </summary>
		public bool HidePath()
		{
            bool dockingConnect = false;

            // Synchronize
            try
            {
                BitmapSite.PublishActivity();
                if (BitmapSite.sessionDisposed)
                {
                    // On the false-to-true edge of the connection, the flag byte is reset to 0x80.
                    // When BitmapSite.OrderVector returns false, the PartitionScope helper in
                    // nextValues is also created, but only if it does not exist yet.
                    if (!this.logHandle)
                    {
                        this.parentFilter = true;
                        this.timerToken.Value = 0x80;
						
						if (!BitmapSite.OrderVector())
						{
							if (nextValues == null)
							{
								
								// The static keywordsMap is assigned before the helper is
								// constructed from BitmapSite.SavePage.
								PartitionScope.keywordsMap = BitmapSite.Find();
								nextValues = new PartitionScope(BitmapSite.SavePage());

							}
						}

                    }
                }
                // Stored after the edge test, so the next call compares against this cycle's
                // state.
                this.logHandle = BitmapSite.sessionDisposed;

                if (BitmapSite.sessionDisposed)
                {
					// When the condition behind BatchBuildXmlFile drops, categoryCache is cleared
					// and the stored position is forgotten. When it rises, only the tracking flag
					// changes. The second test runs after the first, so a drop and a rise cannot
					// both happen in one cycle.
					if (parentWrapper)
					{
						if (!BatchBuildXmlFile())
						{
							parentWrapper = false;

							categoryCache.Value = 0x0;
							parentId = null;
						}
					}

					if (!parentWrapper)
					{
						if (BatchBuildXmlFile())
						{
							parentWrapper = true;
						}
					}

                    // nextCancel is forced to 0xff every cycle while logCache holds, and 0 is
                    // written once on release. The offset lives in the main named group, so the
                    // value goes out when that group is next processed.
                    if (logCache)
                    {
						childCancel = true;
						nextCancel.Value = 0xff;
                    }
					else
					{
						if (childCancel)
						{
							childCancel = false;
							nextCancel.Value = 0x00;
						}
					}

                    // For the fuel freeze, match the total fuel with the current total
                    // plus the volume consumed during the freeze
                    if (this.logDisposed != null)
                    {
                        // Each captured quantity is turned back into its rootQuery fraction by
                        // UncheckFunction. The Process call further down sends it, which holds the
                        // tanks at the snapshot.
                        this.UncheckFunction(0, this.logDisposed[0]);
                        this.UncheckFunction(1, this.logDisposed[1]);
                        this.UncheckFunction(2, this.logDisposed[2]);
                    }

					if ((parentId != null) && parentWrapper)
					{
						double dockingHeight = this.parentId.altitude;
					}

                    // On the first cycle with activeVersion set, ShowPath is zeroed and valuesList
                    // is set to 1. On every such cycle, categoryCache is released through
                    // ListPane(false) when BatchBuildXmlFile holds, and sessionCount is rewritten.
                    // On the first cycle after the flag clears, valuesList goes back to 0.
                    if (this.activeVersion)
                    {
                        if (BatchBuildXmlFile())
                        {
							ListPane(false);
                        }
                        if (!this.cancelInitialized)
                        {
                            this.ShowPath(0, 0);
                            this.valuesList.Value = 0x01;
                        }
                        this.sessionCount[0].Value = 0;
                        this.sessionCount[1].Value = 0;
                        this.sessionCount[2].Value = 0x4000;
                        this.cancelInitialized = true;
                    }
                    else if (this.cancelInitialized)
                    {
                        this.cancelInitialized = false;
                        this.valuesList.Value = 0x00;
                    }

                    // The per-side values from PrintProcess are re-sent on every connected cycle,
                    // not only when they change.
                    sessionList[0].Value = (ushort)this.nextFont[0];
                    sessionList[1].Value = (ushort)this.nextFont[1];

                    bool isBrakeFail = PathTree.EditClient.hydraulics.brakeFail;

                    this.activeWrapper.Value = this.SearchDockingPane;
                    // Written as 3 when the brakes have failed or the autobrake axis is disabled,
                    // otherwise 0.
                    this.cancelEnabled.Value = (byte)((isBrakeFail || PathTree.EditClient.landingGear.autobrake.disableAxis) ? 3 : 0);
                    if (isBrakeFail)
                    {
                        // Apply brake failure
                        ExitSelection(0, 0);
                        // ExitSelection(0, side) sets both namesCache entries to 0 percent on
                        // every cycle that the failure lasts.
                        ExitSelection(0, 1);
                    }
                    

                    // The ReduceDialog condition is written as 1 or 0 every cycle.
                    this.outputInitialized.Value = this.ReduceDialog ? 1 : 0;
                    // Keeps only the top three bits (0xE0) of the flag byte and clears bits 0 to 4
                    // in the local value. This offset is in the main named group, so the masked
                    // byte is sent on that group's next processing.
                    this.timerToken.Value &= (0xE0);

                    // Sends every pending default-group write set above and refreshes
                    // default-group reads. Values changed after this line are sent on the next
                    // cycle's call.
                    FSUIPCConnection.Process();
                    // Each pending amount is subtracted from the tank quantity just read: 1000
                    // read with 200 pending writes 800. UncheckFunction clamps a negative result
                    // to 0, and the write goes out on the next cycle's Process.
                    if (this.generatorHeader != null)
                    {
                        for (int dockingCounter = 0; dockingCounter < this.generatorHeader.Length; ++dockingCounter)
                        {
                            if (this.generatorHeader[dockingCounter] != 0)
                            {
                                this.UncheckFunction(dockingCounter, this.FreeDevice(dockingCounter) - this.generatorHeader[dockingCounter]);
                            }
                        }

                        this.generatorHeader = null;
                    }

                    // lastCategory has its own group, so it is sent immediately instead of waiting
                    // for a timer.
                    if (this.idHeader)
                    {
						lastCategory.Value = 0x0001001A;

                        FSUIPCConnection.Process(NetworkConverter.AttachTemplate(100363));
                        this.idHeader = false;
                    }

                    // Once CloseDatabase has been asked to keep its state, each side that has a
                    // request is written again every cycle. Sides left null are untouched.
                    if (this.parentContainer)
                    {
                        if (this.valuesHeader[0].HasValue)
                        {
                            this.rootContainer[0].Value = this.valuesHeader[0].Value ? 1 : 0;
                        }

                        if (this.valuesHeader[1].HasValue)
                        {
                            this.rootContainer[1].Value = this.valuesHeader[1].Value ? 1 : 0;
                        }
                    }

                    // The optionsPosition group is refreshed every AssistantContext.interval
                    // seconds, and its bytes are handed to AssistantContext.instance straight
                    // after being read.
                    if (DateTime.Now.CompareTo(this.fontHandle) > 0)
                    {
                        FSUIPCConnection.Process(NetworkConverter.AttachTemplate(100390));
                        this.fontHandle = DateTime.Now.AddSeconds(AssistantContext.interval);
                        AssistantContext.instance.ViewControl(this.optionsPosition.Value);
                    }

                    // The main named group is processed every half second. Offsets in it, such as
                    // the flag byte and the time fields, are only read and written here.
                    if (DateTime.Now.CompareTo(this.firstQuery) > 0)
                    {
                        FSUIPCConnection.Process(NetworkConverter.AttachTemplate(100399));
                        this.firstQuery = DateTime.Now.AddSeconds(0.5);
                    }

                    // The new value is recorded only after the group was processed and JoinVector
                    // has run. If Process throws, the next cycle still sees a difference and tries
                    // again.
                    if (this.previousQuery.Value != this.nextWrapper)
                    {
                        FSUIPCConnection.Process(NetworkConverter.AttachTemplate(100408));
                        this.JoinVector();
                        this.nextWrapper = this.previousQuery.Value;
                    }

                    // Each queued group is processed once, in queue order. The lock keeps
                    // ReduceAspect from changing the queue during the drain.
                    lock (this.activeNode)
                    {
                        while (this.activeNode.Count > 0)
                        {
                            FSUIPCConnection.Process(this.activeNode.Dequeue());
                        }
                    }

                    this.categoryCollection.SplitIcon();

                    // Computes the rate of change of ResolveImage per second and smooths it with
                    // factor 0.9. For example, going from 100 to 102 over 0.5 s gives 4, and a
                    // smoothed value of 0 then becomes 0.4. The elapsed time is floored at 0.1 s,
                    // so a very short gap cannot divide by almost zero.
                    if (this.messageHandle.HasValue)
                    {
                        double dockingTemp = (ResolveImage() - this.messageHandle.Value) / Math.Max(DateTime.Now.Subtract(this.keywordsCount).TotalSeconds, 0.1);
                        if (!double.IsNaN(dockingTemp))
                        {
                            this.syncObject = (0.9 * this.syncObject) + ((1 - 0.9) * dockingTemp);
                        }
                    }
                    // The sample and time are stored even when the rate was skipped, so the next
                    // cycle has a base to compare with.
                    this.messageHandle = ResolveImage();
                    this.keywordsCount = DateTime.Now;

                }
            }
            catch (FSUIPCException)
            {
                // A library failure is handed to BitmapSite.ExitSelection. Any other error is
                // logged. Either way the rest of the cycle is skipped.
                BitmapSite.ExitSelection();
            }
            catch (Exception fsE)
            {
                Log.log(NetworkConverter.AttachTemplate(100431), fsE);
            }

            // parentFilter is consumed here, so the connected edge is reported exactly once.
            if (this.parentFilter)
            {
                dockingConnect = true;
                this.parentFilter = false;
            }

            return dockingConnect;
        }
    #region ProSim Registry
        /// <summary>
        /// False on the ground, with the yaw damper off, or when CleanFile is below 1500. Otherwise
        /// true only when ChangeBitmap for the two sides differs by at most 10. HidePath writes
        /// this each cycle.
        /// </summary>
        bool ReduceDialog
        {
            get
            {
                PathTree dockingAircraft = PathTree.EditClient;

                if (RegisterSelection() || !dockingAircraft.hydraulics.yawDamper.yawDamperOn || this.CleanFile() < 1500)
                {
                    return false;
                }

                return Math.Abs(this.ChangeBitmap(0) - this.ChangeBitmap(1)) <= 10;
            }
        }

        /// <summary>
        /// Same source as OpenOptions. Many accessors use it to choose between live offset values
        /// and fixed fallback numbers.
        /// </summary>
        public bool CopyPciture
        {
            get
            {
                return BitmapSite.sessionDisposed;
            }
        }

        /// <summary>
        /// Whether the FSUIPC connection
        /// is established and ready
        /// </summary>
        public bool OpenOptions
        {
            // Both connection properties return the same BitmapSite flag, so they can be used
            // interchangeably.
            get
            {
                return CopyPciture;
            }
        }
        /// <summary>
        /// Queues a group name for the next HidePath cycle. A name already waiting is not added
        /// again, so several writes to one group in a cycle cost one Process.
        /// </summary>
        public void ReduceAspect(string parentVersion)
        {
            lock (this.activeNode)
            {
                if (!this.activeNode.Contains(parentVersion))
                {
                    this.activeNode.Enqueue(parentVersion);
                }
            }
        }

        /// <summary>
        /// True while parentName is 0. ChangeAction also only writes in this state.
        /// </summary>
        public bool FormatBitmap
        {
            get
            {
                return this.parentName.Value == 0;
            }
        }

        /// <summary>
        /// True when any of the four default-group values is nonzero.
        /// </summary>
        public bool ViewMethod
        {
            get
            {
                return this.parentName.Value != 0
                    || this.currentManager.Value != 0
                    || this.outputLength.Value != 0
                    || this.valuesList.Value != 0;
            }
        }
        /// <summary>
        /// Reads the two ASCII blocks just processed, cuts each at its first NUL, and queues
        /// RemoveRegistry on the thread pool with them. Any exception while doing this is
        /// swallowed, so HidePath carries on.
        /// </summary>
        private void JoinVector()
        {
            // Quicker to be a multi-threaded approach
            try
            {
                DomainManager ofstM = new DomainManager();
                ofstM.parentVersion = Encoding.ASCII.GetString(firstId.Value);
                ofstM.propStoreLength = Encoding.ASCII.GetString(namesPosition.Value);
				// Trim off \0
				int containerIndex = ofstM.parentVersion.IndexOf('\0');
				if (containerIndex >= 0)
				{
					ofstM.parentVersion = ofstM.parentVersion.Substring(0, containerIndex);
				}
				containerIndex = ofstM.propStoreLength.IndexOf('\0');
				if (containerIndex >= 0)
				{
					ofstM.propStoreLength = ofstM.propStoreLength.Substring(0, containerIndex);
				}
                // The file is parsed away from the HidePath thread. The DomainManager instance
                // carries the two strings to that work item.
                System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(ofstM.FormatContext));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Parses one table: two Int32 counts R and C, then R*C doubles row by row. Row 0 without
        /// its first value goes to index R-1, and row n (n &gt;= 1) without its first value goes to
        /// index n-1. The first values of rows 1 to R-1 go to index R, and the corner value goes to
        /// the out parameter.
        /// </summary>
        private static float[][] SearchConfig(byte[] parentVersion, out float collectionHeader)
        {

            float[][] generatorHeader;
            int collectionCollection = BitConverter.ToInt32(parentVersion, 0);
            int containerCache = BitConverter.ToInt32(parentVersion, 4);

            // Example with R=3 and C=4: 8 header bytes and 96 data bytes. result[0] and result[1]
            // hold rows 1 and 2, result[2] holds row 0, result[3] holds the two row-leading
            // values, and each of the first three has 3 entries.
            generatorHeader = new float[collectionCollection + 1][];
            float[] containerLength = new float[collectionCollection - 1];
            generatorHeader[collectionCollection] = containerLength;
            collectionHeader = 0.0f;

            int eventInitialized = 8;
            for (int n = 0; n < collectionCollection; n++)
            {
                // Moves row 0 to the slot after the data rows, so data rows keep indices starting
                // at 0.
                int collectionCanValue = (n == 0) ? collectionCollection - 1 : n - 1;
                generatorHeader[collectionCanValue] = new float[containerCache - 1];
                for (int eventOutline = 0; eventOutline < containerCache; eventOutline++)
                {
                    float eventID = (float)BitConverter.ToDouble(parentVersion, eventInitialized);
                    if (eventOutline == 0)
                    {
                        if (n == 0)
                        {
                            collectionHeader = eventID;
                        }
                        else
                        {
                            containerLength[n - 1] = eventID;
                        }
                    }
                    else
                    {
                        generatorHeader[collectionCanValue][eventOutline - 1] = eventID;
                    }
                    // Each cell is 8 bytes, read in sequence starting at byte 8.
                    eventInitialized += 8;
                }
            }
            return generatorHeader;
        }
        /// <summary>
        /// Loads the N1/N2 tables from a tagged binary file. It tries the given name first, then
        /// the prefix plus the name, and logs each miss, returning if both are absent. Each record
        /// is a type and a length followed by that many bytes.
        /// </summary>
        public static void RemoveRegistry(string parentVersion, string collectionHeader)
        {
            if (!File.Exists(collectionHeader))
            {

                Log.log(NetworkConverter.AttachTemplate(47184), NetworkConverter.AttachTemplate(100460) + collectionHeader, false);
                collectionHeader = parentVersion + collectionHeader;

                if (!File.Exists(collectionHeader))
                {

                    Log.log(NetworkConverter.AttachTemplate(47184), NetworkConverter.AttachTemplate(100460) + collectionHeader, false);
                    // Out of options, return
                    return;
                }
            }

            try
            {


                Log.log(NetworkConverter.AttachTemplate(47184), NetworkConverter.AttachTemplate(100491) + collectionHeader, false);
                BinaryReader collectionCount = new BinaryReader(File.OpenRead(collectionHeader));

                // Read in N1/N2 tables
                byte[] nextValues = null;
                byte[] mapFilter = null;
                byte[] generatorEnabled = null;

                byte[] collectionPosition = null;

                while (true)
                {

                    // Record header: the type, then the payload length in bytes.
                    uint windowHeight = collectionCount.ReadUInt32();
                    uint parentVariable = collectionCount.ReadUInt32();

                    switch (windowHeight)
                    {
                        // Type 1 is text. It is logged, and the first match of a fixed pattern is
                        // logged too, or a fixed placeholder text when nothing matches.
                        case 0x01:
                            string windowInitialized = NetworkConverter.AttachTemplate(100534);
                            string windowEnabled = Encoding.Default.GetString(collectionCount.ReadBytes((int)parentVariable));
                            Log.log(NetworkConverter.AttachTemplate(100569), NetworkConverter.AttachTemplate(100594) + windowEnabled.Trim(), false);

                            string activeValue = null;
                            var generatorLength = System.Text.RegularExpressions.Regex.Match(windowEnabled, windowInitialized);
							activeValue = generatorLength.Success ? generatorLength.Value : null;

                            Log.log(NetworkConverter.AttachTemplate(100569), string.Format(NetworkConverter.AttachTemplate(100623), (activeValue ?? NetworkConverter.AttachTemplate(9449))), false);
                            break;
                        // Records of type 0x1502 to 0x1504 and 0x1506 keep their payloads for
                        // SearchConfig. A later record of the same type replaces an earlier one.
                        case 0x1502:
                            nextValues = collectionCount.ReadBytes((int)parentVariable);
                            break;
                        case 0x1503:
                            mapFilter = collectionCount.ReadBytes((int)parentVariable);
                            break;
                        case 0x1504:
                            generatorEnabled = collectionCount.ReadBytes((int)parentVariable);
                            break;
                        case 0x1506:
                            collectionPosition = collectionCount.ReadBytes((int)parentVariable);
                            break;
                        default:
                            // Skip
                            collectionCount.BaseStream.Seek(parentVariable, SeekOrigin.Current);
                            break;
                    }

                    // The loop stops when no byte follows a complete record. A file that ends
                    // inside a record throws from the reads above, and the catch logs it.
                    if (collectionCount.PeekChar() == -1)
                    {
                        break;
                    }
                }

                // The tables are loaded only when all three required records are present. The
                // record of type 0x1506 is optional here, and is passed on as null when absent.
                if ((nextValues != null)
                    && (mapFilter != null)
                    && (generatorEnabled != null))
                {
                    // Get the floats - N1 first
                    float windowEnabled;
                    float[][] activeCanValue = SearchConfig(nextValues, out windowEnabled);
                    float activeCount, horizonInitialized;
                    float[][] containerSet = SearchConfig(mapFilter, out activeCount);
                    float[][] parentColor = SearchConfig(generatorEnabled, out horizonInitialized);

                    // windowEnabled receives corner values, but neither is passed on. Only the
                    // corners of the second and third tables reach updateTables, together with the
                    // four table sets.
                    float[][] activeValue = (collectionPosition != null) ? SearchConfig(collectionPosition, out windowEnabled) : null;

                    // Now pass to BeldaLor - Note: there is no check on integrity between N1 and N2 arrays
                    BeldaLor.N1Prediction.updateTables(activeCanValue, containerSet, parentColor, activeCount, horizonInitialized, activeValue);

                    Log.log(NetworkConverter.AttachTemplate(47184), NetworkConverter.AttachTemplate(100674), false);
                }
                else
                {
                    Log.log(NetworkConverter.AttachTemplate(47184), NetworkConverter.AttachTemplate(100731), false);
                }
            }
            catch (Exception e)
            {
                Log.log(NetworkConverter.AttachTemplate(47184), e);
            }
        }

        /// <summary>
        /// Returns a copy with the first 9 bytes unchanged and each later byte halved by integer
        /// division, so 201 becomes 100. An empty input gives an empty array.
        /// </summary>
        private static byte[] QuoteMenu(byte[] parentVersion)
        {
            byte[] containerDisable = new byte[parentVersion.Length];

            for (int crossFade = 0; crossFade < parentVersion.Length; crossFade++)
            {
                containerDisable[crossFade] = (crossFade < 9) ? parentVersion[crossFade] : (byte)(parentVersion[crossFade] / 2);
            }

            return containerDisable;
        }

        /// <summary>
        /// Gathers nine control values into one array in a fixed order. First come the negated and
        /// plain scaled versionToken, then the scaled nextKeywords, then six values normalized by
        /// 0x3FFF or 0x4000.
        /// </summary>
        public double[] DisableActivity()
        {
            double digitalTemp = this.nextKeywords.Value;

            // Positive and negative values use different divisors, so the result is not symmetric
            // around zero.
            if (digitalTemp > 0)
            {
                digitalTemp *= (360 / 157.07963268);
            }
            else
            {
                digitalTemp *= (360 / 125.66370614);
            }

            // When either namesHeader or currentCaption is nonzero, the negated currentCaption is
            // used. Otherwise valuesToken is used.
            int outputDisplay = this.namesHeader.Value != 0 || this.currentCaption.Value != 0 ? -this.currentCaption.Value : this.valuesToken.Value;
            // Dividing by 0x3FFF (16383) maps full scale to 1.0, so 8192 gives about 0.50003.
            double canOutput = (double)outputDisplay / (double)0x3FFF;
            double activeActivator = (double)this.versionAvailable.Value / (double)0x3FFF;
            double collectionConfig = this.versionToken.Value * 180 / 59.56459671206248;
            double buildWrapper = (double)this.lockSet.Value / (double)0x4000;
            double enableConfig = (double)this.userDataCollection.Value / (double)0x4000;
            // These two are raised to at least -collectionConfig and collectionConfig
            // respectively. With collectionConfig 0.2, a buildWrapper of 0.1 stays 0.1, while an
            // enableConfig of 0.1 becomes 0.2.
            buildWrapper = Math.Max(buildWrapper, -collectionConfig);
            enableConfig = Math.Max(enableConfig, collectionConfig);
            return new double[]{-collectionConfig, 
				  collectionConfig,
				  digitalTemp,
				  canOutput,
				  buildWrapper,
				  enableConfig,
				  activeActivator,
				  (double)this.timerCache.Value / (double)0x3FFF,
				  (double)this.windowInstance.Value / (double)0x3FFF,
			};
        }

        /// <summary>
        /// Asks N1Prediction for the throttle that matches the fixed value 104 under the current
        /// RegisterActivator, SearchEditor and CloseWindow values.
        /// </summary>
        public double PublishComponent()
        {
            return BeldaLor.N1Prediction.N1ToThrottle(104, this.RegisterActivator(), PathTree.EditClient.SearchEditor(), this.CloseWindow());
        }

        /// <summary>
        /// The reverse direction: each side's EnableResource percentage is divided by 100 into a
        /// fraction and converted by N1Prediction. The three conditions are read once and shared by
        /// both sides.
        /// </summary>
        public double[] ToggleOptions()
        {
            double horizonCache = this.RegisterActivator();
            double activeAltitude = PathTree.EditClient.SearchEditor();
            double refPathStub = this.CloseWindow();
            return new double[]
				{ 
					BeldaLor.N1Prediction.throttleToN1(this.EnableResource(0) / 100.0, horizonCache, activeAltitude,refPathStub),
					BeldaLor.N1Prediction.throttleToN1(this.EnableResource(1) / 100.0, horizonCache, activeAltitude,refPathStub)
				};
        }

        /// <summary>
        /// The time in UTC
        /// </summary>
        /// <returns>A DateTime structure</returns>
        public DateTime PrintResource()
        {
            // While disconnected, returns the local DateTime.Now.
            if (!OpenOptions)
            {
                return System.DateTime.Now;
            }

            DateTime filterCache;
            try
            {
                // Builds the first day of the year in handlerSet at the given hour, minute and
                // second, then adds the 1-based day count minus one. Any invalid field makes the
                // constructor throw, and the catch uses DateTime.Now.
                filterCache = new System.DateTime(this.handlerSet.Value, 1, 1, this.lineCollection.Value, this.messageMap.Value, this.activeLine.Value, System.DateTimeKind.Utc);
                filterCache = filterCache.AddDays(this.parentTimer.Value - 1);
            }
            catch
            {
                // Current time
                filterCache = System.DateTime.Now;
            }

            return filterCache;
        }
        /// <summary>
        /// Divides by 128 and clamps the result to 0..1000. For example, 12800 gives 100 and a
        /// negative raw value gives 0. HidePath samples this for the smoothed rate.
        /// </summary>
        public double ResolveImage()
        {
            double canHandler = this.containerPosition.Value / 128d;
            if (canHandler < 0)
            {
                canHandler = 0;
            }
            else if (canHandler > 1000)
            {
                canHandler = 1000;
            }
            return canHandler;
        }

        /// <summary>
        /// Fixed point with 8 fractional bits, so 640 reads as 2.5.
        /// </summary>
        public float JoinTemplate()
        {
            return this.wrapperList.Value / 256f;
        }
        /// <summary>
        /// Only whole numbers can be written: 3 stores 768.
        /// </summary>
        public void JoinTemplate(int parentVersion)
        {
            this.wrapperList.Value = (ushort)(256 * parentVersion);
        }
        /// <summary>
        /// Raw value divided by 128, as in ResolveImage but without clamping.
        /// </summary>
        public double ExitCommand()
        {
            return this.lockCount.Value / 128d;
        }
        /// <summary>
        /// When connected, multiplies firstUrl by 3.78541178, by 0.8075 and by rootQuery as a
        /// fraction of 0x800000. For example, firstUrl 100 with rootQuery 0x400000 gives about
        /// 152.84. When disconnected, index 1 gives 0 and any other index gives 3700.
        /// </summary>
        public double FreeDevice(int parentVersion)
        {
            return OpenOptions ? this.firstUrl[parentVersion].Value * 3.78541178 * 0.8075 * this.rootQuery[parentVersion].Value / (double)0x800000 : (parentVersion == 1 ? 0 : 3700);
        }

        /// <summary>
        /// Inverse of FreeDevice. It clamps negative amounts to 0 and stores the matching fraction
        /// of 0x800000, so 152.84 with firstUrl 100 stores about 0x400000. The default-group
        /// Process on the next cycle sends it.
        /// </summary>
        public void UncheckFunction(int parentVersion, double activityPath)
        {
            if (activityPath < 0)
            {
                activityPath = 0;
            }

            this.rootQuery[parentVersion].Value = (uint)(0x800000 * activityPath / (this.firstUrl[parentVersion].Value * 3.78541178 * 0.8075));
        }

        /// <summary>
        /// When connected, gives a percent of 0x4000, so 8192 gives 50. Above 80 on ResolveImage
        /// the result is raised to a floor that rises linearly from 8 at 80 to 12 at 250, for
        /// example 10 at 165. When disconnected, returns 20.6 or 0 by
        /// PathTree.EditClient.nameAvailable.
        /// </summary>
        public double ChangeBitmap(int parentVersion)
        {
            if (CopyPciture)
            {
                double reasonHandle = this.sessionDisposed[parentVersion].Value / (double)0x4000 * 100;
                if (this.ResolveImage() > 80)
                {
                    reasonHandle = Math.Max(reasonHandle, 8 + 4 * ((this.ResolveImage() - 80) / (250 - 80)));
                }
                return reasonHandle;
            }
            else
            {
                return PathTree.EditClient.nameAvailable[parentVersion] ? 20.6 : 0;
            }
        }
        /// <summary>
        /// Same scaling and floor as ChangeBitmap but read from the filter offsets, with 59.9 or 0
        /// when disconnected.
        /// </summary>
        public double DisconnectStub(int parentVersion)
        {
            if (CopyPciture)
            {
                double bitmapActive = this.filter[parentVersion].Value / (double)0x4000 * 100;
                if (this.ResolveImage() > 80)
                {
                    bitmapActive = Math.Max(bitmapActive, 8 + 4 * ((this.ResolveImage() - 80) / (250 - 80)));
                }
                return bitmapActive;
            }
            else
            {
                return PathTree.EditClient.nameAvailable[parentVersion] ? 59.9 : 0;
            }
        }
        /// <summary>
        /// Scales 0x4000 to 860, so 8192 gives 430. When disconnected, returns 372 or 15 by
        /// nameAvailable.
        /// </summary>
        public double ClearForm(int parentVersion)
        {
            return CopyPciture ? this.previousManager[parentVersion].Value / (double)0x4000 * 860 : PathTree.EditClient.nameAvailable[parentVersion] ? 372 : 15;
        }
        /// <summary>
        /// Percent of 0x4000. Negative raw values give negative percentages, and ToggleOptions uses
        /// this value.
        /// </summary>
        public double EnableResource(int parentVersion)
        {
            return this.rootFont[parentVersion].Value / (double)0x4000 * 100;
        }

        /// <summary>
        /// Like EnableResource but for lineHandle, and never below 0.
        /// </summary>
        public double InsertReference(int parentVersion)
        {
            return Math.Max(0, this.lineHandle[parentVersion].Value / (double)0x4000 * 100);
        }

        /// <summary>
        /// Positive percentages use 0x4000 per 100 and negative ones 0x1000 per 100. So 50 stores
        /// 8192, and -50 stores -2048, which EnableResource then reads back as -12.5.
        /// </summary>
        public void UnregisterEditor(int parentVersion, double parentVariable)
        {
            if (parentVariable >= 0)
            {
                this.rootFont[parentVersion].Value = (short)(parentVariable * 0x4000 / 100);
            }
            else
            {
                this.rootFont[parentVersion].Value = (short)(parentVariable * 0x1000 / 100);
            }
        }
        /// <summary>
        /// Multiplies by 0.4536 and divides by 1000, so 1000 gives 0.4536. ViewToolbox compares
        /// this value against 0.1. When disconnected, returns 0.32 or 0.
        /// </summary>
        public double RegisterDeployment(int parentVersion)
        {
            return CopyPciture ? this.cancelCache[parentVersion].Value * 0.4536 / 1000.0 : PathTree.EditClient.nameAvailable[parentVersion] ? 0.32 : 0;
        }

        /// <summary>
        /// Scales 0x4000 to 55, so 8192 gives 27.5.
        /// </summary>
        public double BuildMemory(int parentVersion)
        {
            return this.logLength[parentVersion].Value * 55 / (double)0x4000;
        }

        /// <summary>
        /// Scales 0x4000 to 140, so 8192 gives 70.
        /// </summary>
        public double ConnectMenu(int parentVersion)
        {
            return this.nameToken[parentVersion].Value * 140 / (double)0x4000;
        }

        /// <summary>
        /// Scales 0x4000 to 0.5, so 8192 gives 0.25.
        /// </summary>
        public double ConnectDrive(int parentVersion)
        {
            return this.currentTimer[parentVersion].Value * 0.5 / 0x4000;
        }
        /// <summary>
        /// The 18U factor keeps the product unsigned before the division, so 0x4000 gives 18.
        /// </summary>
        public double HideSolution(int parentVersion)
        {
            return this.lastKeywords[parentVersion].Value * 18U / (double)0x4000;
        }

        /// <summary>
        /// With detents stored as multiples of 0x800 (2048) by InsertToolbox, only detent 0 is
        /// below 2000.
        /// </summary>
        public bool RegisterDatabase()
        {
            return this.filterDisposed.Value < 2000;
        }

        /// <summary>
        /// True from detent 7 upward: 7 × 2048 = 14336 exceeds 13000, while 6 × 2048 = 12288 does
        /// not.
        /// </summary>
        public bool OrderAddin()
        {
            return this.filterDisposed.Value > 13000;
        }

        /// <summary>
        /// Maps a percentage onto 5620 to 16383, so 50 gives 11001. The flag instead writes 4800
        /// and sets currentCategory to 1. On the ground with BuildBitmap below 20, the flag is
        /// dropped and 0 is written.
        /// </summary>
        public void CleanVector(float pathCollection, bool collectionCollection)
        {
            float temp = 5620 + pathCollection * 10763 / 100;

            if ((collectionCollection == true) && (RegisterSelection() == true))
            {
                if (this.BuildBitmap() < 20)
                {
                    collectionCollection = false;
                    temp = 0;
                }
            }
            // A zero percentage writes 0 rather than 5620, and the dropped-flag case also ends at
            // 0.
            int value = (collectionCollection == true) ? 4800 : pathCollection == 0 ? 0 : (int)temp;

            this.dataList.Value = value;
            this.currentCategory.Value = (collectionCollection == true) ? 1 : 0;

        }
        /// <summary>
        /// A linear map of parentColor: 4 plus 11 for every 0.18326, so 0.18326 gives 15.
        /// </summary>
        public double AddGroup()
        {
            return 4 + 11 * this.parentColor.Value / 0.18326;
        }
        public bool ProcessAction()
        {
            return this.currentCategory.Value == 1;
        }
        /// <summary>
        /// True for any value above the base 5620, which CleanVector uses for nonzero percentages.
        /// </summary>
        public bool ResolvePath()
        {
            return this.dataList.Value > 5620;
        }
        /// <summary>
        /// Below 4800 gives 0, and currentCategory 1 gives 1.0. Otherwise the result is the percent
        /// of 11585 above 4800, so 11001 gives about 53.5.
        /// </summary>
        public double IncreaseSymbol()
        {
            return this.dataList.Value < 4800 ? 0 : this.ProcessAction() ? 1.0 : 100 * (this.dataList.Value - 4800) / 11585.0;
        }
    #endregion
        public string UpdateSolution()
        {
            return this.previousPath.Value;
        }
        public string RemoveSolution()
        {
            return this.childLock.Value;
        }
        /// <summary>
        /// Hours come from lockCache. The minute and second offsets are shared with ProcessSymbol.
        /// </summary>
        public TimeSpan DisconnectReference()
        {
            return new TimeSpan(this.lockCache.Value, this.optionsHandle.Value, this.activeLine.Value);
        }
        /// <summary>
        /// Same minutes and seconds as DisconnectReference, but hours come from lineCollection,
        /// which PrintResource also uses.
        /// </summary>
        public TimeSpan ProcessSymbol()
        {
            return new TimeSpan(this.lineCollection.Value, this.optionsHandle.Value, this.activeLine.Value);
        }
        /// <summary>
        /// Days are dropped. Writing minutes or seconds here also changes what ProcessSymbol
        /// returns, and the named group sends the writes on its half-second schedule.
        /// </summary>
        public void DisconnectReference(TimeSpan parentVersion)
        {
            this.lockCache.Value = (byte)parentVersion.Hours;
            this.optionsHandle.Value = (byte)parentVersion.Minutes;
            this.activeLine.Value = (byte)parentVersion.Seconds;
        }
        /// <summary>
        /// Same shared minute and second offsets as DisconnectReference, with hours going to
        /// lineCollection.
        /// </summary>
        public void ProcessSymbol(TimeSpan parentVersion)
        {
            this.lineCollection.Value = (byte)parentVersion.Hours;
            this.optionsHandle.Value = (byte)parentVersion.Minutes;
            this.activeLine.Value = (byte)parentVersion.Seconds;
        }
        /// <summary>
        /// Stores the detent times 0x800, so 3 stores 6144, which ExitDialog reads back as 3.
        /// </summary>
        public void InsertToolbox(int parentVersion)
        {
            this.filterDisposed.Value = (uint)parentVersion * 0x800U;
        }
        public void TogglePlugin(int parentVersion)
        {
            this.fontID.Value = (byte)parentVersion;
        }
        /// <summary>
        /// Rounds to the nearest detent, so a raw 5000 reads as 2.
        /// </summary>
        public int ExitDialog()
        {
            return (int)Math.Round(this.filterDisposed.Value / (double)0x800);
        }
        /// <summary>The flap detent, the same for both sides (as the other adapters give it).</summary>
        public double Enable(int index)
        {
            return ExitDialog();
        }
    #region States & Calcs
        /// <summary>
        /// Extrapolation state for ReduceProject: the slope per altitude unit, the last raw sample,
        /// and the altitude at which that sample was taken.
        /// </summary>
        private double wrapperHeader;
        private double lastPath;
        private double windowHeader;
        /// <summary>
        /// Returns 101325 when disconnected or when the raw value is 0. Otherwise a changed sample
        /// recomputes the slope against the AllocateClient altitude, and an unchanged sample is
        /// extrapolated along that slope. The result is multiplied by 47.880259.
        /// </summary>
        public double ReduceProject()
        {
            if (!OpenOptions)
            {
                return 101325;
            }
            double digitalTemp = this.optionsLength.Value;
            if (digitalTemp == 0)
            {
                return 101325;
            }
            double valueLength = this.AllocateClient();
            if (digitalTemp != this.lastPath)
            {
                double buildWrapper = valueLength - this.windowHeader;
                // Two samples at the same altitude give slope 0 instead of a division by zero.
                if (buildWrapper == 0)
                {
                    this.wrapperHeader = 0;
                }
                else
                {
                    this.wrapperHeader = (digitalTemp - this.lastPath) / buildWrapper;
                }
                // Slopes steeper than 0.1 are discarded. For example, 2000 at altitude 1000
                // followed by 1990 at 1100 gives -0.1, which is kept, and an unchanged sample at
                // 1150 then extrapolates to 1985.
                if (Math.Abs(this.wrapperHeader) > 0.1)
                {
                    this.wrapperHeader = 0;
                }
                this.windowHeader = valueLength;
                this.lastPath = digitalTemp;
            }
            else
            {
                digitalTemp = this.lastPath + ((valueLength - this.windowHeader) * this.wrapperHeader);
            }

            return digitalTemp * 47.880259;
        }
        public double UnregisterXmlFile()
        {
            return this.lastCancel.Value;
        }
        /// <summary>
        /// containerEnabled minus the angle from TestNetwork.
        /// </summary>
        public double QuoteLine()
        {
            return this.containerEnabled.Value - this.TestNetwork();
        }
        /// <summary>
        /// The usual Fahrenheit-to-Celsius step plus 273, so 50 gives 283. When disconnected,
        /// returns 288.
        /// </summary>
        public double QuoteDirectory()
        {
            if (!OpenOptions)
            {
                return 288;
            }
            return 273 + (this.reasonSet.Value - 32) * 5 / 9;
        }
        /// <summary>
        /// Fixed point with 8 fractional bits, so 512 reads as 2.
        /// </summary>
        public double GenerateDockingPane()
        {
            return this.parentCaption.Value / 256.0;
        }
        /// <summary>
        /// A signed 32-bit angle where 65535 squared is a full turn, with the sign flipped. About
        /// 65535²/4 (1073676306) reads as -90.
        /// </summary>
        public double RemoveSymbol()
        {
            return this.childOutput.Value * -360.0 / (65535.0 * 65535.0);
        }
        /// <summary>
        /// Inverse of the getter, so 90 stores about -1073676306.
        /// </summary>
        public void RemoveSymbol(double parentVersion)
        {
            this.childOutput.Value = (int)(parentVersion * (65535.0 * 65535.0) / -360d);
        }
        /// <summary>
        /// Like the other accessors that multiply by 180/π, this one converts a radian value to
        /// degrees.
        /// </summary>
        public double TestSymbol()
        {
            return this.valuesID.Value * 180 / Math.PI;
        }
        public double AllocateRegistry()
        {
            return this.childAddress.Value * 180 / Math.PI;
        }
        public double CopyPane()
        {
            return this.timerAvailable.Value * 180 / Math.PI;
        }
        /// <summary>
        /// Same scaling and sign flip as RemoveSymbol, applied to nextSyncObject.
        /// </summary>
        public double FormatPane()
        {
            return this.nextSyncObject.Value * -360.0 / (65535.0 * 65535.0);
        }

        public void FormatPane(double parentVersion)
        {
            this.nextSyncObject.Value = (int)(parentVersion * (65535.0 * 65535.0) / -360);
        }
        public double QuoteProcess()
        {
            return this.childPath.Value * 180 / Math.PI;
        }
        /// <summary>
        /// QuoteProcess plus a fixed 0.01217.
        /// </summary>
        public double CheckFunction()
        {
            return this.QuoteProcess() + 0.01217;
        }

        /// <summary>
        /// Raw value divided by 624.
        /// </summary>
        public double BatchBuildActivity()
        {
            return (this.propStoreInstance.Value / 624d);
        }

        /// <summary>
        /// An unsigned 32-bit angle where 65535² is a full turn, so 65535²/2 reads as 180.
        /// </summary>
        public double ClearToolbox()
        {
            return this.versionInitialized.Value * 360.0 / (65535.0 * 65535.0);
        }

        /// <summary>
        /// Adds TestNetwork before storing, so DisposeDialog called afterwards returns the given
        /// value, to rounding.
        /// </summary>
        public void SplitAssembly(double parentVersion)
        {
            parentVersion += this.TestNetwork();
            this.versionInitialized.Value = (uint)Math.Round(parentVersion * (65535.0 * 65535.0) / 360d);
        }
        /// <summary>
        /// A signed 16-bit angle with 0x10000 as a full turn, so 0x2000 gives 45 and -0x2000 gives
        /// -45.
        /// </summary>
        public double TestNetwork()
        {
            return this.managerInitialized.Value * 360.0 / 0x10000;
        }

        public double DisposeDialog()
        {
            return this.ClearToolbox() - this.TestNetwork();
        }
        /// <summary>
        /// A fraction with 16 bits, so 0x10000 gives 1. CleanVector compares this value with 20.
        /// </summary>
        public double BuildBitmap()
        {
            return this.previousCaption.Value / (double)0x10000;
        }
        /// <summary>
        /// 20480 reads as 1.0.
        /// </summary>
        public double RegisterActivator()
        {
            return this.firstOptions.Value / 20480.0;
        }
        /// <summary>
        /// Divides the raw value by 256 and multiplies by 60 and by 3.28084, so 256 gives about
        /// 196.85. Magnitudes above 20000 are replaced by 0.
        /// </summary>
        public double EditMenu()
        {
            double temp = this.activeTimer.Value * 60.0 * 3.28084 / 256.0;
            if (Math.Abs(temp) > 20000.0)
            {
                temp = 0;
            }
            return temp;
        }

        /// <summary>
        /// True only for the value 1. HidePath follows changes of this through parentWrapper.
        /// </summary>
        public bool BatchBuildXmlFile()
        {
            return this.currentManager.Value == 1;
        }
        public bool AddOutline()
        {
            return this.logCache;
        }
        /// <summary>
        /// Writes 1 or 0 to a write-only offset. HidePath calls this with false while activeVersion
        /// holds.
        /// </summary>
        public void ListPane(bool parentVersion)
        {
            this.categoryCache.Value = (ushort)(!parentVersion ? 0 : 1);
        }
        /// <summary>
        /// HidePath reads this flag every cycle to drive nextCancel.
        /// </summary>
        public void OpenEmulator(bool parentVersion)
        {
            this.logCache = parentVersion;
        }

        /// <summary>
        /// Returns true if on ground
        /// </summary>
        /// <returns></returns>
        public bool RegisterSelection()
        {
            // While disconnected this also returns true.
            return this.parentOutput.Value == 1 ? true : !OpenOptions;
        }
        /// <summary>
        /// Whole metres from categoryInstance plus a 32-bit fraction, converted to feet. For
        /// example, 100 and 0x80000000 give 100.5 m, about 329.72 ft.
        /// </summary>
        public double AllocateClient()
        {
            int valuesInitialized = this.categoryInstance.Value;
            double eventCount = (double)this.reasonCache.Value / (double)0xFFFFFFFF;
            return ((valuesInitialized + eventCount) * 3.2808399);
        }
        /// <summary>
        /// Set/overrides the aircraft altitude
        /// </summary>
        /// <param name="parentVersion">Feet</param>
        public void AllocateClient(double parentVersion)
        {
            // Converts feet back to metres, keeps only whole metres and zeroes the fraction, so
            // 330 ft stores 101.
            parentVersion /= 3.2808399;
            this.categoryInstance.Value = (int)Math.Round(parentVersion);
            this.reasonCache.Value = 0;
        }

        /// <summary>
        /// lockMap times 3.281 over 65536, minus 14.7. ReduceDialog needs at least 1500.
        /// </summary>
        public double CleanFile()
        {
            return ((this.lockMap.Value * 3.281 / 65536.0) - 14.7);
        }
        /// <summary>
        /// false stores 0x3fff and true stores 0.
        /// </summary>
        public void CopyActivator(bool parentVersion)
        {
            this.namesCount.Value = (!parentVersion) ? 0x3fff : 0;
        }
    #endregion
        /// <summary>
        /// Returns true while disconnected. When connected, all three handlerHeader values must
        /// equal 0x3fff.
        /// </summary>
        public bool DisconnectBitmap()
        {
            if (!OpenOptions)
            {
                return true;
            }

            for (int n = 0; n < this.handlerHeader.Length; n++)
            {
                if (this.handlerHeader[n].Value != (short)0x3fff)
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// True only strictly between 0 and 0x3fff.
        /// </summary>
        public bool RegisterDirectory(int parentVersion)
        {
            return this.handlerHeader[parentVersion].Value > 0 && this.handlerHeader[parentVersion].Value < (short)0x3fff;
        }
        public bool DisconnectBitmap(int parentVersion)
        {
            return this.handlerHeader[parentVersion].Value == (short)0x3fff;
        }
    #region GearSpeed
        /// <summary>
        /// Multiplies by 0.3048, the feet-to-metres factor.
        /// </summary>
        public double RegisterTreeNode()
        {
            return this.userDataSet.Value * 0.3048;
        }
        /// <summary>
        /// The smoothed rate from HidePath multiplied by 0.514444.
        /// </summary>
        public double CleanLine()
        {
            return this.syncObject * 0.514444;
        }
        /// <summary>
        /// A 64-bit value scaled by 90 over 10001750 × 2^32. EnableReference uses the same factor
        /// when writing latitude.
        /// </summary>
        public double TestPciture()
        {
            return this.nextPath.Value * 90.0 / (10001750.0 * 65536.0 * 65536.0);
        }
        /// <summary>
        /// A signed 64-bit angle with 2^64 as a full turn, so 2^62 reads as 90 and negative values
        /// give negative angles.
        /// </summary>
        public double SelectAction()
        {
            return this.lockAvailable.Value * 360.0 / (double)0xFFFFFFFFFFFFFFFF;
        }

        /// <summary>
        /// Remembers the position, queues the 44-byte write and sets categoryCache to 1 through
        /// ListPane(true). When the flag is false, HidePath also sends lastCategory on its next
        /// cycle.
        /// </summary>
        public void OrderVector(Position parentVersion, bool collectionCollection)
        {
            parentId = parentVersion;

            this.EnableReference(parentVersion);

            if (!collectionCollection)
            {
                this.idHeader = true;
            }
            this.ListPane(true);
        }
        /// <summary>
        /// Packs nine fields in order: speed, an on-ground flag, latitude and longitude as scaled
        /// 64-bit values, the altitude fraction and then the whole metres, pitch and bank negated,
        /// and heading. The total matches the 44-byte block.
        /// </summary>
        private void EnableReference(Position parentVersion)
        {
            double digitalTemp = parentVersion.altitude / 3.2808399;
            int generatorCollection = (int)digitalTemp;
            double attributePosition = digitalTemp - generatorCollection;// We need to take the fractional part
            // A negative altitude is split so the fraction stays between 0 and 1. For example,
            // -10.25 m becomes the whole part -11 plus the fraction 0.75.
            if (attributePosition < 0) attributePosition++;
            uint generatorInitialized = (uint)(0xFFFFFFFF * attributePosition);
            if (generatorCollection < 0) generatorCollection--;
            var collectionHeader = new System.Collections.Generic.List<byte>();
            collectionHeader.AddRange(BitConverter.GetBytes((uint)parentVersion.speed));
            collectionHeader.AddRange(BitConverter.GetBytes((uint)(parentVersion.onGround ? 1 : 0)));
            collectionHeader.AddRange(BitConverter.GetBytes((long)(parentVersion.lat * (10001750.0 * 65536.0 * 65536.0) / 90)));
            collectionHeader.AddRange(BitConverter.GetBytes((long)(parentVersion.lon * (65536.0 * 65536.0 * 65536.0 * 65536.0) / 360)));
            collectionHeader.AddRange(BitConverter.GetBytes(generatorInitialized));
            collectionHeader.AddRange(BitConverter.GetBytes(generatorCollection));
            collectionHeader.AddRange(BitConverter.GetBytes((int)(parentVersion.pitch * (65535.0 * 65535.0) / -360)));
            collectionHeader.AddRange(BitConverter.GetBytes((int)(parentVersion.bank * (65535.0 * 65535.0) / -360)));
            collectionHeader.AddRange(BitConverter.GetBytes((uint)(parentVersion.heading * (65535.0 * 65535.0) / 360)));
            this.categoryCount.Value = collectionHeader.ToArray();
            // The block is sent when HidePath next drains the queue.
            this.ReduceAspect(NetworkConverter.AttachTemplate(32616));
            return;
        }
    #endregion

        /// <summary>
        /// On the ground this uses DisposeDialog. In the air it uses the bank from ToggleComponent
        /// minus TestNetwork, wrapped into 0..360, so 10 with an offset of 20 gives 350.
        /// </summary>
        public double ResolveVector()
        {
            if (RegisterSelection())
            {
                return this.DisposeDialog();
            }
            double pitchValue, bankValue;
            this.ToggleComponent(out pitchValue, out bankValue);
            return (bankValue - this.TestNetwork() + 360) % 360;
        }
    #region Setup/shut down
        /// <summary>
        /// Closes the library connection only when it is open.
        /// </summary>
        public void TestStream()
        {
            if (OpenOptions)
            {
                FSUIPCConnection.Close();
            }
        }
        #endregion
        #region Brakes and Wheel Steering
        /// <summary>
        /// The first argument is the percentage and the second is the side index. Integer
        /// arithmetic gives 8191 for 50.
        /// </summary>
        public void ExitSelection(int parentVersion, int parentVariable)
        {
            // Percentage of 16k
            this.namesCache[parentVariable].Value = (ushort)(0x3fff * parentVersion / 100);
        }
        /// <summary>
        /// 8191 reads back as about 49.997.
        /// </summary>
        public double Find(int parentVersion)
        {
            return 100 * this.namesCache[parentVersion].Value / (double)0x3fff;
        }
        #endregion
        /// <summary>
        /// True when either value exceeds 1000.
        /// </summary>
        public bool ExtractStream()
        {
            return this.addressLength[0].Value > 1000 || this.addressLength[1].Value > 1000;
        }
        #region Flight Recording
        /// <summary>
        /// 0x7fff marks the on state, which OrderCommand writes.
        /// </summary>
        public bool ExtractTemplate()
        {
            return this.nameInitialized.Value == 0x7fff;
        }
        public void OrderCommand(bool parentVersion)
        {
            this.nameInitialized.Value = (ushort)(!parentVersion ? 0 : 0x7fff);
        }

        /// <summary>
        /// Bit 1 comes from the second flag and bit 0 from the first, so both true writes 3.
        /// </summary>
        public void ListSelection(bool parentVersion, bool collectionCollection)
        {
            byte valuesInitialized = (byte)(
				 (collectionCollection ? 0x02 : 0)
			   | (parentVersion ? 0x01 : 0)
			   );
            this.childHandler.Value = valuesInitialized;
        }

        /// <summary>
        /// Stored locally. HidePath sends it on its next connected cycle.
        /// </summary>
        public void PrintProcess(int parentVersion, ushort parentVariable)
        {
            this.nextFont[parentVersion] = parentVariable;
        }
        #endregion
        /// <summary>
        /// When disconnected, falls back to PathTree.EditClient.nameAvailable.
        /// </summary>
        public bool BuildBuilder(int parentVersion)
        {
            return CopyPciture ? this.nextManager[parentVersion].Value > 0 : PathTree.EditClient.nameAvailable[parentVersion];
        }
        public void ProcessPage(PartitionHelper parentVersion)
        {
            this.versionID.Value = (byte)(!parentVersion.ChangeLine() ? 0 : 1);
        }
        /// <summary>
        /// Adds the weight in kg to the tank's pending amount. HidePath subtracts the total after
        /// its next Process and then clears all three entries.
        /// </summary>
        public void CleanPane(int parentVersion, Weight parentVariable)
        {
            if (this.generatorHeader == null)
            {
                this.generatorHeader = new double[3];
            }
            this.generatorHeader[parentVersion] += parentVariable.kg;
        }
        /// <summary>
        /// Chooses two codes from the provider's state. With JoinEditor, each side gets 2 or 3
        /// unless that side or EditClient holds, which gives 6. With EditClient, both get 0x10 when
        /// EnableEditor and EditFunction both hold. Otherwise RegisterDeployment above 0.1 on both
        /// sides gives 0x10, on side 0 only gives 2, and else 3.
        /// </summary>
        public void ViewToolbox(DeploymentProvider parentVersion)
        {

            int valuesInitialized, eventCount;

            if (parentVersion.JoinEditor())
            {
                valuesInitialized = (!parentVersion.JoinEditor(0) && !parentVersion.EditClient() ? 2 : 6);
                eventCount = (!parentVersion.JoinEditor(1) && !parentVersion.EditClient() ? 3 : 6);
            }
            else if (parentVersion.EditClient())
            {
                if (parentVersion.EnableEditor() && parentVersion.EditFunction())
                {
                    valuesInitialized = eventCount = 0x10;
                }
                else
                {
                    valuesInitialized = parentVersion.EditFunction() ? 3 : 2;
                    eventCount = parentVersion.EnableEditor() ? 2 : 3;
                }
            }
            else
            {
                if (this.RegisterDeployment(0) > 0.1 && this.RegisterDeployment(1) > 0.1)
                {
                    valuesInitialized = eventCount = 0x10;
                }
                else if (this.RegisterDeployment(0) > 0.1)
                {
                    valuesInitialized = eventCount = 2;
                }
                else
                {
                    valuesInitialized = eventCount = 3;
                }
            }

            this.fontInstance.Value = valuesInitialized;
            this.windowMap.Value = eventCount;
        }

        /// <summary>
        /// Writes 425 or 426 and queues the offset's group, so it goes out on the next HidePath
        /// cycle.
        /// </summary>
        public void ClearRegistry(bool parentVersion)
        {
            this.windowLength.Value = (ushort)(!parentVersion ? 426 : 425);
            this.ReduceAspect(NetworkConverter.AttachTemplate(100760));
        }

        /// <summary>
        /// Writes 422 or 423 to the same offset as ClearRegistry, which replaces whichever value
        /// was there.
        /// </summary>
        public void BuildEmulator(bool parentVersion)
        {
            this.windowLength.Value = (ushort)(!parentVersion ? 423 : 422);
            this.ReduceAspect(NetworkConverter.AttachTemplate(100760));
        }
        /// <summary>
        /// Sets or clears bit 0 for index 0, or bit 1 for any other index. The offset is
        /// write-only, so the value read back is the one last assigned here, starting at 0.
        /// </summary>
        public void FormatPage(int parentVersion, bool collectionCollection)
        {
            byte generatorEnabled = this.categoryHeader.Value;
            byte eventCount = (byte)(1 << (parentVersion != 0 ? 1 : 0));
            if (collectionCollection)
            {
                this.categoryHeader.Value = (byte)(generatorEnabled | eventCount);
            }
            else
            {
                this.categoryHeader.Value = (byte)(generatorEnabled & ~eventCount);
            }
            this.ReduceAspect(NetworkConverter.AttachTemplate(100771));

        }

        /// <summary>
        /// Read-modify-write of bits 2 and 512, keeping the other bits as last read from the
        /// simulator.
        /// </summary>
        public void UnregisterComponent(bool parentVersion, bool horizonCache)
        {
            short activeAltitude = this.dataCount.Value;
            if (parentVersion)
            {
                activeAltitude |= 2;
            }
            else
            {
                activeAltitude &= ~2;
            }
            if (horizonCache)
            {
                activeAltitude |= 512;
            }
            else
            {
                activeAltitude &= ~512;
            }
            this.dataCount.Value = activeAltitude;
        }
        public void SortAssembly(bool parentVersion)
        {
            this.propStoreCollection.Value = (byte)(!parentVersion ? 0 : 1);
        }
        public void LoadProject()
        {
            this.timerPosition.Value = 1;
        }
        public void PublishActivity(PackageDesigner parentVersion)
        {
            // Writes 1 when the ACStandbyBus element reports isActive, else 0.
            this.generatorEnabled.Value = (uint)(!((Element)parentVersion.ACStandbyBus).isActive() ? 0 : 1);
        }

        /// <summary>
        /// Derives pitch and bank in degrees from a three-component vector. Pitch is the elevation
        /// of the third component over the horizontal length, and bank is the atan2 angle of the
        /// first two, so (1, 1, 0) gives 0 and 45.
        /// </summary>
        public void ToggleComponent(out double collectionCollection, out double valuesInitialized)
        {
            double can11 = this.activeCaption[0].Value;
            double can22 = this.activeCaption[1].Value;
            double can33 = this.activeCaption[2].Value;

            double eventCount = can11 * can11 + can22 * can22;
            double generatorEnabled = Math.Sqrt(eventCount + can33 * can33);

            // Convert to pitch and bank
            collectionCollection = Math.Atan(can33 / Math.Sqrt(eventCount)) * 180 / Math.PI;
            valuesInitialized = Math.Atan2(can22, can11) * 180 / Math.PI;
        }

        /// <summary>
        /// Fixed point with 8 fractional bits.
        /// </summary>
        public double CloseWindow()
        {
            return this.syncObjectToken.Value / 256.0;
        }
        /// <summary>
        /// Formats the top four nibbles of optionsCount with a template, so 0x49990000 gives 4, 9,
        /// 9 and 9. It then appends text derived from the low byte and a suffix for activeUrl
        /// values 7, 8 or 10.
        /// </summary>
        public string RebuildImage()
        {
            uint dockingPcitureactive = this.optionsCount.Value;
            string eventCount = (dockingPcitureactive & 0xff) == 0 ? "" : Convert.ToString(97 + (dockingPcitureactive & 0xff) - 1);
            string parentVariable = "";
            switch (this.activeUrl.Value)
            {
                case 7:
                    parentVariable = NetworkConverter.AttachTemplate(49917);
                    break;
                case 8:
                    parentVariable = NetworkConverter.AttachTemplate(49926);
                    break;
                case 10:
                    parentVariable = NetworkConverter.AttachTemplate(49935);
                    break;
            }

            return string.Format(NetworkConverter.AttachTemplate(49954), dockingPcitureactive >> 28, (dockingPcitureactive >> 24) & 15, (dockingPcitureactive >> 20) & 15, (dockingPcitureactive >> 16) & 15) + eventCount + parentVariable;
        }
        public bool ExitComponent()
        {
            return this.activeUrl.Value <= 7;
        }
        public bool JoinDatabase()
        {
            return this.activeUrl.Value == 10;
        }
        /// <summary>
        /// Returns 3 while disconnected.
        /// </summary>
        public int OpenCondition()
        {
            return OpenOptions ? this.userDataInstance.Value : 3;
        }
        public void ExitControl(int parentVersion)
        {
            this.versionPosition.Value = parentVersion;
        }

        public double ViewServer()
        {
            return this.firstName.Value / 100.0;
        }

        /// <summary>
        /// When the PartitionScope helper exists, the input times 1609.34, rounded, goes to it with
        /// the current position, so 10 gives 16093. Otherwise the input is written in hundredths,
        /// so 10 stores 1000.
        /// </summary>
        public void ConnectForm(double parentVersion)
        {
            if (this.nextValues != null)
            {
                float bumpFilter = (float)this.TestPciture();
                float bumpWrapper = (float)this.SelectAction();
                this.nextValues.EditRegistry(bumpFilter, bumpWrapper, (int)Math.Round(1609.34 * parentVersion));
            }
            else
            {
                this.firstName.Value = (ushort)Math.Round(parentVersion * 100);
            }
        }
        public byte FreePane(int parentVersion)
        {
            return this.syncObjectID[parentVersion].Value;
        }
        /// <summary>
        /// Index 0 tests bit 0x8, and any other index tests bit 0x800.
        /// </summary>
        public bool AllocatePage(int parentVersion)
        {
            return (this.filterSet.Value & (short)(parentVersion != 0 ? 0x800 : 0x8)) != 0;
        }

        /// <summary>
        /// Index 0 tests bit 2, and any other index tests bit 4.
        /// </summary>
        public bool InsertNetwork(int parentVersion)
        {
            return (this.filterSet.Value & (short)(parentVersion != 0 ? 4 : 2)) != 0;
        }
        public bool ListAspect(int parentVersion)
        {
            return this.windowInitialized[parentVersion].Value != 0;
        }
        public byte ExitStream(int parentVersion)
        {
            return this.nextLock[parentVersion].Value;
        }
        /// <summary>
        /// Turns the 16-bit angle into degrees and shifts it by 180 with wrap-around, so 0 gives
        /// 180 and 0x8000 gives 0.
        /// </summary>
        public float NavigateDatabase(int parentVersion)
        {
            return ((this.dataHandle[parentVersion].Value * 360 / 65536f) + 180) % 360;
        }
        /// <summary>
        /// 0x4000 gives 90.
        /// </summary>
        public float ListOutline(int parentVersion)
        {
            return this.uriInitialized[parentVersion].Value * 360 / 65536f;
        }

        /// <summary>
        /// Stored in tenths, so 1234 reads as 123.4.
        /// </summary>
        public double ClearConnection(int parentVersion)
        {
            return this.colorMap[parentVersion].Value / 10.0;
        }
        /// <summary>
        /// Returns 0 when flag bit 0x08 is set, when bit 0x80 is clear, or when both station
        /// coordinates are 0. Otherwise it computes the distance from the own position to the
        /// station and adds a term from the queryToken angle.
        /// </summary>
        public double DetachClient(int parentVersion)
        {
            byte generatorLength = this.syncObjectID[parentVersion].Value;
            if ((generatorLength & (byte)0x08) != 0 || (generatorLength & (byte)0x80) == 0)
            {
                return 0;
            }

            int generatorEnabled = this.valuesAvailable[parentVersion].Value;
            int eventCount = this.childVariable[parentVersion].Value;
            if (generatorEnabled == 0 && eventCount == 0)
            {
                return 0;
            }
            // Uses the same scalings as DetachConnection for the two coordinates.
            double parentActivity = generatorEnabled * 90 / 10001750.0;
            double parentCaption = eventCount * (360.0 / 65536.0 / 65536.0);
            double parentVariable = this.TestPciture();
            double containerPath = this.SelectAction();
            double parentColor = 0.0032915742282904224 / Math.Tan(Math.PI * this.queryToken[parentVersion].Value * 360.0 / (65536.0 * 180.0));

            return BeldaLor.util.distance(parentVariable, containerPath, parentActivity, parentCaption) + parentColor;
        }
        /// <summary>
        /// A pair of values: windowEnabled times 3.28084, and queryToken as degrees with 0x10000 a
        /// full turn.
        /// </summary>
        public double[] OrderResource(int parentVersion)
        {
            return new double[] { this.windowEnabled[parentVersion].Value * 3.28084, this.queryToken[parentVersion].Value * 360.0 / 0x10000 };
        }
        /// <summary>
        /// 127 gives 2.5.
        /// </summary>
        public double OpenComponent(int parentVersion)
        {
            return this.idPosition[parentVersion].Value * 2.5 / 127;
        }
        /// <summary>
        /// 119 gives 2.5.
        /// </summary>
        public double ConnectClient(int parentVersion)
        {
            return this.generatorInstance[parentVersion].Value * 2.5 / 119;
        }
        /// <summary>
        /// Index 1 selects the second pair, entries 2 and 3. When both values are zero the result
        /// is an empty string. Otherwise the first value is formatted with a template, left-padded
        /// with '0' to three characters, and combined with the high and low bytes of the second
        /// value.
        /// </summary>
        public string BatchBuildAssembly(int parentVersion)
        {
            if (parentVersion == 1)
            {
                parentVersion = 2;
            }
            ushort generatorLength = this.activeValues[parentVersion].Value;
            ushort generatorEnabled = this.activeValues[parentVersion + 1].Value;
            if (generatorLength == 0 && generatorEnabled == 0)
            {
                return "";
            }

            string generatorText = string.Format(NetworkConverter.AttachTemplate(100800), generatorLength).PadLeft(3, (char)48);
            return string.Format(NetworkConverter.AttachTemplate(100811), generatorText, generatorEnabled >> 8, generatorEnabled & 255);
        }
        /// <summary>
        /// Padded with '0' to four characters. The value 0 gives an empty string.
        /// </summary>
        public string OpenProject()
        {
            return this.idLength.Value == 0 ? "" : string.Format(NetworkConverter.AttachTemplate(100800), this.idLength.Value).PadLeft(4, '0');
        }
        /// <summary>
        /// Entries 0 and 1 need InsertNetwork for that index, while entries 2 and 3 are returned
        /// without a check. Empty text becomes null.
        /// </summary>
        public string UncheckImage(int parentVersion)
        {
            if (parentVersion < 2 && !this.InsertNetwork(parentVersion))
            {
                return null;
            }

            string generatorInitialized = this.addressHandle[parentVersion].Value;
            return (generatorInitialized == null || generatorInitialized.Length == 0) ? null : generatorInitialized;
        }

        /// <summary>
        /// Parses text into the matching radio offsets and returns false for any text it rejects,
        /// including parse errors caught at the end. For COM and NAV, the flag selects index 0 or 1
        /// when true and 2 or 3 when false.
        /// </summary>
        public bool SearchComponent(BeldaLor.RadioIDEnum parentVersion, string generatorActive, bool generatorHeader)
        {
            try
            {
                int collectionCollection = generatorHeader ? 0 : 2;

                if ((parentVersion == BeldaLor.RadioIDEnum.COM1) || (parentVersion == BeldaLor.RadioIDEnum.COM2)
                 || (parentVersion == BeldaLor.RadioIDEnum.NAV1) || (parentVersion == BeldaLor.RadioIDEnum.NAV2))
                {
                    if (!generatorActive.StartsWith(NetworkConverter.AttachTemplate(20408)))
                    {
                        return false;
                    }
                    // After the first character is dropped, the integer part is read as hex and
                    // the fraction as two hex digits. For example, "18.45" after that character
                    // gives 0x18 = 24 and 0x45, packed as 0x1845. A one-digit fraction is padded
                    // with a fixed string, and a longer one is cut to two digits.
                    string[] combineCache = generatorActive.Split(new char[] { '.' });
                    ushort attributeCollection = (ushort)Convert.ToInt32(combineCache[0].Substring(1), 16);
                    ushort generatorPosition = 0;
                    if (combineCache.Length > 1)
                    {
                        if (combineCache[1].Length == 1)
                        {
                            combineCache[1] += NetworkConverter.AttachTemplate(38663);
                        }
                        else if (combineCache[1].Length > 2)
                        {
                            combineCache[1] = combineCache[1].Substring(0, 2);
                        }
                        generatorPosition = (ushort)Convert.ToInt32(combineCache[1], 16);
                    }
                    ushort eventHeader = (ushort)((attributeCollection << 8) | generatorPosition);
                    if ((parentVersion == BeldaLor.RadioIDEnum.COM1) || (parentVersion == BeldaLor.RadioIDEnum.COM2))
                    {
                        // Only parsed values 8 to 23 pass, which is hex text 08 to 17, so the 24
                        // of the example above is rejected.
                        if ((attributeCollection < 8) || (attributeCollection > 23))
                        {
                            // Just fail silent
                            return false;
                        }
                        this.queryInstance[((parentVersion == BeldaLor.RadioIDEnum.COM1) ? 0 : 1) + collectionCollection].Value = eventHeader;
                    }
                    else
                    {
                        // NAV accepts parsed values 24 to 54, which is hex text 18 to 36, so the
                        // example passes.
                        if ((attributeCollection < 24) || (attributeCollection > (28 + 8 + 18)))
                        {
                            // Just fail silent
                            return false;
                        }
                        this.containerSet[((parentVersion == BeldaLor.RadioIDEnum.NAV1) ? 0 : 1) + collectionCollection].Value = eventHeader;
                    }
                }
                else if (parentVersion == BeldaLor.RadioIDEnum.XPDR)
                {
                    // Transponder text is parsed as hex and accepted up to 0x7777, so "7700"
                    // stores 0x7700.
                    ushort generatorLength = (ushort)Convert.ToInt32(generatorActive, 16);
                    if (generatorLength < 0 || generatorLength > 0x7777)
                    {
                        return false;
                    }
                    this.idLength.Value = generatorLength;
                }
                else if (generatorHeader)
                {
                    // The remaining radio types are only written when the flag is true. With it
                    // false, nothing is stored and the method still returns true. For example,
                    // "1234.5" gives 0x234 from the last three digits, leading digit 1 and
                    // fractional byte 5, stored as 0x234 and 0x105.
                    string[] eventPathGotoSymbol = generatorActive.Split(new char[] { '.' });

                    ushort gotoSymbol = (ushort)Convert.ToInt32(eventPathGotoSymbol[0].Length > 3 ? eventPathGotoSymbol[0].Substring(eventPathGotoSymbol[0].Length - 3) : eventPathGotoSymbol[0], 16);
                    byte cos = eventPathGotoSymbol[0].Length > 3 ? Convert.ToByte(eventPathGotoSymbol[0].Substring(0, 1), 16) : (byte)0;
                    byte collectionCount = eventPathGotoSymbol.Length > 1 ? Convert.ToByte(eventPathGotoSymbol[1], 16) : (byte)0;

                    // A leading digit above 1, or a leading 1 with 0x750 or more, is rejected.
                    // With no leading digit, values below 0x200 are rejected.
                    if (cos > 1 || cos == 1 && gotoSymbol >= 0x750)
                    {
                        return false;
                    }
                    if (cos == 0 && gotoSymbol < 0x200)
                    {
                        return false;
                    }
                    // ADF1 uses the pair 0-1, and any other type uses the pair 2-3.
                    int attributeline = parentVersion == BeldaLor.RadioIDEnum.ADF1 ? 0 : 2;
                    this.activeValues[attributeline].Value = gotoSymbol;
                    this.activeValues[attributeline + 1].Value = (ushort)((cos << 8) | collectionCount);
                }
            }
            catch
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// The reverse of the COM parse. A false flag adds 2 to the index. The stored value is
        /// formatted, padded to four characters and split two and two around a fixed separator
        /// after a fixed prefix. The value 0 gives an empty string.
        /// </summary>
        public string CleanOutline(int parentVersion, bool collectionCollection)
        {
            if (!collectionCollection)
            {
                parentVersion += 2;
            }
            if (this.queryInstance[parentVersion].Value == 0)
            {
                return "";
            }

            string generatorActive = string.Format(NetworkConverter.AttachTemplate(100800), this.queryInstance[parentVersion].Value).PadLeft(4, (char)48);
            generatorActive = NetworkConverter.AttachTemplate(20408) + generatorActive.Substring(0, 2) + NetworkConverter.AttachTemplate(4803) + generatorActive.Substring(2);

            return generatorActive;
        }
        /// <summary>
        /// Same formatting as CleanOutline, applied to the NAV offsets.
        /// </summary>
        public string FormatActivity(int parentVersion, bool collectionCollection)
        {
            if (!collectionCollection)
            {
                parentVersion += 2;
            }
            if (this.containerSet[parentVersion].Value == 0)
            {
                return "";
            }

            string generatorActive = string.Format(NetworkConverter.AttachTemplate(100800), this.containerSet[parentVersion].Value).PadLeft(4, (char)48);
            generatorActive = NetworkConverter.AttachTemplate(20408) + generatorActive.Substring(0, 2) + NetworkConverter.AttachTemplate(4803) + generatorActive.Substring(2);

            return generatorActive;
        }
        /// <summary>
        /// Returns two coordinate pairs, one per side, scaled as in DetachClient.
        /// </summary>
        public double[] DetachConnection()
        {
            double horizonActive = this.queryInitialized[0].Value * 90 / 10001750.0;
            double horizonHeader = this.previousVersion[0].Value * (360.0 / 65536.0 / 65536.0);
            double windowWidth = this.queryInitialized[1].Value * 90 / 10001750.0;
            double windownumber = this.previousVersion[1].Value * (360.0 / 65536.0 / 65536.0);
            return new double[] { (double)horizonActive, (double)horizonHeader, windowWidth, (double)windownumber };
        }
        /// <summary>
        /// Returns 1, 2 or 3 for the first nonzero entry of the three, checked in order, else 0.
        /// </summary>
        public int OpenEditor()
        {
            return this.pathHandle[0].Value != 0 ? 1 : ((this.pathHandle[1].Value != 0) ? 2 : (this.pathHandle[2].Value != 0 ? 3 : 0));
        }
        /// <summary>
        /// Returns 1013 while disconnected.
        /// </summary>
        public double AddDomain()
        {
            return OpenOptions ? this.colorID.Value : 1013;
        }
        public double FindBuilder()
        {
            return this.firstVariable.Value / 16.0;
        }
        /// <summary>
        /// Stored in sixteenths, so 1013.25 stores 16212, which FindBuilder reads back exactly.
        /// </summary>
        public void ListAssistant(double parentVersion)
        {
            this.firstVariable.Value = (ushort)(parentVersion * 16);
        }
        /// <summary>
        /// Records the side's requested state and writes it to both offsets at once. When the third
        /// flag is true, it turns on the per-cycle re-assertion in HidePath, and this class only
        /// ever sets that flag to true.
        /// </summary>
        public void CloseDatabase(int parentVersion, bool collectionCollection, bool generatorHeader)
        {
            this.valuesHeader[parentVersion] = collectionCollection;
            if (generatorHeader)
            {
                this.parentContainer = true;
            }
            this.rootContainer[parentVersion].Value = (collectionCollection == true ? 1 : 0);
            this.keywordsInitialized[parentVersion].Value = (ushort)(collectionCollection == true ? 0x4000 : 0x0);
        }
        /// <summary>
        /// When connected, reads the offset. When disconnected, uses the recorded request, with
        /// null counting as false.
        /// </summary>
        public bool DisconnectComponent(int parentVersion)
        {
            return CopyPciture ? this.rootContainer[parentVersion].Value == 1 : this.valuesHeader[parentVersion] != null && this.valuesHeader[parentVersion] == true;
        }

        public double ReduceForm()
        {
            return this.messageSet.Value * 180 / Math.PI;
        }
        /// <summary>
        /// Scales by 0xFFFF and rounds, so 0.25 stores 16384.
        /// </summary>
        public void ProcessPciture(double parentVersion)
        {
            this.userDataToken.Value = (short)Math.Round(0xFFFF * parentVersion);
        }

        public double RemoveMenu()
        {
            return this.syncObjectHeader.Value * 180 / Math.PI;
        }
        public double UnregisterToolbar()
        {
            return this.parentColor.Value * 180 / Math.PI;
        }
        public double QuoteStream()
        {
            return this.containerCache.Value * 180 / Math.PI;
        }

        /// <summary>
        /// Tests bits of the flag byte. ILS checks bits 7 and 5 (0xA0), VOR checks bits 6 and 5
        /// (0x60), the other listed values check one bit each, and unlisted values give false.
        /// FADEC and ILS share bit 7.
        /// </summary>
        public bool ProcessNetwork(ObdeTro.GlobalEntityEnum parentVersion)
        {
            int collectionCollection;
            switch (parentVersion)
            {
                case ObdeTro.GlobalEntityEnum.ILS:
                    return (this.timerToken.Value & 0xA0) != 0;
                case ObdeTro.GlobalEntityEnum.VOR:
                    return (this.timerToken.Value & 0x60) != 0;
                case ObdeTro.GlobalEntityEnum.FADEC:
                    collectionCollection = 7;
                    break;
                case ObdeTro.GlobalEntityEnum.ENGINE_BURST:
                    collectionCollection = 6;
                    break;
                case ObdeTro.GlobalEntityEnum.WING_A_ANTI_ICE:
                    collectionCollection = 4;
                    break;
                case GlobalEntityEnum.WING_B_ANTI_ICE:
                    collectionCollection = 3;
                    break;
                case ObdeTro.GlobalEntityEnum.ENGINE_ANTI_ICE_A:
                    collectionCollection = 2;
                    break;
                case ObdeTro.GlobalEntityEnum.ENGINE_ANTI_ICE_B:
                    collectionCollection = 0;
                    break;
                default:
                    return false;
            }

            return (this.timerToken.Value & (1 << collectionCollection)) != 0;
        }
        /// <summary>
        /// Builds the byte from the list: bit 7 for FADEC, bit 6 for ENGINE_BURST, and bit 5 only
        /// when both ILS and VOR are present. Other entries are ignored, and the whole byte is
        /// replaced.
        /// </summary>
        public void SavePage(List<ObdeTro.GlobalEntityEnum> parentVersion)
        {
            byte collectionCollection = 0;

            if (parentVersion.Contains(ObdeTro.GlobalEntityEnum.FADEC))
            {
                collectionCollection |= 1 << 7;
            }
            if (parentVersion.Contains(ObdeTro.GlobalEntityEnum.ENGINE_BURST))
            {
                collectionCollection |= 1 << 6;
            }
            if (parentVersion.Contains(ObdeTro.GlobalEntityEnum.ILS) && parentVersion.Contains(ObdeTro.GlobalEntityEnum.VOR))
            {
                collectionCollection |= 1 << 5;
            }
            this.timerToken.Value = collectionCollection;
        }

        /// <summary>
        /// Multiplied by 100.
        /// </summary>
        public double HideDeployment()
        {
            return this.parentLine.Value * 100;
        }
        public Weight AllocateProject()
        {
            return Weight.fromlbs(this.timerCount.Value);
        }
        /// <summary>
        /// With an index, returns that record's double. Otherwise it sums the records whose label
        /// contains a fixed text, but only when the count is 1 to 50. A larger count gives 0.
        /// </summary>
        public Weight ClearSolution(int? parentVersion)
        {
            double generatorInitialized = 0;

            if (parentVersion.HasValue)
            {
                int collectionCollection = parentVersion.Value * 48;
                double generatorEnabled = BitConverter.ToDouble(this.nextHandler.Value, collectionCollection);
                generatorInitialized += generatorEnabled;
            }
            else if (this.messageInitialized.Value > 0)
            {
                // Only counts up to 50 are summed. Larger counts give 0.
                if (this.messageInitialized.Value <= 50)
                {
                    for (int n = 0; n < this.messageInitialized.Value; n++)
                    {
                        int collectionCollection = n * 48;
                        // Stops before reading past the end of the 2400-byte block.
                        if (collectionCollection >= 2400)
                        {
                            break;
                        }
                        double generatorEnabled = BitConverter.ToDouble(this.nextHandler.Value, collectionCollection);
                        if (Encoding.ASCII.GetString(this.nextHandler.Value, collectionCollection + 32, 16).Contains(NetworkConverter.AttachTemplate(100840)))
                        {
                            generatorInitialized += generatorEnabled;
                        }
                    }
                }
            }
            return Weight.fromlbs(generatorInitialized);
        }

        /// <summary>
        /// Copies the weight in lbs into the record's first 8 bytes and assigns the array back so
        /// the library sees a changed value. This only happens when parentName is 0 and the
        /// connection is open. The index must keep index*48 inside the block.
        /// </summary>
        public void ChangeAction(int parentVersion, Weight parentVariable)
        {

            int collectionCollection = parentVersion * 48;
            if (this.parentName.Value == 0 && OpenOptions)
            {
                byte[] eventHeader = BitConverter.GetBytes(parentVariable.lbs);

                byte[] gotoSymbol = this.nextHandler.Value;
                Array.Copy(eventHeader, 0, gotoSymbol, collectionCollection, eventHeader.Length);
                this.nextHandler.Value = gotoSymbol;
            }
        }
        /// <summary>
        /// Sums the records whose label does not contain the text ClearSolution looks for, so the
        /// two together cover each record up to the count. Only the block end limits the count
        /// here.
        /// </summary>
        public Weight RemoveToolbar()
        {
            double generatorInitialized = 0;

            for (int n = 0; n < this.messageInitialized.Value; n++)
            {
                int collectionCollection = n * 48;
                if (collectionCollection >= 2400)
                {
                    break;
                }
                double generatorEnabled = BitConverter.ToDouble(this.nextHandler.Value, collectionCollection);
                if (!Encoding.ASCII.GetString(this.nextHandler.Value, collectionCollection + 32, 16).Contains(NetworkConverter.AttachTemplate(100840)))
                {
                    generatorInitialized += generatorEnabled;
                }
            }
            return Weight.fromlbs(generatorInitialized);
        }
        /// <summary>
        /// False when the PartitionScope helper was never created.
        /// </summary>
        public bool FreeTreeNode(BeldaLor.TCASAircraft parentVersion)
        {
            return this.nextValues != null ? this.nextValues.QuoteImage(parentVersion) : false;
        }
        public void ChangeActivator(BeldaLor.CameraPOV parentVersion)
        {
            if (this.nextValues != null)
            {
                this.nextValues.AttachRegistry(parentVersion);
            }
        }
        public void SelectDatabase(SolutionContext parentVersion)
        {
            if (this.nextValues != null)
            {
                this.nextValues.CloseView(parentVersion);
            }
        }
        public void FindAssistant(SolutionContext parentVersion)
        {
            if (this.nextValues != null)
            {
                this.nextValues.ProcessDirectory(parentVersion);
            }
        }
        /// <summary>
        /// Prefers the report from AspectEditor.EditStream at the current position when
        /// RegisterReference allows it. Otherwise it asks categoryCollection.
        /// </summary>
        public ObdeTro.CloudReport CheckBitmap()
        {
            if (AspectEditor.EditStream.RegisterReference())
            {
                return AspectEditor.EditStream.DisconnectTextFile(this.TestPciture(), this.SelectAction());
            }
            else
            {
                return this.categoryCollection.ExtractEmulator();
            }
        }

        /// <summary>
        /// Maps the byte range onto 0 to 0.5, so 255 gives 0.5.
        /// </summary>
        public double FreePackage()
        {
            return 0.5 * (this.firstOutput.Value / (double)0xff);
        }
        public string IncreaseLine
        {
            get
            {
                return NetworkConverter.AttachTemplate(49772);
            }
        }
        /// <summary>
        /// Forwards to the helper if present, and calls CleanProcess in either case.
        /// </summary>
        public void BuildDockingPane(GalveVio.Weather.Observation parentVersion)
        {
            if (this.nextValues != null)
            {
                this.nextValues.HideNetwork(parentVersion);
            }
            this.categoryCollection.CleanProcess();
        }
        public GalveVio.Weather.Observation PrintAction(string parentVersion)
        {
            return this.nextValues != null ? this.nextValues.ViewResource(parentVersion) : null;
        }
        /// <summary>
        /// Same pattern as BuildDockingPane for a LineTree: forwards only when the helper exists,
        /// then calls CleanProcess.
        /// </summary>
        public void ClonePane(LineTree parentVersion)
        {
            if (this.nextValues != null)
            {
                this.nextValues.FreeNode(parentVersion);
            }
            this.categoryCollection.CleanProcess();
        }
        public string ViewIcon
        {
            get
            {
                return NetworkConverter.AttachTemplate(100855) + this.RebuildImage();
            }
        }
        public bool fuelFreeze
        {
            // Frozen while the captured tank quantities are held.
            get
            {
                return this.logDisposed != null;
            }
            set
            {
                if (value)
                {
                    // Turning the freeze on again takes a new snapshot. Turning it off drops the
                    // snapshot, and HidePath stops writing the quantities.
                    this.logDisposed = new double[] { this.FreeDevice(0), this.FreeDevice(1), this.FreeDevice(2) };
                }
                else
                {
                    this.logDisposed = null;
                }
            }
        }

        /// <summary>
        /// Created in HidePath on connection when BitmapSite.OrderVector returns false. The
        /// forwarding methods do nothing while it is null.
        /// </summary>
        private PartitionScope nextValues;
		/// <summary>
		/// Set by CloseDatabase. It enables the per-side re-assertion in HidePath.
		/// </summary>
		private bool parentContainer;
        /// <summary>
        /// Folds the entries into a bit mask. Two entries set two bits each (0x0201 and 0x0120),
        /// and some pairs share one bit. The method then forwards the dictionary and writes the
        /// mask. Every listed key must be in the dictionary, or the indexer throws
        /// KeyNotFoundException.
        /// </summary>
        public void GenerateEditor(Dictionary<GlobalEntityEnum, bool> parentVersion)
        {
            ushort collectionCollection = 0x0000;

            if (parentVersion[GlobalEntityEnum.NOISE_CDT52])
            {
                collectionCollection |= 0x0201;
            }
            if (parentVersion[GlobalEntityEnum.NOISE_B454WX1])
            {
                collectionCollection |= 0x0002;
            }
            if (parentVersion[GlobalEntityEnum.NOISE_B464WX1])
            {
                collectionCollection |= 0x0008;
            }
            if (parentVersion[GlobalEntityEnum.NOISE_CARGODOOR])
            {
                collectionCollection |= 0x0010;
            }
            if (parentVersion[GlobalEntityEnum.NOISE_CARGODOOR_ALERT])
            {
                collectionCollection |= 0x0120;
            }
            if (parentVersion[GlobalEntityEnum.NOISE_GPWS_MAXRATE]
                || parentVersion[GlobalEntityEnum.NOISE_GPWS_MINALT])
            {
                collectionCollection |= 0x0040;
            }
            if (parentVersion[GlobalEntityEnum.NOISE_TCASADVISORY]
                || parentVersion[GlobalEntityEnum.NOISE_TCASRA])
            {
                collectionCollection |= 0x0080;
            }
            if (parentVersion[GlobalEntityEnum.NOISE_ENGINEFIRE_L]
                || parentVersion[GlobalEntityEnum.NOISE_ENGINEFIRE_R])
            {
                collectionCollection |= 0x0004;
            }
            if (this.nextValues != null)
            {
                this.nextValues.EditPane(parentVersion);
            }
            this.lastCaption.Value = collectionCollection;
        }
        /// <summary>
        /// Stores the input times 16384, rounded, so 0.5 gives 8192. It then processes that group
        /// at once and ignores any exception.
        /// </summary>
        public void OpenPackage(double parentVersion)
        {
            this.namesList.Value = (short)Math.Round(parentVersion * 16384);
            try
            {
                FSUIPCConnection.Process(NetworkConverter.AttachTemplate(100870));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Multiplied by 100.
        /// </summary>
        public double DisableVector()
        {
            return this.idInitialized.Value * 100;
        }
        /// <summary>
        /// Multiplied by 47.88026.
        /// </summary>
        public double EnableMenu()
        {
            return this.dataMap.Value * 47.88026;
        }
        /// <summary>
        /// Multiplied by 515.378814.
        /// </summary>
        public double CloseOptions()
        {
            return this.firstLock.Value * 515.378814;
        }

        /// <summary>
        /// Carries the prefix and the file name from JoinVector into the thread-pool callback.
        /// </summary>
        private sealed class DomainManager
        {
            public string parentVersion;
            public string propStoreLength;

            /// <summary>
            /// Matches the WaitCallback signature, and the state argument is not used.
            /// </summary>
            internal void FormatContext(object state)
            {
                DriveManager.RemoveRegistry(this.parentVersion, this.propStoreLength);
            }
        }
    }
}
