/*
 * Defines a property attribute whose instances carry a display name, a description, an optional
 * category, an order and an enabled flag. Its static methods do no work themselves: each casts the
 * object that Module1.Invoke.Invoke returns for a fixed integer key to a private delegate type and
 * calls it with the same arguments. The nested classes hold state that those delegated bodies can
 * read. That state covers a filter key, scan steps from a registered value's type to property
 * entries keyed by name, an owner check, a lazy walk over a type's hierarchy and lookups by keyed
 * value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using AlteLin;

/// <summary>
/// Because AllowMultiple is true, one property can carry several of these attributes, so reading
/// them from a PropertyInfo can give more than one instance. Applying the attribute to anything
/// other than a property is a compile error.
/// </summary>
[global::System.AttributeUsage(global::System.AttributeTargets.Property, AllowMultiple = true)]
public class PropertyMetaAttribute : Attribute
{
    public string Name;
    public string Description;
    /// <summary>
    /// Only the three-argument constructor assigns Category; with the two-argument one it stays
    /// null unless set as a named argument, e.g. Category = "x".
    /// </summary>
    public string Category;
    /// <summary>
    /// Backing field for PropertyType; it stays null until the setter runs, which attribute syntax
    /// allows as PropertyType = typeof(int).
    /// </summary>
    Type propertyType = null;

    public Type PropertyType
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        get { return propertyType; }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        set { propertyType = value; }
    }

    /// <summary>
    /// Defaults to 1 rather than 0, so an attribute that never sets Order reports 1. IsEnabled,
    /// below, defaults to false.
    /// </summary>
    public int Order = 1;
    public bool IsEnabled;
    /// <summary>
    /// Static, so one list is shared by every attribute instance; it starts null.
    /// </summary>
    static List<PropertyMember> members = null;

    /// <summary>
    /// Leaves Category null; use the three-argument overload or a named argument to set it.
    /// </summary>
    public PropertyMetaAttribute(string name, string description)
    {
        Name = name;
        Description = description;
    }

    public PropertyMetaAttribute(string name, string description, string category)
    {
        Name = name;
        Description = description;
        Category = category;
    }

    /// <summary>
    /// The delegate is fetched again on every call. The bare catch rethrows with throw;, which
    /// keeps the original stack trace, so callers see exceptions from the delegated body unchanged.
    /// If the fetched object is not a ValueSetter, the cast throws InvalidCastException.
    /// </summary>
    public static void Register(string name, object value)
    {
        try
        {
            ((ValueSetter)Module1.Invoke.Invoke(13994))(name, value);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Forwards provider, name and depth unchanged and returns whatever the delegate yields; this
    /// method checks neither for null nor the range of depth.
    /// </summary>
    public static BindableMember FindMember(IFeatureProvider provider, string name, int depth)
    {
        try
        {
            return ((ValueGetter)Module1.Invoke.Invoke(13995))(provider, name, depth);
        }
        catch
        {
            throw;
        }
    }

    private static IEnumerable<Assembly> GetAssemblies()
    {
        try
        {
            return ((AssemblySource)Module1.Invoke.Invoke(13996))();
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// TypeHierarchyEnumerator.MoveNext calls this with type.BaseType, so its result becomes the
    /// base-type part of that walk.
    /// </summary>
    private static IEnumerable<Type> GetTypeHierarchy(Type type)
    {
        try
        {
            return ((TypeSource)Module1.Invoke.Invoke(13997))(type);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// One list for the whole process, starting empty. Its element type is what
    /// AssemblyScanClosure.GetEntryType and both EntryLookup methods take.
    /// </summary>
    static List<KeyedValue> registeredValues = new List<KeyedValue>();

    private static IEnumerable<PropertyMember> GetEntries()
    {
        try
        {
            return ((EntrySource)Module1.Invoke.Invoke(13998))();
        }
        catch
        {
            throw;
        }
    }

    private static PropertyMember MergeEntries(IEnumerable<PropertyMember> entries)
    {
        try
        {
            return ((EntryMerger)Module1.Invoke.Invoke(13999))(entries);
        }
        catch
        {
            throw;
        }
    }

    public static IEnumerable<BindableMember> EnumerateMembers(IFeatureProvider provider, int depth)
    {
        try
        {
            return ((ValueSource)Module1.Invoke.Invoke(14000))(provider, depth);
        }
        catch
        {
            throw;
        }
    }

    private static IEnumerable<BindableMember> GetMembersForEntry(PropertyMember entry)
    {
        try
        {
            return ((ValueSourceByEntry)Module1.Invoke.Invoke(14001))(entry);
        }
        catch
        {
            throw;
        }
    }

    /// <summary>
    /// Each delegate type mirrors its forwarding method's parameters. Delegate types don't convert
    /// to one another, so a fetched delegate of any other type fails the cast even when its
    /// signature matches.
    /// </summary>
    private delegate void ValueSetter(string name, object value);

    private delegate BindableMember ValueGetter(IFeatureProvider provider, string name, int depth);

    private delegate IEnumerable<Assembly> AssemblySource();

    private delegate IEnumerable<Type> TypeSource(Type type);

    private delegate IEnumerable<PropertyMember> EntrySource();

    private delegate PropertyMember EntryMerger(IEnumerable<PropertyMember> entries);

    private delegate IEnumerable<BindableMember> ValueSource(IFeatureProvider provider, int depth);

    private delegate IEnumerable<BindableMember> ValueSourceByEntry(PropertyMember entry);

    /// <summary>
    /// Matches passes this instance along with the member, so the delegated predicate can read
    /// filterKey; assign filterKey before calling Matches.
    /// </summary>
    private sealed class FilterClosure
    {
        public string filterKey;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public FilterClosure()
        {
        }

        internal bool Matches(BindableMember member)
        {
            try
            {
                return ((FilterPredicate)Module1.Invoke.Invoke(14002))(this, member);
            }
            catch
            {
                throw;
            }
        }

        delegate bool FilterPredicate(FilterClosure closure, BindableMember member);
    }

    [global::System.Serializable]
    private sealed class AssemblyScanClosure
    {
        /// <summary>
        /// All nine Func fields match the signature of one instance method below, in the same
        /// order. For example, EntryTypeSelector matches GetEntryType and TypeFilter matches
        /// IsClosedType. They start null.
        /// </summary>
        public static Func<KeyedValue, Type> EntryTypeSelector;
        public static Func<Type, Assembly> AssemblySelector;
        public static Func<Assembly, bool> AssemblyFilter;
        public static Func<Type, bool> TypeFilter;
        public static Func<Type, IEnumerable<PropertyInfo>> PropertiesSelector;
        public static Func<Assembly, IEnumerable<PropertyInfo>> AssemblyPropertiesSelector;
        public static Func<PropertyInfo, IEnumerable<PropertyMember>> PropertyEntriesSelectorFunc;
        public static Func<PropertyMember, string> EntryNameSelector;
        public static Func<IGrouping<string, PropertyMember>, PropertyMember> GroupEntrySelectorFunc;

        /// <summary>
        /// Single shared instance, so the instance methods can be bound to delegates without
        /// allocating a new closure.
        /// </summary>
        public static readonly AssemblyScanClosure Instance = new AssemblyScanClosure();

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public AssemblyScanClosure()
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal Type GetEntryType(KeyedValue keyedValue)
        {
            // Returns the runtime type of Value, so a derived type rather than the declared one.
            // It throws NullReferenceException when Value is null.
            return keyedValue.Value.GetType();
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal Assembly GetAssembly(Type type)
        {
            return type.Assembly;
        }

        internal bool AcceptsAssembly(Assembly assembly)
        {
            try
            {
                return ((AssemblyPredicate)Module1.Invoke.Invoke(14003))(this, assembly);
            }
            catch
            {
                throw;
            }
        }

        internal IEnumerable<PropertyInfo> GetAssemblyProperties(Assembly assembly)
        {
            try
            {
                return((AssemblyPropertiesSelector2)Module1.Invoke.Invoke(14004))(this, assembly);
            }
            catch
            {
                throw;
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool IsClosedType(Type type)
        {
            // Rejects only open generic definitions such as typeof(List<>); typeof(List<int>) and
            // non-generic types pass.
            return !type.IsGenericTypeDefinition;
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal IEnumerable<PropertyInfo> GetPublicProperties(Type type)
        {
            // Static together with FlattenHierarchy adds public static properties declared on base
            // classes; non-public properties are never returned. Example: with B declaring public
            // static S and D : B declaring public instance X, typeof(D) yields X and S.
            return type.GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
        }

        internal IEnumerable<PropertyMember> GetEntriesFor(PropertyInfo property)
        {
            try
            {
                return((PropertyEntriesSelector)Module1.Invoke.Invoke(14005))(this, property);
            }
            catch
            {
                throw;
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal string GetEntryName(PropertyMember entry)
        {
            // Its string result is the key type of the IGrouping that SelectGroupEntry receives,
            // so entries sharing a Name land in one group.
            return entry.Name;
        }

        internal PropertyMember SelectGroupEntry(IGrouping<string, PropertyMember> group)
        {
            try
            {
                return ((GroupEntrySelector)Module1.Invoke.Invoke(14006))(this, group);
            }
            catch
            {
                throw;
            }
        }

        delegate bool AssemblyPredicate(AssemblyScanClosure closure, Assembly assembly);

        delegate IEnumerable<PropertyInfo> AssemblyPropertiesSelector2(AssemblyScanClosure closure, Assembly assembly);

        delegate IEnumerable<PropertyMember> PropertyEntriesSelector(AssemblyScanClosure closure, PropertyInfo property);

        delegate PropertyMember GroupEntrySelector(AssemblyScanClosure closure, IGrouping<string, PropertyMember> group);
    }

    private sealed class TypeMatcher
    {
        public int order;
        /// <summary>
        /// BelongsTo passes this to PropertyMember.CanAccess, so owner must be assigned before use.
        /// </summary>
        public IFeatureProvider owner;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TypeMatcher()
        {
        }

        internal bool Accepts(PropertyMember member)
        {
            try
            {
                return ((MatchPredicate)Module1.Invoke.Invoke(14010))(this, member);
            }
            catch
            {
                throw;
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal bool BelongsTo(PropertyMember member)
        {
            return member.CanAccess(owner);
        }

        delegate bool MatchPredicate(TypeMatcher matcher, PropertyMember member);
    }

    /// <summary>
    /// Hand-written iterator that yields a type, then the sequence from GetTypeHierarchy for its
    /// base type, then every interface from GetInterfaces. State values: 0 means not started, 1
    /// means the type itself was just yielded, -3 means the base-type enumerator is being drained,
    /// 2 means a base-type item was just yielded, 3 means an interface was just yielded, and -1
    /// means running or finished.
    /// </summary>
    private sealed class TypeHierarchyEnumerator : IEnumerable, IDisposable, IEnumerator, IEnumerable<Type>, IEnumerator<Type>
    {
        int state;
        Type current;
        /// <summary>
        /// Records the managed thread that built the enumerator; MoveNext does not read it.
        /// </summary>
        int threadId;
        Type type;
        /// <summary>
        /// Public and separate from the private type field; MoveNext reads only type.
        /// </summary>
        public Type typeArgument;
        IEnumerator<Type> innerConfigEnumerator = null;
        Type[] interfaces = null;
        int interfaceIndex;

        [global::System.Diagnostics.DebuggerHidden]
        public TypeHierarchyEnumerator(int initialState)
        {
            // MoveNext starts the walk only from state 0; any value outside 0 to 3 makes the first
            // MoveNext return false.
            state = initialState;
            threadId = Environment.CurrentManagedThreadId;
        }

        private delegate void DisposeAction(TypeHierarchyEnumerator enumerator);

        private delegate void FinishAction(TypeHierarchyEnumerator enumerator);
        private delegate IEnumerator<Type> GetEnumeratorAction(TypeHierarchyEnumerator enumerator);

        [global::System.Diagnostics.DebuggerHidden]
        void IDisposable.Dispose()
        {
            try
            {
                ((DisposeAction)Module1.Invoke.Invoke(14007))(this);
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Trace for class C implementing only IDisposable: the first call yields C. The second
        /// call drains GetTypeHierarchy(typeof(object)), yielding whatever it returns. Once that
        /// runs out, it fetches the interfaces and yields IDisposable. The next call raises
        /// interfaceIndex to 1, which is not below the length of 1, so it returns false.
        /// </summary>
        bool IEnumerator.MoveNext()
        {
            // Stays false if any step throws, so the finally block disposes the enumerator before
            // the exception propagates.
            bool completed = false;
            bool result;

            try
            {
                switch (state)
                {
                    case 0:
                        // Setting -1 first means an early false return leaves the enumerator
                        // finished.
                        state = -1;
                        // Object is the root, so walking typeof(object) yields nothing, not even
                        // object itself.
                        if (type == typeof(object))
                        {
                            result = false;
                            completed = true;
                            return result;
                        }
                        current = type;
                        state = 1;
                        result = true;
                        completed = true;
                        return result;
                    case 1:
                        // Holding -1 during the GetTypeHierarchy call means a throw there never
                        // leaves state at -3 with no inner enumerator.
                        state = -1;
                        innerConfigEnumerator = GetTypeHierarchy(type.BaseType).GetEnumerator();
                        state = -3;
                        break;
                    case 2:
                        // Resuming after a base-type item: falls through to the drain block below.
                        state = -3;
                        break;
                    case 3:
                        // State -1 skips the drain block, and the index moves past the interface
                        // just returned.
                        state = -1;
                        interfaceIndex++;
                        break;
                    // This also catches -1 and -3 after the walk ends, so extra MoveNext calls
                    // keep returning false without touching the cleared fields.
                    default:
                        result = false;
                        completed = true;
                        return result;
                }

                if (state == -3)
                {
                    if (innerConfigEnumerator.MoveNext())
                    {
                        current = innerConfigEnumerator.Current;
                        state = 2;
                        result = true;
                        completed = true;
                        return result;
                    }
                    // Runs while innerConfigEnumerator is still set; the field is cleared only
                    // afterwards.
                    FinishBaseTypes();
                    innerConfigEnumerator = null;
                    // Interfaces are read only after every base-type item has been yielded.
                    // GetInterfaces includes interfaces inherited from base types.
                    interfaces = type.GetInterfaces();
                    interfaceIndex = 0;
                }

                // Reached both from the drain block and from case 3. An empty interface array ends
                // the walk here.
                if (interfaceIndex < interfaces.Length)
                {
                    current = interfaces[interfaceIndex];
                    state = 3;
                    result = true;
                    completed = true;
                    return result;
                }
                // State is left at -1 or -3, and the default case turns both into false on later
                // calls.
                interfaces = null;
                result = false;
                completed = true;
            }
            finally
            {
                if (!completed)
                {
                    ((IDisposable)this).Dispose();
                }
            }

            return result;
        }

        private void FinishBaseTypes()
        {
            try
            {
                ((FinishAction)Module1.Invoke.Invoke(14008))(this);
            }
            catch
            {
                throw;
            }
        }

        Type IEnumerator<Type>.Current
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.Diagnostics.DebuggerHidden]
            get { return current; }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Diagnostics.DebuggerHidden]
        void IEnumerator.Reset()
        {
            // The walk can't be restarted; get a new enumerator to walk again.
            throw new global::System.NotSupportedException();
        }

        object IEnumerator.Current
        {
            [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            [global::System.Diagnostics.DebuggerHidden]
            get { return current; }
        }

        [global::System.Diagnostics.DebuggerHidden]
        IEnumerator<Type> IEnumerable<Type>.GetEnumerator()
        {
            try
            {
                return ((GetEnumeratorAction)Module1.Invoke.Invoke(14009))(this);
            }
            catch
            {
                throw;
            }
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Diagnostics.DebuggerHidden]
        global::System.Collections.IEnumerator global::System.Collections.IEnumerable.GetEnumerator()
        {
            // The non-generic form forwards to the generic one, so both share the same delegated
            // logic.
            return ((IEnumerable<Type>)this).GetEnumerator();
        }
    }

    /// <summary>
    /// CreateEntry pairs the stored property with one attribute. Called once per attribute, it
    /// gives one entry per PropertyMetaAttribute on a property, so property must be assigned first.
    /// </summary>
    private sealed class PropertyBinder
    {
        public System.Reflection.PropertyInfo property;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public PropertyBinder() { }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal PropertyMember CreateEntry(PropertyMetaAttribute attribute)
        {
            return new PropertyMember(property, attribute);
        }
    }

    /// <summary>
    /// Both methods pass this to their delegate, so the stored entry is visible to the match and
    /// select logic; set entry before calling either.
    /// </summary>
    private sealed class EntryLookup
    {
        public PropertyMember entry;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public EntryLookup()
        {
        }

        internal bool IsMatch(KeyedValue keyedValue)
        {
            try
            {
                return ((AcceptPredicate)Module1.Invoke.Invoke(14011))(this, keyedValue);
            }
            catch
            {
                throw;
            }
        }

        internal PropertyMember FindEntry(KeyedValue keyedValue)
        {
            try
            {
                return ((EntrySelector)Module1.Invoke.Invoke(14012))(this, keyedValue);
            }
            catch
            {
                throw;
            }
        }

        delegate bool AcceptPredicate(EntryLookup lookup, KeyedValue keyedValue);

        delegate PropertyMember EntrySelector(EntryLookup lookup, KeyedValue keyedValue);
    }
}
