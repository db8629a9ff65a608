/// <summary>
/// The other half of PropertyMember (ZenreVio.obf.cs): reads and writes the tagged property on the
/// bound instance (null for a static property).
/// </summary>
public partial class PropertyMember
{
    public override object Value
    {
        get { return Property.GetValue(_instance, null); }
    }

    /// <summary>
    /// An inactive state withholds the write, as BindableMember's SetValue is subject to it.
    /// </summary>
    public override void SetValue(object value, IEnabledState state)
    {
        if (state != null && !state.IsActive())
            return;
        Property.SetValue(_instance, value, null);
    }

    /// <summary>
    /// A member whose tag names a module type (PropertyType, like SDKBinding's feature) is visible
    /// only to a provider that has that module.
    /// </summary>
    internal bool CanAccess(IFeatureProvider owner)
    {
        return TargetType == null || (owner != null && owner.GetModule(TargetType) != null);
    }
}
