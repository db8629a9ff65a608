/*
 * Describes a member that can be read or written through binding, backed by a reflected property
 * and a metadata attribute. PropertyMember takes its value type and declaring type from the
 * PropertyInfo, and its display text and ordering from the attribute. BindableMember supplies the
 * name, description and group storage, with protected setters, and declares the abstract value
 * contract. A second PropertyMember constructor copies an existing one under a new name and
 * attaches an object instance.
 */
using AlteLin;
public partial class PropertyMember : BindableMember
{
    private readonly System.Reflection.PropertyInfo _property;
    private PropertyMetaAttribute _meta;
    /// <summary>
    /// Left null by the attribute-based constructor and set only by the copying constructor.
    /// </summary>
    private object _instance;
    /// <summary>
    /// Both capability flags are computed once at construction, so later changes to the reflected
    /// property are not seen.
    /// </summary>
    private readonly bool _canRead;
    private readonly bool _canWrite;
    private System.Reflection.PropertyInfo Property
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return _property;
        }
    }
    public override bool CanRead
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return _canRead;
        }
    }
    public override bool CanWrite
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return _canWrite;
        }
    }
    /// <summary>
    /// Only the getter is overridden, so the base protected setter still writes the base field, but
    /// this getter ignores that field and reads the attribute.
    /// </summary>
    public override string Description
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return _meta.Description;
        }
    }
    public override string Group
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return _meta.Category;
        }
    }
    public override System.Type ValueType
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return Property.PropertyType;
        }
    }
    /// <summary>
    /// Replaces the base default of 1 with the attribute's Order value.
    /// </summary>
    public override int Depth
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return _meta.Order;
        }
    }
    public System.Type DeclaringType
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return Property.DeclaringType;
        }
    }
    /// <summary>
    /// Both arguments must be non-null, because each is dereferenced here.
    /// </summary>
    public PropertyMember(System.Reflection.PropertyInfo property, PropertyMetaAttribute meta)
    {
        _property = property;
        // An accessor that is not public counts as missing. For example, { get; private set; }
        // gives CanRead true and CanWrite false, because GetSetMethod(nonPublic: false) returns
        // null.
        _canRead = property.CanRead && (property.GetGetMethod(nonPublic: false) != null);
        _canWrite = property.CanWrite && (property.GetSetMethod(nonPublic: false) != null);
        _meta = meta;
        Name = meta.Name;
    }
    /// <summary>
    /// Chains to the first constructor with the source's PropertyInfo and attribute, so the flags
    /// are recomputed the same way. The Name assignment then replaces meta.Name, so the two lines
    /// must stay in this order.
    /// </summary>
    public PropertyMember(string name, object instance, PropertyMember source)
        : this(source.Property, source._meta)
    {
        Name = name;
        _instance = instance;
    }

    /// <summary>
    /// Read from the attribute rather than from reflection, so it can differ from ValueType.
    /// </summary>
    internal System.Type TargetType
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return _meta.PropertyType;
        }
    }
}
/// <summary>
/// Subclasses decide readability, writability, value type and how values are read and set.
/// </summary>
public abstract class BindableMember
{
    private string _name;
    private string _description;
    private string _group;
    public abstract bool CanRead { get; }
    public abstract bool CanWrite { get; }
    public abstract System.Type ValueType { get; }
    public abstract object Value { get; }
    public abstract void SetValue(object value, IEnabledState state);
    public string Name
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return _name;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected set
        {
            _name = value;
        }
    }
    public virtual string Description
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return _description;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected set
        {
            _description = value;
        }
    }
    public virtual string Group
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return _group;
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected set
        {
            _group = value;
        }
    }
    /// <summary>
    /// Subclasses that do not override this report a depth of 1.
    /// </summary>
    public virtual int Depth
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get
        {
            return 1;
        }
    }
    /// <summary>
    /// Static, so one map keyed by string is shared by every subclass and thread.
    /// ConcurrentDictionary lets it be accessed concurrently without extra locking.
    /// </summary>
    private static readonly System.Collections.Concurrent.ConcurrentDictionary<string, BindableMember> _registry = new System.Collections.Concurrent.ConcurrentDictionary<string, BindableMember>();

    /// <summary>
    /// Being protected, this constructor lets only subclasses create instances.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected BindableMember()
    {
    }
}
