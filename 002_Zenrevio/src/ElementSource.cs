/*
 * Produces XElement output for either a list of Formatter sources or a fixed list of elements by
 * handing the instance to a delegate fetched from Module1.Invoke each time GetElements runs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;

public class ElementSource : Formatter
{
    private IEnumerable<System.Xml.Linq.XElement> elements;
    private IEnumerable<Formatter> sources;

    public ElementSource(params Formatter[] sources)
    {
        this.sources = sources;
    }

    /// <summary>
    /// Each constructor sets only its own field, so one of elements and sources stays null. An
    /// array passed directly is stored by reference, not copied.
    /// </summary>
    public ElementSource(params XElement[] elements)
    {
        this.elements = elements;
    }

    public IEnumerable<System.Xml.Linq.XElement> GetElements()
    {
        return ((SourceTransform)(object)Module1.Invoke.Invoke(13412)).Invoke(this);
    }

    [Serializable]
    private sealed class ElementSourceCache
    {
        public static Func<XElement, XElement> IdentitySelector;
        public static Func<Formatter, IEnumerable<XElement>> ElementsSelector;
        public static readonly ElementSourceCache Instance = new ElementSourceCache();

        internal XElement Identity(XElement element)
        {
            return element;
        }

        internal IEnumerable<XElement> GetSourceElements(Formatter source)
        {
            return source.GetElements();
        }
    }

    private delegate IEnumerable<XElement> SourceTransform(ElementSource source);
}
