/*
 * Converts either a double or a DateTime into the same result type.
 */
using System;

namespace AircraftSystems
{
    internal interface ISampleConverter
    {
        _loNBwRFhOzzTcZvEiQivTfLujnl ConvertValue(double value);

        _loNBwRFhOzzTcZvEiQivTfLujnl ConvertValue(DateTime value);
    }
}
