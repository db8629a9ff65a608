namespace App.Diagnostics
{
    /// <summary>
    /// Reads and writes one property on the given target object.
    /// </summary>
    internal interface IPropertyAccessor
    {
        void SetValue(object target, object value);
        object GetValue(object target);
    }
}
