namespace Gauges
{
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// Only Bounds must be supplied; painting, attaching and both enumerations default to doing
    /// nothing or yielding nothing.
    /// </summary>
    internal abstract class SceneElement
    {
        /// <summary>
        /// Gets the bounds occupied by the component.
        /// </summary>
        internal abstract Rectangle Bounds { get; }

        /// <summary>
        /// Paints the component
        /// </summary>
        /// <param name="g">The graphics.</param>
        internal virtual void Paint(Graphics g) { }

        /// <summary>
        /// Enumerates the child elements; none by default.
        /// </summary>
        internal virtual IEnumerable<CockpitPanelBase.IHitTarget> EnumerateChildren()
        {
            // Yields an empty sequence rather than null, so callers can iterate without a null
            // check.
            yield break;
        }

        /// <summary>
        /// Enumerates the entity ids; none by default.
        /// </summary>
        internal virtual IEnumerable<BeldaLor.GlobalEntityId> EnumerateEntityIds()
        {
            // Empty, never null, as with the children.
            yield break;
        }

        /// <summary>
        /// Attaches the component to a command sink.
        /// </summary>
        internal virtual void Attach(CockpitPanelBase.CommandSink sink) { }
    }
}
