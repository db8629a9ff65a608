/*
 * Declares an empty attribute that any program element can carry; only its presence matters.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace Helpers
{
    [AttributeUsage(AttributeTargets.All)]
    internal class MarkerAttribute : Attribute
    {
        /// <summary>
        /// The empty constructor is kept from being inlined.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public MarkerAttribute()
        {
        }
    }
}
