/*
 * Holds the state of an update task that implements IStatusReporter2: an install mode, a source
 * path, a list of frequency entries and a BackgroundWorker. The worker is not created here.
 * Callers attach it with SetWorker and read it back with GetWorker, which returns null until then.
 */
using System.Collections.Generic;
using System.IO.Compression;
using System.ComponentModel;
using AlteLin;
namespace Core
{
    internal class UpdateTask : IStatusReporter2
    {
        /// <summary>
        /// Starts as InstallMode.Invalid, the enum's first member with value 0.
        /// </summary>
        InstallMode elementType;
        string _sourcePath;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public string GetSourcePath() => _sourcePath;
        System.ComponentModel.BackgroundWorker _worker;
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public System.ComponentModel.BackgroundWorker GetWorker() { return _worker; }
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetWorker(System.ComponentModel.BackgroundWorker worker) { _worker = worker; }

        enum InstallMode { Invalid, Install, External }

        enum SourceKind { APT, NAV }

        /// <summary>
        /// Readonly only fixes the list reference; entries can still be added or removed.
        /// </summary>
        readonly System.Collections.Generic.List<FrequencyEntry> _entries = new System.Collections.Generic.List<FrequencyEntry>();
    }
}
