/*
 * Declares three delegate signatures: a serialization callback, a params-array callback and a
 * setting-change handler.
 */
using System.Runtime.Serialization;

namespace App.Views
{
    internal delegate void SerializationCallback(object o, StreamingContext context);

    internal delegate object DynamicCallback<T>(params object[] args);

    internal delegate void SettingChangedHandler(object o, string key, object value);
}
