/*
 * Wraps one data row and its columns so fields can be read as typed values, falling back to the
 * type's default.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

class Runway : IRowValues
{
    private System.Data.DataColumnCollection columns;
    private System.Data.DataRow row;

    public Runway(System.Data.DataRow inputRunway, System.Data.DataColumnCollection rwyColumns)
    {
        row = inputRunway;
        columns = rwyColumns;
    }

    private T0 GetValue<T0>(string columnName)
    {
        if (!columns.Contains(columnName))
        { return default(T0); }
        object value = row[columnName];
        // A DBNull or differently typed value fails this check, so it yields default instead of
        // throwing.
        if (value is T0)
        {
            return (T0)value;
        }
        return default(T0);
    }
}
