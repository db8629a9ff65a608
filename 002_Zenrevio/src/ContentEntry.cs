#pragma warning disable
using System;
using System.IO;
using System.Runtime.CompilerServices;

/// <summary>
/// Plain holder with no validation: every property may be null or zero, and nothing ties Length to
/// what ContentWriter actually writes.
/// </summary>
internal class ContentEntry
{
    private long length;
    /// <summary>
    /// Callback that writes the content into a caller-supplied stream. It is stored, not invoked
    /// here, so it runs whenever the holder of this entry calls it, possibly more than once.
    /// </summary>
    private Action<Stream> contentWriter;
    private string category;
    private string label;
    private string name;

    /// <summary>
    /// Size of the content as a signed long; no range check, so negative values are accepted as
    /// they stand.
    /// </summary>
    public long Length
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.length;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            this.length = value;
        }
    }

    public Action<Stream> ContentWriter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.contentWriter;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            this.contentWriter = value;
        }
    }

    public string Category
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.category;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            this.category = value;
        }
    }

    public string Label
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.label;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            this.label = value;
        }
    }

    public string Name
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return this.name;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set
        {
            this.name = value;
        }
    }

    /// <summary>
    /// Empty constructor: every field starts at its default (null strings and writer, zero length)
    /// until set.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ContentEntry()
    {
    }
}
