/*
 * Maintains a link to an external IPC server window. It finds the window, names a shared memory
 * block through a global atom, and exchanges offset reads and writes by packing request records
 * into that block and sending a registered window message whose completion arrives through a
 * callback. Callers register offsets under group names and ask for group updates, and those
 * requests land in a shared static table. A loop started on the UI context claims the requests on
 * each pass, packs the groups into the view, sends, copies the results back into the offsets and
 * completes the waiting tasks. ConnectAsync must succeed before updates are served, and Disconnect
 * releases the atom, view and mapping and ends the loop.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using Dispatch;
using FilePageProtection = App.Codec.MemoryProtection;
using FsuipcErrorCode = App.Sequences.FsuipcErrorCode;
namespace App.Naming
{
    /// <summary>
    /// Connect and disconnect are serialized through syncRoot, while requestedGroups,
    /// beforeProcessActions and the log queue are static and so shared by every instance.
    /// </summary>
    internal sealed class FsuipcConnection : IDisposable
    {
        const string IpcMessageName = "FsasmLib:IPC";
        const string InternalGroup = "\0temp\0";
        static int connectionCount = 0;
        /// <summary>
        /// Set holding only the internal group, passed to ReadOffsetsAsync during connect so that
        /// only the offsets created there are read.
        /// </summary>
        private static readonly HashSet<string> internalGroups = new HashSet<string>() { InternalGroup };
        /// <summary>
        /// Largest payload packed into the view per send; AppendRequest keeps four bytes below it
        /// free for the zero terminator, and the mapping itself is 32768 bytes.
        /// </summary>
        const uint MaxDataSize = 0x7F00;
        const int MappingError = 387;
        /// <summary>
        /// Offsets indexed by group name and then by offset id; ReadOffsetsAsync walks the groups
        /// it is given through this table.
        /// </summary>
        private readonly ConcurrentDictionary<string, ConcurrentDictionary<long, FsuipcOffset>> offsetGroups = new ConcurrentDictionary<string, ConcurrentDictionary<long, FsuipcOffset>>();
        IntPtr windowHandle;
        bool legacyWindow;
        uint messageId;
        IntPtr atom = IntPtr.Zero;
        IntPtr view = IntPtr.Zero;
        IntPtr mapping = IntPtr.Zero;
        Task updaterTask;
        Task connectTask;
        private readonly object syncRoot = new object();
        /// <summary>
        /// Read without the lock in the fast path of ConnectAsync and in SendRequestAsync, which
        /// lets reads go through during a connect before IsConnected is set.
        /// </summary>
        private volatile bool connecting;
        private readonly RefreshGate throttle = new RefreshGate(TimeSpan.FromSeconds(10));
        public RefreshGate Throttle { get { return throttle; } }
        private SimulatorInfo simulator;
        public SimulatorInfo Simulator { get { return simulator; } private set { simulator = value; } }
        private FsuipcVersion version;
        public FsuipcVersion Version { get { return version; } private set { version = value; } }
        private bool simRunning;
        public bool IsSimRunning { get { return simRunning; } private set { simRunning = value; } }
        SynchronizationContext uiContext;

        [DllImport("user32.dll", EntryPoint = "FindWindowEx", SetLastError = true)]
        private static extern IntPtr FindWindowEx(IntPtr parentHandle, IntPtr childAfter, string className, IntPtr windowTitle);

        [DllImport("kernel32.dll", EntryPoint = "GlobalDeleteAtom", SetLastError = true)]
        private static extern ushort GlobalDeleteAtom(IntPtr nAtom);

        [DllImport("kernel32.dll", EntryPoint = "CloseHandle", SetLastError = true)]
        private static extern bool CloseHandle(IntPtr hObject);

        [DllImport("kernel32.dll", EntryPoint = "UnmapViewOfFile")]
        private static extern bool UnmapViewOfFile(IntPtr lpBaseAddress);

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern uint RegisterWindowMessage(string lpString);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern IntPtr GlobalAddAtom(string lpString);

        private delegate void WindowMessageCallback(IntPtr hWnd, uint uMsg, UIntPtr dwData, IntPtr lResult);

        [DllImport("kernel32.dll", EntryPoint = "MapViewOfFile", SetLastError = true)]
        private static extern IntPtr MapViewOfFile(IntPtr hFileMappingObject,
            FileMapAccess dwDesiredAccess, uint dwFileOffsetHigh, uint dwFileOffsetLow, uint dwNumberOfBytesToMap);

        [DllImport("kernel32.dll", EntryPoint = "CreateFileMapping", SetLastError = true)]
        private static extern IntPtr CreateFileMapping(IntPtr hFile, IntPtr lpFileMappingAttributes,
            FilePageProtection flProtect, uint dwMaximumSizeHigh, uint dwMaximumSizeLow, string lpName);

        [DllImport("user32.dll", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern bool SendMessageCallback(IntPtr hWnd,
            uint Msg, IntPtr wParam, IntPtr lParam, WindowMessageCallback lpCallBack, UIntPtr dwData);

        /// <summary>
        /// Started by the first LogTiming call; lastLogTime holds the time of the previous call,
        /// whether it was logged or not.
        /// </summary>
        static Stopwatch logClock;

        static double lastLogTime;

        bool isConnected;
        public bool IsConnected { get { return isConnected; } private set { isConnected = value; } }
        /// <summary>
        /// Source of message ids used as keys in pendingMessages, incremented atomically for each
        /// send.
        /// </summary>
        long messageCounter = 0;
        /// <summary>
        /// Static, so actions registered through any instance run before every processing pass of
        /// every instance.
        /// </summary>
        static readonly ConcurrentBag<System.Action> beforeProcessActions = new ConcurrentBag<System.Action>();

        /// <summary>
        /// Held in a field so the delegate handed to native code stays reachable for as long as
        /// callbacks can arrive.
        /// </summary>
        readonly WindowMessageCallback messageCallback;

        /// <summary>
        /// Static table mapping a group name to the completion that update callers await;
        /// RequestUpdateAsync adds entries and ProcessAsync claims them.
        /// </summary>
        static readonly ConcurrentDictionary<string, TaskCompletionSource<bool>> requestedGroups = new ConcurrentDictionary<string, TaskCompletionSource<bool>>();
        /// <summary>
        /// Reused by each pass of ProcessAsync to hold the claimed groups and their completions.
        /// </summary>
        readonly List<(string,TaskCompletionSource<bool>)> pendingBatch = new List<(string, TaskCompletionSource<bool>)>();
        /// <summary>
        /// Reused by ReadOffsetsAsync; each entry pairs an offset to read back with the view
        /// address of its data.
        /// </summary>
        readonly List<(FsuipcOffset,nint)> sendList = new List<(FsuipcOffset, nint)>();
        /// <summary>
        /// Completions of sent messages keyed by message id, removed by the callback or by the
        /// timeout path.
        /// </summary>
        readonly ConcurrentDictionary<nuint, TaskCompletionSource<bool>> pendingMessages = new ConcurrentDictionary<nuint, TaskCompletionSource<bool>>();

        public FsuipcConnection()
        {
            // Captured at construction; the updater is posted to this context, and the final send
            // of each read runs on it.
            uiContext = Scheduler.GetUiContext();
            messageCallback = OnMessageSent;
            // Each constructed connection starts its own pump over the shared static log queue.
            _ = Task.Run(PumpLogAsync);
        }

        public Task ConnectAsync(byte classInstance = 0)
        {
            // Fast path without the lock, so a second caller during a connect gets back the same
            // task.
            if (IsConnected || connecting)
            {
                return connectTask;
            }
            lock (syncRoot)
            {
                // Checked again under the lock because another caller may have started a connect
                // between the first check and taking the lock.
                if (IsConnected || connecting)
                {
                    return connectTask;
                }
                // The continuation clears the connecting flag whether the connect succeeded or
                // failed, and reports any fault rather than rethrowing it. It clears it under the
                // lock, so a connect that fails at once cannot clear it before it is set below.
                connectTask = Task.Run(() => ConnectCoreAsync(classInstance)).ContinueWith( (t) => {
                    lock (syncRoot) connecting = false;
                    if(t.IsFaulted) {
                        ErrorReporter.Report(t.Exception);
                    }
                });
                connecting = true;
            }
            return connectTask;
        }
        async Task ConnectCoreAsync(byte classInstance)
        {
            // A previous updater means an earlier connection; it is torn down, waiting for the
            // updater, before new handles are made.
            if (updaterTask != null)
            {
                Disconnect(true);
            }
            // The counter goes into the mapping name, so each connect in this process uses a new
            // name.
            System.Threading.Interlocked.Increment(ref connectionCount);
            // With no instance number the newer window class is tried first and the older one
            // serves as a fallback, which marks the window as legacy; legacyWindow later decides
            // which error a failed version check raises.
            if (classInstance == 0)
            {
                windowHandle = FindWindowEx(IntPtr.Zero, IntPtr.Zero, "UIPCMAIN", IntPtr.Zero);
                if (windowHandle == IntPtr.Zero) {
                    windowHandle = FindWindowEx(IntPtr.Zero, IntPtr.Zero, "FS98MAIN", IntPtr.Zero); legacyWindow = true;
                }
            }
            else
            {
                // A non-zero instance looks for the older class with a two-digit suffix, so
                // instance 3 gives FS98MAIN03.
                windowHandle = FindWindowEx(IntPtr.Zero, IntPtr.Zero, "FS98MAIN" + classInstance.ToString("D2"), IntPtr.Zero);
                legacyWindow = true;
            }
            // Each failure from here on disconnects before throwing, so partly acquired handles
            // are released before the exception leaves.
            if (windowHandle == IntPtr.Zero)
            {
                Disconnect(true);
                throw new FsuipcException(FsuipcErrorCode.FSUIPC_ERR_NOFS, "Cannot find FSUIPC or WideFS running on this machine.");
            }
            // Now we know FSUIPC is running, we can get the registered window message
            messageId = RegisterWindowMessage(IpcMessageName);
            if (messageId == 0) {
                Disconnect(true);
                throw new FsuipcException(FsuipcErrorCode.FSUIPC_ERR_REGMSG, "Could not register the IPC window message");
            }
            // Add a global atom with the path to the memory mapped file, so FSUIPC can find it

            String mappingName = String.Format("{0}:{1:X}:{2:X}", IpcMessageName, Process.GetCurrentProcess().Id, connectionCount);
            // The name is the message name, the process id and the counter in hex; process 4660
            // with count 2 gives FsasmLib:IPC:1234:2.
            atom = GlobalAddAtom(mappingName);
            if (atom == IntPtr.Zero)
            {
                Disconnect(true);
                throw new FsuipcException(FsuipcErrorCode.FSUIPC_ERR_ATOM, "Could not add the Global Atom for the file mapping path.");
            }
            // A file handle of -1 backs the 32768-byte mapping with the paging file rather than a
            // disk file.
            mapping = CreateFileMapping(new IntPtr(-1), IntPtr.Zero, FilePageProtection.ReadWrite, 0, 32768, mappingName);

            // Counted as a failure either when no handle comes back or when the last error equals
            // MappingError.
            if (mapping == IntPtr.Zero || Marshal.GetLastWin32Error() == MappingError)
            {
                Disconnect(true);
                throw new FsuipcException(FsuipcErrorCode.FSUIPC_ERR_MAP, "Could not create file mapping.");
            }
            // A byte count of 0 maps the whole mapping, with write access.
            view = MapViewOfFile(mapping, FileMapAccess.MapWrite, 0, 0, 0);
            if (view == IntPtr.Zero)
            {
                Disconnect(true);
                throw new FsuipcException(FsuipcErrorCode.FSUIPC_ERR_VIEW, "Could not Open file view.");
            }
            // These offsets are created under the internal group, read by the next call and then
            // dropped with RemoveGroup, so they stay out of later passes.
            var fsuipcVersion = new FsuipcOffset<uint>(this, InternalGroup, 0x3304, 0, false);
            var flightSim = new FsuipcOffset<ushort>(this, InternalGroup, 0x3308, 0, false);
            var marker = new FsuipcOffset<ushort>(this, InternalGroup, 0x330A, 0, false);
            var simulatorDetail = new FsuipcOffset<byte>(this, InternalGroup, 0x3124, 0, false);
            var flags = new FsuipcOffset<byte>(this, InternalGroup, 0x330C, 0, false);
            await ReadOffsetsAsync(internalGroups);
            RemoveGroup(InternalGroup);
            // A version below the threshold or a wrong marker fails the connect; a legacy window
            // yields the not-running error and any other window the version error.
            if (fsuipcVersion.Value < 0x19980005u || marker.Value != 0xFADE)
            {
                if (legacyWindow)
                {
                    Disconnect(true);
                    throw new FsuipcException(FsuipcErrorCode.FSUIPC_ERR_RUNNING, "FSUIPC is not running.");
                }
                Disconnect(true);
                throw new FsuipcException(FsuipcErrorCode.FSUIPC_ERR_VERSION, "Incorrect version of FSUIPC.");
            }

            Simulator = new SimulatorInfo((BeldaLor.FlightSim)flightSim.Value, simulatorDetail.Value);
            Version = new FsuipcVersion(fsuipcVersion.Value);
            // The simulator counts as running when bit value 4 of the flags byte is clear.
            IsSimRunning = (flags.Value & 4) == 0;
            IsConnected = true;
            // IsConnected is set before the post, so the loop condition in RunUpdaterAsync already
            // holds when the loop starts on the UI context.
            uiContext.Post(StartUpdater, null);
        }
        /// <summary>
        /// Measures the time since the previous call rather than since the previous logged line,
        /// and moves lastLogTime even when a line is dropped; throttled calls less than 500 ms
        /// after the previous call are dropped. For calls at 0, 300 and 900 ms, the second is
        /// dropped with elapsed 300 and the third is queued with elapsed 600.
        /// </summary>
        static void LogTiming(string message, bool throttled = true)
        {
            double now = 0;
            if (logClock == null)
                logClock = Stopwatch.StartNew();
            else
                now = logClock.Elapsed.TotalMilliseconds;
            double elapsed = now - lastLogTime;
            lastLogTime = now;
            if (throttled && elapsed < 500)
                return;
            // Formats the seconds since the first call and the elapsed milliseconds in fixed-width
            // columns before the message.
            double seconds = now / 1000;
            string line = string.Format("FSUIPCConnection: {0,7:###0.00} {1,9:#####0.00} {2}", seconds, elapsed, message);
            logQueue.Enqueue(line);
        }

        /// <summary>
        /// Writes at most one line per iteration and waits about a millisecond between polls,
        /// without ever leaving the loop.
        /// </summary>
        private static async Task PumpLogAsync()
        {
            while (true)
            {
                if (logQueue.TryDequeue(out var line))
                {
                    Log.Default.Write(line);
                }
                await Task.Delay(1);
            }
        }
        static ConcurrentQueue<string> logQueue = new ConcurrentQueue<string>();
        private static IEnumerable<string> DrainLog()
        {
            while (logQueue.TryDequeue(out var line))
            {
                yield return line;
            }
        }

        async Task RunUpdaterAsync()
        {
            // Runs until DisconnectCore clears IsConnected; an exception from a pass is logged and
            // the next pass starts.
            while (IsConnected)
            {
                try
                {
                    LogTiming("UpdaterAsync: start", true);
                    Throttle.Begin();
                    await ProcessAsync();
                    Throttle.Complete();
                    LogTiming("UpdaterAsync: end", true);
                }
                catch (Exception ex)
                {
                    Log.Default.Write("FSUIPC thread", ex);
                }
            }
        }
        async Task ProcessAsync()
        {
            // Each before-process action is isolated, so one that throws stops neither the others
            // nor the pass.
            foreach (var action in beforeProcessActions) {
                try { action(); } catch(Exception ex) { Log.Default.Write("FSUIPC thread BeforeProcess", ex); }
            }
            var batch = pendingBatch;
            // TryRemove claims a group's completion for this pass only, so a request added after
            // the claim waits for the next pass with a new completion.
            foreach (var key in requestedGroups.Keys)
            {
                if(requestedGroups.TryRemove(key, out var completion))
                    batch.Add((key, completion));
            }
            // With nothing requested, the pass idles the scheduler and sleeps 1 ms, which keeps
            // the loop from spinning.
            if (batch.Count == 0)
            {
                Scheduler.Idle();
                Thread.Sleep(1);
                return;
            }
            try
            {
                // All claimed groups go into one read; a failure faults every claimed completion
                // with the same exception.
                await ReadOffsetsAsync(batch.Select(item => item.Item1));
                LogTiming("ProcessInternalAsync: await done", true);
            }
            catch (Exception e)
            {
                foreach (var item in batch)
                    item.Item2.TrySetException(e);
                return;
            }
            // Success completes every waiter, and the list is then cleared for reuse.
            foreach (var item in batch)
                item.Item2.TrySetResult(true);
            batch.Clear();
            LogTiming("ProcessInternalAsync: done", true);
        }

        /// <summary>
        /// Takes the group out of the table and disconnects each offset it held.
        /// </summary>
        void RemoveGroup(string groupName)
        {
            offsetGroups.TryRemove(groupName, out var group);
            foreach (var request in group.Values)
            {
                request.Disconnect();
            }
        }

        async Task ReadOffsetsAsync(IEnumerable<string> groups)
        {
            // A zero view means no connection is open; the state is reset without waiting for the
            // updater and an error is raised.
            if (view == IntPtr.Zero)
            {
                Disconnect(false);
                throw new FsuipcException(FsuipcErrorCode.FSUIPC_ERR_NOTOPEN, "The connection to FSUIPC is not open.");
            }
            nint position = view;
            var requests = sendList;
            requests.Clear();
            int size = 0;
            bool sent = false;
            // Records are packed one after another into the view; when a request no longer fits,
            // the view is terminated and sent, the results are read back, and packing restarts at
            // the view start with that request.
            foreach (var group in groups)
            {
                if (offsetGroups.TryGetValue(group, out var items))
                {
                    foreach (var request in items.Values)
                    {
                        if (AppendRequest(request, requests, ref position, ref size)) continue;
                        WriteTerminator(position);
                        // Mid-batch flushes are sent from the current context, while the final
                        // send goes through SendRequestsOnUiAsync.
                        await SendRequestAsync(requests);
                        position = view;
                        requests.Clear();
                        size = 0;
                        sent = true;
                        AppendRequest(request, requests, ref position, ref size);
                    }
                }
            }
            // Skips the final send only when a flush happened and nothing has been packed since;
            // with nothing packed at all, a send carrying only the terminator still goes out.
            if (sent && position == view)
                return;
            WriteTerminator(position);
            await SendRequestsOnUiAsync(requests);
        }

        /// <summary>
        /// A zero int after the packed records marks where the list stops.
        /// </summary>
        private unsafe void WriteTerminator(IntPtr position)
        {
            NativeMemory.Write<int>(position.ToPointer(), 0);
        }
        private unsafe bool AppendRequest(FsuipcOffset request, List<(FsuipcOffset,nint)> requests, ref nint position, ref int size)
        {
            // Dirty offsets are writes and use the BoolOffsetRecord header followed by their data;
            // the others are reads and use OffsetRecord, with their data area left to be filled.
            var headerSize = request.IsDirty ? sizeof(BoolOffsetRecord) : sizeof(OffsetRecord);
            // The size is added before the check, so a request that does not fit still counts
            // toward it, and callers reset it after a flush. At 32500 bytes, a request adding 12
            // reaches 32512, which is above 32508, so the method returns false.
            size += (headerSize + request.Size);
            if (size > MaxDataSize - 4)
                return false;

            if (request.IsDirty)
            {
                var record = new BoolOffsetRecord(request.Offset, request.Size);
                NativeMemory.WriteStruct((void*)position, record);
            }
            else
            {
                var record = new OffsetRecord(request.Offset, request.Size);
                NativeMemory.WriteStruct((void*)position, record);
                // Only reads are kept, with the address just past their header, for
                // SendRequestAsync to copy back.
                requests.Add((request, position + headerSize));
            }
            // position ends up after the header and data, where the next record or the terminator
            // goes.
            position = position + headerSize;
            if (request.IsDirty) request.WriteTo(position);
            position = position + request.Size;
            return true;
        }

        /// <summary>
        /// The SendMessageCallback callback reaches the sending thread only when that thread
        /// processes its messages, so the final send is made from the UI context's thread.
        /// </summary>
        async Task SendRequestsOnUiAsync(List<(FsuipcOffset,nint)> requests)
        {
            // Already on the UI context, the send runs inline; otherwise it is run on that context
            // and awaited.
            if (SynchronizationContext.Current == uiContext)
            {
                await SendRequestAsync(requests).ConfigureAwait(false);
            }
            else
            {
                await UiDispatcher.RunAsync(uiContext, () => SendRequestAsync(requests)).ConfigureAwait(false);
            }
        }

        async Task SendRequestAsync(List<(FsuipcOffset,nint)> requests)
        {
            LogTiming("SendRequestAsync: SendMessageAsync start", true);
            int attempts = 0;
            // Each send waits up to 2000 ms for its callback; a failed send is followed by a 100
            // ms pause for as long as fewer than 10 retries have run.
            while (!await SendMessageAsync(windowHandle, messageId, atom, IntPtr.Zero, 2000) && attempts < 10)
            {
                LogTiming("SendRequestAsync: SendMessageAsync fail", true);
                attempts++;
                await Task.Delay(100);
                LogTiming("SendRequestAsync: SendMessageAsync retry", true);
            }
            LogTiming("SendRequestAsync: SendMessageAsync done", true);
            // If the connection was dropped in the meantime and no connect is in progress, the
            // results are neither read nor reported.
            if (!IsConnected && !connecting)
                return;
            // After 10 retries the connection is dropped; a last error of 0 is reported as a
            // timeout and any other value as a send error.
            if (attempts >= 10)
            {
                Disconnect(false);
                if (Marshal.GetLastWin32Error() == 0)
                    throw new FsuipcException(FsuipcErrorCode.FSUIPC_ERR_TIMEOUT, "SendMessage timed-out. Tried 10 times.");
                else
                    throw new FsuipcException(FsuipcErrorCode.FSUIPC_ERR_SENDMSG, "Error sending message to FSUIPC.");
            }
            LogTiming("SendRequestAsync: Read", true);
            // Copies each read's data out of the view into its offset now that the server has
            // answered.
            foreach (var (request, address) in requests)
                request.ReadFrom(address);
            LogTiming("SendRequestAsync: Read done", true);
        }
        /// <summary>
        /// Matches the callback to its waiter by the dwData value sent with the message; a callback
        /// arriving after a timeout finds no entry and changes nothing.
        /// </summary>
        private void OnMessageSent(IntPtr hWnd, uint uMsg, UIntPtr dwData, IntPtr lResult)
        {
            LogTiming("SendMessageCb", true);
            if (pendingMessages.TryRemove(dwData, out var completion))
            {
                completion.TrySetResult(true);
            }
            LogTiming("SendMessageCb done", true);
        }
        async Task<bool> SendMessageAsync(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam, int timeoutMilliseconds)
        {
            // In a 32-bit process the id is cut to 32 bits so it fits in a pointer-sized key.
            long id = Interlocked.Increment(ref messageCounter);
            if (IntPtr.Size == 4) id = (uint)id;
            var key = new UIntPtr((ulong)id);
            var completion = new TaskCompletionSource<bool>();
            // Registered before the send, because the callback can come as soon as the message is
            // handled.
            pendingMessages[key] = completion;
            LogTiming("SendMessageAsync: Post", true);
            LogTiming("SendMessageAsync: SendMessageCallback", true);
            var sent = SendMessageCallback(hWnd, msg, wParam, lParam,
                messageCallback, key);
            LogTiming("SendMessageAsync: SendMessageCallback done", true);
            // When the send itself fails there is no callback to wait for, so the entry is removed
            // and false returned.
            if (!sent)
            {
                pendingMessages.TryRemove(key, out _);
                return false;
            }
            LogTiming("SendMessageAsync: SetResult done", true);
            if (timeoutMilliseconds > 0)
            {
                LogTiming("SendMessageAsync: wait timeout", true);
                // Waits for the callback or the timeout and then removes the key; the result is
                // true only if the callback completed it by then.
                await Task.WhenAny(Task.Delay(timeoutMilliseconds), completion.Task);
                LogTiming("SendMessageAsync: TryRemove", true);
                pendingMessages.TryRemove(key, out _);
                return completion.Task.IsCompleted && completion.Task.Result;
            }
            LogTiming("SendMessageAsync: wait", true);
            // With no timeout, the wait lasts until the callback arrives.
            return await completion.Task;
        }

        /// <summary>
        /// Closes the link to FSUIPC and frees the memory-mapped file.
        /// </summary>
        private void Close()
        {
            Disconnect(true);
        }

        /// <summary>
        /// Serializes teardown with ConnectAsync through syncRoot.
        /// </summary>
        private void Disconnect(bool waitForUpdater)
        {
            lock (syncRoot)
                DisconnectCore(waitForUpdater);
        }

        private void DisconnectCore(bool waitForUpdater)
        {
            // Clearing IsConnected first makes the RunUpdaterAsync loop end after its current
            // pass.
            IsConnected = false;
            Version = default;
            // The updater is waited for only when the caller asks and only while its status is
            // Running.
            if (waitForUpdater && updaterTask != null && updaterTask.Status == TaskStatus.Running)
                updaterTask.Wait();
            updaterTask = null;

            windowHandle = IntPtr.Zero;
            messageId = 0;
            // Each resource is released once and its field zeroed, so a later call skips it; the
            // view is unmapped before the mapping handle is closed.
            if (atom != IntPtr.Zero)
            {
                GlobalDeleteAtom(atom);
                atom = IntPtr.Zero;
            }

            if (view != IntPtr.Zero)
            {
                UnmapViewOfFile(view);
                view = IntPtr.Zero;
            }
            if (mapping != IntPtr.Zero)
            {
                CloseHandle(mapping);
                mapping = IntPtr.Zero;
            }
        }
        /// <summary>
        /// Closes the connection to FSUIPC.
        /// </summary>
        public void Dispose()
        {
            Close();
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The finalizer runs the same teardown as Dispose.
        /// </summary>
        ~FsuipcConnection()
        {
            Close();
        }
        public void RegisterOffset(FsuipcOffset offset)
        {
            // The first offset with a given name creates its group; TryAdd leaves an existing
            // offset with the same id in place.
            offsetGroups.AddOrUpdate(offset.Name, name => new ConcurrentDictionary<long, FsuipcOffset>() { [offset.Id] = offset }, (name, existing) => { existing.TryAdd(offset.Id, offset); return existing; });
        }
        public void UnregisterOffset(FsuipcOffset offset)
        {
            // An offset that is not registered is ignored; one that was removed gets disconnected.
            if (offsetGroups.TryGetValue(offset.Name, out var group) &&
                group.TryRemove(offset.Id, out var removed))
            {
                removed.Disconnect();
            }
        }
        /// <summary>
        /// KeepCompletion returns the entry already waiting, so repeated requests for one group
        /// before the updater claims it share one Task; the default name stands for the empty-named
        /// group.
        /// </summary>
        public Task RequestUpdateAsync(string groupName = "") => requestedGroups.AddOrUpdate(groupName, CreateCompletion, KeepCompletion).Task;
        private TaskCompletionSource<bool> CreateCompletion(string groupName) => new TaskCompletionSource<bool>();
        private TaskCompletionSource<bool> KeepCompletion(string groupName, TaskCompletionSource<bool> existing) => existing;

        /// <summary>
        /// This will start processing of a request to FSUIPC and return a Task that waits until it has completed.
        /// </summary>
        public Task RequestUpdateAsync(IEnumerable<string> groupNames) => Task.WhenAll(groupNames.Select(RequestUpdateAsync).ToArray());
        /// <summary>
        /// Blocking forms of the updates above, which wait on the returned task through
        /// TaskBlocker.Wait.
        /// </summary>
        public void RequestUpdate(string groupName = "") => TaskBlocker.Wait(RequestUpdateAsync(groupName));
        public void RequestUpdate(IEnumerable<string> groupNames) => TaskBlocker.Wait(RequestUpdateAsync(groupNames));

        public void RegisterBeforeProcess(System.Action action)
        {
            beforeProcessActions.Add(action);
        }

        /// <summary>
        /// Declared async void so it can be posted to the context as a callback; it starts the
        /// updater loop on that context.
        /// </summary>
        private async void StartUpdater(object state)
        {
            await RunUpdaterAsync();
        }
    }
}
