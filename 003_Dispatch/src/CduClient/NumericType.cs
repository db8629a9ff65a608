/*
 * Selects whether numbers are handled as double or as decimal.
 */
using System;

namespace CduClient
{
    internal enum NumericType
    {
        Double,
        Decimal
    }
}
