/*
 * Adds an exception to the message event data. Everything else, including the level that LevelName
 * reads from, is inherited.
 */
using System;
using System.Runtime.CompilerServices;


namespace FlightSimInterop
{
    class ExceptionEventArgs : MessageEventArgs
    {
        System.Exception _error;

        /// <summary>
        /// The only constructor is private, so code outside this class cannot create it with new.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private ExceptionEventArgs()
        {

        }

        public System.Exception Error
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _error; }

        }


        /// <summary>
        /// Reads Name from the inherited Level property rather than storing its own copy.
        /// </summary>
        public string LevelName
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Level.Name; }

        }
    }
}
