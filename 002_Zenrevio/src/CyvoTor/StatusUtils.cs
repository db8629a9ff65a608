using BeldaLor;

namespace CyvoTor
{
    /// <summary>
    /// Sets the state of the cockpit inputs by their entity id, as a panel or the software does.
    /// </summary>
    public class StatusUtils
    {
        public static readonly StatusUtils current = new StatusUtils();

        /// <summary>Moves the switch with this entity to state; ids that are no switch are ignored.</summary>
        public void updateState(GlobalEntityId entity, int state, string source, bool force)
        {
            Switch element = IOElement.byEntity(entity) as Switch;
            if (element != null)
                element.setState(state, false, source, force);
        }
    }
}
