using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using App.Naming.Diagnostics;

namespace App.Naming
{
    // The small helpers FsuipcConnection calls, declared in no other file.

    /// <summary>The simulator FSUIPC runs in: its type code (0x3308) and detail byte (0x3124).</summary>
    internal sealed class SimulatorInfo
    {
        public BeldaLor.FlightSim FlightSim { get; }

        public byte Detail { get; }

        public SimulatorInfo(BeldaLor.FlightSim flightSim, byte detail)
        {
            FlightSim = flightSim;
            Detail = detail;
        }
    }

    /// <summary>A fault of the background connect goes to the program's log.</summary>
    internal static class ErrorReporter
    {
        public static void Report(Exception exception)
        {
            Logger.Write("FSUIPC", exception.Message, exception, false, true, false);
        }
    }

    /// <summary>The FSUIPC client's log: its lines go to the program's log.</summary>
    internal sealed class Log
    {
        public static readonly Log Default = new Log();

        public void Write(string line)
        {
            Logger.Write("FSUIPC", line, false);
        }

        public void Write(string message, Exception exception)
        {
            Logger.Write("FSUIPC", message, exception, false, false, false);
        }
    }

    internal static class Scheduler
    {
        /// <summary>The context of the calling thread, so the connection posts back to the thread that made it.</summary>
        public static SynchronizationContext GetUiContext()
        {
            return SynchronizationContext.Current;
        }

        /// <summary>
        /// The updater loops on the UI thread; with nothing to do it lets that thread handle its
        /// window messages, among them the replies to SendMessageCallback.
        /// </summary>
        public static void Idle()
        {
            Application.DoEvents();
        }
    }

    /// <summary>Reads and writes values of type T at a raw address of the shared block.</summary>
    internal static unsafe class NativeMemory
    {
        public static int SizeOf<T>()
        {
            return Marshal.SizeOf<T>();
        }

        public static T Read<T>(void* source)
        {
            return Marshal.PtrToStructure<T>((IntPtr)source);
        }

        public static void Write<T>(void* destination, T value)
        {
            Marshal.StructureToPtr(value, (IntPtr)destination, false);
        }

        public static void WriteStruct<T>(void* destination, T value)
        {
            Write(destination, value);
        }
    }

    internal static class UiDispatcher
    {
        /// <summary>Runs the work on the given context and completes when the work's task does.</summary>
        public static Task RunAsync(SynchronizationContext context, Func<Task> work)
        {
            var done = new TaskCompletionSource<bool>();
            context.Post(async _ =>
            {
                try
                {
                    await work();
                    done.SetResult(true);
                }
                catch (Exception e)
                {
                    done.SetException(e);
                }
            }, null);
            return done.Task;
        }
    }

    internal static class TaskBlocker
    {
        /// <summary>Blocks until the task ends and rethrows its fault unwrapped.</summary>
        public static void Wait(Task task)
        {
            task.GetAwaiter().GetResult();
        }
    }
}
