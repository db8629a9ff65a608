/*
 * Gives the base Column a typed Value by forwarding both constructors unchanged and casting the
 * shared base value back to T0 on read.
 */
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Security;
using Microsoft.Win32;
using System.Reflection.Emit;
namespace App.Sequences
{
    class Column<T0> : Column
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Column(string name, ColumnSource source) : base(name, source)
        {
            return;
        }
        /// <summary>
        /// Passes the index and a fixed true flag on to the base constructor.
        /// </summary>
        public Column(string name, int index, ColumnSource source) : base(name, index, source, true)
        {
            return;
        }
        public T0 Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Throws when the stored value cannot be cast to T0.
                return (T0)base.Value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                base.Value = value;
            }
        }
    }
}
