// The half of Element (and of the types it names) that is in no source file: written from its
// callers.
using System.Collections.Generic;
using System.Linq;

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
        public void SetOutput(bool powered)
        {
            Powered = powered;
        }

        /// <summary>The elements that power passes on to from this one, reached from parent; a
        /// plain element passes it to its children (a node group picks its members, a bus may list
        /// none).</summary>
        public virtual IEnumerable<Element> SelectChildren(Element parent)
        {
            return Children ?? Enumerable.Empty<Element>();
        }

        /// <summary>Whether the element is on; a plain element is on while powered (kinds override
        /// it: a running APU, a charger that is not charged).</summary>
        public virtual bool IsEnabled()
        {
            return Powered;
        }

        /// <summary>Whether the failure given (null: any failure attached to the element) is
        /// active; a failure counts as active while its network element is frozen.</summary>
        public bool IsFaulted(NetworkElement failure)
        {
            return annotations != null && annotations.Any(f => (failure == null || f == failure) && f.IsFrozen);
        }

        /// <summary>Whether every element of the group is on (IsEnabled); a node group passes power
        /// only through such a group.</summary>
        protected static bool AllAvailable(IEnumerable<Element> group)
        {
            return group.All(e => e.IsEnabled());
        }

        /// <summary>How the element's output is set: a node group powers only its members in Auto.</summary>
        public ElementMode Mode;

        /// <summary>1 forces the element on, 0 forces it off; null leaves it to the network.</summary>
        public int? ForcedState;

        /// <summary>The current the element carries this frame: the load that ScaleTo put on its
        /// layer (0 while it has none). A bus and the ground power show it in amperes.</summary>
        public double ComputeHeight()
        {
            return ActiveLayer == null ? 0 : ActiveLayer.Maximum;
        }

        /// <summary>Attaches a failure to this element.</summary>
        public void NotifyAnnotation(NetworkElement failure)
        {
            if (annotations == null)
                annotations = new List<NetworkElement>();
            annotations.Add(failure);
        }
    }

    /// <summary>How an element's output is set (Element.Mode).</summary>
    public enum ElementMode
    {
        Auto
    }

    /// <summary>The type of Element.ElementRegistry, which only Element's static constructor makes.</summary>
    public class _y3OGvNR1U5l7o9XiSlyutBMPq0D
    {
    }
}
