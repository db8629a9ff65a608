/*
 * Chooses between a double and a decimal representation; Double is the zero default.
 */
using System;

namespace Annotations 
    {
    internal enum NumberKind {
        Double,
        Decimal
        }
    }
