/*
 * Client side of a variable proxy over a Channel. On construction it draws a random 32-bit client
 * id and opens named int and cell subscriptions, routing handshake messages to OnHandshakeMessage.
 * Variable names arrive as zero-separated byte blocks, which ParseVarNames turns into a list for
 * the varNamesReceived callback; RequestVarNames asks the other side to resend them. Connection,
 * handshake and closed states are exposed as flags that only the class can set, and CloseOnTaskEnd
 * closes the session whatever task it is given.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Threading.Tasks;

namespace FlightDataBridge
{
    sealed partial class VarProxyClient : IDisposable
    {
        public const int ProtocolVersion = 2;
        int clientId;
        ListCursor variableCursor;
        StreamBlockChannel varNamesStream, recordsStream, sendStream, postStream;
        Channel channel;
        IntSubscription varNamesResend, controlSignal;
        CellSubscription handshake;
        RangeChannel rangeChannel;
        Task pollingTask;

        IntSubscription unsubscribe;
        Action<List<string>> varNamesReceived;
        Action<List<VariableRecord>> recordsReceived;
        Action handshakeCompleted;
        Action<ConnectionErrorCode> statusChanged;
        int lastBlockIndex = -1;
        
        
        public unsafe VarProxyClient(Channel sourceChannel)
        {
            channel = sourceChannel;

            using (var rng = RandomNumberGenerator.Create()) {
                var buffer = new byte[4];
                rng.GetBytes(buffer);
                // Reads the four random bytes as one int in machine byte order, so the id can be
                // any 32-bit value, negative or zero included.
                fixed (byte* ptr = buffer) clientId = *(int*)ptr;
            }

            variableCursor = new ListCursor(new List<Item>());
            varNamesResend = new IntSubscription(sourceChannel, "LanreTec:LVarProxy:VarNamesResend");
            handshake = new CellSubscription(sourceChannel, "LanreTec:LVarProxy:Handshake");
            unsubscribe = new IntSubscription(channel, "LanreTec:LVarProxy:Unsubscribe");

            // Only the handshake subscription gets a handler here; the other subscriptions are
            // just created.
            handshake.Received += OnHandshakeMessage;
        }

        
        public bool IsConnected { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
        public bool IsHandshakeDone { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }
        public bool IsClosed { [MethodImpl(MethodImplOptions.NoInlining)] get; [MethodImpl(MethodImplOptions.NoInlining)] private set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RequestVarNames()
        {
            varNamesResend.Publish(1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        unsafe void ParseVarNames(byte[] data)
        {
            var names = new List<string> { };
            fixed (byte* ptr = data) {
                var chars = (sbyte*)ptr;
                // Splits data at zero bytes, so the bytes A,0,B,C,0 yield "A" and "BC". An empty
                // array yields an empty list, and two adjacent zeros give an empty name.
                for (var offset = 0; offset < data.Length;) {
                    var end = offset;
                    while (end < data.Length && chars[end] != 0)
                        end++;
                    var name = new string(chars, offset, end - offset);
                    // Stepping past the terminator ends the loop when the last name has no
                    // trailing zero, because end already equals the length.
                    offset = end + 1;
                    names.Add(name);
                }
            }
            // The callback runs even for an empty list and is skipped when none is set.
            varNamesReceived?.Invoke(names);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Flush(List<Item> items)
        {
            DispatchVariables(items);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void CloseOnTaskEnd(Task task)
        {
            // The finished task is ignored, so the session closes whenever this runs.
            CloseSession();
        }

        
        [Serializable]
        sealed class CallbackCache
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public CallbackCache()
            { }
            public readonly static CallbackCache Instance = new CallbackCache();
            public static Action CachedCallback;
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal void DoNothing()
            {
            }
        }

        
        sealed class VariableMatchClosure
        {            
            [MethodImpl(MethodImplOptions.NoInlining)]
            public VariableMatchClosure()
            {}
            public Item targetVariable;
            [MethodImpl(MethodImplOptions.NoInlining)]
            internal bool MatchesTarget(Item item)
            {
                // Equality is decided by Item.AreEqual, not by reference.
                return Item.AreEqual(item, targetVariable);
            }
        }

        
        sealed class VariableSetClosure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            public VariableSetClosure()
            { }

            public HashSet<Item> variableSet;
        }
    }
}
