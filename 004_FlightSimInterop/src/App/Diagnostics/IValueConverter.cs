/*
 * Checks whether values can convert to a target type, and converts them.
 */
using System;


namespace App.Diagnostics {
internal interface IValueConverter {
bool CanConvertTo(Type targetType);
object ConvertValue(object value,Type targetType); }}
