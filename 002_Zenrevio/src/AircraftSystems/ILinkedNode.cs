/*
 * Untyped node with read-only forward and backward links to its neighbors.
 */
namespace AircraftSystems {
    internal interface ILinkedNode {
        ILinkedNode Forward {
            get;
        }
        ILinkedNode Backward {
            get;
        }

    }
}
