/*
 * Carries the data for one log message event: text, context, level, a numeric code, a handled flag
 * and two long time values. Each property is a plain field accessor with no checks. NoInlining
 * stops the JIT from inlining these accessors, so every read or write is a real method call.
 */
using System;
using System.Runtime.CompilerServices;


namespace FlightSimInterop
{
    class MessageEventArgs   : EventArgs
    {

        int     _code;
        bool    _isHandled;
        LogLevel2  _level;
        LogContext _context;
        string          _message;
        long            _timestamp;
        long _duration;

        /// <summary>
        /// Leaves every field at its default value, so Message stays null and Code, Timestamp and
        /// Duration stay zero until they are set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal MessageEventArgs()
        {
        }

        /// <summary>
        /// Sets only the message and the context, and neither argument is checked for null. The
        /// code, level, handled flag, timestamp and duration keep their defaults.
        /// </summary>
        internal MessageEventArgs(string message,LogContext context)
        {
            _message = message;
            _context = context;
        }

        public int Code
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _code; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _code = value;}

        }


        public LogLevel2 Level
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _level; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _level = value; }

        }

        /// <summary>
        /// There is no setter, so outside this class the flag can only be read, and it starts as
        /// false.
        /// </summary>
        public bool IsHandled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {

                return _isHandled;
            }
        }

        
        public LogContext Context
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _context; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _context = value; }

        }


        public string Message
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _message; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _message = value; }

        }


        /// <summary>
        /// Stored exactly as given, with no unit conversion or range check.
        /// </summary>
        public long Timestamp
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _timestamp; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _timestamp = value; }

        }


        public long Duration
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _duration; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _duration = value; }

        }
    }
}
