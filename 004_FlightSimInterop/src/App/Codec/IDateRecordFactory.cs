/*
 * Creates a DateRecord either from a double or from a DateTime.
 */
using System;
namespace App.Codec
{
    interface IDateRecordFactory
    {
        DateRecord
        Create(
            double value
        );
        DateRecord
        Create(
            DateTime value
        );
    }
}
