/*
 * Typed node variant whose forward and backward links stay typed as ILinkedNode<T>.
 */
namespace AircraftSystems {
    internal interface ILinkedNode<out T> : ILinkedNode {
        ILinkedNode<T> Forward {
            get;
        }
        ILinkedNode<T> Backward {
            get;
        }

    }
}
