/*
 * Reads and writes Single values by integer index and reports how many there are.
 */
using System;

namespace Annotations 
    {
    public interface IStatusSource {
        void SetValue(Int32 index, Single value);
        Single GetValue(Int32 index);
        Int32 GetCount();
        }
    }
