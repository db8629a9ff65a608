// The half of Element (and of the types it names) that is in no source file: written from its
// callers.
using System.Collections.Generic;

namespace AlteLin
{
    public partial class Element
    {
        /// <summary>The element's display text; kinds override it (a pump shows its pump name).</summary>
        public virtual string ToString2()
        {
            return Name;
        }

        /// <summary>Links a child below this element (the constructor links its arguments in order).</summary>
        public void AddChild(Element child)
        {
            if (Children == null)
                Children = new List<Element>();
            Children.Add(child);
            if (child.parents == null)
                child.parents = new List<Element>();
            child.parents.Add(this);
        }

        /// <summary>Undoes AddChild; an element that is no child is left as it is.</summary>
        public void RemoveChild(Element child)
        {
            if (Children != null && Children.Remove(child))
                child.parents.Remove(this);
        }

        /// <summary>Whether power reaches this element's output; the elements downstream read it.</summary>
        public bool Powered { get; set; }

        /// <summary>The element's own state this frame (a closed breaker, a link that passes power).</summary>
        public bool Energized { get; set; }

        /// <summary>Sets the element's output, which the elements downstream read as Powered.</summary>
        public void SetOutput(bool v)
        {
            Powered = v;
        }

        /// <summary>Attaches a failure to this element.</summary>
        public void NotifyAnnotation(NetworkElement failure)
        {
            if (annotations == null)
                annotations = new List<NetworkElement>();
            annotations.Add(failure);
        }
    }

    /// <summary>The type of Element.ElementRegistry, which only Element's static constructor makes.</summary>
    public class _y3OGvNR1U5l7o9XiSlyutBMPq0D
    {
    }
}
