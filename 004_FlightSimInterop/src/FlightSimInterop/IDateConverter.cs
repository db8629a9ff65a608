/*
 * Contract that converts a DateTime into a ConvertedTime.
 */
namespace FlightSimInterop
{
    using System;

    internal interface IDateConverter
    {
        ConvertedTime ConvertDate(DateTime dateTime);
    }
}
