/*
 * Exposes static events, status queries and an upload call, but holds no logic of its own for
 * them: every accessor and method asks Module1.Invoke for an object by a fixed integer, casts it
 * to the private delegate type that matches its own signature, and calls it with its arguments. A
 * separate static Bridge property hands out one DiagnosticLog that is created when the class is
 * initialised. Each try block rethrows with a bare throw, so callers receive the original
 * exception and its stack trace.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using DiagnosticLog = App.Naming.FsuipcConnection;

namespace WebServer
{
    public static class InvokeBridge
    {
        /// <summary>
        /// Each private delegate mirrors the signature of the one public member that casts to it;
        /// if the returned object is not of that delegate type, the cast fails with an
        /// InvalidCastException.
        /// </summary>
        private delegate void StartAddHandler(Action p0);
        private delegate void StartRemoveHandler(Action p0);
        private delegate void StopAddHandler(Action p0);
        private delegate void StopRemoveHandler(Action p0);
        private delegate bool IsActiveInvoker();
        private delegate string GetStatusInvoker();
        private delegate bool ConnectInvoker();
        private delegate bool BusyInvoker();
        private delegate bool PendingWorkInvoker();
        private delegate Task UploadInvoker(IEnumerable<string> p0 = null);
        static Action startedHandlers;
        static Action stoppedHandlers;
        static bool firstFlag;
        static bool secondFlag;
        internal static DiagnosticLog Bridge
        {
            // NoInlining keeps the getter a real call, and it always returns the same instance
            // built by the field initializer below.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {return bridgeInstance;}
        }
        static readonly DiagnosticLog bridgeInstance = new DiagnosticLog();
        public static event Action Started
        {
            add
            {
                // Subscribing and unsubscribing both pass the handler on unchanged; if
                // Module1.Invoke yields null, the cast still succeeds and the call then throws a
                // NullReferenceException.
                try 
                {
                    ((StartAddHandler)(object)Module1.Invoke(13965))(value);
                    return;
                }
                catch {throw;}
            }
            remove
            {
                try 
                {
                    ((StartRemoveHandler)(object)Module1.Invoke(13966))(value);
                    return;
                }
                catch {throw;}
            }
        }
        public static event Action Stopped
        {
            add
            {
                try 
                {
                    ((StopAddHandler)(object)Module1.Invoke(13967))(value);
                    return;
                }
                catch {throw;}
            }
            remove
            {
                try 
                {
                    ((StopRemoveHandler)(object)Module1.Invoke(13968))(value);
                    return;
                }
                catch {throw;}
            }
        }
        public static bool IsActive
        {
            get
            {
                try 
                {
                    return (bool)((IsActiveInvoker)(object)Module1.Invoke(13969))();
                }
                catch {throw;}
            }
        }
        public static string GetStatus()
        {
            try 
            {
                return (string)((GetStatusInvoker)(object)Module1.Invoke(13970))();
            }
            catch {throw;}
        }
        public static bool CheckReady()
        {
            try 
            {
                return (bool)((ConnectInvoker)(object)Module1.Invoke(13971))();
            }
            catch {throw;}
        }
        public static bool IsBusy()
        {
            try 
            {
                return (bool)((BusyInvoker)(object)Module1.Invoke(13972))();
            }
            catch {throw;}
        }
        public static bool HasPendingWork()
        {
            try 
            {
                return (bool)((PendingWorkInvoker)(object)Module1.Invoke(13973))();
            }
            catch {throw;}
        }
        /// <summary>
        /// items defaults to null and is passed through as is, so any handling of null belongs to
        /// the invoked delegate; the returned Task is not awaited here.
        /// </summary>
        public static Task UploadAsync(IEnumerable<string> items = null)
        {
            try 
            {
                return (Task)((UploadInvoker)(object)Module1.Invoke(13974))(items);
            }
            catch {throw;}
        }
    }
}
