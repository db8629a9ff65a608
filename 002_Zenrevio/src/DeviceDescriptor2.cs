/*
 * Base for device descriptors that register themselves in the static Catalog under their key as
 * soon as they are built, a later descriptor with the same key replacing the earlier one.
 */
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public abstract class DeviceDescriptor2
{
    public string Key;
    public int Code;
    private string title;
    public string Family;
    public string Kind;
    public string[] Variants;
    public string Title { [MethodImpl(MethodImplOptions.NoInlining)] get { return title; } [MethodImpl(MethodImplOptions.NoInlining)] private set { title = value; } }
 
    /// <summary>
    /// Only the constructor without variants leaves Variants null; the params constructor called
    /// with no variants stores an empty array, so IsSimple is then false.
    /// </summary>
    public bool IsSimple { [MethodImpl(MethodImplOptions.NoInlining)] get => Variants == null; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public string[] GetParentClasses()
    {
        // Returns the Variants array itself, so changes made through it change this descriptor.
        return Variants;
    }

    protected DeviceDescriptor2(string title, string key , string family, string kind, int code){ 
        Code = code;
        Title = title;
        Kind = kind;
        Family = family;
        Key = key;
        lock (Catalog)
        {
            Catalog[key] = this;
        }
    }

    protected DeviceDescriptor2(string title, string key , string family, string kind, int code, params string[] variants) : this(title, key, family, kind, code)
    {
        Variants = variants;
    }

    public static Dictionary<string, DeviceDescriptor2> Catalog = new Dictionary<string, DeviceDescriptor2>();
}
