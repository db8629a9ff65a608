using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;

namespace BeldaLor.Reporting.AppEvents
{
    /// <summary>
    /// Built with the parameterless constructor and then filled through setters. Any property left
    /// unset stays null, or default for StartedAt.
    /// </summary>
    public class SessionStarted
        : IAppEvent
    {
        private DateTime startedAt;

        private string startedAtLocal;

        private string timeZone;

        private string version;

        private string mode;

        private string env;

        private string moduleName;

        private string appPath;

        private string signature;

        private string licMode;

        public string Type
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return "SessionStarted";
            }
        }

        public DateTime StartedAt
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return startedAt;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                startedAt = value;
            }
        }

        /// <summary>
        /// A string kept separately from StartedAt, so its format is whatever the caller supplies.
        /// </summary>
        public string StartedAtLocal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return startedAtLocal;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                startedAtLocal = value;
            }
        }

        public string TimeZone
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return timeZone;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                timeZone = value;
            }
        }

        public string Version
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return version;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                version = value;
            }
        }

        public string Mode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return mode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                mode = value;
            }
        }

        public string Env
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return env;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                env = value;
            }
        }

        public string ModuleName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return moduleName;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                moduleName = value;
            }
        }

        public string AppPath
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return appPath;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                appPath = value;
            }
        }

        public string Signature
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return signature;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                signature = value;
            }
        }

        public string LicMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return licMode;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                licMode = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SessionStarted()
        {
        }
    }
}
