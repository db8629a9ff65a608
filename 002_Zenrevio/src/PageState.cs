/*
 * Mutable holder for one page: its name, source, loaded flag and SDK callback. Every property
 * reads or writes its own private field with no checks or side effects. Each accessor is marked
 * NoInlining.
 */
using System.Runtime.CompilerServices;
using GalveVio;

internal class PageState
{
    private string name;

    private string source;

    /// <summary>
    /// Defaults to false until a caller sets IsLoaded.
    /// </summary>
    private bool isLoaded;

    /// <summary>
    /// Stays null until a caller assigns Callback.
    /// </summary>
    private ISDKCallback callback;

    public string Name
    {
        // NoInlining keeps each accessor as a real method call instead of letting the JIT fold it
        // into callers.
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return name;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            name = value;
        }
    }

    public string Source
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return source;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            source = value;
        }
    }

    public bool IsLoaded
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return isLoaded;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            isLoaded = value;
        }
    }

    public ISDKCallback Callback
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return callback;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            callback = value;
        }
    }
}
