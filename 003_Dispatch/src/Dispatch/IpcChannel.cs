/*
 * Declares the state and Win32 imports for a window-message channel that pairs a registered
 * message and global atom with a named file mapping and a mapped view. The constructor captures a
 * synchronization context and stores the reply callback that SendMessageCallback needs. Publish
 * and PublishAll start asynchronous work and return before it finishes, and DeferAction queues
 * actions in a static bag that every instance shares. Dispose goes through Close to Dispose(true),
 * then suppresses finalization.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;

namespace Dispatch {
    internal sealed partial class IpcChannel : IDisposable {
        private const string IpcMessageName = "FsasmLib:IPC";
        private const string TempName = "\0temp\0";
        private const uint MaxMapSize = 0x00007F00;
        private const int RequestCode = 0x183;
        private static int instanceCount;
        private nint windowHandle;
        private bool isOpen;
        private uint ipcMessage;
        private nint atom;
        private nint fileMapping;
        private nint mapView;
        private Task connectTask;
        private Task flushTask;
        /// <summary>
        /// Two-level concurrent map: the outer string key selects a group, and the inner long key
        /// selects an offset within that group.
        /// </summary>
        private readonly ConcurrentDictionary<string, ConcurrentDictionary<long, FsuipcOffset>> offsetGroups = new ConcurrentDictionary<string, ConcurrentDictionary<long, FsuipcOffset>>();
        /// <summary>
        /// Volatile, so other threads see the latest write without taking syncRoot.
        /// </summary>
        private volatile bool isDisposing;
        private readonly object syncRoot = new object();
        private readonly LapTimer lapTimer = new LapTimer(TimeSpan.FromSeconds(10));
        /// <summary>
        /// A 2 ms interval.
        /// </summary>
        private readonly TimeSpan pollInterval = TimeSpan.FromSeconds(0.002);
        private readonly List<KeyedEntry<string, TaskCompletionSource<bool>>> pendingNames = new List<KeyedEntry<string, TaskCompletionSource<bool>>>();
        private readonly List<KeyedEntry<FsuipcOffset, nint>> pendingHandles = new List<KeyedEntry<FsuipcOffset, nint>>();
        /// <summary>
        /// Static, so every instance sees the same set, which starts with TempName.
        /// </summary>
        private static readonly HashSet<string> reservedNames = new HashSet<string>() { TempName };
        /// <summary>
        /// The keys are nuint, the same type as the dwData value given to SendMessageCallback and
        /// handed back to the callback, so a reply can be matched to the task waiting for it.
        /// </summary>
        private ConcurrentDictionary<nuint, TaskCompletionSource<bool>> pendingReplies = new ConcurrentDictionary<nuint, TaskCompletionSource<bool>>();
        public LapTimer Cache { get { return lapTimer; } }
        private FlightSimRef state;
        public FlightSimRef State { get { return state; } private set { state = value; } }
        private ChannelInfo info;
        public ChannelInfo Info { get { return info; } private set { info = value; } }
        private bool isConnected;
        /// <summary>
        /// A ConcurrentBag keeps no order, so queued actions carry no first-in, first-out promise.
        /// </summary>
        private static readonly ConcurrentBag<Action> deferredActions = new ConcurrentBag<Action>();
        private static readonly ConcurrentDictionary<string, TaskCompletionSource<bool>> nameCompletions = new ConcurrentDictionary<string, TaskCompletionSource<bool>>();
        public bool IsConnected { get { return isConnected; } private set { isConnected = value; } }
        private SynchronizationContext syncContext;

        private bool isPaused;
        public bool IsPaused { get { return isPaused; } private set { isPaused = value; } }
        private long requestId;
        /// <summary>
        /// Kept in a field so the delegate stays reachable while native code may still call it. A
        /// delegate passed only as a temporary could be collected before the callback runs.
        /// </summary>
        private WindowMessageCallback messageCallback;

        [DllImport("user32.dll", EntryPoint = "FindWindowEx", SetLastError = true)]
        private static extern nint FindWindowEx(nint parentHandle, nint childAfter, string className, nint windowTitle);

        [DllImport("kernel32.dll", EntryPoint = "GlobalDeleteAtom", SetLastError = true)]
        private static extern ushort GlobalDeleteAtom(nint nAtom);

        [DllImport("kernel32.dll", EntryPoint = "CloseHandle", SetLastError = true)]
        private static extern bool CloseHandle(nint hObject);

        [DllImport("kernel32.dll", EntryPoint = "UnmapViewOfFile")]
        private static extern bool UnmapViewOfFile(nint lpBaseAddress);

        /// <summary>
        /// CharSet.Auto selects the Unicode entry point on current Windows.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "RegisterWindowMessage", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint RegisterWindowMessage(string lpString);

        [DllImport("kernel32.dll", EntryPoint = "GlobalAddAtom", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern nint GlobalAddAtom(string lpString);

        [DllImport("kernel32.dll", EntryPoint = "MapViewOfFile", SetLastError = true)]
        private static extern nint MapViewOfFile(nint hFileMappingObject, FileMapAccess dwDesiredAccess, uint dwFileOffsetHigh, uint dwFileOffsetLow, uint dwNumberOfBytesToMap);

        [DllImport("kernel32.dll", EntryPoint = "CreateFileMapping", SetLastError = true)]
        private static extern nint CreateFileMapping(nint hFile, nint lpFileMappingAttributes, MemoryProtection flProtect, uint dwMaximumSizeHigh, uint dwMaximumSizeLow, string lpName);

        /// <summary>
        /// Returns without waiting for the reply. Windows runs the callback on the sending thread
        /// when that thread next retrieves or waits for messages.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessageCallback", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool SendMessageCallback(nint hWnd, uint Msg, nint wParam, nint lParam, WindowMessageCallback lpCallBack, nuint dwData);

        public IpcChannel() {
            // Captured at construction, so the thread that creates the channel decides which
            // context is stored.
            syncContext = SyncContextProvider.GetCurrent();

            messageCallback = OnWindowMessage;
        }

        /// <summary>
        /// Writes four zero bytes at the address, so the address must point to at least four
        /// writable bytes.
        /// </summary>
        private unsafe void ZeroInt(IntPtr address) {
            MemoryHelper.Write<int>(address.ToPointer(), 0);
        }

        private void Close() {
            Dispose(true);
        }

        /// <summary>
        /// Calls Dispose(true) through Close, then stops the finalizer from running.
        /// </summary>
        public void Dispose() {
            Close();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// An empty string is the default argument. The call returns before publishing completes,
        /// and the task is not awaited here.
        /// </summary>
        public void Publish(string r = "") {
            TaskHelper.Forget(PublishAsync(r));
        }

        public void PublishAll(IEnumerable<string> r) {
            TaskHelper.Forget(PublishAllAsync(r));
        }

        public void DeferAction(Action r) {
            deferredActions.Add(r);
        }

        /// <summary>
        /// Matches the shape of a SendMessageCallback reply procedure: window, message, the
        /// caller's dwData, and the result.
        /// </summary>
        private delegate void WindowMessageCallback(nint hWnd, uint uMsg, nuint dwData, nint lResult);
    }
}
