/*
 * Pairs an integer position with a RecordHeader2 value, so a record travels together with its
 * index.
 */
using System;
using System.Security.Permissions;
using System.Security;

namespace FlightSimInterop
{
#pragma warning disable 649

#pragma warning disable 169
    internal struct IndexedReference
    {
        /// <summary>
        /// Index
        /// </summary>
        public int Index;

        /// <summary>
        /// Referenced record
        /// </summary>
        public RecordHeader2 Target;


    }
#pragma warning restore 169

#pragma warning restore 649

}
