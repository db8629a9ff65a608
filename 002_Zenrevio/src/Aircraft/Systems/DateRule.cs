/*
 * Chooses no date handling, DateTime or DateTimeOffset; None is the zero default.
 */
using System;

namespace Aircraft_Systems
{
    internal enum DateRule
    {
        None,
        DateTime,
        DateTimeOffset
    }
}
